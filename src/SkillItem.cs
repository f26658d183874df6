/*
 * Drives a skill button that works in one of two roles, chosen by myType: a MoveType.to slot that
 * holds an assigned skill, casts it and shows its cooldown, or a MoveType.from entry in the skill
 * list that shows level, icon and branch choice and opens the detail panel. A slot gets its skill
 * from OnDrop or setRealSKill and is emptied by reMoveSkill. Either way it is written into
 * mySkillSave as "cd,id,sprite" through SaveSkill, and SetButton reverses this on load. A
 * repeating UpdateSkill poll decides whether the slot can be used and toggles SpriteNotMana.
 * OnClick then reads SpriteNotMana's enabled state as its blocking flag. List entries are filled
 * by SetSkill or SetPassSkill, and a branch pick stays only on the buttons until UpdateBranchSkill
 * commits it.
 */
using System.Collections;
using UnityEngine;


[System.Serializable]
public class SkillItem : Song 
{
    /// <summary>
    /// 按钮的方法
    /// </summary>
    public string myButtonStr;
    public ActiveSkill ASkill;
    public UISprite SpriteNotMana;
    public InventoryControl invcl;
	private int useSKillID = 0;
	/// <summary>
	/// Set by UpdateSkill: whether the skill's group is enabled. IDs above 15 match no branch there
	/// and keep whatever value was last set.
	/// </summary>
	private bool bool1=false;
	/// <summary>
	/// Result of ASkill.getSkillMana; when true, UpdateSkill keeps the SpriteNotMana overlay on.
	/// </summary>
	private bool bool2=false;
	private int useProID=0;
	/// <summary>
	/// Group number passed to invcl: 1 for skill IDs 4–9, 2 for IDs 10–15.
	/// </summary>
	private int removeSkillID =0;
	public SkillMove skillmove;
	/// <summary>
	/// Icon sprite names are this prefix + ProID + skill number, e.g. ProID 2 and skillID "05" give
	/// "ProID_205".
	/// </summary>
	private string skillstr="ProID_";
	/// <summary>
	/// Numeric string read with int.Parse in several methods; an empty string marks an empty slot.
	/// </summary>
	public string skillID="";
	/// <summary>
	/// For active skills, SetSkill reads its level string's first digit as the shown level and its
	/// second digit as the branch (0 none, 1 or 2). 12 means level 1 with branch 1.
	/// </summary>
	public int skillLevel=0;
	public bool cantDrag=true;
	private SkillItem SkillI;
	public MoveType myType;
	public UISprite invSprite;
	public int saveID = 0;
	public int cdTime=0;
	public TaskJiaoChengControl jiaochengCL;
	public ParticleEmitter skillpar;
	public int SkillNum = 0;
	private PlayerStatus ps;
	/// <summary>
	/// Serialized slot state "cd,id,sprite", written by SaveSkill and SetButton.
	/// </summary>
	public string mySkillSave="";
	private string infoStr;
	public bool isFuZhu = false;//是否在设定按扭上
	public MapTalkControl mapTalk;
	
	public UISprite Faguan;
    public UIFilledSprite iconCD;
    /// <summary>
    /// Set by SkillCoolDown while it flashes Faguan. OnClick clears it so the cooldown coroutine
    /// does not hide Faguan after OnClick has taken it over.
    /// </summary>
    private bool CDFaguanOpen;
	public UIFilledSprite iconGongCD;
	public UILabel LabelName;
	public UILabel Labelfen1;
	public UILabel Labelfen2;
	public UILabel LabelLevel;
	public Skillclass SkillObj;
	/// <summary>
	/// Indexed at 0 and 1 whenever it is non-empty, so it needs at least two entries.
	/// </summary>
	public UISprite[] ZhiXianButton;
	
