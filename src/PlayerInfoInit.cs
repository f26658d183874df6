/*
 * Sets up a player character from a positional object array. SetBasisValue copies identity, stats
 * and labels into fields and PlayerStatus, applies skills, and spawns the name label. A frame
 * later it equips items, and some frames after that it may mount a ride. Equipment and skill
 * strings split on ';', and soul strings on '@' then '#'. GoShowWeapon shows a model, restarts
 * skills, and has GetPersonEquipment rebuild the totals on the shared inventory controller
 * (AllManage.InvclStatic) before copying them back into EquipStatus.
 */
using UnityEngine;
using System.Collections;
using yuan;

[System.Serializable]
public class PlayerInfoInit : MonoBehaviour {

	public PersonEquipment[] PES;
	public InventoryItem[] soulEqueps;
	
	/// <summary>
	/// Separators: QStr splits the head of the soul string from its tail, JStr splits that tail,
	/// and Fstr splits the equipment and skill lists.
	/// </summary>
	private string JStr = "#";
	private string QStr = "@";
	private string Fstr = ";";

	/// <summary>
	/// Running stat totals by index; getHole adds Attack to 0, Defense to 2, Focus to 3, Critical
	/// to 4 and mokang to 11.
	/// </summary>
	public int[] EquipStatus;
	public ActiveSkill	ASkill;
	public PassiveSkill	PSkill;
	
	public PlayerStatus ps;
	
	private PlayerRobot pRobot;

	public int proID;
	public string playerName;
	public string equipItem;
	public string EquipItemSoul;
	public int skillBranch;
	public string skillskill;
	public int playerLevel;
	public int Stamina;
	public int Strength;
	public int Agility;
	
	public int Intellect;
	public int Focus;
	public string playerSkillStr;
	public string[] useSKstr;
	public string EquipItemStr;
	/// <summary>
	/// Parallel to the split equipment string: entry a gives the PES slot for position a, so it
	/// must be at least as long as that split.
	/// </summary>
	public int[] equepmentIDs;
	
	public int playerID;
	public string battlefieldLabel = string.Empty;
	public int rankInt;
	public string selectTitle;
	public string title;
	public string VIPLevel;
	public string GuildName;
	public string PVPmyTeam;
	public int forceValue;
	public int playerDuelState;
	
	public PersonEquipment usePes;
	/// <summary>
	/// Divisor set by GetEquipStatus: 5 for slot 11 when its PlayerPrefs key exists, else 1. getAtb
	/// and getHole reuse the last value, so they must run after it is set.
	/// </summary>
	private float EquipBei;
    public ThirdPersonWeapon TPWeapon;

	public SkillItem[] skillit;
    public RealSoul rs = new RealSoul();

	public Transform peson;

	/// <summary>
	/// SetBasisValue uses these cached components without null checks, so they must be on the same
	/// GameObject.
	/// </summary>
	void Awake () {
		
		ps = (PlayerStatus)GetComponent(typeof(PlayerStatus));
        ASkill = (ActiveSkill)GetComponent(typeof(ActiveSkill));
        PSkill = (PassiveSkill)GetComponent(typeof(PassiveSkill));
        TPWeapon = (ThirdPersonWeapon)GetComponent(typeof(ThirdPersonWeapon));
	}
	
