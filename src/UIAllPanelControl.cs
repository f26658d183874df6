/*
 * Switches the UI between full-screen panels, showing one at a time, and creates most panels from
 * Resources prefabs the first time they are requested. Each showN method checks its own entry
 * conditions and builds its prefab once through InstantiateGUI, which records the clone in the
 * matching named allPanel entry and in a numbered allPanelobject slot. It then waits a frame and
 * starts showThisPanel with the panel's name. showThisPanel hides every other slot, sets the
 * movement, skill and joystick controls by whether the name is "Ground", and activates the named
 * entry's objects one per frame. The static isGround and the nowStr field keep the last requested
 * name, Awake publishes the instance in AllManage.UIALLPCStatic, and Start returns to "Ground"
 * after four frames.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class UIAllPanelControl : MonoBehaviour
{
    /// <summary>
    /// Named panel entries. The activation loop in showThisPanel uses the first entry whose name
    /// equals the requested string and activates each object in its ap array. InstantiateGUI writes
    /// new clones into ap[0] of every entry with a matching name.
    /// </summary>
    public AllPanel[] allPanel;

    /// <summary>
    /// Slots of panel roots that showThisPanel deactivates before showing a new panel. The show
    /// methods write clones into fixed indices here through InstantiateGUI. Each such index must be
    /// within this array's length, and null or destroyed slots are skipped when hiding.
    /// </summary>
    public GameObject[] allPanelobject;

    public UIPanel Zhucaidan;

    /// <summary>
    /// Enabled only while "Ground" is shown; showThisPanel disables it for every other name.
    /// </summary>
    public UIPanel MoveUI;

    /// <summary>
    /// Enabled together with MoveUI for Ground. Its widgetsAreStatic flag is also switched: false
    /// for Bag and RemoveList names, and true after Ground's objects are shown.
    /// </summary>
    public UIPanel SkillUI;

    /// <summary>
    /// Only its widgetsAreStatic flag is changed here, in step with SkillUI.
    /// </summary>
    public UIPanel ZhuUI;

    /// <summary>
    /// Shown together with btnBuy for Ground and hidden for every other name.
    /// </summary>
    public GameObject btnJump;

    /// <summary>
    /// showThisPanel only hides this button, for any name other than Ground; the Ground branch
    /// leaves it as it was.
    /// </summary>
    public GameObject btnFishing;

    public GameObject btnBuy;


    /// <summary>
    /// Static, so it is shared by every instance and can be read without a reference. It is true
    /// exactly when the last showThisPanel call was for "Ground".
    /// </summary>
    [NonSerialized()]
    public static bool isGround;


    public UIControl uicl;

    public BlurEffect be;

    /// <summary>
    /// The name most recently passed to showThisPanel. show27 refuses to open the mini map unless
    /// this equals "Ground".
    /// </summary>
    public string nowStr;

    /// <summary>
    /// Optional. When present it is shown for Ground and chuansong and hidden otherwise; when null,
    /// the joystick step is skipped.
    /// </summary>
    public alljoy joy;

    /// <summary>
    /// Names checked by isRemoveGround. For these names and for "Bag", showThisPanel marks SkillUI
    /// and ZhuUI non-static instead of calling uicl.closeNewPlayerInfo and uicl.reMoveGround.
    /// </summary>
    public string[] RemoveList;

    /// <summary>
    /// Each private obj field caches the clone made from a Resources prefab on first use, and the
    /// matching public parent field is the Transform it is attached to. An obj field stays null
    /// until its show method runs, and a destroyed clone compares as null again, so the next call
    /// builds a new one.
    /// </summary>
    private GameObject objDazao;

    public Transform parentDazao;

    private GameObject objShengchan;

    public Transform parentShengchan;

    private GameObject objKaoyu;

    public Transform parentKaoyu;

    private GameObject objNowTask;

    public Transform parentNowTask;

    private GameObject objMail;

    public Transform parentMail;


    /// <summary>
    /// Static and never assigned in this class; callMail polls it every frame until it is non-null.
    /// </summary>
    [NonSerialized()]
    public static MailInfo mi;

    private GameObject objActivity;

    public Transform parentActivity;

    private GameObject objDailyBenefits;

    public Transform parentDailyBenefits;

    private GameObject objPaihang;


    //Ranking
    public Transform parentPaihang;

    private GameObject objStore;

    public Transform parentStore;

    private GameObject objBranch;

    public Transform parentBranch;

    private GameObject objVIP;

    public Transform parentVIP;

    private GameObject objSoul;

    public Transform parentSoul;

    private GameObject objHole;

    public Transform parentHole;

    private GameObject objEverydayAim;

    public Transform parentEverydayAim;

    private GameObject objPVP;

    public Transform parentPVP;

    private GameObject objMakeGold;

    public Transform parentMakeGold;

    private GameObject objXunLian;

    public Transform parentXunLian;

    private GameObject objRenWu;

    public Transform parentRenWu;

    private GameObject objChuanSong;

    public Transform parentChuanSong;

    private GameObject objJiaoYi;

    public Transform parentJiaoYi;

    private GameObject objFuBen;

    public Transform parentFuBen;

    private GameObject objAchievementPnael;

    public Transform parentAchievementPnael;

    private GameObject objMiniMap;

    public Transform parentMiniMap;

    private GameObject objGamble;

    public Transform parentGamble;

    private GameObject objOfflinePlayer;

    public Transform parentOfflinePlayer;

    private GameObject objReward;

    public Transform parentReward;

    private GameObject objSkill;

    public Transform parentSkill;

    private GameObject objNewGM;

    public Transform parentNewGM;

    private GameObject objInvite;

    public Transform parentInvite;

    private GameObject objsocietyTask;

    public Transform parentsocietyTask;

    private GameObject objLuckey;

    public Transform parentLuckey;

    private GameObject objExhibition;

    public Transform parentExhibition;

    private GameObject objBreakdown;

    public Transform parentBreakdown;

    private GameObject objPanelFrist;

    public Transform parentPanelFrist;

    private GameObject objTeamCreat;

    public Transform parentTeamCreat;

    private GameObject objSection;

    public Transform parentSection;

    private GameObject objNewActivity;

    public Transform parentNewActivity;

    private GameObject objNearPlayer;

    public Transform parentNearPlayer;

    private GameObject objSelectChannel;

    public Transform parentSelectChannel;

    private GameObject objPVPWin;

    public Transform parentPVPWin;

    private GameObject objPVPLose;

    public Transform parentPVPLose;

    private GameObject objBrushMagic;

    public Transform parentBrushMagic;

    private GameObject objWorldBoos;

    public Transform parentWorldBoos;

    private GameObject objBackhome;

    public Transform parentBackhome;

    private GameObject objActivityNotice;

    public Transform parentActivityNotice;

    /// <summary>
    /// Shows the tips054 key when show7 or showGM is refused because the level does not parse above
    /// zero.
    /// </summary>
    public TiShi ts;

    public UIAllPanelControl()
    {
    }

    /// <summary>
    /// Publishes this component through a static on AllManage so other code can reach the show
    /// methods. With several instances, the last one to wake replaces the earlier ones.
    /// </summary>
    public virtual void Awake()
    {
        AllManage.UIALLPCStatic = this;
    }

    /// <summary>
    /// Waits four frames before switching to Ground. It starts show0 without waiting for it, so
    /// Start ends while Ground's objects are still being activated.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return null;

        yield return null;

        yield return null;

        yield return null;

        StartCoroutine_Auto(show0());
    }

    /// <summary>
    /// Makes str the only visible panel and sets the ground controls to match. Because it yields
    /// one frame per object in the matched entry's ap array, a three-object panel finishes on the
    /// third frame after the call. Callers that start it with StartCoroutine_Auto without yielding
    /// on it go on before it is done.
    /// </summary>
    public virtual IEnumerator showThisPanel(string str)
    {
        // Set first, so nowStr already holds the new name during every frame this coroutine
        // yields.
        nowStr = str;
        // The transCangku transform of AllManage.invCangKuStatic is moved to local y 1000 on every
        // call, whatever str is; only y changes, and x and z are kept.
        if (AllManage.invCangKuStatic)
        {
            Vector3 cangkuPosition = AllManage.invCangKuStatic.transCangku.localPosition;
            cangkuPosition.y = 1000;
            AllManage.invCangKuStatic.transCangku.localPosition = cangkuPosition;
        }

        if (str == "Ground")
        {
            // Only for Ground, the parent of ButtonJingJi is moved to local y 3000, keeping x and
            // z.
            if (AllManage.UICLStatic.ButtonJingJi)
            {
                Vector3 jingJiPosition = AllManage.UICLStatic.ButtonJingJi.parent.localPosition;
                jingJiPosition.y = 3000;
                AllManage.UICLStatic.ButtonJingJi.parent.localPosition = jingJiPosition;
            }

            this.MoveUI.enabled = true;
            isGround = true;
            this.SkillUI.enabled = true;
            btnJump.SetActive(true);
            btnBuy.SetActive(true);
        }
        else
        {
            isGround = false;
            this.MoveUI.enabled = false;
            this.SkillUI.enabled = false;
            btnJump.SetActive(false);
            btnFishing.SetActive(false);
            btnBuy.SetActive(false);
        }

        if (str == "Ground" || str == "chuansong")
        {
            if (joy) joy.ShowJoy(true);
        }
        else if (joy) joy.ShowJoy(false);

        // Finds the object that must stay visible. Every entry is checked, so with duplicate names
        // the last matching entry's ap[0] wins. If no entry matches or its ap[0] is missing,
        // showObject stays null and the next loop hides every slot.
        GameObject showObject = null;
        int i = 0;
        while (i < allPanel.Length)
        {
            if (allPanel[i].name == str && allPanel[i].ap[0])
                showObject = allPanel[i].ap[0].gameObject;
            i++;
        }

        int objectIndex = 0;
        while (objectIndex < allPanelobject.Length)
        {
            // A destroyed object evaluates false here, so a slot still pointing at a destroyed
            // panel is skipped rather than touched.
            if (allPanelobject[objectIndex] && showObject != allPanelobject[objectIndex])
            {
                allPanelobject[objectIndex].SetActiveRecursively(false);
                // Slot 4 is deactivated recursively and then only its own active flag is set back
                // to true, so its root stays active while its children stay hidden.
                if (objectIndex == 4) allPanelobject[objectIndex].active = true;
            }

            objectIndex++;
        }

        // The dungeon and achievement panels share slot 7, so both are hidden here as well.
        if (objFuBen && showObject != objFuBen) objFuBen.SetActiveRecursively(false);
        if (objAchievementPnael && showObject != objAchievementPnael)
            objAchievementPnael.SetActiveRecursively(false);

        // Bag and RemoveList names keep the ground UI underneath, so its panels are marked
        // non-static, which lets their widgets be treated as movable. Every other name closes the
        // new-player info and removes the ground UI through uicl.
        if (str == "Bag" || isRemoveGround(str))
        {
            this.SkillUI.widgetsAreStatic = false;
            this.ZhuUI.widgetsAreStatic = false;
        }
        else
        {
            this.uicl.closeNewPlayerInfo();
            this.uicl.reMoveGround();
        }

        // Activates the objects of the first entry whose name matches, then stops at the break.
        // Null entries are skipped here.
        int panelIndex = 0;
        while (panelIndex < allPanel.Length)
        {
            if (allPanel[panelIndex] != null && allPanel[panelIndex].name == str)
            {
                int apIndex = 0;
                while (apIndex < allPanel[panelIndex].ap.Length)
                {
                    // Each object is activated recursively, and a zero scale is reset to one so
                    // that a panel collapsed to zero size becomes visible.
                    if (allPanel[panelIndex].ap[apIndex] && allPanel[panelIndex].ap[apIndex].gameObject)
                        if (str == "DailyBenefits")
                        {
                            if (!allPanel[panelIndex].ap[apIndex].gameObject.active)
                            {
                                allPanel[panelIndex].ap[apIndex].gameObject.SetActiveRecursively(true);
                                if (allPanel[panelIndex].ap[apIndex].transform.localScale == Vector3.zero)
                                    allPanel[panelIndex].ap[apIndex].transform.localScale = Vector3.one;
                            }
                        }
                        else
                        {
                            allPanel[panelIndex].ap[apIndex].gameObject.SetActiveRecursively(true);
                            if (allPanel[panelIndex].ap[apIndex].transform.localScale == Vector3.zero)
                                allPanel[panelIndex].ap[apIndex].transform.localScale = Vector3.one;
                        }

                    // uiclFunction is sent inside the per-object loop, so an entry with three
                    // objects makes UICLStatic receive the message three times. An empty name
                    // sends nothing, and DontRequireReceiver keeps a missing method from raising
                    // an error.
                    if (allPanel[panelIndex].uiclFunction != string.Empty)
                        AllManage.UICLStatic.gameObject.SendMessage(allPanel[panelIndex].uiclFunction,
                            SendMessageOptions.DontRequireReceiver);

                    // One frame passes between objects. For Soul and dazao, Play is then sent with
                    // true to the object just handled, one frame after its activation.
                    yield return null;
                    if (str == "Soul" || str == "dazao")
                        if (allPanel[panelIndex].ap[apIndex])
                            allPanel[panelIndex].ap[apIndex].gameObject.SendMessage("Play", true,
                                SendMessageOptions.DontRequireReceiver);
                    apIndex++;
                }

                // Runs only when an entry named Ground exists, after all its objects are active.
                // It calls uicl.CloseWenHao and marks SkillUI and ZhuUI static again, undoing the
                // false set for Bag and RemoveList names.
                if (str == "Ground")
                {
                    this.uicl.CloseWenHao();
                    this.SkillUI.widgetsAreStatic = true;
                    this.ZhuUI.widgetsAreStatic = true;
                }

                break;
            }

            panelIndex++;
        }
    }

    /// <summary>
    /// Array.IndexOf on a string array uses string equality, so matching is exact and
    /// case-sensitive. It is only reached for names other than "Bag", because of the short-circuit
    /// in showThisPanel.
    /// </summary>
    public virtual bool isRemoveGround(string str)
    {
        return System.Array.IndexOf(RemoveList, str) > -1;
    }

    /// <summary>
    /// Yields on showThisPanel itself, so UpDateLevelShowZhuButtons runs only after every Ground
    /// object has been activated and its frames have passed.
    /// </summary>
    public virtual IEnumerator show0()
    {
        yield return StartCoroutine_Auto(showThisPanel("Ground"));
        AllManage.UICLStatic.UpDateLevelShowZhuButtons();
    }

    /// <summary>
    /// Bag is not instantiated here, so this shows only what an allPanel entry named Bag already
    /// references. With no such entry, every slot is hidden.
    /// </summary>
    public virtual void show1()
    {
        StartCoroutine_Auto(showThisPanel("Bag"));
    }

    /// <summary>
    /// Creates the panel once, waits a frame, and starts showThisPanel without waiting for it. It
    /// then waits three more frames before sending showDaZao, by which time the newly active
    /// components have had their Start run.
    /// </summary>
    public virtual IEnumerator show2()
    {
        if (!objDazao)
        {
            GameObject preDazao = (GameObject) Resources.Load("Anchor - Equpment - Build", typeof (GameObject));
            objDazao = InstantiateGUI(preDazao, parentDazao, "dazao", 8);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("dazao"));
        yield return null;

        yield return null;

        yield return null;

        objDazao.SendMessage("showDaZao", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Same sequence as show2, using slot 9 and ending with a resetList message.
    /// </summary>
    public virtual IEnumerator show3()
    {
        if (!objShengchan)
        {
            GameObject preShengchan = (GameObject) Resources.Load("Anchor - HeCheng", typeof (GameObject));
            objShengchan = InstantiateGUI(preShengchan, parentShengchan, "shengchan", 9);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("shengchan"));
        yield return null;

        yield return null;

        yield return null;

        objShengchan.SendMessage("resetList", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Preloads the same panel without showing it. Only on first creation is it sent resetList
    /// while still active and then deactivated; if the instance already exists, nothing happens.
    /// </summary>
    public virtual void showHeCheng3()
    {
        if (!objShengchan)
        {
            GameObject preShengchan = (GameObject) Resources.Load("Anchor - HeCheng", typeof (GameObject));
            objShengchan = InstantiateGUI(preShengchan, parentShengchan, "shengchan", 9);
            objShengchan.SendMessage("resetList", SendMessageOptions.DontRequireReceiver);
            objShengchan.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Like Bag, dakong relies only on objects already set on its allPanel entry.
    /// </summary>
    public virtual void show4()
    {
        StartCoroutine_Auto(showThisPanel("dakong"));
    }

    /// <summary>
    /// Same pattern as show2, using slot 11 and sending ReLoadFish three frames after showThisPanel
    /// starts.
    /// </summary>
    public virtual IEnumerator show5()
    {
        if (!objKaoyu)
        {
            GameObject preKaoyu = (GameObject) Resources.Load("Anchor - Cook", typeof (GameObject));
            objKaoyu = InstantiateGUI(preKaoyu, parentKaoyu, "kaoyu", 11);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("kaoyu"));
        yield return null;

        yield return null;

        yield return null;

        objKaoyu.SendMessage("ReLoadFish", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Unlike show2, SetPlayerTask is sent in the same frame that showThisPanel starts. Because
    /// that coroutine activates the first object before its first yield, the NowTask clone is
    /// already active when Player arrives, if an entry named NowTask exists.
    /// </summary>
    public virtual IEnumerator show6(MainPlayerStatus Player)
    {
        if (!objNowTask)
        {
            GameObject preNowTask = (GameObject) Resources.Load("Anchor - NowTask", typeof (GameObject));
            objNowTask = InstantiateGUI(preNowTask, parentNowTask, "NowTask", 12);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("NowTask"));
        objNowTask.SendMessage("SetPlayerTask", Player, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Opens mail only when Level parses to a number above zero; otherwise the tips054 tip is
    /// shown. The clone is deactivated right after creation and becomes visible through
    /// showThisPanel's activation one frame later.
    /// </summary>
    public virtual IEnumerator show7()
    {
        if (UnityBuiltins.parseInt(AllManage.psStatic.Level) > 0)
        {
            if (!objMail)
            {
                GameObject preMail = (GameObject) Resources.Load("Anchor - Mail", typeof (GameObject));
                objMail = InstantiateGUI(preMail, parentMail, "mail", 13);
                objMail.SetActiveRecursively(false);
            }

            yield return null;
            StartCoroutine_Auto(showThisPanel("mail"));
        }
        else
            ts.Show("tips054");
    }

    /// <summary>
    /// Runs the same steps as show7; opening a specific mail is left to callMail.
    /// </summary>
    public virtual IEnumerator showGM()
    {
        if (UnityBuiltins.parseInt(AllManage.psStatic.Level) > 0)
        {
            if (!objMail)
            {
                GameObject preMail = (GameObject) Resources.Load("Anchor - Mail", typeof (GameObject));
                objMail = InstantiateGUI(preMail, parentMail, "mail", 13);
                objMail.SetActiveRecursively(false);
            }

            yield return null;
            StartCoroutine_Auto(showThisPanel("mail"));
        }
        else
            ts.Show("tips054");
    }

    /// <summary>
    /// Polls once per frame until the static mi is set, then waits half a second before starting
    /// mi.OpenGMMail on this component. A destroyed MailInfo also compares as false, so the loop
    /// keeps waiting in that case. If mi is never set, the coroutine never ends.
    /// </summary>
    public virtual IEnumerator callMail()
    {
        while (!mi)
            yield return null;
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(mi.OpenGMMail());
    }

    /// <summary>
    /// Opens the Activity panel in slot 14 with no entry conditions.
    /// </summary>
    public virtual IEnumerator show8()
    {
        if (!objActivity)
        {
            GameObject preActivity = (GameObject) Resources.Load("Anchor - Activity", typeof (GameObject));
            objActivity = InstantiateGUI(preActivity, parentActivity, "Activity", 14);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Activity"));
    }

    /// <summary>
    /// Does nothing in the scene Map200. Otherwise the panel opens if task 572 can be viewed, the
    /// tutorial is at ID 14 step 0, or the level parses above 4. For example, level 3 with neither
    /// of the other conditions returns without any tip.
    /// </summary>
    public virtual IEnumerator show9()
    {
        if (Application.loadedLevelName == "Map200") yield break;
        if (AllManage.UICLStatic.canOpenViewAsTaskID("572") ||
            (AllManage.jiaochengCLStatic.JiaoChengID == 14 && AllManage.jiaochengCLStatic.step == 0) ||
            UnityBuiltins.parseInt(AllManage.psStatic.Level) > 4)
        {
            if (!objDailyBenefits)
            {
                GameObject preDailyBenefits = (GameObject) Resources.Load("Anchor - DailyBenefits", typeof (GameObject));
                objDailyBenefits = InstantiateGUI(preDailyBenefits, parentDailyBenefits, "DailyBenefits", 15);
            }

            yield return null;
            StartCoroutine_Auto(showThisPanel("DailyBenefits"));
        }
    }

    /// <summary>
    /// Nothing happens when canOpenViewAsTaskID() is false. When it is true, level 1 gets the
    /// info747 tip instead of the panel, and any other level opens the Anchor - Ranking panel in
    /// slot 16.
    /// </summary>
    public virtual IEnumerator show10()
    {
        if (AllManage.UICLStatic.canOpenViewAsTaskID())
            if (UnityBuiltins.parseInt(AllManage.psStatic.Level) == 1)
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info747"));
            else
            {
                if (!objPaihang)
                {
                    GameObject prePaihang = (GameObject) Resources.Load("Anchor - Ranking", typeof (GameObject));
                    objPaihang = InstantiateGUI(prePaihang, parentPaihang, "paihang", 16);
                }

                yield return null;
                StartCoroutine_Auto(showThisPanel("paihang"));
            }
    }

    public virtual IEnumerator show11()
    {
        if (!objStore)
        {
            GameObject preStore = (GameObject) Resources.Load("Anchor - SongStore", typeof (GameObject));
            objStore = InstantiateGUI(preStore, parentStore, "Store", 21);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Store"));
    }

    /// <summary>
    /// show12 and show122 behave identically; both show only what the juedou entry already
    /// references.
    /// </summary>
    public virtual void show12()
    {
        StartCoroutine_Auto(showThisPanel("juedou"));
    }

    public virtual void show122()
    {
        StartCoroutine_Auto(showThisPanel("juedou"));
    }

    public virtual void show13()
    {
    }

    public virtual void show14()
    {
    }

    /// <summary>
    /// Same pattern as show2, using slot 30 and sending OpenBranch three frames after showThisPanel
    /// starts.
    /// </summary>
    public virtual IEnumerator show15()
    {
        if (!objBranch)
        {
            GameObject preBranch = (GameObject) Resources.Load("Anchor - Branch", typeof (GameObject));
            objBranch = InstantiateGUI(preBranch, parentBranch, "branch", 30);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("branch"));
        yield return null;

        yield return null;

        yield return null;

        objBranch.SendMessage("OpenBranch", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Preload counterpart of show15: only on first creation is OpenBranch sent and the instance
    /// deactivated.
    /// </summary>
    public virtual void showbranch15()
    {
        if (!objBranch)
        {
            GameObject preBranch = (GameObject) Resources.Load("Anchor - Branch", typeof (GameObject));
            objBranch = InstantiateGUI(preBranch, parentBranch, "branch", 30);
            objBranch.SendMessage("OpenBranch", SendMessageOptions.DontRequireReceiver);
            objBranch.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// In a fuben map, the info772 tip replaces the panel. Otherwise the scene Map200 exits
    /// silently, and anywhere else the VIP panel opens in slot 32.
    /// </summary>
    public virtual IEnumerator show16()
    {
        if (UIControl.mapType == MapType.fuben)
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info772"));
        }
        else
        {
            if (Application.loadedLevelName == "Map200") yield break;
            if (!objVIP)
            {
                GameObject preVIP = (GameObject) Resources.Load("Anchor - VIP", typeof (GameObject));
                objVIP = InstantiateGUI(preVIP, parentVIP, "VIP", 32);
            }

            yield return null;
            StartCoroutine_Auto(showThisPanel("VIP"));
        }
    }

    public virtual IEnumerator show17()
    {
        if (!objSoul)
        {
            GameObject preSoul = (GameObject) Resources.Load("Anchor - Soul", typeof (GameObject));
            objSoul = InstantiateGUI(preSoul, parentSoul, "Soul", 33);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Soul"));
    }

    /// <summary>
    /// Creates the Soul panel without showing it and without deactivating it, so the new clone
    /// keeps the active state it was instantiated with.
    /// </summary>
    public virtual void showSoul17()
    {
        if (!objSoul)
        {
            GameObject preSoul = (GameObject) Resources.Load("Anchor - Soul", typeof (GameObject));
            objSoul = InstantiateGUI(preSoul, parentSoul, "Soul", 33);
        }
    }

    /// <summary>
    /// Reports whether the Soul clone exists. A destroyed clone compares equal to null, so this
    /// returns false after Destroy.
    /// </summary>
    public virtual bool isSoul17()
    {
        return objSoul != null ? true : false;
    }

    /// <summary>
    /// Same pattern as show2, using slot 34 and sending showXiangQian three frames after
    /// showThisPanel starts.
    /// </summary>
    public virtual IEnumerator show18()
    {
        if (!objHole)
        {
            GameObject preHole = (GameObject) Resources.Load("Anchor - Equpment - Hole", typeof (GameObject));
            objHole = InstantiateGUI(preHole, parentHole, "Hole", 34);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Hole"));
        yield return null;

        yield return null;

        yield return null;

        objHole.SendMessage("showXiangQian", SendMessageOptions.DontRequireReceiver);
    }

    public virtual IEnumerator show19()
    {
        if (!objEverydayAim)
        {
            GameObject preEverydayAim = (GameObject) Resources.Load("Anchor - EverydayAim", typeof (GameObject));
            objEverydayAim = InstantiateGUI(preEverydayAim, parentEverydayAim, "EverydayAim", 36);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("EverydayAim"));
    }

    public virtual IEnumerator show20()
    {
        if (!objPVP)
        {
            GameObject prePVP = (GameObject) Resources.Load("Anchor - PVP", typeof (GameObject));
            objPVP = InstantiateGUI(prePVP, parentPVP, "PVP", 35);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("PVP"));
    }

    /// <summary>
    /// Preloads the PVP panel and deactivates it, only when it does not exist yet.
    /// </summary>
    public virtual void showPVP20()
    {
        if (!objPVP)
        {
            GameObject prePVP = (GameObject) Resources.Load("Anchor - PVP", typeof (GameObject));
            objPVP = InstantiateGUI(prePVP, parentPVP, "PVP", 35);
            objPVP.SetActiveRecursively(false);
        }
    }

    public virtual IEnumerator show21()
    {
        if (!objMakeGold)
        {
            GameObject preMakeGold = (GameObject) Resources.Load("Anchor - MakeGold", typeof (GameObject));
            objMakeGold = InstantiateGUI(preMakeGold, parentMakeGold, "MakeGold", 37);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("MakeGold"));
    }

    public virtual IEnumerator show22()
    {
        if (!objXunLian)
        {
            GameObject preXunLian = (GameObject) Resources.Load("Anchor - XunLian", typeof (GameObject));
            objXunLian = InstantiateGUI(preXunLian, parentXunLian, "xunlian", 38);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("xunlian"));
    }

    /// <summary>
    /// After showThisPanel starts, objMainUI on UICLStatic is deactivated in the same frame, if it
    /// is present.
    /// </summary>
    public virtual IEnumerator show23()
    {
        if (!objRenWu)
        {
            GameObject preRenWu = (GameObject) Resources.Load("Anchor - Task", typeof (GameObject));
            objRenWu = InstantiateGUI(preRenWu, parentRenWu, "renwu", 10);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("renwu"));
        if (AllManage.UICLStatic.objMainUI) AllManage.UICLStatic.objMainUI.SetActive(false);
    }

    /// <summary>
    /// chuansong is one of the two names for which showThisPanel keeps the joystick visible.
    /// </summary>
    public virtual IEnumerator show24()
    {
        if (!objChuanSong)
        {
            GameObject preChuanSong = (GameObject) Resources.Load("Anchor - ChuanSong", typeof (GameObject));
            objChuanSong = InstantiateGUI(preChuanSong, parentChuanSong, "chuansong", 6);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("chuansong"));
    }

    /// <summary>
    /// This panel registers in slot 4, which showThisPanel leaves with an active root and inactive
    /// children when another panel is shown.
    /// </summary>
    public virtual IEnumerator show25()
    {
        if (!objJiaoYi)
        {
            GameObject preJiaoYi = (GameObject) Resources.Load("Anchor - ChaKan & jIaoYi", typeof (GameObject));
            objJiaoYi = InstantiateGUI(preJiaoYi, parentJiaoYi, "jiaoyi", 4);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("jiaoyi"));
    }

    public virtual void showJiaoYi25()
    {
        if (!objJiaoYi)
        {
            GameObject preJiaoYi = (GameObject) Resources.Load("Anchor - ChaKan & jIaoYi", typeof (GameObject));
            objJiaoYi = InstantiateGUI(preJiaoYi, parentJiaoYi, "jiaoyi", 4);
        }
    }

    /// <summary>
    /// Registers in slot 7, the same slot show31 uses, so whichever registers later holds
    /// allPanelobject[7].
    /// </summary>
    public virtual IEnumerator show26()
    {
        if (!objFuBen)
        {
            GameObject preFuBen = (GameObject) Resources.Load("Anchor - Dungeon", typeof (GameObject));
            objFuBen = InstantiateGUI(preFuBen, parentFuBen, "fuben", 7);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("fuben"));
    }

    /// <summary>
    /// CheckboxChecked is sent one frame after showThisPanel starts, after that coroutine has
    /// activated the first object and yielded once.
    /// </summary>
    public virtual IEnumerator show31()
    {
        if (!objAchievementPnael)
        {
            GameObject preAchievementPnael = (GameObject) Resources.Load("Anchor - Honor", typeof (GameObject));
            objAchievementPnael = InstantiateGUI(preAchievementPnael, parentAchievementPnael, "AchievementPnael", 7);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("AchievementPnael"));
        yield return null;
        objAchievementPnael.SendMessage("CheckboxChecked", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Refuses in Map200, when the dungeon is marked done, or when the last shown panel was not
    /// Ground, so the mini map opens only over the ground view. SetNPCList is sent with an empty
    /// string three frames after showThisPanel starts.
    /// </summary>
    public virtual IEnumerator show27()
    {
        if (Application.loadedLevelName == "Map200" || AllManage.dungclStatic.DungeonIsDone || nowStr != "Ground")
            yield break;
        if (!objMiniMap)
        {
            GameObject preMiniMap = (GameObject) Resources.Load("Anchor - MiniMap", typeof (GameObject));
            objMiniMap = InstantiateGUI(preMiniMap, parentMiniMap, "MiniMap", 39);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("MiniMap"));
        yield return null;

        yield return null;

        yield return null;

        objMiniMap.SendMessage("SetNPCList", string.Empty, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Level 1 is turned away with info747 unless the tutorial is at ID 13 step 0, which both
    /// passes the outer check and skips the inner refusal. For example, level 1 at tutorial 13 step
    /// 0 opens the panel, while level 1 at tutorial 12 with canOpenViewAsTaskID() true gets the
    /// tip.
    /// </summary>
    public virtual IEnumerator show28()
    {
        if (AllManage.UICLStatic.canOpenViewAsTaskID() ||
            (AllManage.jiaochengCLStatic.JiaoChengID == 13 && AllManage.jiaochengCLStatic.step == 0))
        {
            if (UnityBuiltins.parseInt(AllManage.psStatic.Level) == 1)
                if (AllManage.jiaochengCLStatic.JiaoChengID != 13 || AllManage.jiaochengCLStatic.step != 0)
                {
                    AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info747"));
                    yield break;
                }

            if (!objGamble)
            {
                GameObject preGamble = (GameObject) Resources.Load("Anchor - Gamble", typeof (GameObject));
                objGamble = InstantiateGUI(preGamble, parentGamble, "Gamble", 40);
            }

            yield return null;
            StartCoroutine_Auto(showThisPanel("Gamble"));
        }
    }

    public virtual IEnumerator show29()
    {
        if (!objOfflinePlayer)
        {
            GameObject preOfflinePlayer = (GameObject) Resources.Load("Anchor - OfflinePlayer", typeof (GameObject));
            objOfflinePlayer = InstantiateGUI(preOfflinePlayer, parentOfflinePlayer, "OfflinePlayer", 41);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("OfflinePlayer"));
    }

    public virtual IEnumerator show30()
    {
        if (!objReward)
        {
            GameObject preReward = (GameObject) Resources.Load("Anchor - Reward", typeof (GameObject));
            objReward = InstantiateGUI(preReward, parentReward, "Reward", 42);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Reward"));
    }

    /// <summary>
    /// Destroying leaves allPanelobject[42] and the Reward entry's ap[0] pointing at the destroyed
    /// object. Those compare as null, so showThisPanel skips them and show30 builds a new clone.
    /// </summary>
    public virtual void DesObj30()
    {
        if (objReward != null) UnityEngine.Object.Destroy(objReward);
    }

    /// <summary>
    /// Activates parentSkill before anything else. On every call it also reattaches the Skill clone
    /// to parentSkill and zeroes its local x and y while keeping z, so it sits at the parent's
    /// origin even if it was moved since creation.
    /// </summary>
    public virtual IEnumerator show32()
    {
        parentSkill.gameObject.SetActiveRecursively(true);
        if (!objSkill)
        {
            GameObject preSkill = (GameObject) Resources.Load("Anchor - Skill", typeof (GameObject));
            objSkill = InstantiateGUI(preSkill, parentSkill, "Skill", 43);
        }

        objSkill.transform.parent = parentSkill;
        objSkill.transform.localPosition = new Vector3(0, 0, objSkill.transform.localPosition.z);
        yield return null;
        StartCoroutine_Auto(showThisPanel("Skill"));
    }

    /// <summary>
    /// Waits a frame, then creates the Skill panel if it is missing, without showing it or
    /// deactivating it.
    /// </summary>
    public virtual IEnumerator showSkill32()
    {
        yield return null;
        if (!objSkill)
        {
            GameObject preSkill = (GameObject) Resources.Load("Anchor - Skill", typeof (GameObject));
            objSkill = InstantiateGUI(preSkill, parentSkill, "Skill", 43);
        }
    }

    public virtual IEnumerator show33()
    {
        if (!objNewGM)
        {
            GameObject preNewGM = (GameObject) Resources.Load("Anchor - NewGM", typeof (GameObject));
            objNewGM = InstantiateGUI(preNewGM, parentNewGM, "NewGM", 44);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("NewGM"));
    }

    /// <summary>
    /// Shows the invite panel on its own, without showThisPanel, so other panels and the ground
    /// controls stay as they are. Its scale is set to one only at creation.
    /// </summary>
    public virtual void show34()
    {
        if (!objInvite)
        {
            GameObject preInvite = (GameObject) Resources.Load("Anchor - InviteFriends", typeof (GameObject));
            objInvite = InstantiateGUI(preInvite, parentInvite, "InviteFriends", 45);
            objInvite.transform.localScale = Vector3.one;
        }

        objInvite.SetActiveRecursively(true);
    }

    public virtual IEnumerator show35()
    {
        if (!objsocietyTask)
        {
            GameObject presocietyTask = (GameObject) Resources.Load("Anchor - GuildTask", typeof (GameObject));
            objsocietyTask = InstantiateGUI(presocietyTask, parentsocietyTask, "societyTask", 46);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("societyTask"));
    }

    public virtual IEnumerator show36()
    {
        if (!objLuckey)
        {
            GameObject preLuckey = (GameObject) Resources.Load("Anchor - Lotto", typeof (GameObject));
            objLuckey = InstantiateGUI(preLuckey, parentLuckey, "Luckey", 47);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Luckey"));
    }

    public virtual IEnumerator show37()
    {
        if (!objExhibition)
        {
            GameObject preExhibition = (GameObject) Resources.Load("Anchor - Exhibition", typeof (GameObject));
            objExhibition = InstantiateGUI(preExhibition, parentExhibition, "Exhibition", 48);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Exhibition"));
    }

    public virtual void showExhibition37()
    {
        if (!objExhibition)
        {
            GameObject preExhibition = (GameObject) Resources.Load("Anchor - Exhibition", typeof (GameObject));
            objExhibition = InstantiateGUI(preExhibition, parentExhibition, "Exhibition", 48);
            objExhibition.SetActiveRecursively(false);
        }
    }

    public virtual IEnumerator show38()
    {
        if (!objBreakdown)
        {
            GameObject preBreakdown =
                (GameObject) Resources.Load("Anchor - Equpment - Breakdown", typeof (GameObject));
            objBreakdown = InstantiateGUI(preBreakdown, parentBreakdown, "Breakdown", 49);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Breakdown"));
    }

    /// <summary>
    /// Does nothing in a jingjichang map and shows the info772 tip in a fuben map. Anywhere else it
    /// opens PanelFrist in slot 50.
    /// </summary>
    public virtual IEnumerator show39()
    {
        if (UIControl.mapType != MapType.jingjichang)
            if (UIControl.mapType == MapType.fuben)
                AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info772"));
            else
            {
                if (!objPanelFrist)
                {
                    GameObject prePanelFrist =
                        (GameObject) Resources.Load("Anchor - PanelFirstCharge", typeof (GameObject));
                    objPanelFrist = InstantiateGUI(prePanelFrist, parentPanelFrist, "PanelFrist", 50);
                }

                yield return null;
                StartCoroutine_Auto(showThisPanel("PanelFrist"));
            }
    }

    public virtual IEnumerator show40()
    {
        if (!objTeamCreat)
        {
            GameObject preTeamCreat = (GameObject) Resources.Load("Anchor - NewCreatTeam", typeof (GameObject));
            objTeamCreat = InstantiateGUI(preTeamCreat, parentTeamCreat, "TeamCreat", 51);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("TeamCreat"));
    }

    public virtual IEnumerator show41()
    {
        if (!objSection)
        {
            GameObject preSection = (GameObject) Resources.Load("Anchor - Section-tips", typeof (GameObject));
            objSection = InstantiateGUI(preSection, parentSection, "Section", 52);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Section"));
    }

    /// <summary>
    /// Levels below 20 get info1169 and stop. For example, "19" is refused and "20" opens
    /// NewActivity.
    /// </summary>
    public virtual IEnumerator show42()
    {
        if (UnityBuiltins.parseInt(AllManage.psStatic.Level) < 20)
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1169"));
            yield break;
        }

        if (!objNewActivity)
        {
            GameObject preNewActivity = (GameObject) Resources.Load("Anchor - NewActivity", typeof (GameObject));
            objNewActivity = InstantiateGUI(preNewActivity, parentNewActivity, "NewActivity", 53);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("NewActivity"));
    }

    public virtual IEnumerator show43()
    {
        if (!objNearPlayer)
        {
            GameObject preNearPlayer = (GameObject) Resources.Load("Anchor -NearPlayer", typeof (GameObject));
            objNearPlayer = InstantiateGUI(preNearPlayer, parentNearPlayer, "NearPlayer", 54);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("NearPlayer"));
    }

    public virtual IEnumerator show44()
    {
        if (!objSelectChannel)
        {
            GameObject preSelectChannel =
                (GameObject) Resources.Load("Anchor - Anchor-SelectChannel", typeof (GameObject));
            objSelectChannel = InstantiateGUI(preSelectChannel, parentSelectChannel, "SelectChannel", 55);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("SelectChannel"));
    }

    public virtual IEnumerator show45()
    {
        if (!objPVPWin)
        {
            GameObject prePVPWin = (GameObject) Resources.Load("Anchor - PVPWIN", typeof (GameObject));
            objPVPWin = InstantiateGUI(prePVPWin, parentPVPWin, "PVPWin", 56);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("PVPWin"));
    }

    public virtual IEnumerator show46()
    {
        if (!objPVPLose)
        {
            GameObject prePVPLose = (GameObject) Resources.Load("Anchor - PVPLose", typeof (GameObject));
            objPVPLose = InstantiateGUI(prePVPLose, parentPVPLose, "PVPLose", 57);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("PVPLose"));
    }

    /// <summary>
    /// Same level gate as show42, with a threshold of 15 and the info1167 tip.
    /// </summary>
    public virtual IEnumerator show47()
    {
        if (UnityBuiltins.parseInt(AllManage.psStatic.Level) < 15)
        {
            AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info1167"));
            yield break;
        }

        if (!objBrushMagic)
        {
            GameObject preBrushMagic = (GameObject) Resources.Load("Anchor - BrushMagic", typeof (GameObject));
            objBrushMagic = InstantiateGUI(preBrushMagic, parentBrushMagic, "BrushMagic", 58);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("BrushMagic"));
    }

    public virtual IEnumerator show48()
    {
        if (!objWorldBoos)
        {
            GameObject preWorldBoos = (GameObject) Resources.Load("Anchor - WorldBoos", typeof (GameObject));
            objWorldBoos = InstantiateGUI(preWorldBoos, parentWorldBoos, "WorldBoos", 59);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("WorldBoos"));
    }

    /// <summary>
    /// Opens only in a zhucheng map; elsewhere it returns without any tip.
    /// </summary>
    public virtual IEnumerator show49()
    {
        if (UIControl.mapType != MapType.zhucheng) yield break;
        if (!objBackhome)
        {
            GameObject preBackhome = (GameObject) Resources.Load("Anchor - Panel - BackHome", typeof (GameObject));
            objBackhome = InstantiateGUI(preBackhome, parentBackhome, "Backhome", 60);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("Backhome"));
    }

    public virtual IEnumerator show50()
    {
        if (!objActivityNotice)
        {
            GameObject preActivityNotice = (GameObject) Resources.Load("Anchor - Panel - ActivityNotice",
                typeof (GameObject));
            objActivityNotice = InstantiateGUI(preActivityNotice, parentActivityNotice, "ActivityNotice", 61);
        }

        yield return null;
        StartCoroutine_Auto(showThisPanel("ActivityNotice"));
    }

    /// <summary>
    /// Forwards to KTPlayManager.Instance; nothing in this class tracks that view.
    /// </summary>
    public virtual void showForm()
    {
        KTPlayManager.Instance.ShowKTPlay();
    }

    /// <summary>
    /// Must follow show34. objInvite is null until then, and calling this earlier throws a
    /// NullReferenceException.
    /// </summary>
    public virtual void CloseInvite()
    {
        objInvite.SetActiveRecursively(false);
    }

    /// <summary>
    /// Destroys the reward panel and returns to Ground through show0, which also refreshes the main
    /// buttons once Ground is shown.
    /// </summary>
    public virtual void EndRewardClose()
    {
        if (objReward != null) UnityEngine.Object.Destroy(objReward);
        StartCoroutine_Auto(show0());
    }

    /// <summary>
    /// Clones pre under parent at its local origin, then registers the clone. It overwrites ap[0]
    /// of every allPanel entry named nameAPap and replaces allPanelobject[intAPobj], so a later
    /// panel using the same slot number takes that slot over. A null pre makes Instantiate throw,
    /// and an index outside allPanelobject throws after the clone already exists.
    /// </summary>
    public virtual GameObject InstantiateGUI(GameObject pre, Transform parent, string nameAPap, int intAPobj)
    {
        GameObject instance = (GameObject) UnityEngine.Object.Instantiate(pre);
        // Setting parent keeps the world position, which is why the next line resets localPosition
        // to put the clone at the parent's origin.
        instance.transform.parent = parent;
        instance.transform.localPosition = Vector3.zero;
        int i = 0;
        while (i < allPanel.Length)
        {
            if (nameAPap == allPanel[i].name) allPanel[i].ap[0] = instance;
            i++;
        }

        allPanelobject[intAPobj] = instance;
        return instance;
    }

    /// <summary>
    /// Registers an existing object under a name and a slot exactly as InstantiateGUI does, but
    /// without cloning, reparenting or moving it.
    /// </summary>
    public virtual GameObject SetGUI(GameObject obj, string nameAPap, int intAPobj)
    {
        int i = 0;
        while (i < allPanel.Length)
        {
            if (nameAPap == allPanel[i].name) allPanel[i].ap[0] = obj;
            i++;
        }

        allPanelobject[intAPobj] = obj;
        return obj;
    }

    public virtual void Main()
    {
    }
}