	public string myTypeStr;
	public int zhixianCost = 0;
	public UILabel LabelCost;
    public Skillpassive PassObj;
    public UISprite UpDateButton;
	public GameObject UpDateButtonParent;
	/// <summary>
	/// Passed to showOneSkill so the detail panel knows whether to offer an upgrade.
	/// </summary>
	public bool thisSkillCanUpDate;
    public GameObject[] ZhiXianButtonParent;

	public override IEnumerator Start()
	{
		// A slot starts empty and is filled later by SetButton, OnDrop or setRealSKill.
		if(myType == MoveType.to)
			StartCoroutine(reMoveSkill());
		// Polls usability every 0.1 s, starting after 2 s.
		InvokeRepeating("UpdateSkill",2,0.1f);
		yield break;
	}
	
    
	public void UpdateSkill()
    {
		// Runs only when the slot has a skill ID of two or more characters and its controllers are
		// assigned.
		if (ASkill != null && skillID.Length > 1 && invcl != null)
		{
            if (ps == null && PlayerStatus.MainCharacter)
            {
                ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
            }
            // IDs 4–9 depend on group 1 being enabled and IDs 10–15 on group 2. IDs below 4 are
            // always enabled.
            useSKillID = int.Parse(skillID);
			if(useSKillID>=4 && useSKillID<=9)
			{
				//验证这个技能是不是启用了
				//1=主动技能普通攻击，2=主动特殊技能
				removeSkillID = 1;
				if (invcl.CanSkillAsID(removeSkillID))
				{
					bool1 = true;
				}else
				{
					bool1 = false;
				}
			}else
			if(useSKillID>=10 && useSKillID<=15)
			{//验证这个技能是不是启用了
				removeSkillID = 2;
				if (invcl.CanSkillAsID(removeSkillID))
				{
					bool1 = true;
				}else
				{
					bool1 = false;
				}
			}else
			if(useSKillID<4)
			{
				bool1 = true;
			}
			//检测魔法不足
			bool2 = ASkill.getSkillMana(int.Parse(skillID.Substring(0, 2)) - 1);
            // Outside Map200 the overlay is off only when the group is enabled and mana suffices.
            // In Map200 only mana decides.
            if (Application.loadedLevelName != "Map200")
            {
                if (bool1 && !bool2)
                {
                    SpriteNotMana.enabled = false;
                }
                else
                {
                    if (!SpriteNotMana.enabled)
                    {
                        SpriteNotMana.enabled = true;
                    }
                    //是否自动切换技能
                    if (!bool1 && UIControl.mapType != MapType.zhucheng && invSprite.enabled && invcl.CanRemoveSkillAsID(removeSkillID) && useSKillID >= 4 && myType == MoveType.to)
                    {
                        // A slot whose group got disabled outside the zhucheng map clears itself,
                        // if invcl allows removing that group. Skills below ID 4 are never cleared
                        // this way.
                        StartCoroutine(reMoveSkill());
                    }
                }
            }else
            {
                //测试场景里不会出现技能消失的的提示
                if (bool2)
                {
                    SpriteNotMana.enabled = true;
                }
                else
                {
                    SpriteNotMana.enabled = false;
                }
            }
        }
	}

	public void OnDrag(Vector2 delta) 
	{
        //不可在设置界面拖动，学到技能等级0拖动不过去
        if (myType == MoveType.from && cantDrag && !isFuZhu && skillLevel > 0)
        {
        }
	}
	
	public IEnumerator particlePlay()
	{
		if(skillpar)
		{
			skillpar.emit = true;
			yield return new WaitForSeconds(0.2f);
			skillpar.emit = false;
		}
	}
	