	/// <summary>
	/// Coroutine. objs needs at least 27 entries, and each cast throws unless the boxed type
	/// matches exactly, for example a boxed int at indexes 0 and 4. Index 14 is health, 20 the ride
	/// flag, 21 the ride string, 22 and 23 max health and mana, and 25 the PVP rank.
	/// </summary>
	public IEnumerator SetBasisValue(object[] objs)
	{
		SendMessage("SetRemontepos",transform.position,SendMessageOptions.DontRequireReceiver);
		proID 				= (int)objs[0];
		playerName				=(string)objs[1];
		equipItem 			= (string)objs[2];
		EquipItemSoul = (string)objs[3];

		skillBranch = (int)objs[4];
		skillskill = (string)objs[5];
		playerLevel	= (int)		objs[6];

		Stamina = (int)		objs[7];
		Strength = (int)		objs[8];
		Agility = (int)		objs[9];
		Intellect = (int)		objs[10];
		Focus = (int)		objs[11];

		playerID = (int)		objs[12];
		battlefieldLabel = (string)objs[13];
		// Index 13 sets the team checked below for the arena colour, while index 19 (PVPmyTeam) is
		// a separate value passed to the name label.
		ps.PVPmyTeam = battlefieldLabel;
		selectTitle = (string)objs[15];
        // rankInt is later halved to index yanseLevel for the title colour.
        rankInt = AllManage.InvclStatic.GetNPCRankLevelAsName(selectTitle);
		title = (string)		objs[16];
		VIPLevel = (string)		objs[17];
		GuildName = (string)		objs[18];
		PVPmyTeam = (string)		objs[19];
		forceValue = (int)		objs[24];

		int playerLv = 0;
		
		playerLv = (int)		objs[20];

		ps.Maxhealth = objs[22].ToString();
		ps.Maxmana	= objs[23].ToString();
		ps.GuildName = GuildName;
        ps.PVPRank = (int)objs[25];
		playerDuelState = (int)objs[26];

        if (ps.PVPmyTeam == "Red")
            ArenaControl.isArenaRed = true;
        else if (ps.PVPmyTeam == "Blue")
            ArenaControl.isArenaBlue = true;

		ps.PlayerID = playerID;
		ps.ProID = proID;

		SetEquepSoulItem (EquipItemSoul);

		// Skill levels are applied on every map type except MapType.zhucheng.
		if(UIControl.mapType != MapType.zhucheng ){
			playerSkillStr	= skillskill;
			useSKstr = playerSkillStr.Split(Fstr.ToCharArray());

			ASkill.SetSkillLevel(useSKstr);
			PSkill.SetSkillLevel(useSKstr);
			ASkill.RepeatingResetSkillAttribute();
		}
		

		int a = 0;
		int i = 0;
		InventoryItem inv = null;
    
        EquipItemStr = equipItem;
        // Split here but applied only after the first yield.
        string[] st2 = EquipItemStr.Split(Fstr.ToCharArray());
        pRobot = (PlayerRobot)GetComponent(typeof(PlayerRobot));
        if (pRobot)
            pRobot.enabled = true;

        StartCoroutine(ps.TBteam());
        ps.Health = objs[14].ToString();
        
		
		ps.Level= playerLevel.ToString();
		ps.PlayerName=playerName;
		if (AllManage.areCLStatic)
		{
			AllManage.areCLStatic.otherJueDouName = playerName;
			AllManage.areCLStatic.otherPlayerLevel = playerLevel;
		}

			
		//Initialization title
		string lvColor = null;
		// VIP level "9" replaces the level colour with a fixed tag; otherwise getNameColor picks
		// it from playerLevel.
		if (VIPLevel == "9")
			lvColor = "[ff8400]";
		else
			lvColor = getNameColor(string.Empty+playerLevel);

		// Shown when the preference is 1 or was never set, since it defaults to 1. The label has
		// three lines: the rank-coloured title, the level-coloured name and the guild name.
		if (PlayerPrefs.GetInt("ShowNickNamePlayers",1) == 1)
		{
			AllResources.FontpoolStatic.SpawnEffect(7, transform,
			                                        AllManage.InvclStatic.yanseLevel[rankInt/2]+selectTitle+
			                                        "\n"+lvColor+playerName+"\n"+GuildName
			                                        , 5f,PVPmyTeam,
			                                        (PlayerStatus)GetComponent(typeof(PlayerStatus)),rankInt);
			ps.ShowMyName();
		}
		
		// Yielding a plain value makes Unity resume on the next frame, so equipment is applied one
		// frame after the label.
		yield return 2;
	
		// Needs at least two entries. Each non-empty entry is looked up, shown and stored in PES
		// at equepmentIDs[a].
		if(st2.Length >= 2){
			for(a=0;a<st2.Length;a++)
				if(st2[a] != string.Empty){
					inv = AllResources.InvmakerStatic.GetItemInfo(st2[a],inv);
					TPWeapon.ShowWeapon(inv,equepmentIDs[a]);
					for(i=0;i < PES.Length; i ++)
						if(i == equepmentIDs[a])
							PES[i].inv = inv;
				}
			// Slot 10 of PES decides the weapon type: empty gives ChangeWeapons(0), otherwise the
			// item's WeaponType cast to int.
			if(PES[10].inv == null){
			    ps.weaponType = PlayerWeaponType.empty;
				ps.ChangeWeapons(0);
            }else{
                ps.weaponType = PES[10].inv.WeaponType;
                ps.ChangeWeapons((int)PES[10].inv.WeaponType);
            }
		}
		
		// Four more single-frame waits delay the ride step.
		yield return 3;

		yield return 4;
		
		yield return 5;
		
		yield return 6;
		
		// Only a flag of 1 considers riding. Off MapType.zhucheng, the character at 4 must parse
		// above 3. For characters "07" at 2-3 and "2" at 5, rideOn gets (6, 2), so the string
		// needs at least six characters.
		if(playerLv == 1)
		{
			string endStr = string.Empty;
			endStr=(string) objs[21];
			bool ifOK=false;
			
			if (UIControl.mapType == MapType.zhucheng)
				ifOK=true;
			else
				if (endStr !=string.Empty && endStr.Substring(4,1).parseInt() > 3)
					ifOK=true;
			if (ifOK)
				ps.rideOn(endStr.Substring(2,2).parseInt()-1,endStr.Substring(5,1).parseInt());
		}
	}
	
	
	public void SetPlayerDuelState(int state)
	{
		playerDuelState = state;
		// State 2 hides the skill box.
		if (playerDuelState == 2)
			AllManage.UICLStatic.ObjSkillBox.SetActive(false);
	}
	
