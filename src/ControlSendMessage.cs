/*
 * Runs in the editor too: setting @bool sends functionName to this object once, then calls
 * MakePixelPerfect on useuiws and on each widget in uiws.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class ControlSendMessage : MonoBehaviour
{	
	public bool @bool ;
	public string functionName ;
	public UIWidget[] uiws;
	public UIWidget useuiws;
	public void Update (){
		if (@bool) {
			this.gameObject.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
			@bool =false;
			useuiws.MakePixelPerfect();
			for (int i = 0 ; i < uiws.Length ; i++ ) {
				uiws[i].MakePixelPerfect();
			}
		}
	}
}