	public void OnDrop( GameObject go ) 
	{
       // go is the dragged object. Only a SkillItem marked cantDrag whose skill LookSameSkill
       // accepts is copied into this slot.
       SkillI = go.GetComponent(typeof(SkillItem)) as SkillItem;    
		//如果是在设置界面
		if (SkillI && myType == MoveType.to && SkillI.cantDrag && AllManage.SkillCLStatic.LookSameSkill(SkillI.skillID))
		{
				cdTime = (int)SkillI.SkillObj.CDtime;
				skillID = SkillI.skillID;
                invSprite.enabled = true;
                invSprite.color = new Color(1,1,1,invSprite.color.a);
                // Same naming as skillstr, so the slot shows the source skill's icon.
                invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID;

                SaveSkill(cdTime, skillID, invSprite.spriteName);
                // Moves tutorial 1 forward when it is waiting at step 3 for a skill to be placed.
                if (jiaochengCL.JiaoChengID == 1 && jiaochengCL.step == 3)
                {
                    StartCoroutine(jiaochengCL.NextStep());
                }
		}
	}

	public IEnumerator reMoveSkill()
	{
		// The emptied state is saved at once, so the stored layout also loses this skill.
		SkillI = null;
		cdTime = 0;
		skillID = "";
		invSprite.enabled = false;
		invSprite.spriteName = "";
		SaveSkill(cdTime, skillID, invSprite.spriteName);
		// Waits one frame before asking the detail object to refresh its info.
		yield return(null);
		if(AllManage.SkillObjDet)
		AllManage.SkillObjDet.SendMessage("reOpenInfo",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	///  在设置界面使用
	/// </summary>
	/// <param name="sk"></param>
	public IEnumerator setRealSKill(SkillItem sk)
	{
		// The first block repeats OnDrop for a given item. The rest refreshes the detail panel for
		// this button.
		SkillI = sk;
		//如果是在设置界面
		if (SkillI && myType == MoveType.to && SkillI.cantDrag && AllManage.SkillCLStatic.LookSameSkill(SkillI.skillID))
		{
				cdTime = (int)SkillI.SkillObj.CDtime;
				skillID = SkillI.skillID;
                invSprite.enabled = true;
                invSprite.color = new Color(1,1,1,invSprite.color.a);
                invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID;
                SaveSkill(cdTime, skillID, invSprite.spriteName);
                if (jiaochengCL.JiaoChengID == 1 && jiaochengCL.step == 3)
                {
                    StartCoroutine(jiaochengCL.NextStep());
                }
		}
        //如果是在自制的设置界面
        if (isFuZhu)
        {
            // The mode number passed to showOneSkill is 1 for "Cook", 2 for "Product" and 0 for
            // any other isFuZhu button.
            if (myButtonStr == "Cook")
            {
                StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject,1, invSprite.spriteName.ToString(), LabelName.text.ToString() + LabelLevel.text.ToString()));
                yield break;
            }else
            if (myButtonStr == "Product")
            {
                StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject,2, invSprite.spriteName.ToString(), LabelName.text.ToString() + LabelLevel.text.ToString()));
                yield break;
            }
            StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject,0, invSprite.spriteName.ToString(), LabelName.text.ToString() + LabelLevel.text.ToString()));
            yield break;
        }
		
		// Only non-isFuZhu buttons reach here: they reload infoStr and refresh the panel on the
		// next frame.
		infoStr = AllManage.SkillCLStatic.showOnClickSkillInfo(skillID);

		yield return(null);
		AllManage.SkillObjDet.SendMessage("reOpenInfo", SendMessageOptions.DontRequireReceiver);

	}

	public void SaveSkill(int cd,string id,string name)
	{
		// E.g. cd 12, id "05", sprite "ProID_205" give "12,05,ProID_205". SkillCLStatic then
		// stores the buttons.
		mySkillSave = cd+","+id+","+name;
		if(AllManage.SkillCLStatic)AllManage.SkillCLStatic.SaveSkillButton();
	}
			
    public IEnumerator OnClick()
    {
		// Holds whether UseSkills reported the cast as done; cooldowns start only then.
		bool buse = false;
        if (myType == MoveType.to)
        {
			// Casting is blocked in the zhucheng map, on an empty slot, and while the
			// SpriteNotMana overlay is shown.
			if (UIControl.mapType != MapType.zhucheng && invSprite.enabled && !SpriteNotMana.enabled)
            {
                Faguan.enabled = true;
				CDFaguanOpen = false;
				buse =AllManage.SkillCLStatic.UseSkills(skillID);
				// CD lookups are zero-based, so skillID "05" reads entry 4.
				cdTime = AllManage.SkillCLStatic.GetSkillCDAsID(int.Parse(skillID) - 1);
			   //验证是否能使用技能
                if(buse)
			   {
				   StartCoroutine(SkillCoolDown(cdTime));
				   AllManage.SkillCLStatic.GongCD();
			   }
               // Faguan stays visible for two frames as a press flash.
               yield return(null);
				yield return(null);
				Faguan.enabled = false;
            }               
        }else
		if (myType == MoveType.from)
        {
			// Records this entry as the selected one before the detail panel opens.
			AllManage.SkillCLStatic.useSkillItem = this;				
			//显示该技能的信息界面
            if (isFuZhu)
            {
                if (myButtonStr == "Cook")
                {
                    StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject, 1, invSprite.spriteName.ToString(), LabelName.text.ToString() + LabelLevel.text.ToString()));
                    yield break;
                }else
                if(myButtonStr == "Product")
                {
                    StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject, 2, invSprite.spriteName.ToString(), LabelName.text.ToString() + LabelLevel.text.ToString()));     
                    yield break;
                }
                StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject, 0, invSprite.spriteName.ToString(), LabelName.text.ToString() + LabelLevel.text.ToString()));     
                yield break;
            }
            infoStr = AllManage.SkillCLStatic.showOnClickSkillInfo(skillID);         
			StartCoroutine(AllManage.SkillObjDet.showOneSkill(skillLevel.ToString(), SkillObj, skillID, infoStr, thisSkillCanUpDate, gameObject));
		}

        // Reached by slots and by non-isFuZhu list entries; the isFuZhu branches return earlier.
        // In Map200 the talk bubble TalkObj1 is hidden after a click.
        if(Application.loadedLevelName == "Map200")
		mapTalk= Object.FindObjectOfType(typeof(MapTalkControl))  as MapTalkControl;
        if (mapTalk)
        {
            mapTalk.TalkObj1.SetActive(false);
        }
    }

    public IEnumerator SkillCoolDown(int o)
    {
        // Drains the fill by 1/o per second, so it empties after about o seconds; o = 4 removes
        // 0.25 each second.
        iconCD.fillAmount = 1;
        while (iconCD.fillAmount > 0)
        {
            iconCD.fillAmount -= 1.0f / o * Time.deltaTime;
            yield return null;

        }
        // Flashes Faguan for two frames when the cooldown ends, unless OnClick cleared
        // CDFaguanOpen during those frames.
        Faguan.enabled = true;
		CDFaguanOpen = true;
		yield return(null);
		yield return (null);
		if(CDFaguanOpen)
		{
			CDFaguanOpen = false;
			Faguan.enabled = false;
		}
    }

    public void OnEnable()
    {
		// Unity stops coroutines when the object is deactivated, so a partly drained cooldown fill
		// would otherwise stay visible.
		if(iconCD)
		iconCD.fillAmount = 0;
    }

	public IEnumerator SkillGongCoolDown(int o)
    {
		iconGongCD.fillAmount = 1;
		while(iconGongCD.fillAmount > 0)
		{
			// Same drain as SkillCoolDown, for the global cooldown sprite and with no end flash.
			iconGongCD.fillAmount -= 1.0f / o * Time.deltaTime;
		    yield return null;
		}
    }

	public void StartSetSkill()
    {

    }

	public void SetButton(string useCD,string useID,string useName)
    {
        if (ps == null && PlayerStatus.MainCharacter)
        {
            ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
        }
        // Inverse of SaveSkill: the three saved parts come back in and are stored again unchanged.
        mySkillSave = useCD + "," + useID + "," + useName;
        // An empty id empties the slot's icon and CD but leaves skillID as it was.
        if (useID != "")
        {
            invSprite.color = new Color(1, 1, 1, invSprite.color.a);
            skillID = useID;
            cdTime = int.Parse(useCD);
            invSprite.enabled = true;
            // A 0.2 s particle burst marks the restored slot.
            StartCoroutine(particlePlay());
            invSprite.spriteName = useName;
        }else
        {
            cdTime = 0;
            invSprite.enabled = false;
        }
    }
	
	/// <summary>
	///  设置技能信息
	/// </summary>
	/// <param name="level">技能等级XX</param>
	/// <param name="sc">技能类型 普通攻击或技能</param>
	/// <param name="cost">点支消耗值</param>
	public void SetSkill(string level,Skillclass sc,int cost)
	{
		SkillObj = sc;
		zhixianCost = cost;
		// level must hold at least two characters, because the branch check below reads its second
		// one.
		skillLevel = int.Parse(level);
		// "fenzhi" entries show branch names and the cost label. Other entries show the level
		// label instead.
		if(myTypeStr == "fenzhi")
		{
            LabelCost.text = AllManage.AllMge.Loc.Get("info940") + zhixianCost;
            //如果大于10级象则亮显
            if (skillLevel >= 10)
			{
				// A level string from "10" up counts as learned and gets the full-colour icon.
				// Lower levels are dimmed to 0.3 brightness.
				invSprite.color = new Color(1,1,1,invSprite.color.a);
				invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID;
			}else
			{
				invSprite.color = new Color(0.3f,0.3f,0.3f,invSprite.color.a);
                invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID + "";
			}
			invSprite.enabled = true;
			Labelfen1.text = "[ffffff]" + AllManage.AllMge.Loc.Get(SkillObj.Branch1name);
			Labelfen2.text = "[ffffff]" + AllManage.AllMge.Loc.Get(SkillObj.Branch2name);

			LabelName.text = AllManage.AllMge.Loc.Get(SkillObj.name);
		}else
		{
			if (skillLevel >= 10)
			{
				LabelName.text = AllManage.AllMge.Loc.Get(SkillObj.name);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages060");
				// The level label shows only the first digit, so "21" shows level 2.
				AllManage.AllMge.Keys.Add(level.Substring(0,1)+"");
				AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);
				invSprite.color = new Color(1,1,1,invSprite.color.a);
				invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID;
				invSprite.enabled = true;
			}else
			if (LabelName)
			{
				LabelName.text = AllManage.AllMge.Loc.Get(SkillObj.name);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages060");
				// Unlearned skills always show level 0.
				AllManage.AllMge.Keys.Add("0");
				AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);
				invSprite.color = new Color(0.3f,0.3f,0.3f,invSprite.color.a);
				invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID + "";
				invSprite.enabled = true;
			}
		}
		
		//初始化技能选择按钮
		if (ZhiXianButton.Length > 0 && level != "00")
        {
            string bTemp;
			// The second digit picks the lit branch button: "21" lights the first, "22" the
			// second, "20" neither. The picked branch name is tinted orange.
			bTemp = level.ToString().Substring(1, 1);
			//是0就清零
			if(bTemp=="0")
			{
				ZhiXianButton[0].spriteName = "UITalent_Deviation_N";
				ZhiXianButton[1].spriteName = "UITalent_Deviation_N";
				Labelfen1.text = "[ffffff]" + AllManage.AllMge.Loc.Get(SkillObj.Branch1name);
				Labelfen2.text = "[ffffff]" + AllManage.AllMge.Loc.Get(SkillObj.Branch2name);
			}else
			if(bTemp=="1")
			{
				ZhiXianButton[0].spriteName = "UITalent_Deviation_A";
				ZhiXianButton[1].spriteName = "UITalent_Deviation_N";
				Labelfen1.text = "[ffa200]" + AllManage.AllMge.Loc.Get(SkillObj.Branch1name);
				Labelfen2.text = "[ffffff]" + AllManage.AllMge.Loc.Get(SkillObj.Branch2name);
			}else
			if(bTemp=="2")
			{
				ZhiXianButton[0].spriteName = "UITalent_Deviation_N";
				ZhiXianButton[1].spriteName = "UITalent_Deviation_A";
				Labelfen1.text = "[ffffff]" + AllManage.AllMge.Loc.Get(SkillObj.Branch1name);
				Labelfen2.text = "[ffa200]" + AllManage.AllMge.Loc.Get(SkillObj.Branch2name);
			}
		}else
        if (ZhiXianButton.Length > 0)
        {
            // A level of "00" always resets both branch buttons.
            ZhiXianButton[0].spriteName = "UITalent_Deviation_N";
            ZhiXianButton[1].spriteName = "UITalent_Deviation_N";
        }
	
	}

    public void SetPassSkill(string level, Skillpassive sp)
    {
        PassObj = sp;
        // Passive levels use only the first character, and 1 or more counts as learned.
        skillLevel = int.Parse(level.Substring(0,1));
        if (skillLevel >= 1)
        {
            LabelName.text = AllManage.AllMge.Loc.Get(PassObj.name);
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("messages060");
            AllManage.AllMge.Keys.Add(level.Substring(0, 1) + "");
            AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);

            invSprite.color = new Color(1, 1, 1, invSprite.color.a);

            // Passive icons use skillID − 15, so skillID "18" gives ProID_ + ProID + "3".
            invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + (int.Parse(skillID) - 15);
            invSprite.enabled = true;
        }
        else
        {
            LabelName.text = AllManage.AllMge.Loc.Get(PassObj.name);
            AllManage.AllMge.Keys.Clear();
            AllManage.AllMge.Keys.Add("messages060");
            AllManage.AllMge.Keys.Add("0");
            AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);

            invSprite.color = new Color(0.3f, 0.3f, 0.3f, invSprite.color.a);

            invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + (int.Parse(skillID) - 15) + "";
            invSprite.enabled = true;
        }
  
    }
  
	//技能升级显示用
	public void ThisCanUpDate()
    {
        // Turns the upgrade button on and lets showOneSkill offer an upgrade.
        thisSkillCanUpDate = true;
        UpDateButton.enabled = true;
    }

	public void CantUpDate()
    {
        thisSkillCanUpDate = false;
        UpDateButton.enabled = false;
    }
	
	public IEnumerator updateSkill()
	{
		// Waits for SkillCLStatic to finish upgrading, then runs OnClick again. For a list entry
		// this reopens the detail panel with the new state.
		yield return (StartCoroutine(AllManage.SkillCLStatic.UpDateOneSkill(skillID)));
		StartCoroutine(OnClick());
	}

	//技能支线可选中显示
	public void ThisCanZhiXian()
    {
        // Uses GameObject.active to show or hide both branch button parents together.
        ZhiXianButtonParent[0].active = true;
        ZhiXianButtonParent[1].active = true;
    }

	public void CantZhiXian()
    {
        ZhiXianButtonParent[0].active = false;
        ZhiXianButtonParent[1].active = false;
    }
	
	public void SkillZhiXian1()
	{
		bool buse = false;
		// SkillCLStatic must accept branch 1 for this skill; otherwise nothing changes.
		buse = AllManage.SkillCLStatic.showFenZhiInfo(skillID, 1);
        //如果不成立就退出
        if (!buse)
        {
            return;
        }
		//如果已经激活不能点
		if(ZhiXianButton[0].spriteName=="UITalent_Deviation_A")return;
        //引导技能
        if (AllManage.jiaochengCLStatic.JiaoChengID == 9 && AllManage.jiaochengCLStatic.step == 3)
        {
            // Moves tutorial 9 forward when it is waiting at step 3 for a branch pick.
            StartCoroutine(AllManage.jiaochengCLStatic.NextStep());
        }
        // Marks branch 1 on the buttons only; UpdateBranchSkill commits it later.
        SelectOneAsID(0);
	}

	public void SkillZhiXian2()
	{
		bool buse = false;
		buse = AllManage.SkillCLStatic.showFenZhiInfo(skillID, 2);
        //如果不成立就退出
        if (!buse)
        {
            return;
        }
		//如果已经激活不能点
		if(ZhiXianButton[1].spriteName=="UITalent_Deviation_A")return;
        //引导技能
        if (AllManage.jiaochengCLStatic.JiaoChengID == 9 && AllManage.jiaochengCLStatic.step == 3)
        {
            StartCoroutine(AllManage.jiaochengCLStatic.NextStep());
        }
        // Same flow as SkillZhiXian1, for branch 2 at button index 1.
        SelectOneAsID(1);
	}

	public void SelectOneAsID(int id)
	{
		// Both buttons are reset first, so exactly one is lit afterwards.
		ZhiXianButton[0].spriteName = "UITalent_Deviation_N";
		ZhiXianButton[1].spriteName = "UITalent_Deviation_N";
		ZhiXianButton[id].spriteName = "UITalent_Deviation_A";
	}
	
	public void NonSelect()
	{
		ZhiXianButton[0].spriteName = "UITalent_Deviation_N";
		ZhiXianButton[1].spriteName = "UITalent_Deviation_N";
	}

	public void UpdateBranchSkill()
    {
        try
        {
            // Returns when the level's second digit already names a branch, e.g. 21. A one-digit
            // level throws here and the catch lets it continue.
            if (skillLevel.ToString().Substring(1, 1) != "0") return;
        }catch(System.Exception)
        {
        }

        // The lit button decides the branch sent, with zhixianCost. A behaviour event with value
        // "5" follows.
        if (ZhiXianButton[0].spriteName == "UITalent_Deviation_A")
        {
            AllManage.SkillCLStatic.UpSkillZhiXian(skillID, 1, zhixianCost);
            InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.AddZhiXian, int.Parse("5").ToString());
        }
        else if (ZhiXianButton[1].spriteName == "UITalent_Deviation_A")
        {
            AllManage.SkillCLStatic.UpSkillZhiXian(skillID, 2, zhixianCost);
            InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.AddZhiXian, int.Parse("5").ToString());
        }
    }
	
    public bool ComputeUpdateBranch()
    {
        try
        {
            // Same test as UpdateBranchSkill, but a one-digit level gives false. E.g. 30 with a
            // lit button gives true, 31 or 7 gives false.
            if (skillLevel.ToString().Substring(1, 1) != "0") return false;
        }
        catch (System.Exception)
        {
            return false;
        }
        if (ZhiXianButton[0].spriteName == "UITalent_Deviation_A")
        {
            return true;
        }
        else if (ZhiXianButton[1].spriteName == "UITalent_Deviation_A")
        {
            return true;
        }
        return false;
    }
	
	public void notBranch()
	{
            // Dims the icon only. IDs 4–15 use their own number and IDs above 17 use ID − 15; IDs
            // 1–3, 16 and 17 are left unchanged.
            if (int.Parse(skillID) > 3 && int.Parse(skillID) <= 15)
            {
                invSprite.color = new Color(0.3f, 0.3f, 0.3f, invSprite.color.a);

                invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + skillID + "";
            }
            else if (int.Parse(skillID) > 17)
            {
                invSprite.color = new Color(0.3f, 0.3f, 0.3f, invSprite.color.a);

                invSprite.spriteName = skillstr + AllManage.SkillCLStatic.ProID + (int.Parse(skillID) - 15) + "";
            }

	}

}
