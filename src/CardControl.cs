/*
 * Runs a card-flip reward round. GoShowCards puts the offered items on the cards, plays the card
 * animation and sets the per-pick cost. ClickButton records the chosen card and bag slot, and
 * after an optional price prompt YesBuyCard sends the open request through InRoom. RealOpenCard,
 * given an item ID, flips that card, fills the bag slot and recalculates the next cost, and the
 * YesBuyCardTips handlers are callbacks named to TipsMoney. getRewardIDAsTimes and GetRandom pick
 * a weighted reward tier whose top tiers drop away as clickTimes grows.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[System.Serializable]
public class CardControl : MonoBehaviour {
	public UILabel LabelPVPStone;
	public UILabel LabelPVPStoneFall;
	public UISprite SpriteOutOf;
	public CardItem[] cards;
	public Transform parCards;
	
	public PlayerStatus ps;

	public GameObject ObjParent;
	public GameObject ObjBtns;
	
	public UISprite spriteTouXiang;
	
	public InventoryItem[] invs;
	public float[] posCard;
	public int moveSpeed;
	public Transform cube;
	public TweenPosition tweenParCard;
	public TweenPosition[] tweenCards;
	public int freeTimes = 0;
	public int thisTimesCost = 0;
	public int j;
	
	public UILabel LabelFreeTimes;
	public UILabel[] LabelthisTimesCost;
	public GameObject scaleParCard;
	public bool canCube = true;
	
	public ParticleEmitter EixtReward;
	public int clickTimes = 0;
	public int clickNum = 0;
	public int rewardID;
	public InventoryItem getInv;
	public CardItem nowCard;
	public BagItem nowBagIt;
	
	public Transform returnLevelButton;
	public int[] Rans;
	
	
	public virtual void Awake () {
		// Registers this instance as AllManage.CardCLStatic.
		AllManage.CardCLStatic = this;
	}
	
	// Use this for initialization
	public virtual void Start () {
		string passID = null;
		passID = InventoryControl.yt.Rows[0]["ProID"].YuanColumnText;
		string switchVar1 = passID;
		{
			// ProID 1, 2 or 3 picks portrait tou1–tou3; any other value leaves the sprite
			// unchanged.
			if(switchVar1 == "1"){
				spriteTouXiang.spriteName = "tou1";
			}
			else if(switchVar1 == "2"){
				spriteTouXiang.spriteName = "tou2";
			}
			else if(switchVar1 == "3"){
				spriteTouXiang.spriteName = "tou3";
			}
		}
	}
	
	public virtual void OnEnable () {
		// The out-of sprite is shown only when the fall label has text.
		if(LabelPVPStoneFall && SpriteOutOf){
			if(LabelPVPStoneFall.text != string.Empty){
				SpriteOutOf.enabled = true;
			}else{
				SpriteOutOf.enabled = false;
			}
		}
	}
	
	public virtual IEnumerator GoShowCards (InventoryItem[] ivs, int fTimes) {
		if(EixtReward)EixtReward.Emit();
		// Outside the zhucheng map the return button is moved to y 0.
		if(returnLevelButton && UIControl.mapType != MapType.zhucheng){
			int num = 0;
			Vector3 locPos = returnLevelButton.localPosition;
			locPos.y = num;
			returnLevelButton.localPosition = locPos;
		}
		freeTimes = fTimes;
		// Cost is level/5 clamped to 5–50, then raised by a fifth per pick using integer division.
		// Level 60 gives 12, and with clickTimes 0 that is 12 + 12*1/5 = 14. It is computed before
		// clickTimes is reset below, so it uses the count left from the previous round.
		thisTimesCost = Mathf.Clamp(DungeonControl.level/5, 5, 50);
		thisTimesCost = thisTimesCost + thisTimesCost * (clickTimes +1) / 5;
		
		if(freeTimes > 0)
			for(j=0; j < LabelthisTimesCost.Length; j++)
			LabelthisTimesCost[j].text = AllManage.AllMge.Loc.Get("info559") + freeTimes + AllManage.AllMge.Loc.Get("info558");
		else
			for(j=0; j < LabelthisTimesCost.Length; j++)
			LabelthisTimesCost[j].text = AllManage.AllMge.Loc.Get("info560") + thisTimesCost + AllManage.AllMge.Loc.Get("info297");

		clickTimes = 0;
		int r = 0;
		// The cube sits at y 0 while canCube is false during the animation and is moved to y 3000
		// at the end.
		cube.localPosition = new Vector3(cube.localPosition.x, r, cube.localPosition.z);
		canCube = false;
		invs = ivs;
		int i = 0;
		// posCard and ivs must each have at least cards.Length entries.
		for(i=0; i < cards.Length; i++)posCard[i] = cards[i].gameObject.transform.localPosition.x;
		tweenParCard.Play(true);
		// Each card gets its item and is marked clickable; the loop's increment part sets canClick
		// before advancing i.
		for(i=0; i < cards.Length; cards[i].canClick = true,i++) cards[i].SetInv(invs[i]);
		// Timed sequence: the cards show for 3 s, then 0.2 s steps play the card tweens forward,
		// call the parent's Play, turn every card face down and play the tweens back.
		yield return new WaitForSeconds(3);
		for(i=0; i < cards.Length; i++)tweenCards[i].Play(true);
		yield return new WaitForSeconds(0.2f);
		scaleParCard.SendMessage("Play",true,SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(0.2f);
		for(i=0; i < cards.Length; i++)cards[i].trunOff();
		yield return new WaitForSeconds(0.2f);
		for(i=0; i < cards.Length; i++)tweenCards[i].Play(false);
		yield return new WaitForSeconds(0.2f);
		int h = 3000;
		cube.localPosition = new Vector3(cube.localPosition.x, h, cube.localPosition.z);
		canCube = true;
	}

	public virtual void ClickButton (CardItem card, BagItem bagit) {
		if(returnLevelButton && UIControl.mapType != MapType.zhucheng){
			int num = 0;
			Vector3 locPos = returnLevelButton.localPosition;
			locPos.y = num;
			returnLevelButton.localPosition = locPos;
		}
		nowBagIt = bagit;
		nowCard = card;
		// A pick while free times remain uses up one.
		if(freeTimes > 0)freeTimes--;
		
		// The first pick of a round is bought directly. Later picks go through TipsMoney, which
		// calls back YesBuyCardTips, only when the ConsumerTip preference is 1.
		if(clickTimes != 0){
			if(PlayerPrefs.GetInt("ConsumerTip",0) == 1)
			AllManage.AllMge.TipsMoney(yuan.YuanPhoton.UseMoneyType.抽牌,DungeonControl.NowMapLevel,clickTimes,string.Empty,this.gameObject,"YesBuyCardTips");
			else
			YesBuyCard();
		}else{
			YesBuyCard();
		}

	}
	
	public virtual void YesBuyCardTips (object[] objs) {
		// objs[2], shown with the info297 unit, takes priority over objs[1], shown with info335.
		// If both are zero no confirmation appears and nothing is bought.
		if(Convert.ToInt32(objs[2]) != 0){
			AllManage.qrStatic.ShowBuyQueRen1(this.gameObject,"YesBuyCard",string.Empty,AllManage.AllMge.Loc.Get("info287") + objs[2] + AllManage.AllMge.Loc.Get("info297") + "？");
		}else if(Convert.ToInt32(objs[1]) != 0){
			AllManage.qrStatic.ShowBuyQueRen1(this.gameObject,"YesBuyCard",string.Empty,AllManage.AllMge.Loc.Get("info287") + objs[1] + AllManage.AllMge.Loc.Get("info335") + "？");
		}
	}
	
	public virtual void YesBuyCard () {
		// The open-card request to InRoom runs under the loading screen.
		PanelStatic.StaticBtnGameManager.RunOpenLoading(()=> InRoom.GetInRoomInstantiate().OpenCard());
	}
	
	public virtual void RealOpenCard (string itemID) {
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.抽卡,39.ToString());
				clickTimes++;
				clickNum++;
				// getInv is filled from AllResources by itemID, then shown on the chosen card and
				// in the chosen bag slot.
				getInv = AllResources.InvmakerStatic.GetItemInfo(itemID,getInv);
				StartCoroutine(nowCard.trunOn());
				nowCard.canClick = false;
				nowBagIt.OtherYiChu();
				nowBagIt.SetInv(getInv);
				// Same formula as in GoShowCards with the updated count: level 60 after the first
				// pick (clickTimes 1) gives 12 + 12*2/5 = 16.
				thisTimesCost = Mathf.Clamp((DungeonControl.level/5), 5, 50);
				thisTimesCost = thisTimesCost + thisTimesCost * (clickTimes +1) / 5;
				if(freeTimes > 0){
					for(j=0; j < LabelthisTimesCost.Length; j++)
					LabelthisTimesCost[j].text = AllManage.AllMge.Loc.Get("info559") + freeTimes + AllManage.AllMge.Loc.Get("info558");
				}
				else
				{
					// With no free picks left, the price label is set by the YesBuyCardTipsCard
					// callback from TipsMoney instead of here.
					AllManage.AllMge.TipsMoney(yuan.YuanPhoton.UseMoneyType.抽牌,DungeonControl.NowMapLevel,clickTimes,string.Empty,this.gameObject,"YesBuyCardTipsCard");
				}
				

				// Once clickNum reaches 5, the cost labels are cleared.
				if(clickNum >= 5){
					for(j=0; j < LabelthisTimesCost.Length; j++)
					LabelthisTimesCost[j].text = string.Empty;
				}
		
	}
	
	public virtual void YesBuyCardTipsCard (object[] objs) {
		if(Convert.ToInt32(objs[2]) != 0){
			for(j=0; j < LabelthisTimesCost.Length; j++)
			LabelthisTimesCost[j].text = AllManage.AllMge.Loc.Get("info560") + objs[2] + AllManage.AllMge.Loc.Get("info297");
		}else if(Convert.ToInt32(objs[1]) != 0){
			for(j=0; j < LabelthisTimesCost.Length; j++)
			LabelthisTimesCost[j].text = AllManage.AllMge.Loc.Get("info560") + objs[1] + AllManage.AllMge.Loc.Get("info335");
		}
	}

	public virtual void getRewardIDAsTimes (int times) {
		// Only the first four draws of a round get a tier. Rans keeps 4 - clickTimes thresholds,
		// dropping the highest one with each pick.
		if(clickTimes >= 4)return;
		int ran = UnityEngine.Random.Range(0,1000);
		Rans = new int[4 - clickTimes];
		switch(clickTimes){
			case 0:
			Rans[0] = 998;
			Rans[1] = 989;
			Rans[2] = 899;
			Rans[3] = 500;
			break;
			case 1:
			Rans[0] = 989;
			Rans[1] = 899;
			Rans[2] = 500;
			break;
			case 2:
			Rans[0] = 899;
			Rans[1] = 500;
			break;
			case 3:
			Rans[0] = 500;
			break;
			case 4:
			break;
		}
		// ran is 0–999. With clickTimes 0, 999 gives tier 4, 990–998 tier 3, 900–989 tier 2,
		// 501–899 tier 1 and 0–500 tier 0.
		rewardID = GetRandom(Rans,ran);
	}
	
	/// <summary>
	/// Thresholds must be in descending order. It returns rans.Length - i for the first threshold
	/// that ran exceeds, or 0 if none, so rans {899, 500} with ran 700 gives 1.
	/// </summary>
	public virtual int GetRandom (int[] rans, int ran) {
		int reValue = 0;
		for(int i=0; i < rans.Length; i++){
			if(ran > rans[i]){
				reValue = rans.Length - i;
				return reValue;
			}
		}

		return reValue;
	}

	public virtual void Main () {
	}
}
