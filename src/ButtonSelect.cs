using UnityEngine;

[System.Serializable]
public class ButtonSelect : MonoBehaviour {

   public UIControl uicl;
	public void OnSelect(bool selected) {
		// Selection changes are ignored in Map200, so the question mark is never toggled there.
		if(Application.loadedLevelName=="Map200")
		return;
		uicl.showWenHao(selected);
	}  //需要 Selection Saves 选中(Enable),Inital Selection 设为objct    如果view是hover的话，变淡
}
