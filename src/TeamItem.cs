/*
 * Drives one team member's entry in the party panel: health and resource bars, name, level, class
 * icons, a leader marker and a short chat bubble. A PlayerStatus is bound through
 * SetTeamPlayerAsPS or AddNewTeamPlayer, and Update then re-reads its values about once a second
 * to fill the bars. Chat text goes through SetShowMessage, which shows it in the local bubble when
 * positionID is 1 and otherwise hands it to UIControl's TeamMessageUp or TeamMessageDown.
 * TriggerCube sets positionID and moves a message that is still showing to the new place.
 * SetShowMessage and TriggerCube share the showing, myFrom and myStr fields.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class TeamItem : MonoBehaviour {
	/// <summary>
	/// Source of the bar values; while it is null, Update leaves the bars as they are.
	/// </summary>
	private PlayerStatus playerS;
	public UIFilledSprite fsHP;
	public UIFilledSprite fsNU;
	private float float1 = 0;
	private float float2 = 0;
	private float float3 = 0;
	private float float4 = 0;
	/// <summary>
	/// Whole-second time of the next bar refresh, compared against Time.time in Update.
	/// </summary>
	public int pTime = 0;
	private PlayerStatus myTmPS;
	/// <summary>
	/// Counts SetShowMessage calls so that only the newest message's timer hides the bubble.
	/// </summary>
	private int stimes = 0;
	/// <summary>
	/// Where messages appear: 0 sends them to the upper UIControl display, 1 shows them in this
	/// entry's bubble, 2 sends them to the lower display.
	/// </summary>
	public int positionID = 0;
	public Transform myMessageTrans ;
	public UILabel LabelMessage ;
	public UISprite SpriteMessage;
	/// <summary>
	/// True from SetShowMessage until the bubble is hidden or the message is moved by TriggerCube.
	/// </summary>
	public bool showing  = false;
	public string myFrom  = "";
	public string myStr  = "";
	public UILabel LabelName  ;
	public UILabel LabelLevel  ;
	public UISprite SpriteTeam ;
	public UISprite SpriteHP ;
	public UISprite SpriteMP ;
	public string MyPlayerID  = "";
	public UISprite SpriteTeamHead;
	public UIControl uicl  ;

	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		// Throttles the refresh: at Time.time 5.3 pTime becomes 6, so the next refresh runs on the
		// first frame after 6.0.
		if (!(Time.time <= pTime)) {
			if (playerS != null) {
				float1 = UnityBuiltins.parseInt( playerS.Health);
				float2 = UnityBuiltins.parseInt( playerS.Maxhealth);
				float3 = UnityBuiltins.parseInt( playerS.Mana);
				float4 = UnityBuiltins.parseInt( playerS.Maxmana);
				// Fill is current over maximum, e.g. Health 250 and Maxhealth 1000 give 0.25.
				fsHP.fillAmount = float1 / float2;
				fsNU.fillAmount = float3 / float4;
			}
			
			// On the zhucheng map type both bars are forced full, overriding the values just
			// computed.
			if (UIControl.mapType == MapType.zhucheng) {
				if (fsHP.fillAmount != 1) {
					fsHP.fillAmount = 1;
				}
				
				if (fsNU.fillAmount != 1) {
					fsNU.fillAmount = 1;
				}
			}
			
			pTime = (int)(Time.time + 1);
			
		}

	}
	
	public virtual IEnumerator  SetTeamPlayerAsPS ( PlayerStatus tmPS  ){
		MyPlayerID = tmPS.PlayerID.ToString();
		
		playerS = tmPS;
		LabelName.text = tmPS.PlayerName;
		
		// ProID selects the resource bar sprite; any ProID other than 1, 2 or 3 leaves the current
		// sprites in place.
		if (tmPS.ProID == 1) {
			SpriteMP.spriteName = "UIM_Anger Article";
		}
		else {
			if (tmPS.ProID == 2) {
				SpriteMP.spriteName = "UIM_Charge_ Article";
			}
			else {
				if (tmPS.ProID == 3) {
					SpriteMP.spriteName = "UIM_Magic Article";
				}
				
			}
		}
		// ProID and BranchID together select the class icon; branches 2 and 3 get the same sprite
		// within each ProID.
		if (tmPS.ProID == 1) {
			string _switch10 = tmPS.BranchID;
			if (_switch10 == "0") {
				SpriteTeam.spriteName = "head-zhanshi";
			} else if (_switch10 == "1") {
				SpriteTeam.spriteName = "UIM_Anti-War_N";
			} else if (_switch10 == "2") {
				SpriteTeam.spriteName = "UIM_Violent-War_N";
			} else if (_switch10 == "3") {
				SpriteTeam.spriteName = "UIM_Violent-War_N";
			}
			
		}
		else {
			if (tmPS.ProID == 2) {
				string _switch11 = tmPS.BranchID;
				if (_switch11 == "0") {
					SpriteTeam.spriteName = "head-youxia";
				} else if (_switch11 == "1") {
					SpriteTeam.spriteName = "UIM_Robber_O";
				} else if (_switch11 == "2") {
					SpriteTeam.spriteName = "UIM_Ranger_N ";
				} else if (_switch11 == "3") {
					SpriteTeam.spriteName = "UIM_Ranger_N ";
				}
				
			}
			else {
				if (tmPS.ProID == 3) {
					string _switch12 = tmPS.BranchID;
					if (_switch12 == "0") {
						SpriteTeam.spriteName = "head-fashi";
					} else if (_switch12 == "1") {
						SpriteTeam.spriteName = "UIM_Necromancer_N ";
					} else if (_switch12 == "2") {
						SpriteTeam.spriteName = "UIM_Master_N";
					} else if (_switch12 == "3") {
						SpriteTeam.spriteName = "UIM_Master_N";
					}
					
				}
				
			}
		}
		
		// Level is a string here; the coroutine polls once per frame until it is no longer "0",
		// then shows it.
		while(tmPS.Level == "0") {
			yield return null;
		}
		LabelLevel.text = tmPS.Level.ToString();
	}
	
	public virtual void  TriggerCube ( string message  ){
		string _switch13 = message;
		// A visible message is passed on to the upper display and the local bubble is hidden by
		// scaling it to zero.
		if (_switch13 == "up") {
			positionID = 0;
			if (showing) {
				showing = false;
				StartCoroutine_Auto( AllManage.UICLStatic.TeamMessageUp( RuntimeServices.op_Addition( RuntimeServices.op_Addition( myFrom, ": "), myStr) ) );
				myMessageTrans.localScale = new Vector3(0, 0, 0);
			}
			
		} else if (_switch13 == "center") {
			positionID = 1;
			if (showing) {
				StartCoroutine_Auto( SetShowMessage( myFrom, myStr ) );
			}
			
		} else if (_switch13 == "down") {
			positionID = 2;
			if (showing) {
				showing = false;
				StartCoroutine_Auto( AllManage.UICLStatic.TeamMessageDown( RuntimeServices.op_Addition( RuntimeServices.op_Addition( myFrom, ": "), myStr) ) );
				myMessageTrans.localScale = new Vector3(0, 0, 0);
			}
			
		}
		
	}
	
	public virtual IEnumerator  SetShowMessage ( string from , string str  ){
		stimes ++;
		int myTimes = 0;
		myTimes = stimes;
		myFrom = from;
		myStr = str;
		if (positionID == 1) {
			LabelMessage.text = RuntimeServices.op_Addition( RuntimeServices.op_Addition( from, ": "), str);
			myMessageTrans.localScale = new Vector3(1, 1, 1);
		}
		else {
			if (positionID == 0) {
				StartCoroutine_Auto( AllManage.UICLStatic.TeamMessageUp( RuntimeServices.op_Addition( RuntimeServices.op_Addition( from, ": "), str) ) );
			}
			else {
				if (positionID == 2) {
					StartCoroutine_Auto( AllManage.UICLStatic.TeamMessageDown( RuntimeServices.op_Addition( RuntimeServices.op_Addition( from, ": "), str) ) );
				}
				
			}
			
		}
		
		showing = true;
		LabelMessage.enabled = false;
		SpriteMessage.enabled = false;
		LabelMessage.enabled = true;
		SpriteMessage.enabled = true;
		yield return new WaitForSeconds(2);
		// A newer call raises stimes, so an older timer does nothing: calls at t=0 and t=1 leave
		// the bubble up until the second timer hides it at t=3.
		if (myTimes == stimes && showing) {
			LabelMessage.enabled = true;
			SpriteMessage.enabled = true;
			LabelMessage.enabled = false;
			SpriteMessage.enabled = false;
			showing = false;
			myMessageTrans.localScale = new Vector3(0, 0, 0);
		}
		
	}
	
	public virtual void  AddNewTeamPlayer ( string name , int Pessn , int level , PlayerStatus ps , string playerID  ){
		MyPlayerID = playerID;
		// The leader marker is shown only when this member's ID equals uicl.MyTeamHeadID.
		if (uicl.MyTeamHeadID == MyPlayerID) {
			SpriteTeamHead.enabled = true;
		}
		else {
			SpriteTeamHead.enabled = false;
		}
		
		playerS = ps;
		LabelName.text = name;
		LabelLevel.text = level.ToString();
		
		// Sets only the base class icon for Pessn; unlike SetTeamPlayerAsPS, branch icons are not
		// considered and the level is set directly.
		if (Pessn == 1) {
			SpriteMP.spriteName = "UIM_Anger Article";
			SpriteTeam.spriteName = "head-zhanshi";
		}
		else {
			if (Pessn == 2) {
				SpriteMP.spriteName = "UIM_Charge_ Article";
				SpriteTeam.spriteName = "head-youxia";
			}
			else {
				if (Pessn == 3) {
					SpriteMP.spriteName = "UIM_Magic Article";
					SpriteTeam.spriteName = "head-fashi";
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Selection is handed to UIControl by player ID, as a coroutine.
	/// </summary>
	public virtual void  selectMe (  ){
		StartCoroutine_Auto( uicl.SelectTeamPlayerAsID( MyPlayerID ) );
	}
	
	public virtual void  Main (  ){
	}
	
}