	/// <summary>
	/// Under 20 white, under 40 green, under 60 blue, under 80 purple. 80 and above give an empty
	/// prefix, so no colour tag. "45" gives "[0096ff]".
	/// </summary>
	public string getNameColor(string str)
	{
		int level;
		
		level = str.parseInt();
		if (level < 20)
			return "[ffffff]";			//white
		else if (level < 40)
			return "[00ff00]";			//green
		else if (level < 60)
			return "[0096ff]";			//blue
		else if (level < 80)
			return "[b400ff]";			//purple
		else 
			return string.Empty;
	}
	
	
	/// <summary>
	/// Requires an '@'. The whole string, not just the head, is looked up and stored in slot 6.
	/// Only the segment after the first '@' is split on '#', filling slot i for entries that parse
	/// above 0, so soulEqueps needs at least seven slots.
	/// </summary>
	public void SetEquepSoulItem(string invID)
	{
		int i = 0;
		InventoryItem inv = null;
		
		string[] st = invID.Split(QStr.ToCharArray());
		if(st[0] != string.Empty && st.Length>1){
			inv = AllResources.InvmakerStatic.GetItemInfo(invID,inv);
			soulEqueps[6] = inv;
			
		    // Sent with default options, so Unity reports an error if no component handles
		    // InitCallObjectSoul.
		    gameObject.SendMessage ("InitCallObjectSoul",inv.itemProAbt);
		    
			string[] st2 = st[1].Split(JStr.ToCharArray());
			for(i=0;i<st2.Length;i++)
				if(st2[i] != string.Empty && st2[i].parseInt()>0){
					inv = AllResources.InvmakerStatic.GetItemInfo(st2[i],inv);
					soulEqueps[i] = inv;
				}
		}
	}
	
