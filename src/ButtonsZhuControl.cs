/*
 * Drives an expandable button group and a timed mount-summon bar. buttons() toggles the group by
 * starting buttonsOn or buttonsOff. The private bb flag blocks further toggles until the running
 * coroutine finishes its 0.55 s wait. ridebb checks a server switch, the player's state and the
 * map or selected mount. It then fills a progress sprite over RideTime seconds before raising
 * alljoy.rideButton, and DaDuanRide can cancel that fill at any time by clearing RideIng, which
 * ends the loop on its next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ButtonsZhuControl : MonoBehaviour {
	public bool isOn = false;
	public UISprite onButton;
	public GameObject AllButtons;
	public TweenRotation jiaTween;
	public TweenPosition TweenGround1;
	public TweenPosition TweenGround2;
	public UIPanel shouUI;
	/// <summary>
	/// False while a show or hide coroutine is running; buttons() ignores every call until it is
	/// true again.
	/// </summary>
	private bool bb = true;
	
	public UIControl uicl;
	
	public GameObject UIRide;
	public UIFilledSprite UIFilledSpriteRideGuang;
	public GameObject TiaoRide;
	public UILabel LabelRide;
	public bool RideIng = false;
	public int RideTime = 5;
	public float waTime = 0;
	
	private PlayerStatus ps;
	private agentLocomotion ag;
	
	public virtual IEnumerator buttonsOn () {
		bb = false;
		isOn = true;
		// The group is switched off and then, one frame later, on again, so it is reactivated
		// after the yield rather than in the same frame.
		AllButtons.SetActiveRecursively(false);
		yield return null;
		AllButtons.SetActiveRecursively(true);		
		// The panel is made non-static while the tweens play and set static again after the 0.55 s
		// wait.
		shouUI.widgetsAreStatic = false;
		jiaTween.Play(true);
		if(TweenGround1)TweenGround1.Play(true);
		if(TweenGround2)TweenGround2.Play(true);
		yield return new WaitForSeconds(0.55f);
		if(shouUI)shouUI.widgetsAreStatic = true;
		
		bb = true;
	}
	
	public virtual IEnumerator buttonsOff () {
		 bb = false;
		 uicl.startButtonTime++;
		 isOn = false;
		 shouUI.widgetsAreStatic = false;
		 AllButtons.SetActiveRecursively(false);
		 jiaTween.Play(false);
		 if(TweenGround1)TweenGround1.Play(false);
		if(TweenGround2)TweenGround2.Play(false);
		 yield return new WaitForSeconds(0.55f);
		 if(shouUI)shouUI.widgetsAreStatic = true;
		 bb = true;
	}
	
	public virtual void buttons () {
		 // While bb is false the call does nothing, so a toggle during the animation is dropped
		 // rather than queued.
		 if(bb)
		 if(!isOn){
			StartCoroutine(buttonsOn());
		 }else{
			 StartCoroutine(buttonsOff());
		 }
	
	}
	
	
	public virtual IEnumerator ridebb () {
		
		// When the server switch is "0", a message is shown and the routine ends before any player
		// lookup.
		if(InRoom.GetInRoomInstantiate().GetServerSwitchString(yuan.YuanPhoton.BenefitsType.其他坐骑开关) == "0"){
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info645"));
			yield break;
		}
		
		if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
            this.ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
	
		if (ag == null && PlayerStatus.MainCharacter)
            this.ag = (agentLocomotion)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(agentLocomotion));
		
		// Nothing starts while agentLocomotion is enabled or a summon bar is already running.
		if(ag.enabled)yield break;
		if(RideIng)yield break;
		
		// Already in ride mode: rideButton is raised at once and the bar is skipped.
		if(ps.ridemod){
			alljoy.rideButton = true;
			yield break;
		}
		
		bool canRideBool = false;
		// Riding is allowed on the zhucheng map, or elsewhere when the fifth character of
		// SelectMounts is a digit above 3: a 5 there allows it, a 2 refuses. int.Parse throws if
		// that character is not a digit.
		if(UIControl.mapType == MapType.zhucheng)canRideBool = true;
		else if(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText != string.Empty && int.Parse(InventoryControl.yt.Rows[0]["SelectMounts"].YuanColumnText.Substring(4, 1)) > 3)canRideBool = true;
		
		if(!canRideBool){
			AllManage.tsStatic.Show("info1194");
			yield break;
		}

		PlayerStatus.MainCharacter.SendMessage("DaDuan",SendMessageOptions.DontRequireReceiver);
		PlayerStatus.MainCharacter.SendMessage("Skill",16);
		TiaoRide.gameObject.SetActiveRecursively(true);
		RideIng = true;
		waTime = 0;
		float useFloat;
		useFloat = RideTime;
		
		// Each frame adds Time.deltaTime and sets the fill to waTime/RideTime, so with RideTime 5
		// the bar is half full after 2.5 s. Reaching RideTime raises rideButton and hides the bar,
		// and DaDuanRide clearing RideIng stops the loop early.
		while(RideIng && waTime < RideTime){
			waTime += Time.deltaTime;
			UIFilledSpriteRideGuang.fillAmount = waTime/useFloat;
			
			if(waTime >= RideTime){			
				alljoy.rideButton = true;
				TiaoRide.gameObject.SetActiveRecursively(false);
				RideIng = false;
				waTime = 0;
			}
			
			yield return null;
		}
		
	}
	
	public virtual void DaDuanRide () {
		// Acts only while a summon is in progress: it hides the bar, shows a notice and resets the
		// timer and fill.
		if(RideIng){
			TiaoRide.gameObject.SetActiveRecursively(false);
			AllManage.tsStatic.Show("tips003");
			waTime = 0;
			RideIng = false;
			UIFilledSpriteRideGuang.fillAmount = 0;
		}
	}
	
	public virtual void DoJump () {
		alljoy.jumpButton = true;
		
	}
	
	
	public virtual void Main () {
	}
	
}
