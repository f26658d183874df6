/*
 * Switches a team panel between a create view and a friend view by moving one panel into place and
 * the other far away, and keeps an exit button's label and action in step with team leadership.
 * Awake registers the component in AllManage.creatFriendTeam and starts a once-a-second ShowText.
 * ShowText sets btnEsc and the label from UIControl.boolTeamHeadYes. TeamEscClick then reads
 * btnEsc to pick which InRoom removal to call, and both choices return to the create view.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class CreatAndFriendTeam : MonoBehaviour
{

	public GameObject ObjCreatTeam;

	public GameObject ObjFriendTeam;

	public BtnEscTeam btnEsc;

	public UILabel LabText;

	public string text;

	public UIToggle IsClick;

	public UIToggle IsClickOne;

	public GameObject ObjCreat;

	public GameObject ObjFriend;

	public GameObject ObjFind;

	/// <summary>
	/// Starts in Esc mode until the first ShowText call changes it.
	/// </summary>
	public CreatAndFriendTeam (){ btnEsc = BtnEscTeam.Esc; }

	public virtual void  ShowTeamLayer ( bool isTeam ){
		if ( isTeam )
		{
			// Only y changes: the shown panel goes to -63 and the other to 3000, so x and z keep
			// their scene values.
			Vector3 temp404 = ObjCreatTeam.transform.localPosition;
			float temp405 = ( float )-63;
			temp404.y = temp405;
			Vector3 temp406 = temp404;
			ObjCreatTeam.transform.localPosition = temp406;
			Vector3 temp407 = ObjFriendTeam.transform.localPosition;
			float temp408 = ( float )3000;
			temp407.y = temp408;
			Vector3 temp409 = temp407;
			ObjFriendTeam.transform.localPosition = temp409;
			IsClickOne.value = true;
			ObjCreat.SetActiveRecursively(true);
			ObjFind.SetActiveRecursively(false);
		}
		else
		{
			Vector3 temp410 = ObjCreatTeam.transform.localPosition;
			float temp411 = ( float )3000;
			temp410.y = temp411;
			Vector3 temp412 = temp410;
			ObjCreatTeam.transform.localPosition = temp412;
			Vector3 temp413 = ObjFriendTeam.transform.localPosition;
			float temp414 = ( float )-63;
			temp413.y = temp414;
			Vector3 temp415 = temp413;
			ObjFriendTeam.transform.localPosition = temp415;
			ObjFriend.SetActiveRecursively(true);
			ObjFind.SetActiveRecursively(false);
			IsClick.value = true;
		}
	}

	/// <summary>
	/// ShowText runs at once and then every second, so the label follows a change in leadership
	/// within about one second.
	/// </summary>
	public virtual void  Awake (){ AllManage.creatFriendTeam = this; InvokeRepeating("ShowText", ( float )0, ( float )1); }

	public new virtual void  OnEnable (){}

	public virtual void  ShowText (){ if ( UIControl.boolTeamHeadYes ){ ShowTeamExit(BtnEscTeam.Captain); } else { ShowTeamExit(BtnEscTeam.Esc); } }

	public virtual void  ShowTeamExit ( BtnEscTeam mBtnEsc ){
		BtnEscTeam temp416 = mBtnEsc;
		if ( temp416 == BtnEscTeam.Captain )
		{
			text = AllManage.AllMge.Loc.Get("buttons022");
			btnEsc = BtnEscTeam.Captain;
		}
		else if ( temp416 == BtnEscTeam.Esc )
		{
			text = AllManage.AllMge.Loc.Get("buttons019");
			btnEsc = BtnEscTeam.Esc;
		}
		// A value matching neither case leaves text as it was and writes that old text to the
		// label again.
		LabText.text = text;
	}

	/// <summary>
	/// btnEsc holds whatever the last ShowText set, so for up to a second after a leadership change
	/// this may still pick the previous removal call.
	/// </summary>
	public virtual void  TeamEscClick (){
		BtnEscTeam temp417 = btnEsc;
		if ( temp417 == BtnEscTeam.Captain )
		{
			InRoom.GetInRoomInstantiate().RemoveTempTeam();
			ShowTeamLayer(true);
		}
		else if ( temp417 == BtnEscTeam.Esc )
		{
			InRoom.GetInRoomInstantiate().TempTeamPlayerRemove();
			ShowTeamLayer(true);
		}
	}

	/// <summary>
	/// The TeamHeadYesOK coroutine runs on this component and stops if it is disabled.
	/// </summary>
	public virtual void  AddTeamMapOK (){ StartCoroutine_Auto(AllManage.UICLStatic.TeamHeadYesOK()); }
}
