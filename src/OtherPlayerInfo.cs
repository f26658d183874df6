/*
 * Fills a player's PlayerStatus from row 0 of a YuanTable, totals the equipment bonuses, and keeps
 * remote copies' health, mana and defence values in step over Photon RPCs. SetPlayerInfoAsYt is
 * the entry point: it splits the skill, skill-bar and equipment strings, places each item in its
 * PES slot, and runs GetEquipStatus for every filled slot. GetEquipStatus feeds getQuality, getAtb
 * and getHole. Those helpers add into the shared EquipStatus array and divide by EquipBei, which
 * GetEquipStatus sets just before calling them. On remote copies, Start asks the owner to resend
 * the values when Maxhealth is still "0".
 */
using UnityEngine;
using System.Collections;
using yuan.YuanMemoryDB;
using System.Collections.Generic;

[System.Serializable]

public class OtherPlayerInfo : MonoBehaviour {
	
	public YuanTable myYt;
	public ActiveSkill ASkill;
	public PassiveSkill PSkill;
	public PlayerStatus ps;
	public ThirdPersonWeapon TPWeapon;
	/// <summary>
	/// Indexed by equipment slot. Slot 10 decides the weapon type and slot 11 is divided by 5 in
	/// GetEquipStatus.
	/// </summary>
	public PersonEquipment[] PES;
	public string[] useSKstr;
	private string Fstr ;
	public string playerSkillStr ;
	public string EquipItemStr;
	/// <summary>
	/// The i-th ';' piece of EquipItem goes into PES[equepmentIDs[i]], so this must be at least as
	/// long as that split.
	/// </summary>
	public int[] equepmentIDs;
	public string FStr ;
	public string DStr;
	public string[] useSKStr ;
	public string[] uStr;
	
	public string SaveSkillButtonStr = string.Empty;
	public string[] SkillPositions;
	
	public PhotonView photonView ;
	/// <summary>
	/// The bonuses are added here and are not cleared by SetPlayerInfoAsYt, so the array must start
	/// at the intended base values. getAtb writes index 12, so it needs at least 13 entries.
	/// </summary>
	public int[] EquipStatus;
	public PersonEquipment usePes;
	/// <summary>
	/// Every bonus of the slot being processed is divided by this value.
	/// </summary>
	private float EquipBei;
	
	/// <summary>
	/// Sets the separators: ';' between list entries and ',' inside one entry.
	/// </summary>
	public OtherPlayerInfo()
	{
		Fstr = ";";
		FStr = ";";
		DStr = ",";
	}
	
