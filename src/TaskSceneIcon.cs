using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Drives one map entry in the task map list. SetMap and SelectThisMap use the MapNandu difficulty,
/// while SetRigthMap, SelectOneRightMap and the GoLevel launch chain use the separate nandu field.
/// </summary>
[Serializable]
public class TaskSceneIcon : MonoBehaviour
{
	public MainTask task;

	public MainTaskWork mtw;

	/// <summary>
	/// The first character of this ID decides the name tag in SetMap and lets realGoLevel and
	/// GoLevelLeft skip their checks when it is "1".
	/// </summary>
	public string mapID;

	public DungeonControl dungcl;

	/// <summary>
	/// Set only by SetMap and read only by SelectThisMap. The launch methods use nandu instead.
	/// </summary>
	public int MapNandu;

	public GameObject ButtonZuDui;

	public UISprite iconSprite;

	public UILabel LabelMapName;

	/// <summary>
	/// Set by SetRigthMap. It is read by every launch step from GoLevel through RealGoLevelLeft,
	/// and by SelectOneRightMap to pick the star difficulty.
	/// </summary>
	public int nandu;

	public UILabel LabelTuijian;

	public string mapInfo;

	public UILabel LabelMapInfo;

	private PlayerStatus ps;

	/// <summary>
	/// Shared by all instances. It holds the name label text of the map picked last, including the
	/// colour tag that SetMap put in front.
	/// </summary>
	[NonSerialized]
	public static string LeftLevel;

	public string[] mapNameList;

	public BtnGameManager YBM;

	public string StrID;

	public UISprite tanhao;

	public UISprite SpriteisSelect;

	public GameObject parti1;

	public GameObject parti2;

	/// <summary>
	/// The transfer panel is hidden at once, but LeftLevel is recorded only one frame later, after
	/// the yield.
	/// </summary>
	public virtual IEnumerator SelectThisMap()
	{
		mtw.SelectOneMap(mapID, MapNandu);
		mtw.ChuansongRightBan.SetActiveRecursively(false);
		yield return null;
		LeftLevel = LabelMapName.text;
	}

	public virtual void Awake()
	{
		// Each Awake overwrites the static, so the instance that woke last is the one AllManage
		// refers to.
		AllManage.stictaskSceneIcon = this;
	}

	/// <summary>
	/// Waits three frames before hiding the team button.
	/// </summary>
	public virtual IEnumerator CloseButtonZuDui()
	{
		yield return null;
		yield return null;
		yield return null;
		ButtonZuDui.SetActiveRecursively(false);
	}

	public virtual void SetMap(string str, string name, int nandu)
	{
		MapNandu = nandu;
		mapID = str;
		// Each branch tests only the first character of the ID. IDs starting with "4" or "7" share
		// one tag, and every other non-"1" prefix falls through to the last tag.
		if (mapID.Substring(0, 1) == "1")
		{
			LabelMapName.text = "[00ff00]" + name;
		}
		else if (mapID.Substring(0, 1) == "4")
		{
			LabelMapName.text = "[ff0000]" + name;
		}
		else if (mapID.Substring(0, 1) == "7")
		{
			LabelMapName.text = "[ff0000]" + name;
		}
		else
		{
			LabelMapName.text = "[ff8c00]" + name;
		}
		// The icon uses the first two characters, so str needs at least two. For example, "412"
		// gets the tag for "4" and the sprite "41".
		iconSprite.spriteName = str.Substring(0, 2);
	}

	public virtual void SetRigthMap(string str, int nd)
	{
		if (dungcl == null)
		{
			// Looked up lazily on first use. ClickMapYes also reads dungcl, so it depends on this
			// lookup having run first.
			dungcl = (DungeonControl)FindObjectOfType(typeof(DungeonControl));
		}
		mapID = str;
		nandu = nd;
		// Keys is a shared list, so it is cleared first. Otherwise keys left from an earlier call
		// would join this label's text.
		AllManage.AllMge.Keys.Clear();
		AllManage.AllMge.Keys.Add("messages080");
		// The map level is turned into a string so it can sit in the key list next to the message
		// key.
		AllManage.AllMge.Keys.Add(dungcl.getMapLevel(mapID, nandu) + string.Empty);
		AllManage.AllMge.SetLabelLanguageAsID(LabelTuijian);
	}

