/*
 * Runs a step-by-step guided sequence chosen by JiaoChengID, and builds companion characters.
 * SelectJiaoChengAsID sets step to 0, checks conditions for the chosen ID, runs any side actions,
 * then starts ShowJiaoCheng. ShowJiaoCheng writes the current step's localized text to five labels
 * and shows one button variant. ButtonGenSui runs once per frame, moving ParentButton onto the
 * current step's target object. DoNext or NextStep advance the sequence: each click either moves
 * to the next step and redraws, or, on the last step, reports completion to mtw and resets.
 * InstructorsGO sets the static canInstantiatePlayer flag before a level load, so Start in the new
 * scene calls CreateRobot.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TaskJiaoChengControl : Song
{
    /// <summary>
    /// Three in-memory tables keyed by "PlayerID", built in the constructor. CreateRobot2 fills
    /// useYT3 or useYT1 with a copy of the player's own row before spawning a companion from it.
    /// </summary>
    private yuan.YuanMemoryDB.YuanTable useYT1;
    private yuan.YuanMemoryDB.YuanTable useYT2;
    private yuan.YuanMemoryDB.YuanTable useYT3;
    /// <summary>
    /// Makes CreateRobot call PlayerInfo.PlayerShowInfo at most once per instance.
    /// </summary>
    public bool boolOnce;
    public Transform[] TransHeCheng;
    public string[] StrHeCheng;
    public Transform[] TransSkills;
    public string[] StrSkills;
    /// <summary>
    /// Indexed by JiaoChengID. Each entry's str and obj arrays are indexed by step, and obj.Length
    /// sets where the sequence ends in NextStep.
    /// </summary>
    public JiaoChengInfo[] allJiaoCheng;
    public Transform[] NowJC;
    public string[] NowStr;
    public int JiaoChengID;
    public BranchControl brhcl;
    private bool isbool;
    public GameObject cb;
    [NonSerialized]
    public static bool canInstantiatePlayer;
    public int step;
    public GameObject ParentButton;
    public GameObject ButtonLeft;
    public GameObject ButtonRight;
    public GameObject ButtonLeftTP;
    public GameObject ButtonRightTP;
    public GameObject ButtonCenter;
    public UILabel LabelLeft;
    public UILabel LabelRight;
    public UILabel LabelLeftTP;
    public UILabel LabelRightTP;
    public UILabel LabelCenterTP;
    /// <summary>
    /// True while the ButtonGenSui loop is running. ShowJiaoCheng checks it so only one loop runs,
    /// and NextStep clears it on the last step, which ends the loop.
    /// </summary>
    public bool isGen;
    public MainTaskWork mtw;
    /// <summary>
    /// A deadline in whole seconds of Time.time. For example, at Time.time 10.4 it becomes
    /// (int)13.4 = 13, and DoNext ignores calls until Time.time reaches 13.
    /// </summary>
    public int ptime;
    /// <summary>
    /// Separator used by DoHaveFish to split the joined inventory strings into entries.
    /// </summary>
    private string Sstr;

    public TaskJiaoChengControl()
    {
        useYT1 = new yuan.YuanMemoryDB.YuanTable("usePlayerInfo1", "PlayerID");
        useYT2 = new yuan.YuanMemoryDB.YuanTable("usePlayerInfo2", "PlayerID");
        useYT3 = new yuan.YuanMemoryDB.YuanTable("usePlayerInfo3", "PlayerID");
        Sstr = ";";
    }

    public override void Awake()
    {
        // Publishes this instance through AllManage so other components can reach it without a
        // scene lookup.
        AllManage.jiaochengCLStatic = this;
    }

    public override IEnumerator Start()
    {
        // Skipped in "Loading 1", the intermediate scene InstructorsGO loads. The flag is then
        // still set when the next scene's Start runs.
        if (canInstantiatePlayer && Application.loadedLevelName != "Loading 1")
            CreateRobot();
        return UnityRuntimeServices.EmptyEnumerator;
    }

    public virtual void CreateRobot()
    {
        if (canInstantiatePlayer)
            canInstantiatePlayer = false;
        if (!boolOnce)
        {
            boolOnce = true;
            PlayerInfo.PlayerShowInfo();
        }
        if (canInstantiatePlayer)
            canInstantiatePlayer = false;
    }

    /// <summary>
    /// Picks one companion from the player's ProID. For 1 or 2 it builds a ProID 3 character in
    /// useYT3 with PlayerID -4; for 3 it builds a ProID 1 character in useYT1 with PlayerID -2. Any
    /// other ProID creates nothing. Each branch copies row 0 of the player's table, overwrites
    /// level, equipment and skill columns, spawns the character, then waits one second.
    /// </summary>
    public virtual IEnumerator CreateRobot2()
    {
        if (TaskJiaoChengControl.canInstantiatePlayer)
            TaskJiaoChengControl.canInstantiatePlayer = false;
        bool boolCreate = false;
        PanelStatic.StaticBtnGameManager.PlayerShowInfo();
        yuan.YuanMemoryDB.YuanRow row = null;
        // boolCreate is set inside each branch, so at most one of the three branches runs even
        // though they are separate ifs.
        if (InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "1" && !boolCreate)
        {
            boolCreate = true;
            row = InventoryControl.yt.Rows[0].CopyTo();
            useYT3.Add(row);
            useYT3.Rows[0]["ProID"].YuanColumnText = "3";
            useYT3.Rows[0]["PlayerID"].YuanColumnText = "-4";
            useYT3.Rows[0]["PlayerLevel"].YuanColumnText = "80";
            useYT3.Rows[0]["EquipItem"].YuanColumnText = "3290535120000009990000000;;6790535120000009990000000;6790535120000009990000000;6490535120000009990000000;6590535120000009990000000;6290535120000009990000000;6690535120000009990000000;6890535120000009990000000;6990535120000009990000000;6190535120000009990000000;6390535120000009990000000;";
            useYT3.Rows[0]["SkillsBranch"].YuanColumnText = "2";
            useYT3.Rows[0]["Skill"].YuanColumnText = "30;30;30;00;00;00;00;00;00;30;30;30;30;30;30;30;30;00;00;00;30;30;30;";
            useYT3.Rows[0]["SkillsPostion"].YuanColumnText = "12,13,ProID_313;24,14,ProID_314;18,03,ProID_303;12,15,ProID_315;";
            CreateTeamPlayer(useYT3, 3);
            yield return new WaitForSeconds(1f);
        }
        if (InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "2" && !boolCreate)
        {
            boolCreate = true;
            row = InventoryControl.yt.Rows[0].CopyTo();
            useYT3.Add(row);
            useYT3.Rows[0]["ProID"].YuanColumnText = "3";
            useYT3.Rows[0]["PlayerID"].YuanColumnText = "-4";
            useYT3.Rows[0]["PlayerLevel"].YuanColumnText = "80";
            useYT3.Rows[0]["EquipItem"].YuanColumnText = "3290535120000009990000000;;6790535120000009990000000;6790535120000009990000000;6490535120000009990000000;6590535120000009990000000;6290535120000009990000000;6690535120000009990000000;6890535120000009990000000;6990535120000009990000000;6190535120000009990000000;6390535120000009990000000;";
            useYT3.Rows[0]["SkillsBranch"].YuanColumnText = "2";
            useYT3.Rows[0]["Skill"].YuanColumnText = "30;30;30;00;00;00;00;00;00;30;30;30;30;30;30;30;30;00;00;00;30;30;30;";
            useYT3.Rows[0]["SkillsPostion"].YuanColumnText = "12,13,ProID_313;24,14,ProID_314;18,03,ProID_303;12,15,ProID_315;";
            CreateTeamPlayer(useYT3, 3);
            yield return new WaitForSeconds(1f);
        }
        if (InventoryControl.yt.Rows[0]["ProID"].YuanColumnText == "3" && !boolCreate)
        {
            boolCreate = true;
            row = InventoryControl.yt.Rows[0].CopyTo();
            useYT1.Add(row);
            useYT1.Rows[0]["PlayerLevel"].YuanColumnText = "80";
            useYT1.Rows[0]["PlayerID"].YuanColumnText = "-2";
            useYT1.Rows[0]["ProID"].YuanColumnText = "1";
            useYT1.Rows[0]["EquipItem"].YuanColumnText = "1290535120000009990000000;;4790535120000009990000000;4790535120000009990000000;4490535120000009990000000;4590535120000009990000000;4290535120000009990000000;4690535120000009990000000;4890535120000009990000000;4990535120000009990000000;4190535120000009990000000;4390535120000009990000000;";
            useYT1.Rows[0]["SkillsBranch"].YuanColumnText = "2";
            useYT1.Rows[0]["Skill"].YuanColumnText = "30;30;30;00;00;00;00;00;00;30;30;30;30;30;30;30;30;00;00;00;00;00;00;";
            useYT1.Rows[0]["SkillsPostion"].YuanColumnText = "15,11,ProID_111;30,12,ProID_112;6,03,ProID_103;12,02,ProID_102;";
            CreateTeamPlayer(useYT1, 1);
            yield return new WaitForSeconds(1f);
        }
        if (TaskJiaoChengControl.canInstantiatePlayer)
            TaskJiaoChengControl.canInstantiatePlayer = false;
    }

    /// <summary>
    /// Forces the row's ProID to the requested value, then spawns the character at the main
    /// character's position with UIControl.myTeamInfo. The two SendMessage calls tie it to the main
    /// character and hand it the table. DontRequireReceiver keeps a missing handler from raising an
    /// error.
    /// </summary>
    public virtual void CreateTeamPlayer(yuan.YuanMemoryDB.YuanTable ytFuben, int proid)
    {
        GameObject clone = null;
        string teamName = null;
        ytFuben.Rows[0]["ProID"].YuanColumnText = proid.ToString();
        int switchValue = proid;
        switch (switchValue)
        {
        case 1:
        {
            teamName = AllManage.AllMge.Loc.Get("info736");
            break;
        }
        case 2:
        {
            teamName = AllManage.AllMge.Loc.Get("info737");
            break;
        }
        case 3:
        {
            teamName = AllManage.AllMge.Loc.Get("info738");
            break;
        }
        default:
        {
            break;
        }
        }
        clone = AllResources.ar.CreatePlayerFuBen(proid, UIControl.myTeamInfo, ytFuben.Rows[0]["PlayerName"].YuanColumnText, PlayerStatus.MainCharacter.position);
        clone.SendMessage("SetMaster", PlayerStatus.MainCharacter, SendMessageOptions.DontRequireReceiver);
        clone.SendMessage("SetPlayerInfoAsYt", ytFuben, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// step is reset first, so every step == 0 test below holds. IDs 3 and 6 stop early with a
    /// message if their requirement fails, and then ShowJiaoCheng is never started. Other IDs run
    /// their side action and fall through to ShowJiaoCheng.
    /// </summary>
    public virtual IEnumerator SelectJiaoChengAsID(int id)
    {
        JiaoChengID = id;
        step = 0;
        // ID 3 needs at least 8 in the player's NonPoint column. For example, a value of 7 shows
        // info767 and nothing is displayed.
        if (JiaoChengID == 3 && UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["NonPoint"].YuanColumnText) < 8)
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info767"));
            yield break;
        }
        // The three-frame waits on each side of show15 let that panel open before the branch panel
        // is looked up and opened.
        if (JiaoChengID == 4 && step == 0)
        {
            yield return null;
            yield return null;
            yield return null;
            StartCoroutine_Auto(AllManage.UIALLPCStatic.show15());
            yield return null;
            yield return null;
            yield return null;
            // The BranchControl is searched for only once, then kept in brhcl for later calls.
            if (brhcl == null)
                brhcl = (BranchControl)UnityEngine.Object.FindObjectOfType(typeof(BranchControl));
            if ((bool)brhcl)
                brhcl.OpenBranch();
        }
        if (JiaoChengID == 5 && step == 0)
        {
            StartCoroutine_Auto(AllManage.UICLStatic.OpenStoreAsType(UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText)));
        }
        else if (JiaoChengID == 6)
        {
            isbool = DoHaveFish();
            if (!isbool)
            {
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info641"));
                yield break;
            }
        }
        else if (JiaoChengID == 7)
        {
            TeamJiaoCheng1();
        }
        StartCoroutine_Auto(ShowJiaoCheng());
    }

    public virtual void Update()
    {
        // While ID 3 is at step 0, this re-activates ButtonsShowZhu[1] every frame if anything
        // hides it, so the step's target stays reachable.
        if (JiaoChengID == 3 && step == 0 && !AllManage.UICLStatic.ButtonsShowZhu[1].active)
            AllManage.UICLStatic.ButtonsShowZhu[1].SetActiveRecursively(true);
    }

    public virtual void charBarText()
    {
        AllManage.tsStatic.LiaoTian(AllManage.AllMge.Loc.Get("info731"), Color.red);
    }

    public virtual void TeamJiaoCheng1()
    {
        // Opens a confirmation dialog bound to this gameObject, naming YesTeam as the method for
        // the confirm choice.
        AllManage.qrStatic.ShowQueRen(gameObject, "YesTeam", string.Empty, "info730");
    }

    public virtual IEnumerator YesTeam()
    {
        // Posts the chat line, waits two seconds, then advances the sequence.
        charBarText();
        yield return new WaitForSeconds(2f);
        StartCoroutine_Auto(NextStep());
    }

    public virtual void TeamJiaoCheng2()
    {
        // Raised by ShowJiaoCheng at ID 7 step 1; confirming calls YesFuben, which advances the
        // sequence.
        AllManage.qrStatic.ShowQueRen(gameObject, "YesFuben", string.Empty, "info732");
    }

    public virtual void YesFuben()
    {
        StartCoroutine_Auto(NextStep());
    }

    public virtual void InstructorsGO()
    {
        // The order matters. The flag and the target level are set before leaving the Photon room
        // and loading "Loading 1", so the next scene sees both. The current level is saved in
        // DungeonControl.ReLevel only when the map type is zhucheng.
        TaskJiaoChengControl.canInstantiatePlayer = true;
        Loading.Level = "Map211";
        InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
        AllManage.UICLStatic.RemoveAllTeam();
        alljoy.DontJump = true;
        if (UIControl.mapType == MapType.zhucheng)
            DungeonControl.ReLevel = Application.loadedLevelName;
        PhotonNetwork.LeaveRoom();
        InRoom.isMessageQueueRunning = false;
        StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
    }

    public virtual IEnumerator ShowJiaoCheng()
    {
        // All five labels get the same localized text for str[step]. Only the button variant
        // chosen below shows it.
        LabelLeft.text = AllManage.AllMge.Loc.Get(allJiaoCheng[JiaoChengID].str[step]);
        LabelRight.text = AllManage.AllMge.Loc.Get(allJiaoCheng[JiaoChengID].str[step]);
        LabelLeftTP.text = AllManage.AllMge.Loc.Get(allJiaoCheng[JiaoChengID].str[step]);
        LabelRightTP.text = AllManage.AllMge.Loc.Get(allJiaoCheng[JiaoChengID].str[step]);
        LabelCenterTP.text = AllManage.AllMge.Loc.Get(allJiaoCheng[JiaoChengID].str[step]);
        if (!isGen)
            StartCoroutine_Auto(ButtonGenSui());
        // The button is hidden, then kept hidden for five frames, or ten for IDs 2 and 3 at step
        // 1. This gives ButtonGenSui time to move it onto the target before it reappears.
        ParentButton.SetActiveRecursively(false);
        yield return null;
        if (JiaoChengID == 3 && step == 1 || JiaoChengID == 2 && step == 1)
        {
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
        }
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        // shanSoul is enabled only at ID 8 step 2, and shanDigest only at ID 8 step 4. Both are
        // switched off otherwise when SoulCLStatic exists.
        if (JiaoChengID == 8 && step == 2 && (bool)AllManage.SoulCLStatic)
            AllManage.SoulCLStatic.shanSoul.enabled = true;
        else if ((bool)AllManage.SoulCLStatic)
            AllManage.SoulCLStatic.shanSoul.enabled = false;
        if (JiaoChengID == 8 && step == 4 && (bool)AllManage.SoulCLStatic)
            AllManage.SoulCLStatic.shanDigest.enabled = true;
        else if ((bool)AllManage.SoulCLStatic)
            AllManage.SoulCLStatic.shanDigest.enabled = false;
        // Picks the variant from ParentButton's local quadrant: x>0,y>0 gives ButtonRight;
        // x>0,y<=0 gives ButtonRightTP; x<=0,y>0 gives ButtonLeft; otherwise ButtonLeftTP. For
        // example, (-120, -40) shows ButtonLeftTP.
        if (ParentButton.transform.localPosition.x > 0)
        {
            if (ParentButton.transform.localPosition.y > 0)
            {
                ParentButton.active = true;
                ButtonRight.SetActiveRecursively(true);
            }
            else
            {
                ParentButton.active = true;
                ButtonRightTP.SetActiveRecursively(true);
            }
        }
        else if (ParentButton.transform.localPosition.y > 0)
        {
            ParentButton.active = true;
            ButtonLeft.SetActiveRecursively(true);
        }
        else
        {
            ParentButton.active = true;
            ButtonLeftTP.SetActiveRecursively(true);
        }
        // Some ID/step pairs replace the quadrant choice with a fixed variant. Clearing
        // ParentButton recursively and then re-activating only the parent leaves just one child
        // visible.
        if (JiaoChengID == 4 && step == 0)
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonCenter.SetActiveRecursively(true);
        }
        else if (JiaoChengID == 0 && step == 1)
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonLeft.SetActiveRecursively(true);
        }
        else if (JiaoChengID != 8 || step != 2)
        {
            if (JiaoChengID == 8 && step == 4)
            {
                ParentButton.SetActiveRecursively(false);
                ParentButton.active = true;
                ButtonLeftTP.SetActiveRecursively(true);
            }
        }
        else
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonLeftTP.SetActiveRecursively(true);
        }
        if (JiaoChengID == 7 && step == 1)
            TeamJiaoCheng2();
        // These checks come after the chain above and can override its choice again. They also
        // switch on the matching feature button through AllManage.AllMge.
        if (JiaoChengID == 10 && step == 0)
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonLeftTP.SetActiveRecursively(true);
            AllManage.AllMge.btnYingMo.SetActiveRecursively(true);
        }
        if (JiaoChengID == 6 && step == 0)
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonRight.SetActiveRecursively(true);
            AllManage.AllMge.btnFish.SetActiveRecursively(true);
        }
        if (JiaoChengID == 8 && step == 0)
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonLeftTP.SetActiveRecursively(true);
            AllManage.AllMge.btnSoul.SetActiveRecursively(true);
        }
        if (JiaoChengID == 9 && step == 3)
        {
            ParentButton.SetActiveRecursively(false);
            ParentButton.active = true;
            ButtonCenter.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Copies only x and y of the current target's world position each frame, keeping the button's
    /// z. An inactive target sends the button to x = 500000, off screen. A missing target leaves it
    /// where it is. isGen is checked before each pass, so the loop ends on the next check after it
    /// is cleared.
    /// </summary>
    public virtual IEnumerator ButtonGenSui()
    {
        isGen = true;
        while (isGen)
        {
            if ((bool)allJiaoCheng[JiaoChengID].obj[step])
            {
                if (!allJiaoCheng[JiaoChengID].obj[step].active)
                {
                    Vector3 hiddenPosition = ParentButton.transform.position;
                    hiddenPosition.x = 500000;
                    ParentButton.transform.position = hiddenPosition;
                }
                else
                {
                    Vector3 targetPosition = allJiaoCheng[JiaoChengID].obj[step].transform.position;
                    Vector3 buttonPosition = ParentButton.transform.position;
                    buttonPosition.x = targetPosition.x;
                    ParentButton.transform.position = buttonPosition;
                    buttonPosition = ParentButton.transform.position;
                    buttonPosition.y = allJiaoCheng[JiaoChengID].obj[step].transform.position.y;
                    ParentButton.transform.position = buttonPosition;
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Two frames are waited before and after hiding the button and calling FangQiAsID. Then show0
    /// opens, except for task "62".
    /// </summary>
    public virtual IEnumerator GiveUpJiaoCheng(string taskID)
    {
        yield return null;
        yield return null;
        ParentButton.SetActiveRecursively(false);
        mtw.FangQiAsID(taskID);
        yield return null;
        yield return null;
        if (taskID != "62")
            StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
    }

    public virtual IEnumerator NextStep()
    {
        // These ID/step pairs do not forward a click to the step's target object. For ID 13, step
        // 1 chooses GetItemsTask or GetItems from the "132" check. Step 2 sets a three-second
        // ptime lock before entering, so repeated DoNext calls are ignored meanwhile.
        if (JiaoChengID == 4 && step == 0 || (JiaoChengID == 8 && step == 2 || (JiaoChengID == 8 && step == 4 || (JiaoChengID == 9 && step == 3 || (JiaoChengID == 13 && step == 1 || JiaoChengID == 13 && step == 2)))))
        {
            if (JiaoChengID == 13 && step == 1)
            {
                if (AllManage.InvclStatic.TutorialsDetectionAsIDNoSave("132"))
                    PanelGamble.panelGamble.GetItemsTask();
                else
                    PanelGamble.panelGamble.GetItems();
            }
            else if (JiaoChengID == 13 && step == 2)
            {
                ptime = (int)(Time.time + 3f);
                if (AllManage.InvclStatic.TutorialsDetectionAsID("132"))
                    PanelGamble.panelGamble.BtnEnterTask();
                else
                    PanelGamble.panelGamble.BtnEnter();
            }
        }
        else
        {
            try
            {
                // Any other step simulates a click on its target object. If the call throws, for
                // example because the entry is null or step is out of range, the button is hidden
                // instead.
                allJiaoCheng[JiaoChengID].obj[step].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            catch (Exception)
            {
                ParentButton.SetActiveRecursively(false);
            }
        }
        if (JiaoChengID == 10 && step == 0)
        {
            // Waits as many frames as needed until the offline-player panel exists before showing
            // the robot control.
            while (PanelOfflinePlayer.panelOfflinePlayer == null)
                yield return null;
            PanelStatic.StaticBtnGameManager.ShowRobotControl();
        }
        // For example, with three obj entries, steps 0 and 1 increment and redraw. Step 2 stops
        // the follow loop, reports the ID to mtw.DoneJiaoCheng, and resets both ID and step to 0.
        if (step == allJiaoCheng[JiaoChengID].obj.Length - 1)
        {
            isGen = false;
            ParentButton.SetActiveRecursively(false);
            mtw.DoneJiaoCheng(JiaoChengID);
            JiaoChengID = 0;
            step = 0;
        }
        else
        {
            step++;
            // One frame passes before the next step is drawn, so the effects of the forwarded
            // click can settle first.
            yield return null;
            StartCoroutine_Auto(ShowJiaoCheng());
        }
    }

    public virtual void DoNext()
    {
        // Ignores calls until the ptime lock set in NextStep runs out.
        if (ptime > Time.time)
            return;
        // DoNext does nothing at these pairs; they advance only when NextStep is started directly.
        if (JiaoChengID == 4 && step == 0 || (JiaoChengID == 8 && step == 2 || (JiaoChengID == 8 && step == 4 || JiaoChengID == 9 && step == 3)))
            return;
        StartCoroutine_Auto(NextStep());
    }

    /// <summary>
    /// Joins the four inventory columns and splits them on ';'. It returns true at the first
    /// non-empty entry whose first two characters parse as 8 and 2, such as one starting "82".
    /// Otherwise it returns false after checking every entry.
    /// </summary>
    public virtual bool DoHaveFish()
    {
        string inventory1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
        string inventory2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
        string inventory3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
        string inventory4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
        string[] allIntvent = null;
        int i = 0;
        string intventString = null;
        intventString = inventory1 + inventory2 + inventory3 + inventory4;
        allIntvent = intventString.Split(Sstr.ToCharArray());
        i = 0;
        while (i < allIntvent.Length)
        {
            if (!(allIntvent[i] == string.Empty))
            {
                int zu = UnityBuiltins.parseInt(allIntvent[i].Substring(0, 1));
                int xiao = UnityBuiltins.parseInt(allIntvent[i].Substring(1, 1));
                if (zu == 8 && xiao == 2)
                    return true;
            }
            i++;
        }
        return false;
    }
}