        public virtual void SetPlayerInfoAsYt (YuanTable yt) {
		myYt = yt;
		playerSkillStr = myYt.Rows[0]["Skill"].YuanColumnText;
		useSKstr = playerSkillStr.Split(Fstr.ToCharArray());
		ASkill.SetSkillLevel(useSKstr);
		PSkill.SetSkillLevel(useSKstr);
		//读取技能栏
		int i = 0;
		int j = 0;
		InventoryItem it = null; 
		string[] pers;
		SkillPositions = new string[4] as string[];
		SaveSkillButtonStr = myYt.Rows[0]["SkillsPostion"].YuanColumnText;
		useSKStr = SaveSkillButtonStr.Split(Fstr.ToCharArray());
		// Each ';' piece keeps its second comma part. For example, "a,5,x" sets "5", and a piece
		// with two or fewer parts sets an empty string.
		if(useSKStr.Length > 2)
		{
			
			for(i = 0;i<4;i++)
			{
				uStr = useSKStr[i].Split(DStr.ToCharArray());
				if(uStr.Length > 2)
					SkillPositions[i] =  uStr[1];
				else
					SkillPositions[i] = string.Empty;
			}

		}
		EquipItemStr = yt.Rows[0]["EquipItem"].YuanColumnText;
		pers = EquipItemStr.Split(Fstr.ToCharArray());
		// Empty pieces are skipped, so their PES slot keeps whatever item it already had.
		if(pers.Length >= 2)
		{
		
			for(i =0;i<pers.Length;i++)
			{
				if(pers[i] != string.Empty)
				{
					it = AllResources.InvmakerStatic.GetItemInfo(pers[i],it);
					TPWeapon.ShowWeapon(it,equepmentIDs[i]);
					// Only the PES whose index equals equepmentIDs[i] receives the item.
					for(j =0;j<PES.Length;j++)
					{
						if(j == equepmentIDs[i])
							PES[j].inv = it;
					}
				}
			}
		
			// Runs only after every item is placed. Each slot whose itemID is non-empty adds once
			// to EquipStatus.
			for(i =0;i<PES.Length;i++)
			{
				if( PES[i].inv != null)
				{
					if(PES[i].inv.itemID != string.Empty)
						GetEquipStatus(PES[i],i);
				}
			
			}
			// An empty weapon slot maps to PlayerWeaponType.empty and ChangeWeapons(0). Otherwise
			// the item's weapon type is passed as an int.
			if(PES[10].inv == null)
			{
				ps.weaponType = PlayerWeaponType.empty;
				ps.ChangeWeapons(0);
			}else
			{
				ps.weaponType = PES[10].inv.WeaponType;
				ps.ChangeWeapons((int)PES[10].inv.WeaponType);
			}
		}
		
		ps.PlayerID = int.Parse(myYt.Rows[0]["PlayerID"].YuanColumnText);
		ps.ProID = int.Parse(myYt.Rows[0]["ProID"].YuanColumnText);
		// Profession IDs other than 1–3 keep their current MultiStamina.
		switch(ps.ProID){
		case 1:ps.MultiStamina=6;break;
		case 2:ps.MultiStamina=5;break;
		case 3:ps.MultiStamina=4;break;
			   default:break;
		}
		
		ps.Level = myYt.Rows[0]["PlayerLevel"].YuanColumnText;
		ps.PlayerName = myYt.Rows[0]["PlayerName"].YuanColumnText;
		ps.Exmult = int.Parse(myYt.Rows[0]["Exmult"].YuanColumnText);
		ps.Experience = myYt.Rows[0]["Exp"].YuanColumnText;
		// A missing or non-numeric column becomes 0 through GetBDInfoInt.
		ps.Power = (GetBDInfoInt("Power",0)).ToString();
		ps.Prestige =(GetBDInfoInt("Prestige",0)).ToString();
		ps.PVPPoint =(GetBDInfoInt("PVPPoint",0)).ToString();
		ps.ServingMoney = GetBDInfoInt("ServingMoney",0);
		ps.Stamina = GetBDInfoInt("Stamina",0);
		ps.Strength = GetBDInfoInt("Strength",0);
		ps.Agility = GetBDInfoInt("Agility",0);
		ps.Intellect = GetBDInfoInt("Intellect",0);
		ps.Focus = GetBDInfoInt("Focus",0);
		ps.NonPoint = GetBDInfoInt("NonPoint",0);
		ps.Bloodstone = (GetBDInfoInt("Bloodstone",0)).ToString();
		ps.Money = (GetBDInfoInt("Money",0)).ToString();
		ps.Soul = GetBDInfoInt("Soul",0);
		ps.SoulPower = GetBDInfoInt("SoulPower",0);
		ps.PVPRank = GetBDInfoInt("Rank",0);
		ps.EquipItem = myYt.Rows[0]["EquipItem"].YuanColumnText;
		ps.HideHelmet = GetBDInfoInt("HideHelmet",0);
		ps.AutoAITime = GetBDInfoInt("AutoAITime",0);
		if(ps.ProID==1 || ps.ProID==2)
			ps.Mana = "30";
		else
			ps.Mana = ps.Maxmana;
		
		if(UIControl.mapType == MapType.jingjichang)
			ps.Bei = 8;
		else
			ps.Bei = 2;
		
		// Health is set after SetEquepInfo, so it reads Maxhealth as it stands once the equipment
		// totals have been handed over.
		ps.SetEquepInfo(EquipStatus);
		ps.Health = ps.Maxhealth;	
		ps.DoRetrie();
		// Start may not have run yet, so the PhotonView is fetched here if it is still unset.
		if(!photonView)
			photonView =(PhotonView)GetComponent(typeof(PhotonView));
		if(photonView.isMine)
			((PlayerRobot)GetComponent(typeof(PlayerRobot))).enabled = true;
		
		ASkill.RepeatingResetSkillAttribute();
	}
	
         public virtual IEnumerator Start () {
		 photonView =(PhotonView)GetComponent(typeof(PhotonView));
		// Only non-owned copies wait one second and then check Maxhealth. A value of "0" means the
		// owner's stats never arrived, so every client is asked through Readnowattr.
		if(!photonView.isMine)
		{
			yield return new WaitForSeconds(1);
			if(ps.Maxhealth == "0")
			    photonView.RPC("Readnowattr",PhotonTargets.All,new object[0]);
		}
	}
	