	public virtual void SelectOneRightMap()
	{
		if (!(bool)mtw)
		{
			mtw = (MainTaskWork)FindObjectOfType(typeof(MainTaskWork));
		}
		mtw.SelectMapRigthAsID(mapID, nandu, this);
		// Difficulty 1 maps to star index 0, 5 maps to 1, and 2 maps to 2. The info label is
		// hidden only for 5. Any other value leaves both untouched, but RefreshBtns still runs.
		if (nandu == 1)
		{
			mtw.star.Difficulty(0);
			if ((bool)LabelMapInfo)
			{
				LabelMapInfo.enabled = true;
			}
		}
		else if (nandu == 5)
		{
			mtw.star.Difficulty(1);
			if ((bool)LabelMapInfo)
			{
				LabelMapInfo.enabled = false;
			}
		}
		else if (nandu == 2)
		{
			mtw.star.Difficulty(2);
			if ((bool)LabelMapInfo)
			{
				LabelMapInfo.enabled = true;
			}
		}
		mtw.star.RefreshBtns();
	}

	public virtual IEnumerator GoLevel()
	{
		if (ps == null && (bool)PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		int costPower = 0;
		costPower = AllResources.GetMapCostPower(mapID, nandu);
		if (!(bool)mtw)
		{
			mtw = (MainTaskWork)FindObjectOfType(typeof(MainTaskWork));
		}
		if (!(bool)YBM)
		{
			YBM = (BtnGameManager)FindObjectOfType(typeof(BtnGameManager));
		}
		// Stored in the form "mapID,nandu". For example, map "101" at difficulty 2 gives "101,2".
		YBM.selectTempListName = mapID + "," + nandu;
		mtw.SelectYouMapItem(mapID, nandu);
		YBM.GetTempTeam();
		// After three frames the transfer panel is shown again and the temporary team button is
		// refreshed.
		yield return null;
		yield return null;
		yield return null;
		mtw.ChuansongRightBan.SetActiveRecursively(true);
		AllManage.UICLStatic.RefreshTempTeamButton();
	}

	/// <summary>
	/// Called back by TipsNewPower with the outcome of the stamina check. True goes straight on to
	/// realGoLevel.
	/// </summary>
	public virtual void GoLevelTipsPower(bool isBool)
	{
		if (isBool)
		{
			realGoLevel();
			return;
		}
		bool flag = false;
		// Reads the "Item" text of the first inventory row. Its entries are separated by ';'.
		string yuanColumnText = InventoryControl.yt.Rows[0]["Item"].YuanColumnText;
		string[] array = yuanColumnText.Split(";"[0]);
		for (int i = 0; i < array.Length; i++)
		{
			// Empty entries are skipped. StrID ends up holding the last entry whose first three
			// characters match, and UseDaoju later uses that value.
			if (array[i] != string.Empty && array[i].Substring(0, 3).Equals("884"))
			{
				StrID = array[i];
				flag = true;
				AllManage.qrStatic.ShowQueRen(base.gameObject, "UseDaoju", string.Empty, "info1119");
			}
		}
		// When no entry matches, the dialog is wired to UseShangdian, which opens the store.
		if (!flag)
		{
			AllManage.qrStatic.ShowQueRen(base.gameObject, "UseShangdian", string.Empty, "info1120");
		}
	}

	public virtual void realGoLevel()
	{
		// Launch is blocked only when the bag is full and the UI's boolFullBag flag is off. Maps
		// whose ID starts with "1" are never blocked. The text is localized here because Show1
		// shows raw text.
		if (AllManage.InvclStatic.isBagFull() && !AllManage.UICLStatic.boolFullBag && mapID.Substring(0, 1) != "1")
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info885"));
		}
		else
		{
			ClickMapNow();
		}
	}

	public virtual void GoLevelLeft()
	{
		if (ps == null && (bool)PlayerStatus.MainCharacter)
		{
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		}
		int mapCostPower = 0;
		mapCostPower = AllResources.GetMapCostPower(mapID, nandu);
		// Map IDs starting with "1" skip the stamina prompt and go straight to the bag check;
		// difficulty 5 uses the JingYingLimit cost type and others use Normal. The map goes with
		// the check, so that the server weighs the Power against its cost (mapCostPower).
		if (mapID.Substring(0, 1) == "1")
		{
			realGoLevel();
		}
		else if (nandu == 5)
		{
			AllManage.AllMge.TipsNewPower(yuan.YuanPhoton.CostPowerType.JingYingLimit, nandu, 0, mapID, base.gameObject, "GoLevelTipsPower");
		}
		else
		{
			AllManage.AllMge.TipsNewPower(yuan.YuanPhoton.CostPowerType.Normal, nandu, 0, mapID, base.gameObject, "GoLevelTipsPower");
		}
	}

