/*
 * A single shared button, shown with a target object and method name, sends that message on click,
 * then clears the target and hides itself.
 */
using UnityEngine;

[System.Serializable]
public class ButtonForwardInfo : MonoBehaviour {

	public GameObject btn;
	
	public string functionName;
	public GameObject functionObj;
	
	public void  Awake ()  {
		AllManage.btnInfoStatic = this;
	}

    public void  ShowInfoButton ( GameObject Obj ,   string Fution ){
		btn.SetActiveRecursively(true);
		functionName = Fution;
		functionObj = Obj;
	}

    public void  ClickReturn ()  {
        functionObj.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
		functionObj = null;
		btn.SetActiveRecursively(false);
	}
}