	[RPC]
        public virtual void Readnowattr () {
		 // Only the owning client answers. The argument order must match the tongbushuxing
		 // parameters.
		 if(photonView.isMine)
		photonView.RPC("tongbushuxing",new object[]{ps.Maxhealth,ps.Health,ps.Defense,ps.Resist,ps.Maxmana,ps.Mana});
	}
	
	 [RPC]
        public virtual void tongbushuxing (string a1,string a2,int a3,int a4,string a5,string a6) {
		// The owner keeps its own values. Only the remote copies overwrite theirs.
		if(!photonView.isMine)
		{
			ps.Maxhealth = a1;
			ps.Health = a2;
			ps.Defense = a3;
			ps.Resist = a4;
			ps.Maxmana = a5;
			ps.Mana = a6;
		}
	}
	
        /// <summary>
        /// Any exception, such as a missing column or a failed parse, returns the fallback it.
        /// </summary>
        public virtual int GetBDInfoInt (string bd,int it) {
	
		int i = 0;
		try{
			i = int.Parse( myYt.Rows[0][bd].YuanColumnText);
			return i;
		}catch(System.Exception)
		{
			return it;
		}
	}
	
        public virtual void GetEquipStatus (PersonEquipment pes,int useI) {
		usePes = pes;
		SlotType sType = pes.invType;
		PlayerWeaponType pwType = pes.inv.WeaponType;
		ProfessionType pfType = pes.inv.professionType;
		float lv = pes.inv.itemLevel;
		float qua = pes.inv.itemQuality;
		float durab = pes.inv.itemEndurance;
		float atbs = pes.inv.itemProAbt;
		string atk1 = pes.inv.itemAbt1;
		string atk2 = pes.inv.itemAbt2;
		string atk3 = pes.inv.itemAbt3;
		HoleAttr hA1 = pes.inv.holeAttr1;
		HoleAttr hA2 = pes.inv.holeAttr2;
		HoleAttr hA3 = pes.inv.holeAttr3;
		// Example: a slot-11 bonus of 85.92 becomes 17.184, and truncation leaves 17.
		if(useI == 11)
			EquipBei = 5f;
		else
			EquipBei = 1;
		int inverFenMu = 0;
		inverFenMu = AllResources.InvmakerStatic.GetInvFenMuAsQuality(pes.inv);
		float itemAttrBase = 0;
		// Example: quality 3 at level 10 gives 7*10+12 = 82.
		itemAttrBase = getQuality((int)qua,(int)lv);
		if(pwType == PlayerWeaponType.weapon1 || pwType == PlayerWeaponType.weapon2)
		{
			if(pwType == PlayerWeaponType.weapon1 && pfType == ProfessionType.Soldier)
			{
				// With itemAttrBase 82 and EquipBei 1, index 0 gains (int)(0.56*82+40) = 85 and
				// index 1 gains (int)((0.6*82+40)*1.2) = 107.
				EquipStatus[0] = (int)(EquipStatus[0] + (0.56f*itemAttrBase + 40)/EquipBei);
				EquipStatus[1] = (int)(EquipStatus[1] + (0.6f* itemAttrBase+40)*1.2f/EquipBei);
			}else
			{
				EquipStatus[0] = (int)(EquipStatus[0] + (0.68f*itemAttrBase + 56 )/EquipBei);
			}
		}else
		{
			// Non-weapon bonuses are scaled by itemXiuZheng[(int)sType-1], so sType must be at
			// least 1.
			if(pfType == ProfessionType.Master)
				EquipStatus[1] = (int)(EquipStatus[1] + (0.4f* itemAttrBase+12)*AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);
			else if(pfType == ProfessionType.Robber)
				EquipStatus[1] = (int)(EquipStatus[1] + (0.6f*itemAttrBase+26)*AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);	
			else if(pfType == ProfessionType.Soldier)
				EquipStatus[1] = (int)(EquipStatus[1] + (0.8f*itemAttrBase + 40)*AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);
		}
		// Durability and the profession stat are divided by the quality-based inverFenMu.
		EquipStatus[5] = (int)(EquipStatus[5] + itemAttrBase*durab/inverFenMu*1.5f * AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);
		
		switch(pfType)
		{
		case(ProfessionType.Soldier):
			EquipStatus[6] = (int)(EquipStatus[6] + itemAttrBase*atbs/inverFenMu * AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);
			break;
		case(ProfessionType.Robber):
			EquipStatus[7] = (int)(EquipStatus[7] + itemAttrBase*atbs/inverFenMu * AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);
			break;
		case(ProfessionType.Master):
			EquipStatus[8] = (int)(EquipStatus[8] + itemAttrBase*atbs/inverFenMu * AllManage.InvclStatic.itemXiuZheng[(int)sType-1]/EquipBei);
			break;
		}
		// Each of the three item attribute strings adds its own value through getAtb.
		getAtb(atk1,pes.inv.ATabt1.iValue,sType,pfType);
		getAtb(atk2,pes.inv.ATabt2.iValue,sType,pfType);
		getAtb(atk3,pes.inv.ATabt3.iValue,sType,pfType);
		getHole(hA1,pes.inv.itemHole1);
		getHole(hA2,pes.inv.itemHole2);
		getHole(hA3,pes.inv.itemHole3);
	}
	