	public virtual void UseDaoju()
	{
		AllManage.InvclStatic.UseDaojuAsID(StrID);
	}

	public virtual void UseShangdian()
	{
		StartCoroutine(AllManage.UICLStatic.StoreOpenMoveOn());
	}

	public virtual void ClickMapNow()
	{
		// Difficulty 2 first goes through a money prompt of type CanPianMap, priced from the
		// parsed map level and answered through ShowTipsUseMonsy. Every other difficulty loads the
		// map at once.
		if (nandu == 2)
		{
			AllManage.AllMge.TipsMoney(yuan.YuanPhoton.UseMoneyType.CanPianMap, UnityBuiltins.parseInt(AllManage.dungclStatic.getMapLevel(mapID, nandu)), 3, string.Empty, base.gameObject, "ShowTipsUseMonsy");
		}
		else
		{
			StartCoroutine(RealGoLevelLeft());
		}
	}

	/// <summary>
	/// objs needs at least three elements. The third one is placed between the two localized
	/// strings to form the confirm text.
	/// </summary>
	public virtual void ShowTipsUseMonsy(object[] objs)
	{
		string text = null;
		text = $"{AllManage.AllMge.Loc.Get("info1181")} {objs[2]} {AllManage.AllMge.Loc.Get("info1182")}";
		AllManage.qrStatic.ShowQueRen(base.gameObject, "ClickMapYes", "ClickMapNo", text);
	}

