/*
 * On Awake, places each button into the shared tutorial table, using the matching entries of the
 * two index arrays as tutorial and step; both arrays need at least as many entries as buttons.
 */
using UnityEngine;

[System.Serializable]
public class FindTutorialObject : MonoBehaviour {
	
	public GameObject[] buttons;
	public int[] tutorIDNums;
	public int[] tutorStepNums;
	
	public virtual void Awake (){
		for (int i = 0; (i < buttons.Length); i++) {
			AllManage.jiaochengCLStatic.allJiaoCheng[tutorIDNums[i]].obj[tutorStepNums[i]]= buttons[i];
		}
	}
	
}