        /// <summary>
        /// "00" means an empty hole. Otherwise every GameItem row is scanned, the last matching
        /// ItemID wins, and no match adds 0.
        /// </summary>
        public virtual void getHole (HoleAttr hAttr,string hole) {
		if(hole == "00")
			return;
		int value =0;
		foreach(YuanRow tow in InventoryControl.GameItem.Rows)
		{
			string str = null;
			str = "81" + ((int)hAttr.hType).ToString() + hAttr.hValue.ToString();
			
			if (tow["ItemID"].YuanColumnText == str ) {
				
				value= int.Parse(tow["ItemValue"].YuanColumnText);
			}
		}
		switch(hAttr.hType)
		{
		case(holeType.Attack):
			// value is converted to float before the division and then truncated. For example,
			// 25/5 adds 5 and 7/5 adds 1.
			EquipStatus[0] = (int)(EquipStatus[0] + value/EquipBei);
			break;
		case(holeType.Focus):
			EquipStatus[3] = (int)(EquipStatus[3] + value/EquipBei);
			break;
		case(holeType.Critical):
			EquipStatus[4] = (int)(EquipStatus[4] + value/EquipBei);
			break;
		case(holeType.Defense):
			EquipStatus[2] = (int)(EquipStatus[2] + value/EquipBei);
			break;
		case(holeType.mokang):
			EquipStatus[11] = (int)(EquipStatus[11] + value /EquipBei);
			break;
		}
	}
	
        /// <summary>
        /// The first character of str selects the EquipStatus index that receives pin, so str needs
        /// at least two digit characters. pin is divided by EquipBei and truncated first.
        /// </summary>
        public virtual void getAtb (string str,int pin,SlotType type,ProfessionType pfType ) {
		int atb0 = int.Parse(str.Substring(0,1));
		int atbType = int.Parse(str.Substring(1,1));
		
		
		
		pin = (int)(pin/EquipBei);
		
		switch(atb0)
		{
		case 1:
			EquipStatus[4] += pin;
			break;
		case 2:
			EquipStatus[3] += pin;
			break;
		case 3:
			EquipStatus[2] += pin;
			break;
		case 4:
			// All three professions add to index 0 in the same way. Any other profession adds
			// nothing.
			if(pfType == ProfessionType.Soldier)
				EquipStatus[0] += pin;
			else if(pfType == ProfessionType.Robber)
				EquipStatus[0] += pin;
			else if(pfType == ProfessionType.Master)
				EquipStatus[0] += pin;
			break;
		case 5:
			EquipStatus[11] += pin;
			break;
		case 6:
			EquipStatus[12] += pin;
			break;
		case 7:
			EquipStatus[9] += pin;
			break;
		case 8:
			if(pfType == ProfessionType.Soldier)
			{
				EquipStatus[6] += pin;
			}else if (pfType == ProfessionType.Robber)
			{
				EquipStatus[7] += pin;
			}else if (pfType == ProfessionType.Master)
			{
				EquipStatus[8] += pin;
			}
			break;
		// Soldier and Master add to index 7, while Robber adds to index 6.
		case 9:
			if(pfType == ProfessionType.Soldier)
				EquipStatus[7] += pin;
			else if(pfType == ProfessionType.Robber)
				EquipStatus[6] += pin;
			else if(pfType == ProfessionType.Master)
				EquipStatus[7] += pin;
			break;
		}
	}
	
        /// <summary>
        /// Quality 6 and above is shifted down by 4, so 7 at level 10 is treated as 3 and gives 82.
        /// Anything outside 1–5 after the shift returns 0.
        /// </summary>
        public virtual int getQuality (int qua,int lv) {
		if(qua >=6)
			qua = qua -4;
		switch(qua)
		{
		case 1:
			return lv*2;
		case 2:
			return lv*3+6;
		case 3:
			return lv*7+12;
		case 4:
			return lv*12+24;
		case 5:
			return lv*15+56;
		}
		return 0;
	}
}