	public virtual void ClickMapYes()
	{
		// The hunting map request runs inside the loading wrapper. It passes the parsed map level,
		// the ID, the difficulty and the fixed value 3.
		PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate
		{
			InRoom.GetInRoomInstantiate().getHuntingMap(UnityBuiltins.parseInt(dungcl.getMapLevel(mapID, nandu)), mapID, nandu, 3);
		});
	}

	public virtual void ClickMapNo()
	{
	}

	public virtual IEnumerator RealGoLevelLeft()
	{
		// Only when leaving the main city is the current scene saved as the scene to return to.
		if (UIControl.mapType == MapType.zhucheng)
		{
			DungeonControl.ReLevel = Application.loadedLevelName;
		}
		DungeonControl.NowMapLevel = nandu;
		// These statics are written before the room is left and before the loading scene starts.
		Loading.Level = "Map" + mapID;
		Loading.nandu = nandu + string.Empty;
		alljoy.DontJump = true;
		yield return null;
		// For example, mapID "101" at difficulty 2 gives Level "Map101" and a team head name of
		// "Map1012".
		UIControl.teamHeadMapName = Loading.Level + Loading.nandu;
		PhotonNetwork.LeaveRoom();
		// Photon's message queue is paused before the loading scene is loaded.
		InRoom.isMessageQueueRunning = false;
		StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	/// <summary>
	/// Does the same as RealGoLevelLeft, but takes the map and difficulty as arguments and leaves
	/// this icon's own fields unchanged.
	/// </summary>
	public virtual IEnumerator RealGoLevelLeft1(string strMapId, int mapNandu)
	{
		if (UIControl.mapType == MapType.zhucheng)
		{
			DungeonControl.ReLevel = Application.loadedLevelName;
		}
		DungeonControl.NowMapLevel = mapNandu;
		Loading.Level = "Map" + strMapId;
		Loading.nandu = mapNandu + string.Empty;
		alljoy.DontJump = true;
		yield return null;
		UIControl.teamHeadMapName = Loading.Level + Loading.nandu;
		PhotonNetwork.LeaveRoom();
		InRoom.isMessageQueueRunning = false;
		StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	public virtual IEnumerator desP()
	{
		// Polls once per frame until this client is no longer master. Only then are its own
		// networked objects destroyed.
		while (PhotonNetwork.isMasterClient)
		{
			yield return null;
		}
		PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
	}

	public virtual void OpenTanHao(bool @bool)
	{
		if (@bool)
		{
			tanhao.enabled = true;
		}
		else
		{
			tanhao.enabled = false;
		}
	}

	public virtual void OpenIsSelect(bool @bool)
	{
		// Does nothing when no selection sprite is assigned. parti2 is toggled only when parti1
		// exists.
		if (!SpriteisSelect)
		{
		}
		else if (@bool)
		{
			if ((bool)parti1)
			{
				parti1.active = true;
				parti2.active = true;
			}
			SpriteisSelect.enabled = true;
		}
		else
		{
			if ((bool)parti1)
			{
				parti1.active = false;
				parti2.active = false;
			}
			SpriteisSelect.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
/// <summary>
/// Attack button. It turns press state into repeated simple attacks through the 0.1 second poll set
/// up in Start.
/// </summary>
[Serializable]
public class TestButton : MonoBehaviour
{
	public bool @bool;

	public UISprite Faguan;

	public MapTalkControl mapTalk;

	public bool isbool;

	public virtual void Awake()
	{
		AllManage.AttackButtonStatic = this;
	}

	public virtual void Start()
	{
		// While the button is held, an attack is started every 0.1 seconds; OnPress sets the flag
		// on press and clears it on release, as releasing Fire1 or a click also do.
		InvokeRepeating("anxia", 0.1f, 0.1f);
	}

	public virtual void Update()
	{
		// A Fire1 release anywhere ends the held state and hides Faguan.
		if (UnityEngine.Input.GetButtonUp("Fire1"))
		{
			@bool = false;
			Faguan.enabled = false;
		}
	}

	public virtual void anxia()
	{
		// An attack starts only while the button is held and the skill controller exists.
		if (@bool && (bool)AllManage.SkillCLStatic)
		{
			StartCoroutine(AllManage.SkillCLStatic.AttackSimple());
			Faguan.enabled = true;
		}
	}

	public virtual IEnumerator OnClick()
	{
		// On Map200, when a MapTalkControl is found, the reset below waits one frame and isbool is
		// set. On Map212 the control is only looked up.
		if (Application.loadedLevelName == "Map200")
		{
			mapTalk = (MapTalkControl)FindObjectOfType(typeof(MapTalkControl));
			if ((bool)mapTalk)
			{
				yield return null;
				if (!isbool)
				{
					isbool = true;
				}
			}
		}
		if (Application.loadedLevelName == "Map212")
		{
			mapTalk = (MapTalkControl)FindObjectOfType(typeof(MapTalkControl));
		}
		@bool = false;
		Faguan.enabled = false;
	}

	public virtual void OnPress(bool isPressed)
	{
		@bool = isPressed;
	}

	/// <summary>
	/// Lets other code cancel a held attack from outside.
	/// </summary>
	public virtual void ReSetAnXia()
	{
		@bool = false;
		Faguan.enabled = false;
	}

	public virtual void Main()
	{
	}
}
/// <summary>
/// Four independent timed toasts: the normal one, the red one (1), the blue one (2) and the finger
/// hint. Each has its own flag and expiry time, and Update checks all of them every frame.
/// </summary>
[Serializable]
public class TiShi : MonoBehaviour
{
	public UILocalize Loc1;

	public UILocalize Loc2;

	public UILocalize Loc3;

	public AudioClip audioClip;

	public ParticleEmitter particLevelUp;

	public GameObject objAutoMove;

	public GameObject obj;

	public UILabel LabelText;

	public float ptime;

	public bool isShow;

	public GameObject charbar;

	public GameObject obj1;

	public UILabel LabelText1;

	public float ptime1;

	public bool isShow1;

	public GameObject obj2;

	public UILabel LabelText2;

	public float ptime2;

	public bool isShow2;

	public GameObject objFinger;

	public UILabel LabelTextFinger;

	public float ptimeFinger;

	public bool isShowFinger;

	public Transform likai;

	private float atime;

	public GameObject objBaffle;

	public virtual void Awake()
	{
		AllManage.tsStatic = this;
	}

	public virtual void Update()
	{
		// Closes once Time.time passes the expiry time. For example, Show at 10.0 sets 13.0, and
		// the first frame after 13.0 closes it.
		if (!(Time.time <= ptime) && isShow)
		{
			Close();
		}
		if (!(Time.time <= ptime1) && isShow1)
		{
			Close1();
		}
		if (!(Time.time <= ptime2) && isShow2)
		{
			Close2();
		}
		if (!(Time.time <= ptimeFinger) && isShowFinger)
		{
			CloseFinger();
		}
	}

	public virtual void showAutoMove()
	{
		objAutoMove.SetActiveRecursively(true);
	}

	public virtual void closeAutoMove()
	{
		objAutoMove.SetActiveRecursively(false);
	}

	/// <summary>
	/// Looks str up as a localization key. Show1 uses the same toast but shows str unchanged.
	/// </summary>
	public virtual void Show(string str)
	{
		isShow = true;
		LabelText.text = AllManage.AllMge.Loc.Get(str);
		obj.SetActiveRecursively(true);
		ptime = Time.time + 3f;
		PlayAnyAudioClip();
	}

	public virtual void Show1(string str)
	{
		isShow = true;
		obj.SetActiveRecursively(true);
		ptime = Time.time + 3f;
		LabelText.text = str;
		PlayAnyAudioClip();
	}

	public virtual void Close()
	{
		isShow = false;
		obj.SetActiveRecursively(false);
	}

	public virtual void LiaoTian(string str, Color col)
	{
		object[] value = null;
		// Builds a two-element array, text and then colour, as the single argument for AddText.
		// With DontRequireReceiver, a missing handler raises no error.
		value = (object[])new UnityScript.Lang.Array(2).ToBuiltin(typeof(object));
		value[0] = str;
		value[1] = col;
		charbar.SendMessage("AddText", value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The red toast does not play the sound, unlike Show and ShowBlue.
	/// </summary>
	public virtual void ShowRed(string str)
	{
		isShow1 = true;
		LabelText1.text = AllManage.AllMge.Loc.Get(str);
		obj1.SetActiveRecursively(true);
		ptime1 = Time.time + 3f;
	}

	public virtual void ShowRed1(string str)
	{
		isShow1 = true;
		LabelText1.text = str;
		obj1.SetActiveRecursively(true);
		ptime1 = Time.time + 3f;
	}

	public virtual void Close1()
	{
		isShow1 = false;
		obj1.SetActiveRecursively(false);
	}

	public virtual void ShowBlue(string str)
	{
		isShow2 = true;
		LabelText2.text = AllManage.AllMge.Loc.Get(str);
		obj2.SetActiveRecursively(true);
		ptime2 = Time.time + 3f;
		PlayAnyAudioClip();
	}

	public virtual void Close2()
	{
		isShow2 = false;
		obj2.SetActiveRecursively(false);
	}

	/// <summary>
	/// The hint is placed at likai's position. The pos argument is not read, and the hint stays up
	/// for 10 seconds.
	/// </summary>
	public virtual void ShowFinger(string str, Vector3 pos)
	{
		isShowFinger = true;
		LabelTextFinger.text = str;
		objFinger.transform.position = likai.position;
		objFinger.SetActiveRecursively(true);
		ptimeFinger = Time.time + 10f;
	}

	public virtual void CloseFinger()
	{
		isShowFinger = false;
		int num = 3000;
		Vector3 localPosition = objFinger.transform.localPosition;
		// Before the hint is hidden, its local Y is set to 3000.
		localPosition.y = num;
		objFinger.transform.localPosition = localPosition;
		objFinger.SetActiveRecursively(false);
	}

	public virtual void PlayAnyAudioClip()
	{
		// Throttles sound to once per 0.3 seconds. For example, a toast at 5.0 plays and sets 5.3,
		// so a toast at 5.1 stays silent.
		if (!(Time.time <= atime))
		{
			atime = Time.time + 0.3f;
			NGUITools.PlaySound(audioClip, 1f, 1f);
		}
	}

	public virtual void RefreshBaffleOn()
	{
	}

	public virtual void RefreshBaffleOff()
	{
	}

	public virtual void DoBaffleOn()
	{
		objBaffle.SetActiveRecursively(true);
	}

	public virtual void Main()
	{
	}
}
/// <summary>
/// Countdown dialog. Show fills a bar over returnTime seconds and sends a message to the caller
/// when it runs out. NowDone, LaterDone and OtherNowDone send the button answers.
/// </summary>
[Serializable]
public class TimeDaoJi : Song
{
	public UILocalize Loc1;

	public UILocalize Loc2;

	public UILocalize Loc3;

	public UIFilledSprite fsNU;

	public UILabel LabelLeft;

	public UILabel LableRight;

	public UILabel LableUp;

	/// <summary>
	/// Set by a button handler to end the running countdown early, without the timeout message.
	/// </summary>
	public bool selectLater;

	public GameObject parentTanKuang;

	public GameObject returnObj;

	public string returnYes;

	public string returnOtherYes;

	public string returnNo;

	public bool returnLater;

	public float returnTime;

	/// <summary>
	/// Incremented by each call to the overload that takes oYes. A running countdown exits once
	/// times differs from the value it captured, so a newer Show replaces an older one.
	/// </summary>
	public int times;

	/// <summary>
	/// Cleared only in Start and set by each Show. It gates both the timeout message and
	/// LaterDone's re-show.
	/// </summary>
	public bool canShowMeFirst;

	public bool ButtonCanClose;

	public override IEnumerator Start()
	{
		parentTanKuang.SetActiveRecursively(false);
		canShowMeFirst = false;
		return UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual IEnumerator Show(GameObject obj, string oYes, string rYes, string rNo, float time, string str1, string str2, string str3, bool haveLater)
	{
		canShowMeFirst = true;
		returnObj = obj;
		returnYes = rYes;
		returnNo = rNo;
		returnLater = haveLater;
		returnTime = time;
		returnOtherYes = oYes;
		LabelLeft.text = AllManage.AllMge.Loc.Get(str1);
		LableRight.text = AllManage.AllMge.Loc.Get(str2);
		LableUp.text = AllManage.AllMge.Loc.Get(str3);
		parentTanKuang.SetActiveRecursively(true);
		selectLater = false;
		float t = 0f;
		times++;
		int myTimes = 0;
		myTimes = times;
		// Ends on timeout, on a button choice, or when a newer call changes times.
		while (!(t >= returnTime) && (!selectLater && myTimes == times))
		{
			// Re-activates the dialog if something hid it while the countdown was running.
			if (!parentTanKuang.active)
			{
				parentTanKuang.SetActiveRecursively(true);
			}
			t += Time.deltaTime;
			fsNU.fillAmount = t / returnTime;
			yield return null;
		}
		// On timeout this overload sends rNo and increments times again, which stops any countdown
		// that captured the old value.
		if (!selectLater && myTimes == times && canShowMeFirst)
		{
			parentTanKuang.SetActiveRecursively(false);
			obj.SendMessage(rNo, SendMessageOptions.DontRequireReceiver);
			times++;
		}
	}

	public virtual IEnumerator Show(GameObject obj, string rYes, string rNo, float time, string str1, string str2, string str3, bool haveLater)
	{
		canShowMeFirst = true;
		returnObj = obj;
		returnYes = rYes;
		returnNo = rNo;
		returnLater = haveLater;
		returnTime = time;
		LabelLeft.text = AllManage.AllMge.Loc.Get(str1);
		LableRight.text = AllManage.AllMge.Loc.Get(str2);
		LableUp.text = AllManage.AllMge.Loc.Get(str3);
		parentTanKuang.SetActiveRecursively(true);
		selectLater = false;
		float t = 0f;
		while (!(t >= returnTime) && !selectLater)
		{
			if (!parentTanKuang.active)
			{
				parentTanKuang.SetActiveRecursively(true);
			}
			t += Time.deltaTime;
			fsNU.fillAmount = t / returnTime;
			yield return null;
		}
		// Unlike the overload above, this overload sends rYes on timeout.
		if (!selectLater && canShowMeFirst)
		{
			parentTanKuang.SetActiveRecursively(false);
			obj.SendMessage(rYes, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void NowDone()
	{
		// When ButtonCanClose is set, the dialog stays visible after a choice.
		if (!ButtonCanClose)
		{
			parentTanKuang.SetActiveRecursively(false);
		}
		selectLater = true;
		returnObj.SendMessage(returnYes, SendMessageOptions.DontRequireReceiver);
	}

	public virtual IEnumerator LaterDone()
	{
		if (!ButtonCanClose)
		{
			parentTanKuang.SetActiveRecursively(false);
		}
		// Without the later option, the answer is rNo. With it, the countdown stops and the dialog
		// is re-shown after 15 seconds through the overload that sends returnYes on timeout. It
		// passes the labels' current text as the keys.
		if (!returnLater)
		{
			selectLater = true;
			returnObj.SendMessage(returnNo, SendMessageOptions.DontRequireReceiver);
		}
		else if (!selectLater)
		{
			selectLater = true;
			yield return new WaitForSeconds(15f);
			if (canShowMeFirst)
			{
				StartCoroutine(Show(returnObj, returnYes, returnNo, returnTime, LabelLeft.text, LableRight.text, LableUp.text, returnLater));
			}
		}
	}

	/// <summary>
	/// Sends the extra answer only. It does not hide the dialog or stop the countdown.
	/// </summary>
	public virtual void OtherNowDone()
	{
		returnObj.SendMessage(returnOtherYes, SendMessageOptions.DontRequireReceiver);
	}
}
