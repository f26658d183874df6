/*
 * Runs the skill panel. It loads the character's skill string from row 0 of InventoryControl.yt.
 * Each ';'-separated two-character entry in that string holds a rank digit and a branch digit for
 * one of 23 slots: indices 0-14 are active skills and 15-22 are passive. Start polls until the
 * table and both skill components exist. SetSkills then parses the string into the
 * ActiveSkill/PassiveSkill components and the SkillItem widgets, and ShowSkillCanUpDate decides
 * which slots may rank up or take a branch. Purchases (rank up, reset, branch save) go through
 * AllMge.UseNewMoney with a callback method name; those callbacks edit useSKstr, rebuild
 * playerSkillStr and call SetSkills again, so playerSkillStr, useSKstr, SkillPoint and the table
 * row are shared state.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using yuan;
using yuan.YuanPhoton;

[System.Serializable]
public class SkillControl : MonoBehaviour
{
    /// <summary>
    /// Serialized skill string, e.g. "21;00;…", where the first digit of each entry is the rank
    /// (0-3) and the second is the chosen branch (0 = none yet). SetSkills always re-reads its data
    /// from this field.
    /// </summary>
    public string playerSkillStr;
	/// <summary>
	/// Per-slot cost tables filled by rearSkillInit: level[r] is the player level needed to go from
	/// rank r to r+1, and gold[r] is the gold value read from the same data row.
	/// </summary>
	public PersonSkill[] personSkills;
    /// <summary>
    /// Rank-up widgets indexed like useSKstr; ShowSkillCanUpDate enables or disables them.
    /// </summary>
    public SkillItem[] skItems;
    /// <summary>
    /// Branch-choice widgets for slots 0-14, plus whatever entries SaveAllBranch and
    /// RealSaveAllBranch iterate over.
    /// </summary>
    public SkillItem[] zxItems;
    public UILabel LabelSkillPoint;
    public int ProID;
    string Fstr = ";";
    public ActiveSkill ASkill;
    int PlayerLevel;
    /// <summary>
    /// Unspent skill points; mirrored into the "SkillPoint" column by useSkillPoint and
    /// realYesXiDian.
    /// </summary>
    public int SkillPoint;
    public GameObject[] buttonForTask;
    public GameObject[] buttons;
    public UILabel[] LabelJiNeng;
    public UILabel FuFishLabel;
    public UILabel FuMiningLabel;
    public UILabel FuCookingLabel;
    public UILabel FuMakeLabel;
    /// <summary>
    /// True when at least one skItems entry can rank up; recomputed at the end of
    /// ShowSkillCanUpDate.
    /// </summary>
    public bool boolShowButton;
    public MainTaskWork mtw;

    bool @bool;
    /// <summary>
    /// 分支按鈕
    /// </summary>
    public GameObject[] SpriteBranchs;
    /// <summary>
    /// 分支界面
    /// </summary>
    public UISlicedSprite[] SkillViewButton;
    public Transform ButtonXidian;
    public int numBranch;
    /// <summary>
    /// Guard for the reset flow: Buttonxidian clears it, and NoMai and RealSaveAllBranch set it
    /// back to true.
    /// </summary>
    public bool IsRight=true;
    /// <summary>
    /// Index of the page last shown by ShowSkillView, so the skill/talent toggles can redraw the
    /// same page.
    /// </summary>
    int NowGrop;
    /// <summary>
    /// 0 shows the SKillGroup1 set (skill view), 1 shows SKillGroup2 (talent view).
    /// </summary>
    int TForFS;
    PlayerStatus ps;
    public BranchControl bchC;
    /// <summary>
    /// Registers this panel globally, detached from its parent, and wires six buttons into tutorial
    /// steps 1 and 9. It reads the profession straight from InventoryControl.yt row 0, so that row
    /// must already exist here even though Start waits for the load flag.
    /// </summary>
    public virtual void Awake()
    {
        if (!enabled) return;
        transform.parent = null;

        AllManage.SkillCLStatic = this;
        AllManage.UICLStatic.SkillRetrun();
        AllManage.jiaochengCLStatic.allJiaoCheng[1].obj[2] = buttons[0];
        AllManage.jiaochengCLStatic.allJiaoCheng[1].obj[3] = buttons[1];
        AllManage.jiaochengCLStatic.allJiaoCheng[1].obj[4] = buttons[2];

        AllManage.jiaochengCLStatic.allJiaoCheng[9].obj[2] = buttons[3];
        AllManage.jiaochengCLStatic.allJiaoCheng[9].obj[3] = buttons[4];
        AllManage.jiaochengCLStatic.allJiaoCheng[9].obj[4] = buttons[5];

		mtw = AllManage.mtwStatic;
        
        if (PlayerStatus.MainCharacter)
            PlayerStatus.MainCharacter.SendMessage("initSkill", SendMessageOptions.DontRequireReceiver);

        showPlayer(UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText));

        SkillCostInit();
    }
    /// <summary>
    /// Picks one of three localized label sets by profession id 1-3. Any other id leaves
    /// LabelJiNeng unchanged, but the side-job levels are refreshed either way.
    /// </summary>
    public virtual void showPlayer(int id)
    {
        var i = 0;
        switch (id)
        {
            case 1:
                for (i = 0; i < LabelJiNeng.Length; i++)
                {
                    LabelJiNeng[i].text = AllManage.AllMge.Loc.Get(AllManage.UICLStatic.JiNengText1[i]);
                }
                break;
            case 2:
                for (i = 0; i < LabelJiNeng.Length; i++)
                {
                    LabelJiNeng[i].text = AllManage.AllMge.Loc.Get(AllManage.UICLStatic.JiNengText2[i]);
                }
                break;
            case 3:
                for (i = 0; i < LabelJiNeng.Length; i++)
                {
                    LabelJiNeng[i].text = AllManage.AllMge.Loc.Get(AllManage.UICLStatic.JiNengText3[i]);
                }
                break;
        }
        ShowFuYeLevel();
    }
	/// <summary>
	/// For each personSkills index i, scans every row of the player-skill table and applies the
	/// rows whose proType equals this character's ProID and whose skillId equals i. Slots with no
	/// matching row keep their previous arrays.
	/// </summary>
	public virtual void SkillCostInit()
	{
        for (var i = 0; i < personSkills.Length; i++)
		{
			foreach( yuan.YuanMemoryDB.YuanRow row in YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerSkill.Rows )
			{
				if (row["proType"].YuanColumnText == InventoryControl.yt.Rows[0]["ProID"].YuanColumnText && row["skillId"].YuanColumnText == i.ToString())
				{
					rearSkillInit(row,personSkills[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// Parses levelattribut as ';'-separated ranks of ','-separated fields. For each of the first
	/// maxLevel ranks, field 3 becomes the required player level and field 2 the gold value. A rank
	/// with two or fewer fields keeps 0 in both arrays.
	/// </summary>
	public virtual void rearSkillInit(yuan.YuanMemoryDB.YuanRow rows,PersonSkill personSkill)
	{
		string[] unixStr = null;
		string[] Ustr={";"};
		string[] Ustr1={","};
		int i = 0;
		int leng = 0;
		leng = UnityBuiltins.parseInt(rows["maxLevel"].YuanColumnText);
		
		unixStr = rows["levelattribut"].YuanColumnText.Split(Ustr[0].ToCharArray());
		
		personSkill.level = new int[leng];
		personSkill.gold = new int[leng];
		for( i = 0; i < leng; i++)
		{
			string[] str = null;
			
			str = unixStr[i].Split(Ustr1[0].ToCharArray());
			
			if (str.Length > 2) 
			{
				personSkill.level[i] = UnityBuiltins.parseInt(str[3]);
				personSkill.gold[i] = UnityBuiltins.parseInt(str[2]);
			}
		}
	}
	

    /// <summary>
    /// AllMge.Keys is one shared list, so it is cleared before each label. Each label gets the
    /// template key "messages062" followed by the matching experience value.
    /// </summary>
    public virtual void ShowFuYeLevel()
    {
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages062");
        AllManage.AllMge.Keys.Add(AllManage.InvclStatic.expFishing + "");
        AllManage.AllMge.SetLabelLanguageAsID(FuFishLabel);
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages062");
        AllManage.AllMge.Keys.Add(AllManage.InvclStatic.expMining + "");
        AllManage.AllMge.SetLabelLanguageAsID(FuMiningLabel);
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages062");
        AllManage.AllMge.Keys.Add(AllManage.InvclStatic.expCooking + "");
        AllManage.AllMge.SetLabelLanguageAsID(FuCookingLabel);
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages062");
        AllManage.AllMge.Keys.Add(AllManage.InvclStatic.expMake + "");
        AllManage.AllMge.SetLabelLanguageAsID(FuMakeLabel);
    }
    /// <summary>
    /// Stops at the first skItems entry that can rank up; an empty array yields false.
    /// </summary>
    public virtual void showSkillCanUpdateButton()
    {
        for (var i = 0; i < skItems.Length; i++)
        {
            if (skItems[i].thisSkillCanUpDate)
            {
                boolShowButton = true;
                return;
            }
        }
        boolShowButton = false;
    }
    /// <summary>
    /// Coroutine that retries every frame until the inventory table has loaded and the main
    /// character carries both ActiveSkill and PassiveSkill. useSKstr starts empty so
    /// ShowSkillCanUpDate exits early until SetSkills has run. When the table has no rows, the
    /// skill string, profession and point fields are simply not loaded.
    /// </summary>
    public virtual IEnumerator Start()
    {
        useSKstr = new string[0];
        bool isLoaded = false;
        while (!isLoaded)
        {
            if (InventoryControl.ytLoad)
            {
                if (InventoryControl.yt.Rows.Count > 0)
                {
                    playerSkillStr = InventoryControl.yt.Rows[0]["Skill"].YuanColumnText;
                    ProID = UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText);
                    PlayerLevel = UnityBuiltins.parseInt(AllManage.psStatic.Level);
                    SaveSkillButtonStr = InventoryControl.yt.Rows[0]["SkillsPostion"].YuanColumnText;
                    SetSaveButtons(SaveSkillButtonStr);
                    SkillPoint = GetBDInfoInt("SkillPoint", 0);
                }
                PSkill = (PassiveSkill)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PassiveSkill));
                ASkill = (ActiveSkill)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(ActiveSkill));

                if (ASkill != null && PSkill != null)
                {
                    isLoaded = true;
                    SetSkills(playerSkillStr);
                    // Gives every shortcut slot the same ActiveSkill reference used by this panel.
                    for (int i = 0; i < STitem.Length; i++)
                        STitem[i].ASkill = ASkill;
                }
            }
            yield return null;
        }
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages096");
        AllManage.AllMge.Keys.Add(SkillPoint + "");
        AllManage.AllMge.SetLabelLanguageAsID(LabelSkillPoint);
    }
    
    /// <summary>
    /// Linear search for a finished task id; UpDateOneSkill uses id "23" as the unlock for branch
    /// skills.
    /// </summary>
    public virtual bool lookQianZhiTaskAsID(string id)
    {
        for (var i = 0; i < mtw.MainPS.player.doneTaskID.Length; i++)
        {
            if (id == mtw.MainPS.player.doneTaskID[i])
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Returns the fallback whenever reading or parsing the column throws, e.g. a missing column or
    /// an empty table.
    /// </summary>
    public virtual int GetBDInfoInt(string bd, int it)
    {
        int value = 0;
        try
        {
            value = UnityBuiltins.parseInt(InventoryControl.yt.Rows[0][bd].YuanColumnText);
            return value;
        }
        catch (System.Exception)
        {
            return it;
        }
    }
    /// <summary>
    /// Waits two seconds, refreshes the cached player level and re-evaluates which skills can be
    /// upgraded.
    /// </summary>
    public virtual IEnumerator TSSkillButton()
    {
        yield return new WaitForSeconds(2);
        @bool = true;
        PlayerLevel = UnityBuiltins.parseInt(AllManage.psStatic.Level);
        ShowSkillCanUpDate();
    }
    /// <summary>
    /// Shows the branch markers from SkillsBranch: "0" none, "1" the first, "2" the second, "3"
    /// both. It then flags, for each of the 23 slots, whether a rank-up or branch pick is allowed.
    /// It returns early while useSKstr has one entry or fewer, i.e. before SetSkills has run.
    /// </summary>
    public virtual void ShowSkillCanUpDate()
    {
       int i = 0;
        bool uselevel = false;
        int useInt = 0;
        if (InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText == "0")
        {
            SpriteBranchs[0].SetActive(false);
            SpriteBranchs[1].SetActive(false);
        }
        else if (InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText == "1")
        {
            SpriteBranchs[0].SetActive(true);
            SpriteBranchs[1].SetActive(false);
        }
        else if (InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText == "2")
        {
            SpriteBranchs[0].SetActive(false);
            SpriteBranchs[1].SetActive(true);
        }
        else if (InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText == "3")
        {
            SpriteBranchs[0].SetActive(true);
            SpriteBranchs[1].SetActive(true);
        }

        if (useSKstr.Length <= 1)
            return;

        int contr;
        int ex = 0;
        bool boolq = true;
        for (i = 0; i < 23; i++)
        {
            int level;
            // Required level comes from the first digit of the component's level, clamped to 0-2.
            // For example, a level of 21 reads rank 2 and uses personSkills[i].level[2].
            if (i < 15)
                level = personSkills[i].level[Mathf.Clamp(UnityBuiltins.parseInt(ASkill.SkillP[i].level.ToString().Substring(0, 1)), 0, 2)];
            else
                level = personSkills[i].level[Mathf.Clamp(UnityBuiltins.parseInt(PSkill.SkillP[i - 15].level.ToString().Substring(0, 1)), 0, 2)];

            useInt = UnityBuiltins.parseInt(useSKstr[i].Substring(0, 1));

            // A branch can be picked only for an active skill whose level has at least two digits
            // with a second digit of 0, e.g. 20, and only when SkillPoint covers that slot's
            // costPoint.
            if (i < 15)
                if (ASkill.SkillP[i].level != 0 && ASkill.SkillP[i].level.ToString().Length > 1)
                    if (UnityBuiltins.parseInt(ASkill.SkillP[i].level.ToString().Substring(1, 1)) == 0 && SkillPoint >= personSkills[i].costPoint)
                    {
                        if (@bool)
                            @bool = false;
                        zxItems[i].ThisCanZhiXian();
                    }
                    else
                        zxItems[i].CantZhiXian();
                else
                    zxItems[i].CantZhiXian();

            // Slots 3-8 and 17-19 belong to branch 1, and 9-14 and 20-22 to branch 2. Slots 0-2,
            // 15 and 16 belong to neither and are forced available two lines below.
            contr = i;
            if ((contr >= 3 && contr <= 8) || (contr >= 17 && contr <= 19))
                ex = 1;
            else if ((contr >= 9 && contr <= 14) || (contr >= 20 && contr <= 22))
                ex = 2;

            bool isBranch = GetIsBranch(ex, i);
            if (i < 3 || i == 15 || i == 16) isBranch = true;
            // Rank-up needs the player level to reach the required level, the stored rank to be
            // below 3 and the branch to be open. Only the first such slot in a pass shows the tip,
            // and only in the main city outside Map200.
            if (PlayerLevel >= level && useInt < 3 && isBranch)
            {
                skItems[i].ThisCanUpDate();
                if (boolq)
                {
                    boolq = false;
                    if (UnityEngine.Application.loadedLevelName != "Map200" && UIControl.mapType == MapType.zhucheng)
                        AllManage.tsStatic.Show("tips042");
                    
                }
            }
            else
                skItems[i].CantUpDate();

            // Slots outside the chosen branch are also marked separately, after CantUpDate has
            // run.
            if (!isBranch)
                skItems[i].notBranch();
        }
        showSkillCanUpdateButton();
    }
    /// <summary>
    /// Truth table: SkillsBranch "3" opens everything and "0" closes everything. Otherwise group 0
    /// is always open, and groups 1 and 2 are open only when they equal the stored branch. Any
    /// other column value gives false. The second parameter is not read.
    /// </summary>
    public virtual bool GetIsBranch(int useInt, int i)
    {
        string branch;

        branch = InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText;

        return (branch == "3") ? 1 == 1 : (branch == "0") ? 0 == 1 : (useInt == 0) ? 1 == 1 :
            (useInt == 1 && branch == "1") ? 1 == 1 :
            (useInt == 1 && branch == "2") ? 0 == 1 :
            (useInt == 2 && branch == "1") ? 0 == 1 :
            (useInt == 2 && branch == "2") ? 1 == 1 :
            false;

    }
    /// <summary>
    /// Player level required to leave rank lv of slot id.
    /// </summary>
    public virtual int GetNextLL(int id, int lv)
    {
        return personSkills[id].level[lv];
    }

    public UISlicedSprite[] SkillPageButtons;
    public Transform[] SKillGroup1;
    public Transform[] SKillGroup2;
    /// <summary>
    /// Current split of playerSkillStr, one entry per slot. It is edited in place by
    /// realUpDateOneSkill and UpSkillZhiXian before they rebuild the string.
    /// </summary>
    public string[] useSKstr;
    public SkillItem[] SkillBottons;
    public UILabel LabelSkillInfo;
    public string[] StrFuZhus;
    public PassiveSkill PSkill;
    public SkillItem useSkillItem;
    /// <summary>
    /// Shortcut-bar slots; their saved layout is kept in the "SkillsPostion" column.
    /// </summary>
    public SkillItem[] STitem;

    /// <summary>
    /// Switches to the skill view (TForFS 0), redraws the current page and moves ButtonXidian to
    /// y=1000, the same offset ShowSkillView uses for groups that are not displayed.
    /// </summary>
    public virtual void ButtonTianFu1()
    {
        TForFS = 0;
        SkillViewButton[0].spriteName = "UIH_Skill_A";
        SkillViewButton[1].spriteName = "UIH_Talent_N";
        ShowSkillView(NowGrop);
        {
            int tempy = 1000;
            Vector3 temppostion = ButtonXidian.localPosition;
            temppostion.y = tempy;
            ButtonXidian.localPosition = temppostion;
        }
    }
    /// <summary>
    /// Switches to the talent view (TForFS 1) and brings ButtonXidian back to y=0.
    /// </summary>
    public virtual void ButtonTianFu2()
    {
        TForFS = 1;
        SkillViewButton[0].spriteName = "UIH_Skill_N";
        SkillViewButton[1].spriteName = "UIH_Talent_A";
        ShowSkillView(NowGrop);
        {
            int tempy = 0;
            Vector3 temppostion = ButtonXidian.localPosition;
            temppostion.y = tempy;
            ButtonXidian.localPosition = temppostion;
        }
    }
    /// <summary>
    /// Starts the paid skill reset. IsRight is cleared first so a second press shows message
    /// info1025 until the flow is cancelled or a branch save completes.
    /// </summary>
    public virtual void Buttonxidian()
    {
        if (IsRight)
        {
            IsRight = false;

            int temp = UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["WashAttributePoints"].YuanColumnText);

            int useMony=0;
            if (temp == 0)
                useMony = 500;
            else if (temp > 5)
                useMony = 1000;
            else
                useMony = 500 + temp * 100;


            AllManage.AllMge.TipsMoney(UseMoneyType.SkillXidian, 0, 0, "", gameObject, "YesXiDianTips");
            InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.SkillEvent, UnityBuiltins.parseInt(7).ToString());
        }
        else
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1025"));
        }


    }

    /// <summary>
    /// Money-tip callback: builds the confirmation text with objs[2] placed between info298 and
    /// info297. Confirming calls YesXiDian, and cancelling calls NoMai.
    /// </summary>
    public virtual void YesXiDianTips(object[] objs)
    {
        AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesXiDian", "NoMai", AllManage.AllMge.Loc.Get("info298")
            + objs[2]
            + AllManage.AllMge.Loc.Get("info297")
            + AllManage.AllMge.Loc.Get("meg0171"));
    }


    /// <summary>
    /// Caches the PlayerStatus component, then charges the reset and names realYesXiDian as the
    /// continuation.
    /// </summary>
    public virtual void YesXiDian()
    {
        if (ps == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        AllManage.AllMge.UseNewMoney(UseMoneyType.SkillXidian, 0, 0, "", gameObject, "realYesXiDian");
    }

    /// <summary>
    /// Reset: slots 0-2 and the active group of the stored branch (3-8 for 1, 9-14 for 2) keep
    /// their rank and get branch digit 0. All other entries keep their first two characters. For
    /// example, with branch 1, "21" at index 4 becomes "20" and "21" at index 10 stays "21".
    /// </summary>
    public virtual void realYesXiDian()
    {
        bool bQ = false;
        bool bW = false;
        bool bE = false;
        int i = 0;
        useSKstr = playerSkillStr.Split(Fstr.ToCharArray());
        playerSkillStr = "";
        if (useSKstr.Length > 1)
        {
            for (i = 0; i < 24; i++)
            {
                bQ = (i < 3);
                bW = (i >= 3) && (i <= 8) && (GetBDInfoInt("SkillsBranch", 0) == 1);
                bE = (i >= 9) && (i <= 14) && (GetBDInfoInt("SkillsBranch", 0) == 2);
                if (bQ || bW || bE)
                {
                    if (useSKstr[i].Length > 0) playerSkillStr += useSKstr[i].Substring(0, 1) + "0" + ";";
                }
                else
                {
                    if (useSKstr[i].Length > 0) playerSkillStr += useSKstr[i].Substring(0, 2) + ";";
                }
            }
        }
        useSKstr = playerSkillStr.Split(Fstr.ToCharArray());
        InventoryControl.yt.Rows[0]["Skill"].YuanColumnText = playerSkillStr;
		// Skill points are set equal to the current player level string.
		InventoryControl.yt.Rows[0]["SkillPoint"].YuanColumnText = AllManage.psStatic.Level;
        {
            SkillPoint = UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillPoint"].YuanColumnText);
            SetSkills(playerSkillStr);
            ShowSkillCanUpDate();
        }
    }

    /// <summary>
    /// numBranch counts the zxItems whose ComputeUpdateBranch returns true, excluding slots 0-2;
    /// that count is the quantity charged. The cost tip is shown only when the ConsumerTip
    /// preference is 1, tutorial 9 is not at step 4 and something is to be charged. Otherwise
    /// payment starts directly.
    /// </summary>
    public virtual void SaveAllBranch()
    {
        numBranch = 0;
        for (int i = 0; i < zxItems.Length; i++)
        {
            if (zxItems[i].ComputeUpdateBranch())
            {
                if (i != 0 && i != 1 && i != 2)
                    numBranch++;
            }

        }

        if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1 && !(AllManage.jiaochengCLStatic.JiaoChengID == 9 && AllManage.jiaochengCLStatic.step == 4) && numBranch != 0)
        {
            AllManage.AllMge.TipsMoney(UseMoneyType.CharacterOptions, numBranch, 0, "", gameObject, "TipsSaveBranchTips");
        }
        else
            TipsSaveBranch();
    }

    public virtual void TipsSaveBranchTips(object[] objs)
    {

        AllManage.qrStatic.ShowBuyQueRen1(gameObject, "TipsSaveBranch", "", AllManage.AllMge.Loc.Get("meg0169")
               + objs[2]
               + AllManage.AllMge.Loc.Get("info297")
               + AllManage.AllMge.Loc.Get("meg0172"));
    }


    /// <summary>
    /// Charges numBranch units of CharacterOptions and continues in RealSaveAllBranch.
    /// </summary>
    public virtual void TipsSaveBranch()
    {
        AllManage.AllMge.UseNewMoney(UseMoneyType.CharacterOptions, numBranch, 0, "", gameObject, "RealSaveAllBranch");
    }
    /// <summary>
    /// Every zxItem applies its pending branch, and the skill string is then reparsed so the
    /// widgets and components reflect the new branch digits.
    /// </summary>
    public virtual void RealSaveAllBranch()
    {

        for (int i = 0; i < zxItems.Length; i++)
        {
            zxItems[i].UpdateBranchSkill();
            IsRight = true;
        }
        SetSkills(playerSkillStr);
        ShowSkillCanUpDate();

    }
    public virtual void NoMai()
    {
        IsRight = true;
    }
    /// <summary>
    /// Waits five frames before reloading points and skills from the table.
    /// </summary>
    public virtual IEnumerator SkillInit()
    {
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        SkillPoint = UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["SkillPoint"].YuanColumnText);
        SetSkills(playerSkillStr);
        ShowSkillCanUpDate();
    }

    public virtual void ButtonSkillPage1()
    {
        ShowSkillView(0);
    }
    /// <summary>
    /// Page 2 opens only once a PlayerStatus component has been found on the main character; page 3
    /// uses the same check.
    /// </summary>
    public virtual void ButtonSkillPage2()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));

        if (ps != null)
            ShowSkillView(1);
    }
    public virtual void ButtonSkillPage3()
    {
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
        if (ps != null)
            ShowSkillView(2);
    }

    /// <summary>
    /// For the selected page, the group of the current view goes to y=0 and the other to y=1000.
    /// Unselected pages have both groups at y=1000. SKillGroup1 and SKillGroup2 must be at least as
    /// long as SkillPageButtons.
    /// </summary>
    public virtual void ShowSkillView(int id)
    {
        NowGrop = id;
        for (int i = 0; i < SkillPageButtons.Length; i++)
        {

            if (i == NowGrop)
            {
                if (TForFS == 0)
                {
                    {
                        int tempy = 0;
                        Vector3 temppostion = SKillGroup1[i].transform.localPosition;
                        temppostion.y = tempy;
                        SKillGroup1[i].transform.localPosition = temppostion;
                    }
                    {
                        int tempy = 1000;
                        Vector3 temppostion = SKillGroup2[i].transform.localPosition;
                        temppostion.y = tempy;
                        SKillGroup2[i].transform.localPosition = temppostion;
                    }
                }
                else
                {
                    {
                        int tempy = 1000;
                        Vector3 temppostion = SKillGroup1[i].transform.localPosition;
                        temppostion.y = tempy;
                        SKillGroup1[i].transform.localPosition = temppostion;
                    }
                    {
                        int tempy = 0;
                        Vector3 temppostion = SKillGroup2[i].transform.localPosition;
                        temppostion.y = tempy;
                        SKillGroup2[i].transform.localPosition = temppostion;
                    }
                }
                SkillPageButtons[i].spriteName = "UIH_Select_Unions_A";
            }
            else
            {
                {
                    int tempy = 1000;
                    Vector3 temppostion = SKillGroup1[i].transform.localPosition;
                    temppostion.y = tempy;
                    SKillGroup1[i].transform.localPosition = temppostion;
                }
                {
                    int tempy = 1000;
                    Vector3 temppostion = SKillGroup2[i].transform.localPosition;
                    temppostion.y = tempy;
                    SKillGroup2[i].transform.localPosition = temppostion;
                }
                SkillPageButtons[i].spriteName = "UIH_Select_Unions_N";
            }
        }
    }

    /// <summary>
    /// The argument only decides whether the string is empty. When it has at most one entry, 24
    /// "00;" entries are appended to playerSkillStr. Parsing always uses playerSkillStr, so callers
    /// pass that field.
    /// </summary>
    public virtual void SetSkills(string SkillStr)
    {
        int i = 0;
        useSKstr = SkillStr.Split(Fstr.ToCharArray());

        if (useSKstr.Length <= 1)
        {
            for (i = 0; i < 24; i++)
            {
                playerSkillStr += "00" + ";";
            }
        }
		
		
        useSKstr = playerSkillStr.Split(Fstr.ToCharArray());

        Skillclass aSkill = null;
        Skillpassive pSkill = null;
        // Active skills are looked up as ProID*100 + skillID (profession 2, skill "5" gives 205),
        // and passive skills by skillID alone. Empty entries are skipped.
        for (i = 0; i < 23; i++)
        {
            if (useSKstr[i] != "")
            {
                if (i < 15)
                {
                    aSkill = ASkill.GetSkillInfoAsID(ProID * 100 + UnityBuiltins.parseInt(skItems[i].skillID));
                    skItems[i].SetSkill(useSKstr[i], aSkill,0);
					zxItems[i].SetSkill(useSKstr[i], aSkill, personSkills[i].costPoint);
                }
                else
                {
                    pSkill = PSkill.GetSkillInfoAsID(UnityBuiltins.parseInt(skItems[i].skillID));
                    skItems[i].SetPassSkill(useSKstr[i], pSkill);
                }
            }
            

        }
        // Writes the string back to the table and pushes the parsed entries to both skill
        // components before redrawing.
        InventoryControl.yt.Rows[0]["Skill"].YuanColumnText = playerSkillStr;
        ASkill.SetSkillLevel(useSKstr);
        PSkill.SetSkillLevel(useSKstr);
        AllManage.AllMge.Keys.Clear();
        AllManage.AllMge.Keys.Add("messages096");
        AllManage.AllMge.Keys.Add(SkillPoint + "");
        AllManage.AllMge.SetLabelLanguageAsID(LabelSkillPoint);
        // The localized label is overwritten with the same key followed by the point count in the
        // [64ffff] color tag.
        LabelSkillPoint.text = AllManage.AllMge.Loc.Get("messages096") + "[64ffff]" + SkillPoint;
        ShowSkillCanUpDate();
    }

    public virtual void SetButtonSkills()
    {
    }

    public virtual void GetThisSkillInfo(string str)
    {
        if (UnityBuiltins.parseInt(str) < 16)
        {
            if (ASkill)
                ASkill.GetSkillInfoAsID(ProID * 100 + UnityBuiltins.parseInt(str));
        }
        else
        {
            if (PSkill)
                PSkill.GetSkillInfoAsID(ProID * 10 + UnityBuiltins.parseInt(str));
        }

    }
    /// <summary>
    /// Ids below 16 read the active skill's explanation, and others read the passive one. Any
    /// exception during lookup yields an empty string.
    /// </summary>
    public virtual string showOnClickSkillInfo(string str)
    {
        string value = null;
        try
        {
            if (UnityBuiltins.parseInt(str) < 16)
                value = ASkill.GetSkillAsID(ProID * 100 + UnityBuiltins.parseInt(str)).explain;
            else
                value = PSkill.GetSkillexplainAsID(UnityBuiltins.parseInt(str)).explain;
            return value;
        }
        catch (System.Exception)
        {
            return "";
        }
    }

    /// <summary>
    /// Skill is a 1-based id. With only branch 1 or 2 chosen, any slot from index 3 up that is not
    /// in that branch's active group returns false without touching the label. For example, branch
    /// "1" and Skill "11" give index 10, group "2", so false. id 1 shows the Branch1 text and any
    /// other id shows Branch2.
    /// </summary>
    public virtual bool showFenZhiInfo(string Skill, int id)
    {
        int useint = 0;
        string a = "";
        useint = UnityBuiltins.parseInt(Skill) - 1;

        if (useint >= 3 && useint <= 8)
            a = "1";
        else if (useint >= 9 && useint <= 14)
            a = "2";

        if ((InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText == "1") || (InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText == "2"))
        {
            if (a != InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText)
            {
                if (useint >= 3)
                    return false;
            }
        }
        if (id == 1)
            LabelSkillInfo.text = AllManage.AllMge.Loc.Get(ASkill.GetSkillInfoAsID(ProID * 100 + UnityBuiltins.parseInt(Skill)).Branch1);
        else
            LabelSkillInfo.text = AllManage.AllMge.Loc.Get(ASkill.GetSkillInfoAsID(ProID * 100 + UnityBuiltins.parseInt(Skill)).Branch2);

        return true;
    }

    public virtual string showFuZhuInfo(int id)
    {
        string value = "";
        value = AllManage.AllMge.Loc.Get(StrFuZhus[id]);

        return value;
    }

    public virtual void getSkill(ActiveSkill o)
    {
        ASkill = o;
    }

    public virtual void getSkill1(PassiveSkill o)
    {
        PSkill = o;
    }

    /// <summary>
    /// Raises the skill button flag for one frame through huifu, stamps ptime two seconds ahead,
    /// and returns whatever AttackSkill reports for the 0-based index.
    /// </summary>
    public virtual bool UseSkills(string id)
    {
        int temp = 0;
        int useInt = 0;
        temp = UnityBuiltins.parseInt(id);
        if ((temp >= 4 && temp <= 9) || (temp >= 18 && temp <= 20))
            useInt = 1;
        else if ((temp >= 10 && temp <= 15) || (temp >= 21 && temp <= 23))
            useInt = 2;

        alljoy.skillButton = true;
        alljoy.ptime = (int)(Time.time + 2);
        StartCoroutine(huifu());
        bool boolean = false;
        boolean = ASkill.AttackSkill(UnityBuiltins.parseInt(id) - 1);
        return boolean;
    }
    public virtual IEnumerator huifu()
    {
        yield return null;
        alljoy.skillButton = false;
    }
    string useUpDateID = "";
    /// <summary>
    /// Stores the id for the realUpDateOneSkill callback. useInt1 is the branch group of the
    /// 1-based id: 4-9 or 18-20 give 1, and 10-15 or 21-23 give 2.
    /// </summary>
    public virtual IEnumerator UpDateOneSkill(string id)
    {
        useUpDateID = id;
        if (ps == null && PlayerStatus.MainCharacter)
            ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));

        int useInt = 0;
        int useInt1 = 0;
        useInt = UnityBuiltins.parseInt(id);
        if ((useInt >= 4 && useInt <= 9) || (useInt >= 18 && useInt <= 20))
            useInt1 = 1;
        else if ((useInt >= 10 && useInt <= 15) || (useInt >= 21 && useInt <= 23))
            useInt1 = 2;

        // Branch skills need task "23" finished; ids 1-3, 16 and 17 skip that check and the
        // BranchID check below.
        if (lookQianZhiTaskAsID("23") || useInt < 4 || useInt == 16 || useInt == 17)
        {
            AllManage.UIALLPCStatic.showbranch15();

            // One frame passes after showbranch15 before BranchControl.BranchID is compared.
            yield return null;
            if (BranchControl.BranchID == useInt1 || BranchControl.BranchID == 3 || useInt < 4 || useInt == 16 || useInt == 17)
            {
                int i = 0;
                for (i = 0; i < 23; i++)
                {
                    if (i == UnityBuiltins.parseInt(id) - 1)
                    {
                        // In tutorial 1 step 3 the level-up is free. Otherwise the request carries
                        // the next rank's required player level; the server charges that rank's gold.
                        if (AllManage.jiaochengCLStatic.JiaoChengID == 1 && AllManage.jiaochengCLStatic.step == 3 && AllManage.InvclStatic.TutorialsDetectionAsID("13")) //教程測試
                            realUpDateOneSkill();
                        else
                            AllManage.AllMge.UseNewMoney(UseMoneyType.SkillUpdateLevel, personSkills[i].level[UnityBuiltins.parseInt(useSKstr[i].Substring(0, 1))], 0, "", gameObject, "realUpDateOneSkill");
                    }
                }
            }
            else
                AllManage.tsStatic.Show("info748");

        }
        else
            AllManage.tsStatic.Show("tips044");



    }
    /// <summary>
    /// Raises the rank digit of the stored slot by one, capped at 3, and keeps its branch digit
    /// ("12" becomes "22", "31" stays "31"). The string is rebuilt from the first 23 entries only,
    /// reparsed, reported as behaviour 3, and the selected item's click handler runs again.
    /// </summary>
    public virtual void realUpDateOneSkill()
    {
        playerSkillStr = "";
        int i = 0;
        for (i = 0; i < 23; i++)
        {
            if (i == UnityBuiltins.parseInt(useUpDateID) - 1)
            {
                int re = 0;
                re = UnityBuiltins.parseInt(useSKstr[i].Substring(0, 1)) + 1;
                if (re > 3)
                    re = 3;
                useSKstr[i] = re + useSKstr[i].Substring(1, 1);
            }
        }
        for (i = 0; i < 23; i++)
        {
            playerSkillStr += useSKstr[i] + ";";
        }
        {
            SetSkills(playerSkillStr);
            ShowSkillCanUpDate();
        }
        InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.SkillEvent, UnityBuiltins.parseInt(3).ToString());
        if (useSkillItem) StartCoroutine(useSkillItem.OnClick());
    }
    /// <summary>
    /// Deducts and writes the new total to the table only when enough points remain. Otherwise
    /// nothing changes and it returns false.
    /// </summary>
    public virtual bool useSkillPoint(int num)
    {

        if (SkillPoint >= num)
        {
            SkillPoint -= num;
            InventoryControl.yt.Rows[0]["SkillPoint"].YuanColumnText = SkillPoint.ToString();
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Replaces only the branch digit of slot id-1 and rebuilds playerSkillStr from 23 entries. It
    /// neither reparses nor uses cost; RealSaveAllBranch calls SetSkills after the items update.
    /// </summary>
    public virtual void UpSkillZhiXian(string id, int fenzhi, int cost)
    {
        playerSkillStr = "";
        int i = 0;
        for (i = 0; i < 23; i++)
        {
            if (i == UnityBuiltins.parseInt(id) - 1)
                useSKstr[i] = useSKstr[i].Substring(0, 1) + fenzhi;
        }
        for (i = 0; i < 23; i++)
        {
            playerSkillStr += useSKstr[i] + ";";
        }
    }


    /// <summary>
    /// Pulses the attack flag for a single frame, while ptime is stamped two seconds ahead.
    /// </summary>
    public virtual IEnumerator AttackSimple()
    {
        alljoy.attackButton = true;
        alljoy.ptime = (int)(Time.time + 2);
        yield return null;
        alljoy.attackButton = false;
    }
    /// <summary>
    /// Sets the roll flag; nothing in this class clears it.
    /// </summary>
    public virtual void jump()
    {
        alljoy.rollButton = true;
    }

    /// <summary>
    /// Returns false when any shortcut slot already holds this id, true when none does.
    /// </summary>
    public virtual bool LookSameSkill(string id)
    {
        for (int i = 0; i < STitem.Length; i++)
        {
            if (STitem[i].skillID == id)
                return false;
        }
        return true;
    }

    public string SaveSkillButtonStr;
    /// <summary>
    /// Serializes each slot's mySkillSave followed by ";" into the "SkillsPostion" column;
    /// SetSaveButtons reads that column back.
    /// </summary>
    public virtual void SaveSkillButton()
    {
        SaveSkillButtonStr = "";
        for (int i = 0; i < STitem.Length; i++)
        {
            SaveSkillButtonStr += STitem[i].mySkillSave + ";";
        }
        InventoryControl.yt.Rows[0]["SkillsPostion"].YuanColumnText = SaveSkillButtonStr;
    }
    public string FStr = ";";
    public string DStr = ",";
    /// <summary>
    /// Scratch split of the saved shortcut layout, separate from useSKstr.
    /// </summary>
    public string[] useSKStr;
    public string[] uStr;
    /// <summary>
    /// Applies the first four ';' entries only when more than two exist. Each entry is split on ','
    /// and needs at least three fields to restore a slot.
    /// </summary>
    public virtual void SetSaveButtons(string str)
    {
        useSKStr = str.Split(FStr.ToCharArray());
        if (useSKStr.Length > 2)
        {
            for (int i = 0; i < 4; i++)
            {
                uStr = useSKStr[i].Split(DStr.ToCharArray());
                if (uStr.Length > 2)
                    STitem[i].SetButton(uStr[0], uStr[1], uStr[2]);
            }
        }
    }

    Skillclass aSkill;
    Skillpassive pSkill;
    /// <summary>
    /// objs holds the 1-based id string, the name label and the level label. The level label shows
    /// only the first digit of the stored level, e.g. 21 gives "lv.2".
    /// </summary>
    public virtual void SetSkillLabelAsID(object[] objs)
    {
        UILabel uilNameLabel = null;
        UILabel uilLvLabel = null;
        string id;
        id = (string)objs[0];
        uilNameLabel = (UILabel)objs[1];
        uilLvLabel = (UILabel)objs[2];

        if (UnityBuiltins.parseInt(id) < 16)
        {
            aSkill = ASkill.GetSkillInfoAsID(ProID * 100 + UnityBuiltins.parseInt(id));

            if (aSkill.name != "")
                uilNameLabel.text = AllManage.AllMge.Loc.Get(aSkill.name);
            else
                uilNameLabel.text = "";
            uilLvLabel.text = "lv." + UnityBuiltins.parseInt(aSkill.level.ToString().Substring(0, 1));
        }
        else
        {
            pSkill = PSkill.GetSkillInfoAsID(UnityBuiltins.parseInt(id));

            if (pSkill.name != "")
                uilNameLabel.text = AllManage.AllMge.Loc.Get(pSkill.name);
            else
                uilNameLabel.text = "";
            uilLvLabel.text = "lv." + UnityBuiltins.parseInt(pSkill.level.ToString().Substring(0, 1));
        }
    }

    /// <summary>
    /// Cooldown of the active skill at index id, truncated to a whole number.
    /// </summary>
    public virtual int GetSkillCDAsID(int id)
    {
        int value = 0;
        value = (int)ASkill.GetSkillInfoWithI(id).CDtime;
        return value;
    }



    /// <summary>
    /// Starts the shared cooldown of BtnGameManager.numPubSkillCD on every shortcut slot at once.
    /// </summary>
    public virtual void GongCD()
    {

        for (int i = 0; i < STitem.Length; i++)
        {
            StartCoroutine(STitem[i].SkillGongCoolDown(BtnGameManager.numPubSkillCD));
        }
    }
}
