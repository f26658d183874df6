/*
 * Plays a networked character's body animations on anim_ and its mount's animations on rideanim_,
 * and keeps remote copies in step. Local changes are sent with ServerRequest.syncAct and
 * CommonDefine action codes, and the [RPC] methods apply them. Receivers check PlayerUtil.isMine
 * so that most state is only applied on copies the local client does not own. Start sets the wrap
 * modes and layers of the named clips, and a non-owned copy then asks the owner for its current
 * state. playAnimation and RideAnimation compare currentAnimation with lastAnimation so the same
 * state is not restarted. One-shot clips are raised to a high layer, and after the clip's length
 * they are dropped to layer -1 and stopped, so the looping base clips show again.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class ThirdAnimation : MonoBehaviour {
	public float AniSpeedScale = 1f;
	public Transform yaobone;
	public Animation anim_;
	public Animation rideanim_;
	private PhotonView photonView;
	private PlayerStatus Status  ;
	public AniStates currentAnimation = AniStates.idle;
	/// <summary>
	/// Starts as jump so that the first request for any other state is not skipped;
	/// InitlastAnimation restores this value to force the next request to play.
	/// </summary>
	public AniStates lastAnimation = AniStates.jump;
	/// <summary>
	/// Speed last broadcast by the owner; Update compares it with AniSpeedScale.
	/// </summary>
	private float lastspeed = 1;

	public virtual void  Awake (){
		photonView = (PhotonView) GetComponent( typeof( PhotonView ) );
		Status = (PlayerStatus) GetComponent( typeof( PlayerStatus ) );
	}
	
	public virtual IEnumerator  Start (){
		anim_.wrapMode = WrapMode.Once;
		// anim_["jumpstart"] 
		// 跳跃开始准备 由于方便动作合成 不要把mottion勾上
		anim_["jumpstart"].layer = 1  ;

		// anim_["jump"] 
		// 跳跃动作
		anim_["jump"].wrapMode = WrapMode.Loop;
		// anim_["jumpend"] 
		// 落地紧急减震
		anim_["jumpend"].layer = 1  ;

		// anim_["jumprun"] 
		// 跳和跑的合并 播放次数 可自由调节 浮空时净定播放到一半
		// 落地前播放后半段
		anim_["jumprun"].layer = 1  ;

		anim_["run"].wrapMode = WrapMode.Loop;
		anim_["run2"].wrapMode = WrapMode.Loop ;
		
		// anim_["walk"] 
		// 人物移动
		anim_["walk"].wrapMode = WrapMode.Loop  ;
		
		// anim_["battle"] 
		// 战斗警戒姿势
		anim_["battle"].wrapMode = WrapMode.Loop  ;
		
		// anim_["idle"] 
		// 人物待机
		anim_["idle"].wrapMode = WrapMode.Loop  ;
		
		// anim_["stun"] 
		// 人物眩晕
		anim_["stun"].wrapMode = WrapMode.Loop  ;
		
		// anim_["hit"] 
		// 被攻击的身体上半部分
		anim_["hit"].layer = 1  ;
		// Limits hit to the bones under yaobone, so it only overrides part of the body.
		anim_["hit"].AddMixingTransform(yaobone) ;

		anim_["die"].wrapMode = WrapMode.ClampForever;
		// anim_["down"] 
		// 死亡紧急减震
		anim_["down"].wrapMode = WrapMode.ClampForever;
		
		anim_.Stop();
		
		// anim_["idle"] 
		// 默认动作
		anim_.CrossFade("idle");
		
		
		
		// On a remote copy the local GetAnimation call changes nothing, because it only acts for
		// the owner; the request is sent to the owner instead.
		if (!(PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID ))) {
			GetAnimation();
			ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_GetAnimation , string.Empty );
		}
		
		yield return new WaitForSeconds(0.5f);
		// Asks again after 0.5 s if the copy is still idle, meaning no state has arrived yet.
		if (!(PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID )) && currentAnimation == AniStates.idle) {
			GetAnimation();
			ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_GetAnimation , string.Empty );
		}
		
	}
	
	[RPC]
	public virtual void  GetAnimation (  ){
		if (PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID )) {
			// On the owner this SyyAnimation call has no effect, because it skips owned instances;
			// only the broadcast reaches the copies.
			SyyAnimation( currentAnimation.ToString() );
			ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_SyyAnimation , currentAnimation.ToString() );
		}
		
	}
	
	[RPC]
	public virtual void  SyyAnimation ( string name  ){
		if (!(PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID ))) {
			anim_.CrossFade(name) ;
		}
		
	}
	
	public virtual void  playAnimation ( string animat  ){
		
		try {
			// An unknown name makes Enum.Parse throw before the assignment, so the state stays
			// unchanged and the exception is swallowed.
			currentAnimation = ((AniStates) System.Enum.Parse( typeof( AniStates ), animat ));
			if (lastAnimation != currentAnimation) {
				lastAnimation = currentAnimation;
				CrossAnimation(animat);
			}
			
		}
		catch (System.Exception ) {
		}
		
	}
	
	public virtual void  Update (){
		if (PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID )) {
			// Resends only on drift larger than 0.2: with lastspeed 1, a scale of 1.15 sends
			// nothing and 1.25 sends, then becomes lastspeed.
			if (System.Math.Abs(lastspeed - AniSpeedScale) > 0.2f) {
				lastspeed = AniSpeedScale;
				synAspeed( AniSpeedScale );
				ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_synAspeed , AniSpeedScale.ToString() );
			}
			
		}
		
	}
	
	[RPC]
	public virtual void  synAspeed ( float Aspeed  ){
		if (!(PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID ))) {
			AniSpeedScale = Aspeed;
		}
		
		string an = currentAnimation.ToString();
		
		// The clip is looked up by the state's enum name, so the state names and clip names must
		// match.
		anim_[ an ].speed = AniSpeedScale;
	}
	
	public virtual void  RideAnimation ( string animat  ){
		
		try {
			currentAnimation = ((AniStates) System.Enum.Parse( typeof( AniStates ), animat ));
			if (lastAnimation != currentAnimation) {
				lastAnimation = currentAnimation;
				if (Status.ridemod) 
				{
					// While riding, movement, jump and battle states play the ride clip on the
					// body. The mount, if present, plays the same state, with jumprun mapped to
					// jumpend and battle to idle. Any other state plays on the body directly.
					if (currentAnimation == AniStates.idle || (currentAnimation == AniStates.battle || (currentAnimation == AniStates.walk || (currentAnimation == AniStates.run || (currentAnimation == AniStates.jumpstart || (currentAnimation == AniStates.jump || (currentAnimation == AniStates.jumpend || (currentAnimation == AniStates.jumprun))))))))
					{
						if (rideanim_) 
						{
							if (currentAnimation == AniStates.jumprun) 
							{
								CrossAnimation2("jumpend");
								
							}
							else 
							{
								if (currentAnimation == AniStates.battle) 
								{
									CrossAnimation2("idle");
								}
								else 
								{
									CrossAnimation2(animat);
								}
								
							}
							
						}
						
						CrossAnimation("ride") ;
						
					}
					else 
					{
						CrossAnimation(animat);
						
					}
					
				}
				else 
				{
					CrossAnimation(animat);
				}
				
			}
			
		}
		catch (System.Exception ) {
		}
		
	}
	
	public virtual void  CrossAnimation ( string name  ){
		// Fades over 0.1 s and then applies the current speed scale to the clip.
		anim_.CrossFade(name, 0.1f);
		anim_[name].speed = AniSpeedScale ;
	}
	
	public virtual void  CrossAnimation2 ( string name  ){
		rideanim_.CrossFade(name);
		rideanim_[name].speed = AniSpeedScale;
	}
	
	public virtual void  InitlastAnimation (  ){
		lastAnimation = AniStates.jump;
	}
	
	// 播放动作封装
	public virtual void  CallAnimation ( string bname  ){
		StartCoroutine_Auto( PlayAnimation(bname) ) ;
		// Plays locally first, then sends the same clip name to the copies.
		ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_PlayAnimation , bname );
	}
	
	public virtual void  CallrideAnimation ( string bname  )
	{
		ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_PlayrideAnimation , bname );
		StartCoroutine_Auto( PlayrideAnimation(bname) );
	}
	
	[RPC]
	public virtual IEnumerator  PlayrideAnimation ( string bname  )
	{
		
		// Layer 3 puts the clip above the layer 1 jump and hit clips and the layer 2 loops.
		rideanim_[bname].layer = 3;
		rideanim_[bname].speed = AniSpeedScale;
		rideanim_.CrossFade(bname, 0.2f);
		
		// The wait uses the mount clip's length.
		yield return new WaitForSeconds(rideanim_[bname].length);
		try {
			rideanim_[bname].layer = -1;
			
			rideanim_.Stop(bname);
		}
		catch (System.Exception ) {
			
		}
		
	}
	
	[RPC]
	public virtual IEnumerator  PlayAnimation ( string bname  ){
		
		
		anim_[bname].layer = 3;
		anim_[bname].speed = AniSpeedScale;
		anim_.CrossFade(bname, 0.1f);
		
		yield return new WaitForSeconds(anim_[bname].length);
		// 严重bug 停准备动作后再回来时
		// 由于 Layer的规则 导致动作需要重合
		// 如果动作合不起来就对应处理
		try {
			anim_[bname].layer = -1;
			
			anim_.Stop(bname);
		}
		catch (System.Exception ) {
			
		}
		
		
		
	}
	
	[RPC]
	public virtual IEnumerator  PlayAnimation2 ( string bname  ){
		
		
		// Layer 4 puts this clip above the layer 3 one-shots; the wait adds the 0.1 s fade time.
		anim_[bname].layer = 4;
		anim_[bname].speed = AniSpeedScale;
		anim_.CrossFade(bname, 0.1f);
		
		yield return new WaitForSeconds(anim_[bname].length + 0.1f);
		// 严重bug 停准备动作后再回来时
		// 由于 Layer的规则 导致动作需要重合
		// 如果动作合不起来就对应处理
		try {
			anim_[bname].layer = -1;
			
			anim_.Stop(bname);
		}
		catch (System.Exception ) {
			
		}
		
		
		
	}
	
	public virtual void  Callloop ( string aname  ){
		anim_[aname].wrapMode = WrapMode.Loop;
		// Looping clips such as sitting go on layer 2, under the layer 3 one-shots; changelayer
		// undoes this by resetting the layer, the wrap mode and playback.
		anim_[aname].layer = 2;
		anim_.CrossFade(aname, 0.2f);
	}
	
	public virtual void  changelayer ( string aname  ){
		anim_[aname].layer = -1;
		anim_[aname].wrapMode = WrapMode.Once;
		anim_.Stop(aname);
	}
	
	public virtual void  PlayAnimat ( string aname  ){
		anim_[aname].layer = 3;
		anim_[aname].speed = AniSpeedScale;
		// Queued with CrossFadeQueued's default mode, the clip starts only after the clips already
		// playing have finished.
		anim_.CrossFadeQueued(aname, 0.2f);
	}
	
	public virtual void  PlayAnimatAttack ( string aname  ){
		anim_[aname].layer = 3;
		anim_[aname].speed = AniSpeedScale;
		// PlayNow starts the queued clip right away without waiting for the current ones.
		anim_.PlayQueued(aname,  QueueMode.PlayNow );
	}
	
	public virtual void  StopAnimat ( string aname  ){
		anim_.Stop(aname);
	}
	
	public virtual void  SitDown (  ){
		// Only the owner broadcasts; every instance then plays the loop locally.
		if (PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID )) {
			ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_Callloop , "siting" );
		}
		
		Callloop("siting") ;
	}
	
	public virtual void  StandUp (  ){
		if (PlayerUtil.isMine( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID )) {
			ServerRequest.syncAct( ((PlayerStatus) GetComponent(typeof(PlayerStatus))).instanceID , CommonDefine.ACT_changelayer , "siting" );
		}
		
		changelayer("siting");
	}
	
	public virtual IEnumerator  YieldSitDown (  ){
		// Waits three frames and then sits only when not mounted; YieldStandUp does the same for
		// standing.
		yield return null;
		yield return null;
		yield return null;
		if (!(Status.ridemod)) {
			SitDown() ;
			
		}
		
	}
	
	public virtual IEnumerator  YieldStandUp (  ){
		yield return null;
		yield return null;
		yield return null;
		if (!(Status.ridemod)) {
			StandUp() ;
			
		}
		
	}
	
	public virtual void  Main (  ){
	}
	
}