	/// <summary>
	/// Adds one item's base, endurance, profession, random-attribute and socket values to
	/// EquipStatus. Quality 3 at level 10 gives qua 82. For a Soldier weapon1, index 0 gets +85.92
	/// and index 1 gets +107.04, each truncated and clamped to 1..999999.
	/// </summary>
	public void GetEquipStatus(PersonEquipment pes,int useI)
	{
		usePes = pes;
		SlotType type = pes.invType;
		PlayerWeaponType weaponType = pes.inv.WeaponType;
		ProfessionType pfType = pes.inv.professionType;
		float level = pes.inv.itemLevel;
		float quality = pes.inv.itemQuality;
		float endurance = pes.inv.itemEndurance;
		float proAbt = pes.inv.itemProAbt;
		string atb1 = pes.inv.itemAbt1;
		string atb2 = pes.inv.itemAbt2;
		string atb3 = pes.inv.itemAbt3;
		HoleAttr hAttr1	=	pes.inv.holeAttr1;
		HoleAttr hAttr2	=	pes.inv.holeAttr2;
		HoleAttr hAttr3	=	pes.inv.holeAttr3;

		//转生装备属性加成5倍
		if(useI == 11)
			EquipBei = PlayerPrefs.HasKey(InvItemEditor.LHstr+"/"+ps.PlayerName+"/xingJibean "+useI) ? 5 : 1;
		else
			EquipBei = 1;
		
		int fenMu = 0;
		// fenMu scales the endurance and profession terms below.
		fenMu = AllResources.InvmakerStatic.GetInvFenMuAsQuality(pes.inv);
		float qua = 0;
		qua = getQuality((int)quality,(int)level);
		if(weaponType == PlayerWeaponType.weapon1 || weaponType == PlayerWeaponType.weapon2){
			if(weaponType == PlayerWeaponType.weapon1 && pfType == ProfessionType.Soldier){
				EquipStatus[0] = (int)(EquipStatus[0] + (0.56f*qua + 40)/EquipBei);
				EquipStatus[1] = (int)(EquipStatus[1] + (0.6f*qua + 40)*1.2f /EquipBei);
				EquipStatus[0] =Mathf.Clamp( EquipStatus[0],1,999999);
				EquipStatus[1] =Mathf.Clamp( EquipStatus[1],1,999999);
			}else{
				EquipStatus[0] = (int)(EquipStatus[0] + (0.68f*qua + 56)/EquipBei);
				EquipStatus[0] =Mathf.Clamp( EquipStatus[0],1,999999);
			}
		}else if(pfType == ProfessionType.Master){
			// itemXiuZheng is indexed by slot type minus one, so the slot enum value must be at
			// least 1.
			EquipStatus[1] = (int)(EquipStatus[1] + (0.4f*qua + 12)*
								AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
			EquipStatus[1] =Mathf.Clamp( EquipStatus[1],1,999999);
		}else if(pfType == ProfessionType.Robber){
			EquipStatus[1] = (int)(EquipStatus[1] + (0.6f*qua + 26)*
								AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
			EquipStatus[1] =Mathf.Clamp( EquipStatus[1],1,999999);
		}else if(pfType == ProfessionType.Soldier){
			EquipStatus[1] = (int)(EquipStatus[1] + (0.8f*qua + 40)*
								AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
			EquipStatus[1] =Mathf.Clamp( EquipStatus[1],1,999999);
		}

		// The endurance term applies to every item regardless of profession or weapon.
		EquipStatus[5] = (int)(EquipStatus[5] + qua*endurance/fenMu*1.5f*
								AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
		EquipStatus[5] =Mathf.Clamp( EquipStatus[5],1,999999);

		// The profession ability goes to index 6, 7 or 8 by profession; other professions add
		// nothing.
		switch(pfType){
			case ProfessionType.Soldier :
				EquipStatus[6] = (int)(EquipStatus[6] + qua*proAbt/fenMu*
										AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
				break;
			case ProfessionType.Robber :
				EquipStatus[7] = (int)(EquipStatus[7] + qua*proAbt/fenMu*
										AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
				break;
			case ProfessionType.Master :
				EquipStatus[8] = (int)(EquipStatus[8] + qua*proAbt/fenMu*
										AllManage.InvclStatic.itemXiuZheng[(int)type-1]/EquipBei);
				break;	
			default:
				break;
		}
		// Three random attributes come first, then the three sockets, all sharing EquipBei.
		getAtb(atb1,pes.inv.ATabt1.iValue,type,pfType);
		getAtb(atb2,pes.inv.ATabt2.iValue,type,pfType);
		getAtb(atb3,pes.inv.ATabt3.iValue,type,pfType);
		getHole(hAttr1,pes.inv.itemHole1);
		getHole(hAttr2,pes.inv.itemHole2);
		getHole(hAttr3,pes.inv.itemHole3);
	}
	
	/// <summary>
	/// "00" marks an empty socket. The table key is "81" followed by the type's int and the value,
	/// so type 2 with value 3 gives "8123". The last matching row wins, and no match adds 0.
	/// </summary>
	public void getHole(HoleAttr hAttr,string hole)
	{
		if(hole == "00")
			return;
		int value = 0;
		foreach(yuan.YuanMemoryDB.YuanRow row in InventoryControl.GameItem.Rows){
			string temp = null;
			temp = "81"+((int)hAttr.hType).ToString()+hAttr.hValue.ToString();
			if(row["ItemID"].YuanColumnText==temp){
				value = row["ItemValue"].YuanColumnText.parseInt();
			}
		}
		
		switch(hAttr.hType){
			case holeType.Attack:
				EquipStatus[0] = (int)(EquipStatus[0] + value/EquipBei);
				break;
			case holeType.Focus:
				EquipStatus[3] = (int)(EquipStatus[3] + value/EquipBei);
				break;
			case holeType.Critical:
				EquipStatus[4] =(int)(EquipStatus[4] + value/EquipBei);
				break;
			case holeType.Defense:
				EquipStatus[2] = (int)(EquipStatus[2] + value/EquipBei);
				break;
			case holeType.mokang:
				EquipStatus[11] = (int)(EquipStatus[11] + value/EquipBei);
				break;
			default: 
				break;
		}
	}
	
	/// <summary>
	/// The first character of str selects the stat, so str needs at least two characters. pin is
	/// divided by EquipBei and truncated, so 7 with divisor 5 adds 1. Case 8 adds to the
	/// profession's own index, case 9 to another.
	/// </summary>
	public void getAtb(string str,int pin,SlotType type,ProfessionType pfType)
	{
		int big = str.Substring(0,1).parseInt();
		int small = str.Substring(1,1).parseInt();
		
		pin = (int)(pin/EquipBei);
		switch(big){
			case 1:
				EquipStatus[4] = EquipStatus[4]+ pin;
				break;
			case 2:
				EquipStatus[3] = EquipStatus[3]+ pin;
				break;
			case 3:
				EquipStatus[2] = EquipStatus[2]+ pin;
				break;
			case 4:
				if(pfType == ProfessionType.Soldier)
					EquipStatus[0] =EquipStatus[0]+ pin;
				else if(pfType == ProfessionType.Robber)
					EquipStatus[0] =EquipStatus[0]+ pin;
				else if(pfType == ProfessionType.Master)
					EquipStatus[0] =EquipStatus[0]+ pin;
				break;
			case 5:
				EquipStatus[11] = EquipStatus[11]+ pin;//魔抗
				break;
			case 6:
				EquipStatus[12] = EquipStatus[12]+ pin;//回避
				break;
			case 7:
				EquipStatus[9] = EquipStatus[9]+ pin;
				break;
			case 8:
				if(pfType == ProfessionType.Soldier)
					EquipStatus[6] = EquipStatus[6]+ pin;
				else if(pfType == ProfessionType.Robber)
					EquipStatus[7] = EquipStatus[7]+ pin;
				else if(pfType == ProfessionType.Master)
					EquipStatus[8] = EquipStatus[8]+ pin;				
				break;
			case 9:
				if(pfType == ProfessionType.Soldier)
					EquipStatus[7] = EquipStatus[7]+ pin;
				else if(pfType == ProfessionType.Robber)
					EquipStatus[6] = EquipStatus[6]+ pin;
				else if(pfType == ProfessionType.Master)
					EquipStatus[7] = EquipStatus[7]+ pin;					
				break;
			default: break;
		}
	}
	
	/// <summary>
	/// Qualities 6 and above drop by 4, so 6 to 9 reuse the formulas for 2 to 5. Results outside
	/// 1..5 give 0. Quality 4 at level 20 gives 264.
	/// </summary>
	public int getQuality(int qua,int lv)
	{
		if(qua >= 6)
			qua = qua - 4;
		switch(qua){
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
			default:
				return 0;
		}
	}
	
	/// <summary>
	/// Entry a maps to the controller's useEquipType[a] and equepmentIDs[a]. Strings with fewer
	/// than two entries are ignored; otherwise twelve entries are read.
	/// </summary>
	public void PlayerEquipmentInit(string equStr)
	{
		int a = 0;
		InventoryItem inv = null;
		string[] st = equStr.Split(Fstr.ToCharArray());

		if (st.Length<2)
		{
			return;
		}
		
		for(a=0;a<12;a++)
			if(st[a] != string.Empty){
				inv = AllResources.InvmakerStatic.GetItemInfo(st[a],inv);
				BagItemType iType = new BagItemType();
				iType.inv = inv;
				iType.myType = AllManage.InvclStatic.useEquipType[a];
				
				UpdatePES(inv,AllManage.InvclStatic.equepmentIDs[a]);
				GoShowWeapon(iType,AllManage.InvclStatic.equepmentIDs[a]);	
			}
	}
	
	/// <summary>
	/// An id outside PES is skipped rather than throwing.
	/// </summary>
	public void UpdatePES(InventoryItem inv,int equepmentID)
	{
		int i = 0;
		for(i=0;i<PES.Length;i++)
			if(i ==equepmentID)
					PES[i].inv = inv;
	}
	
	/// <summary>
	/// Bag-type items have their models detached and hidden instead of shown. Afterwards skills
	/// restart, totals are rebuilt, and the shared totals overwrite EquipStatus, which must be no
	/// longer than the shared array.
	/// </summary>
	public void GoShowWeapon(BagItemType myInv,int equepmentID)
	{	
		if(TPWeapon == null)
			return;
		//同步装备道具
		int i = 0;

		if(myInv.myType == SlotType.Bag)
		{
			if (myInv.inv.itemmodle1){
				myInv.inv.itemmodle1.transform.parent = null;
				myInv.inv.itemmodle1.SetActiveRecursively(false);
			}
			if (myInv.inv.itemmodle2){
				myInv.inv.itemmodle2.transform.parent = null;
				myInv.inv.itemmodle2.SetActiveRecursively(false);
			}
		}else
			TPWeapon.ShowWeapon(myInv.inv,equepmentID);

		for(i=0;i < skillit.Length; i ++)
		{	
			skillit[i].StartSetSkill();
		}

		GetPersonEquipment();
		for(i= 0;i<EquipStatus.Length;i++)
			EquipStatus[i] = AllManage.InvclStatic.EquipStatus[i];	
	}
	
	/// <summary>
	/// Zeroes the shared totals, then passes each filled PES slot and its index to the controller,
	/// so slot 11 gets its divisor check there.
	/// </summary>
	public void GetPersonEquipment()
	{
		int i = 0;
        for (i = 0; i < AllManage.InvclStatic.EquipStatus.Length; i++)
            AllManage.InvclStatic.EquipStatus[i] = 0;

        for (i = 0; i < PES.Length; i++)
            if (PES[i].inv != null && PES[i].inv.itemID != string.Empty)
                AllManage.InvclStatic.GetEquipStatus(PES[i], i);

		BuildEquepPes();
	}
	
	/// <summary>
	/// Slots 0-5 add stat bonuses, slot 6 fills rs, and any later slots are ignored.
	/// </summary>
	public void BuildEquepPes()//继承附脉等装备信息
	{
		int i = 0;
        for (i = 0; i < soulEqueps.Length; i++)
        {
            if (soulEqueps[i] != null)
                if (i < 6)
                    RealPes(soulEqueps[i]);
                else if (i == 6)
                    SetRealSoul(soulEqueps[i]);
        }
	}
	
	/// <summary>
	/// itemProAbt 1-8 selects the index, and level times quality is added. Level 30, quality 4 and
	/// itemProAbt 2 add 120 to index 2; other values add nothing.
	/// </summary>
	public void RealPes(InventoryItem inv)
	{
		int value = 0;
        value = inv.itemProAbt;
        if (value == 1)
        {
            EquipStatus[0] = EquipStatus[0] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 2)
        {
            EquipStatus[2] = EquipStatus[2] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 3)
        {
            EquipStatus[5] = EquipStatus[5] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 4)
        {
            EquipStatus[3] = EquipStatus[3] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 5)
        {
            EquipStatus[4] = EquipStatus[4] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 6)
        {
            EquipStatus[6] = EquipStatus[6] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 7)
        {
            EquipStatus[7] = EquipStatus[7] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
        else if (value == 8)
        {
            EquipStatus[8] = EquipStatus[8] + (int)inv.itemLevel * (int)inv.itemQuality;
        }
	}
	
    /// <summary>
    /// Copies the slot-6 soul item into rs.
    /// </summary>
    public void SetRealSoul(InventoryItem inv)
    {
        this.rs.name = inv.itemName;
        this.rs.level = inv.itemLevel;
        this.rs.quality = inv.itemQuality;
        this.rs.attr = inv.itemProAbt;
        this.rs.attrLevel = inv.SoulExp;
        this.rs.skillLevel = inv.SkillLevel;
    }
}
