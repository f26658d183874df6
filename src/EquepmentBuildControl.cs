/*
 * Drives an equipment upgrade panel. It reads the player's equipped and bag item strings from the
 * first row of InventoryControl.yt, lists the items that pass an ID check, and shows each selected
 * item's gold, material and blood-stone costs. A build request checks local resources, plays a
 * fill-bar animation, counts the attempt toward a cooldown and sends the request through InRoom.
 * BuildOneID or RefreshList then rewrites the stored strings and rebuilds the list. Update polls
 * lookTieZhan every 0.1 s to refresh the success label and the cooldown, which starts once the
 * attempt count reaches the VIP limit.
 */
using System;
using System.Collections;
using UnityEngine;
using yuan.YuanMemoryDB;
using yuan.YuanPhoton;

[System.Serializable]
public class EquepmentBuildControl : MonoBehaviour
{
	private string Fstr = "=";
	/// <summary>
	/// Separator between item IDs in the stored inventory strings; SetEqupmentList splits on it and
	/// BuildOneID writes it back after each ID.
	/// </summary>
	private string Sstr = ";";
	public string inv1;
	public string inv2;
	public string inv3;
	public string inv4;
	public string inv5;
	public UILabel LabelIron;
	public UILabel LabelGold;
	[System.NonSerialized] public static bool oo;
	[System.NonSerialized] public static GameObject me;
	public GameObject[] buttons;
	public TaskJiaoChengControl jiaocheng;
	/// <summary>
	/// Replaced in Start by the player-service table once the inventory row has loaded; oo is set
	/// true right after.
	/// </summary>
	public static YuanTable st = new YuanTable("Task", "id");
	public UIPanel myPanel;
	public EquepmentBuildItem ebItem;
	public EquepmentBuildItem[] invItemArray;
	public Transform invParent;
	public UIGrid GID;
	public string[] useInvID;
	public GameObject wuneirong;
	public EquepmentItemInfo eii;
	private EquepmentBuildItem myEBI;

	public UILabel LabelUseGold;
	public UILabel LableUseIron;
	public UILabel LableUseGold;

	public UISprite SpriteUseBloodStone;
	public bool isUseBloodStone = false;
	public UILabel LabelUseBloodStone;

	private PlayerStatus ps;

	public Transform TransBaoXian;
	public Transform TransBuildtiao;
	public UIFilledSprite UIFilledSpriteBuild;
	public UISprite UISpriteShan;
	public ParticleEmitter UIFilledlizi;
	public GameObject UIFilledBuildObj;
	public UILabel UILabelBuild;

	bool isBuilding = false;

	/// <summary>
	/// Number of upcoming requests sent with the last EquepmentBuild argument false; set to 3 by
	/// the tutorial check in SendDoDaZao and decremented per request.
	/// </summary>
	public int mianfeiTimes;

	public bool cantDaZao = false;

	private InventoryControl invcl;

	void Awake()
	{
		invcl = AllManage.InvclStatic;
		EquepmentBuildControl.me = this.gameObject;
	}

	public ParticleEmitter lizi;
	public ParticleEmitter SuccessfulPar;

	public int beforeID;

	public float stime;

	/// <summary>
	/// Upgrade attempts counted toward the cooldown; mirrored into the EquipUpdateNum column so a
	/// reload resumes the count.
	/// </summary>
	public float timesTieZhang = 0;
	public float maxTimesTieZhang = 10;
	public float allcdTime;
	public float cdTime;
	public float jinduTieZhan = 0;
	public float nowNeedTime = 0;
	public float AllTime;

	public UIFilledSprite Filledcd;

	public bool isBuildCD = false;
	public UILabel LabelCDTime;
	public UILabel LabCDtim;

	public UILabel LabelBuildRandom;


	public System.TimeSpan timeSpawn;

	public int NowCDTime;

	public int RandomBuild;


	public float usetimes = 0;


	/// <summary>
	/// Waits until InventoryControl.ytLoad is set before anything reads yt, then loads the VIP
	/// limit and current attempt count, builds the list and hands the first list entry and two
	/// buttons to tutorial 2.
	/// </summary>
	IEnumerator Start()
	{

		jiaocheng = AllManage.jiaochengCLStatic;
		bool mm = false;
		bool OneTime = false;
		if (!InventoryControl.ytLoad)
			while (!mm)
			{
				if (InventoryControl.ytLoad)
				{
					inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
					inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
					inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
					inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
					inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;
					mm = true;
					OneTime = true;
				}
				yield return null;
			}
		EquepmentBuildControl.st = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerService;
		EquepmentBuildControl.oo = true;

		// The VIP row is chosen by the player's Serving value (0 if missing or unparsable), and
		// its EquipItemUPdate column becomes the attempt limit.
		maxTimesTieZhang = int.Parse(EquepmentBuildControl.st.SelectRow("VIPType", GetBDInfoInt("Serving", 0).ToString())["EquipItemUPdate"].YuanColumnText);

		timesTieZhang = GetBDInfoInt("EquipUpdateNum", 0);

		// A stored count already at the limit means the cooldown is active from the start, so
		// lookTieZhan will check the stored start time.
		if (timesTieZhang >= maxTimesTieZhang)
			isBuildCD = true;

		StartCoroutine(SetEqupmentList(""));
		// SetEqupmentList fills the array over a frame, so this loop waits until the first entry
		// exists before tutorial objects are bound to it.
		while (this.invItemArray == null || this.invItemArray[0] == null)
			yield return null;

		EquepmentBuildItem useEBIFirst = null;

		useEBIFirst = this.invItemArray[0];
		jiaocheng.allJiaoCheng[2].obj[3] = useEBIFirst.gameObject;
		jiaocheng.allJiaoCheng[2].obj[4] = this.buttons[0];
		jiaocheng.allJiaoCheng[2].obj[5] = this.buttons[1];
		SelectBeforeInv();
		// Lets the panel redraw its widgets for about a second while the new list settles, then
		// marks them static again.
		this.myPanel.widgetsAreStatic = false;
		yield return null;
		yield return new WaitForSeconds(1f);
		yield return null;
		this.myPanel.widgetsAreStatic = true;
	}

	/// <summary>
	/// Parses column bd of the first inventory row as an int; any failure (missing column, empty or
	/// non-numeric text) returns the fallback it.
	/// </summary>
	public int GetBDInfoInt(string bd, int it)
	{
		int num = 0;
		try
		{
			num = int.Parse(InventoryControl.yt.Rows[0][bd].YuanColumnText);
			return num;
		}
		catch (Exception)
		{
			return it;
		}
	}
	/// <summary>
	/// Rebuilds the item list from scratch: resets the build state and panel layout, destroys the
	/// old entries, re-reads the five stored strings and creates one entry per qualifying ID. The
	/// equipped string comes first, so useInvID positions 0–11 are equipped slots, matching the
	/// layout BuildOneID writes back.
	/// </summary>
	public IEnumerator SetEqupmentList(string equStr)
	{
		InventoryItem inv = null;

		this.LabelIron.text = InventoryControl.yt.Rows[0]["MarrowIron"].YuanColumnText;
		this.LabelGold.text = InventoryControl.yt.Rows[0]["MarrowGold"].YuanColumnText;


		cantDaZao = false;

		isBuilding = false;
		// Puts the panels into the idle layout: TransBaoXian at y 0, TransBuildtiao at y 3000.
		// SendDoDaZao swaps these and ReturnDoDaZao and show0 restore them.
		Vector3 vector = TransBaoXian.localPosition;
		vector.y = 0;
		TransBaoXian.localPosition = vector;
		Vector3 vector2 = TransBuildtiao.localPosition;
		vector2.y = 3000;
		TransBuildtiao.localPosition = vector2;


		invClear();

		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;

		int i = 0;
		string str223 = null;
		str223 = this.inv5 + this.inv1 + this.inv2 + this.inv3 + this.inv4;

		// Split on the separator, so a trailing separator leaves an empty last element; the empty
		// check below skips it. Positions here line up with storage slots, which BuildOneID and
		// SendDoDaZao rely on.
		this.useInvID = str223.Split(this.Sstr.ToCharArray());

		try
		{
			i = 0;
			while (i < this.useInvID.Length)
			{
				// An ID qualifies when its first character is a digit below 7 and its fifth
				// character is a digit above 1; a shorter or non-numeric ID throws and ends the
				// loop.
				if (this.useInvID[i] != "" &&
						int.Parse(this.useInvID[i].Substring(0, 1)) < 7 &&
						int.Parse(this.useInvID[i].Substring(4, 1)) > 1
				)
				{

					// At least one entry exists, so the wuneirong object is moved to y 3000.
					Vector3 vector23 = this.wuneirong.transform.localPosition;
					vector23.y = 3000;
					this.wuneirong.transform.localPosition = vector23;

					EquepmentBuildItem ebi = ((UnityEngine.Object.Instantiate(this.ebItem.gameObject)) as GameObject).GetComponent<EquepmentBuildItem>();
					ebi.transform.parent = this.invParent;
					var info = AllResources.InvmakerStatic.GetItemInfo(this.useInvID[i], inv);

					ebi.setInv(info);
					ebi.ebCL = this;
					this.addInvItem(ebi);
				}
				i++;
			}
		}
		catch (System.Exception)
		{ }

		yield return null;

		// Asks the grid to lay out the new children on the frame after they were parented.
		this.GID.repositionNow = true;
	}
	public void resetList()
	{
		StartCoroutine(SetEqupmentList(""));
	}

	/// <summary>
	/// Grows the array by one and appends ebi, copying every earlier entry; the cost is linear per
	/// add, so a full list costs quadratic copies.
	/// </summary>
	public void addInvItem(EquepmentBuildItem ebi)
	{
		EquepmentBuildItem[] array = null;
		array = this.invItemArray;
		this.invItemArray = new EquepmentBuildItem[this.invItemArray.Length + 1];
		for (int i = 0; i < this.invItemArray.Length - 1; i++)
		{
			this.invItemArray[i] = array[i];
		}
		this.invItemArray[this.invItemArray.Length - 1] = ebi;
	}

	/// <summary>
	/// Destroys the GameObject of each still-alive entry (the bool test skips destroyed ones) and
	/// resets the array to empty; it expects invItemArray to be non-null.
	/// </summary>
	public void invClear()
	{
		for (int i = 0; i < this.invItemArray.Length; i++)
		{
			if (this.invItemArray[i])
				UnityEngine.Object.Destroy(this.invItemArray[i].gameObject);
		}
		this.invItemArray = new EquepmentBuildItem[0];
	}

	/// <summary>
	/// Selects the first list entry, if any; the break means only index 0 is used.
	/// </summary>
	public void SelectBeforeInv()
	{
		for (int i = 0; i < this.invItemArray.Length; i++)
		{
			this.SelectOneInv(this.invItemArray[i], this.invItemArray[i].inv);
			break;
		}
	}

	/// <summary>
	/// Selects the first entry whose itemID equals id; if none matches, the current selection
	/// stays.
	/// </summary>
	public void SelectBeforeInv(string id)
	{
		for (int i = 0; i < this.invItemArray.Length; i++)
		{
			if (id == invItemArray[i].inv.itemID)
			{
				this.SelectOneInv(this.invItemArray[i], this.invItemArray[i].inv);
				break;
			}
		}
	}

	/// <summary>
	/// Marks ebi as selected and every other entry as unselected, filling the cost labels from the
	/// chosen item. The blood-stone toggle is restored from PlayerPrefs, where 0 means on.
	/// </summary>
	public void SelectOneInv(EquepmentBuildItem ebi, InventoryItem inv)
	{
		int i = 0;
		i = 0;
		while (i < this.invItemArray.Length)
		{
			if (this.invItemArray[i] == ebi)
			{
				this.myEBI = ebi;
				LabelUseBloodStone.text = "x" + GetCostblood(myEBI.inv).ToString();

				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages056");
				// Gold cost shown is level × quality × the client parameter "Equepment"; e.g.
				// level 10, quality 3 and a parameter of 50 give 1500.
				AllManage.AllMge.Keys.Add("" + (myEBI.inv.itemLevel * myEBI.inv.itemQuality * BtnGameManager.dicClientParms["Equepment"]));
				AllManage.AllMge.SetLabelLanguageAsID(this.LabelUseGold);

				eii.showEquItemInfo(inv, null);

				this.invItemArray[i].SelectMe();

				int[] bm = { };
				int bs = 0;

				// Qualities above 5 are folded down by 4 (6→2 … 9→5), so GetBrokenMaterial only
				// sees 1–5.
				bs = inv.itemQuality > 5 ? inv.itemQuality - 4 : inv.itemQuality;
				bm = this.GetBrokenMaterial(inv.itemLevel, bs);
				this.LableUseIron.text = AllManage.AllMge.Loc.Get("info882") + bm[0];
				this.LableUseGold.text = AllManage.AllMge.Loc.Get("info883") + bm[1];
			}
			else
			{
				this.invItemArray[i].DontSelectMe();
			}
			i++;
		}
		if (PlayerPrefs.GetInt("BuildUseBloodStone", 1) == 0)
		{
			isUseBloodStone = true;
			SpriteUseBloodStone.spriteName = "UIM_Prompt_On";
		}
		else
		{
			PlayerPrefs.SetInt("BuildUseBloodStone", 1);
			SpriteUseBloodStone.spriteName = "UIM_Prompt_Off";
		}
	}

	/// <summary>
	/// Coroutine variant that selects the first entry, waiting four frames before showing its item
	/// info; it does not change the other entries' selected state.
	/// </summary>
	public IEnumerator SelectFristInv()
	{
		int i = 0;
		i = 0;
		while (i < this.invItemArray.Length)
		{
			this.myEBI = this.invItemArray[i];
			LabelUseBloodStone.text = "x" + GetCostblood(myEBI.inv).ToString();
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages056");
			AllManage.AllMge.Keys.Add("" + (invItemArray[i].inv.itemLevel * invItemArray[i].inv.itemQuality*100));
			AllManage.AllMge.SetLabelLanguageAsID(this.LabelUseGold);
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			eii.showEquItemInfo(invItemArray[i].inv, null);

			this.invItemArray[i].SelectMe();
			yield break;
		}
	}
	/// <summary>
	/// Flips the blood-stone option and saves it to PlayerPrefs, 0 for on and 1 for off, the same
	/// encoding SelectOneInv reads.
	/// </summary>
	public void UseBloodStone()
	{
		if (!isUseBloodStone)
		{
			isUseBloodStone = true;
			PlayerPrefs.SetInt("BuildUseBloodStone", 0);
			SpriteUseBloodStone.spriteName = "UIM_Prompt_On";
		}
		else
		{
			PlayerPrefs.SetInt("BuildUseBloodStone", 1);
			isUseBloodStone = false;
			SpriteUseBloodStone.spriteName = "UIM_Prompt_Off";
		}
	}

	/// <summary>
	/// Entry point for the build button. It is ignored while the fill bar runs (cantDaZao), and
	/// during cooldown it offers to pay and clear the cooldown instead of building.
	/// </summary>
	public void DoDaZao()
	{
		if (cantDaZao)
			return;

		if ((ps == null) && PlayerStatus.MainCharacter)
			ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
		UIFilledSpriteBuild.fillAmount = 0f;

		if (!isBuildCD)
		{
			StartCoroutine(SendDoDaZao());
		}
		else
		{
			// With ConsumerTip set to 1 a cost tip is shown first and its callback YesDoCDTips
			// opens the confirm dialog; otherwise payment starts at once.
			if (PlayerPrefs.GetInt("ConsumerTip", 0) == 1)
			{
				AllManage.AllMge.TipsMoney(UseMoneyType.EquepmentBuildCD, NowCDTime, 0, "", this.gameObject, "YesDoCDTips");
			}
			else
			{
				YesDoCD();
			}
		}
	}
	public void YesDoCDTips(System.Object[] objs)
	{
		AllManage.qrStatic.ShowBuyQueRen1(this.gameObject, "YesDoCD", "NoDoCD", AllManage.AllMge.Loc.Get("info293") + objs[2] + AllManage.AllMge.Loc.Get("info294"));
	}
	/// <summary>
	/// Finds the selected item's position in useInvID, checks the build cap and resources, animates
	/// the bar, counts the attempt and sends the request. The position i is passed to the server
	/// and kept in beforeID so RefreshList can reselect the item.
	/// </summary>
	public IEnumerator SendDoDaZao()
	{
		if (!isBuilding)
		{
			int[] bm = { };

			int bs = 0;

			for (int i = 0; i < this.useInvID.Length; i++)
			{
				if (this.useInvID[i] == this.myEBI.inv.itemID)
				{
					int blood = 0;

					if (isUseBloodStone)
						blood = (int)(int.Parse(myEBI.inv.itemBuild) * 0.2f + 10);
					else
						blood = 0;

					// Items already at GetMaxBuildPoint for their quality get tips010 and no
					// request.
					if (int.Parse(myEBI.inv.itemBuild) < GetMaxBuildPoint(myEBI.inv.itemQuality))
					{

						bm = new int[] { };
						bs = 0;

						InventoryItem item = null;
						item = AllResources.InvmakerStatic.GetItemInfo(useInvID[i], item);

						bs = item.itemQuality > 5 ? item.itemQuality - 4 : item.itemQuality;

						bm = this.GetBrokenMaterial(item.itemLevel, bs);

						// Gold check uses level × quality × 50.
						if (ps.isMoney(myEBI.inv.itemLevel * myEBI.inv.itemQuality * 50) &&
						ps.isBlood(blood) && ps.isBrokenMaterial(bm))
						{
							isBuilding = true;

							Vector3 vector = TransBaoXian.localPosition;
							vector.y = 3000;
							TransBaoXian.localPosition = vector;
							Vector3 vector2 = TransBuildtiao.localPosition;
							vector2.y = 0;
							TransBuildtiao.localPosition = vector2;


							UILabelBuild.text = AllManage.AllMge.Loc.Get("messages058") + RandomBuild + "%";
							cantDaZao = true;
							// Fill rises by Time.deltaTime per frame, so the bar takes about one
							// second to fill; cantDaZao blocks DoDaZao meanwhile.
							while (UIFilledSpriteBuild.fillAmount < 1)
							{
								UIFilledSpriteBuild.fillAmount += Time.deltaTime;
								yield return null;
							}

							cantDaZao = false;

							// The attempt is counted before the request is sent, so it counts
							// toward the cooldown whatever the server answers.
							useTieZhan();

							bool yindao = false;

							yindao = AllManage.InvclStatic.TutorialsDetectionAsID("24");

							if (isUseBloodStone)
							{
								beforeID = i;
								// During tutorial 2, step 4, while detection "24" holds, the count
								// is set to 3 before the decrement, so these requests pass false
								// as the last argument.
								if (AllManage.jiaochengCLStatic.JiaoChengID == 2 && AllManage.jiaochengCLStatic.step == 4 && yindao)
									mianfeiTimes = 3;

								if (mianfeiTimes > 0)
								{
									mianfeiTimes--;
									PanelStatic.StaticBtnGameManager.RunOpenLoading(() => InRoom.GetInRoomInstantiate().EquepmentBuild(this.useInvID[i], i, 1, 0, 0, false));
								}
								else
									PanelStatic.StaticBtnGameManager.RunOpenLoading(() => InRoom.GetInRoomInstantiate().EquepmentBuild(this.useInvID[i], i, 1, 0, 0, true));

							}
							else
							{
								beforeID = i;
								if (AllManage.jiaochengCLStatic.JiaoChengID == 2 && AllManage.jiaochengCLStatic.step == 4 && yindao)
									mianfeiTimes = 3;

								if (mianfeiTimes > 0)
								{
									mianfeiTimes--;
									PanelStatic.StaticBtnGameManager.RunOpenLoading(() => InRoom.GetInRoomInstantiate().EquepmentBuild(this.useInvID[i], i, 0, 0, 0, false));
								}
								else
									PanelStatic.StaticBtnGameManager.RunOpenLoading(() => InRoom.GetInRoomInstantiate().EquepmentBuild(this.useInvID[i], i, 0, 0, 0, true));

							}

						}
						else
						{
							// Only the first failing check gets feedback: tips011 for gold, the
							// store for blood stones; a material shortfall alone shows nothing.
							if (!ps.isMoney(myEBI.inv.itemLevel * myEBI.inv.itemQuality * 50))
								AllManage.tsStatic.Show("tips011");
							else if (!ps.isBlood(blood))
								BtnGameManagerBack.my.SwitchToStore();
						}
					}
					else
					{
						AllManage.tsStatic.Show("tips010");
					}

					break;
				}
			}
		}
	}

	/// <summary>
	/// Cap is the player level × 6 plus a quality bonus; qualities 6–9 repeat the bonuses of 2–5.
	/// E.g. level 20, quality 3 gives 120 + 24 = 144. Any other quality gives 0.
	/// </summary>
	public int GetMaxBuildPoint(int pin)
	{
		int uppoint = 0;
		int baseAT = 0;

		baseAT = int.Parse(AllManage.psStatic.Level) * 6;

		switch (pin)
		{
			case 1:
				uppoint = baseAT;
				break;
			case 2:
				uppoint = baseAT + 12;
				break;
			case 3:
				uppoint = baseAT + 24;
				break;
			case 4:
				uppoint = baseAT + 48;
				break;
			case 5:
				uppoint = baseAT + 96;
				break;
			case 6:
				uppoint = baseAT + 12;
				break;
			case 7:
				uppoint = baseAT + 24;
				break;
			case 8:
				uppoint = baseAT + 48;
				break;
			case 9:
				uppoint = baseAT + 96;
				break;
			default:
				break;
		}
		return uppoint;
	}

	/// <summary>
	/// Payment callback: reports behavior code 13, ends the cooldown and clears the stored count
	/// and cooldown start so a reload does not restore the cooldown.
	/// </summary>
	public void realYesDoCD()
	{
		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.CharacterBehaviorChange, int.Parse("13").ToString());
		isBuildCD = false;

		timesTieZhang = 0;

		InventoryControl.yt.Rows[0]["EquipUpdateNum"].YuanColumnText = timesTieZhang + "";
		InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText = "1900-01-01 00:00:00";
	}

	public void YesDoCD()
	{
		if ((ps == null) && PlayerStatus.MainCharacter)
			ps = PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
		// Charges NowCDTime, the whole minutes left, through UseNewMoney, which calls back
		// realYesDoCD.
		AllManage.AllMge.UseNewMoney(UseMoneyType.Quests, NowCDTime, 0, "", gameObject, "realYesDoCD");
	}

	public void NoDoCD()
	{

	}


	/// <summary>
	/// Plays the result effect: on success the particle emitter runs for lizi.particleCount
	/// seconds, unless it is already emitting; on failure the flash sprite shows for 0.5 s. Both
	/// then wait 0.5 s, clear isBuilding and restore the idle layout.
	/// </summary>
	public IEnumerator ReturnDoDaZao(bool @bool)
	{
		if (@bool)
		{
			if (!UIFilledlizi.emit)
			{
				UILabelBuild.text = AllManage.AllMge.Loc.Get("info694");
				UIFilledlizi.emit = true;
				yield return new WaitForSeconds(lizi.particleCount);
				UIFilledlizi.emit = false;
			}
		}
		else
		{
			UILabelBuild.text = AllManage.AllMge.Loc.Get("tips009");
			UISpriteShan.enabled = true;
			yield return new WaitForSeconds(0.5f);
			UISpriteShan.enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		isBuilding = false;

		Vector3 vector = TransBaoXian.localPosition;
		vector.y = 0;
		TransBaoXian.localPosition = vector;
		Vector3 vector2 = TransBuildtiao.localPosition;
		vector2.y = 3000;
		TransBuildtiao.localPosition = vector2;
	}

	/// <summary>
	/// Applies a successful build locally. It adds the quality's point bonus to the three-digit
	/// field at index 15 of useInvID[id], rewrites all five stored strings and rebuilds the list.
	/// It returns early while the lizi effect is playing.
	/// </summary>
	public void BuildOneID(string invID, int id)
	{
		if (this.lizi.emit) return;

		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.CharacterBehaviorChange, int.Parse("11").ToString());

		InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(PlayerBehaviorType.SetText2, invID);

		var bp = 6;
		var num = 0;
		string nn = null;

		// Fifth ID character, folded down by 4 when 6 or more, the same folding used for item
		// quality, then mapped to a point bonus.
		int nnn = int.Parse(invID.Substring(4, 1));

		if (nnn >= 6)
			nnn = nnn - 4;

		switch (nnn)
		{
			case 1:
				bp = 0;
				break;
			case 2:
				bp = 4;
				break;
			case 3:
				bp = 8;
				break;
			case 4:
				bp = 12;
				break;
			case 5:
				bp = 12;
				break;
			default:
				break;
		}

		InventoryControl.yt.Rows[0]["AimUpdateEquip"].YuanColumnText = (int.Parse(InventoryControl.yt.Rows[0]["AimUpdateEquip"].YuanColumnText) + 1) + "";

		// Example: field "012" with bonus 8 gives 20, padded to "020". The padding covers only
		// one- and two-digit results; the splice below needs the ID to be at least 25 characters
		// long.
		num = int.Parse(invID.Substring(15, 3)) + bp;
		nn = num.ToString();

		if (nn.Length == 1)
			nn = "00" + nn;
		else if (nn.Length == 2)
			nn = "0" + nn;

		useInvID[id] = useInvID[id].Substring(0, 15) + nn + useInvID[id].Substring(18, 7);


		InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = "";
		InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = "";
		InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = "";
		InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = "";
		InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText = "";

		int i;
		// Slots 0–11 go to EquipItem and 15 each to Inventory1–4; positions 72 and above are not
		// written back.
		for (i = 0; i < this.useInvID.Length; i++)
		{
			if (i < 12)
				InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText += this.useInvID[i] + ";";
			else if (i < 27 && i >= 12)
				InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += this.useInvID[i] + ";";
			else if (i < 42 && i >= 27)
				InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += this.useInvID[i] + ";";
			else if (i < 57 && i >= 42)
				InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += this.useInvID[i] + ";";
			else if (i < 72 && i >= 57)
				InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += this.useInvID[i] + ";";
		}

		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		inv5 = InventoryControl.yt.Rows[0]["EquipItem"].YuanColumnText;


		StartCoroutine(SetEqupmentList(""));

		// isUpdatePhoton is cleared before ReInitItem1 re-reads the rewritten strings.
		invcl.isUpdatePhoton = false;
		invcl.ReInitItem1();

		// Reselects the upgraded item by its new ID so the panel keeps focus on it after the
		// rebuild.
		SelectBeforeInv(useInvID[id]);
		StartCoroutine(shanguang());

		isBuilding = false;
	}

	/// <summary>
	/// Rebuilds without changing any ID and reselects the item at beforeID, which SendDoDaZao set
	/// to the position of the last request.
	/// </summary>
	public void RefreshList()
	{
		StartCoroutine(SetEqupmentList(""));
		invcl.isUpdatePhoton = false;
		invcl.ReInitItem1();
		SelectBeforeInv(useInvID[beforeID]);
		StartCoroutine(shanguang());
	}

	/// <summary>
	/// Runs the lizi emitter for particleCount seconds; a call while it is emitting does nothing.
	/// </summary>
	public IEnumerator shanguang()
	{
		if (!lizi.emit)
		{
			lizi.emit = true;
			yield return new WaitForSeconds(lizi.particleCount);
			lizi.emit = false;
		}
	}

	public IEnumerator SuccessfulNow()
	{
		if (!SuccessfulPar.emit)
		{
			SuccessfulPar.emit = true;
			yield return new WaitForSeconds(SuccessfulPar.particleCount);
			SuccessfulPar.emit = false;
		}
	}

	/// <summary>
	/// Throttles work to one pass every 0.1 s; cdTime drops by 0.1 per pass and is floored at 0.
	/// </summary>
	public void Update()
	{
		if (stime < Time.time)
		{
			stime = Time.time + 0.1f;

			lookTieZhan();

			if (cdTime > 0)
				cdTime -= 0.1f;
			if (cdTime < 0)
				cdTime = 0;
		}
	}



	/// <summary>
	/// Refreshes the success label and the cooldown display. With blood stones the label is always
	/// info1195 in green; otherwise the chance picks info1195 (80–99), info1196 (40–79) or info1197
	/// in red.
	/// </summary>
	public void lookTieZhan()
	{

		if ((myEBI != null) && (!(myEBI.inv == null)))
			RandomBuild = GetSuccess(myEBI.inv);

		if (isUseBloodStone)
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages058");
			AllManage.AllMge.Keys.Add("info1195");
			AllManage.AllMge.SetLabelLanguageAsID(LabelBuildRandom);
			LabelBuildRandom.color = Color.green;
		}
		else
		{
			AllManage.AllMge.Keys.Clear();
			AllManage.AllMge.Keys.Add("messages058");
			if (RandomBuild >= 80 && RandomBuild < 100)
			{
				AllManage.AllMge.Keys.Add("info1195");
				AllManage.AllMge.SetLabelLanguageAsID(LabelBuildRandom);
				LabelBuildRandom.color = Color.green;
			}
			else if (RandomBuild >= 40 && RandomBuild < 80)
			{
				AllManage.AllMge.Keys.Add("info1196");
				AllManage.AllMge.SetLabelLanguageAsID(LabelBuildRandom);
				LabelBuildRandom.color = Color.yellow;
			}
			else
			{
				AllManage.AllMge.Keys.Add("info1197");
				AllManage.AllMge.SetLabelLanguageAsID(LabelBuildRandom);
				LabelBuildRandom.color = Color.red;
			}
		}

		if (isBuildCD && InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText != "")
		{

			// Minutes since the stored cooldown start, measured against server time; e.g. 2.3
			// minutes elapsed gives NowCDTime 2.
			timeSpawn = (InRoom.GetInRoomInstantiate().serverTime) - System.DateTime.Parse(InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText);

			if (timeSpawn.TotalMinutes < 5)
			{
				NowCDTime = (int)(5 - timeSpawn.TotalMinutes);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add(NowCDTime + "");
				AllManage.AllMge.Keys.Add("messages059");
				AllManage.AllMge.SetLabelLanguageAsID(LabelCDTime);
				LabCDtim.enabled = true;
				Filledcd.fillAmount = 1;
			}
			else
			{
				// After five minutes the attempt count resets and building is allowed again.
				timesTieZhang = 0;
				InventoryControl.yt.Rows[0]["EquipUpdateNum"].YuanColumnText = timesTieZhang + "";
				isBuildCD = false;
				Filledcd.fillAmount = 0;
				LabelCDTime.text = "";
				LabCDtim.enabled = false;
			}

		}
		else
		{
			var one = timesTieZhang;
			var max = maxTimesTieZhang;
			// Outside cooldown the bar shows attempts used; e.g. 3 of 10 gives 0.3.
			Filledcd.fillAmount = one / max;
			LabelCDTime.text = "";
			LabCDtim.enabled = false;

		}
	}
	/// <summary>
	/// Counts one attempt. On reaching the limit it starts the cooldown, saving the server time as
	/// a formatted string so lookTieZhan can parse it back. Nothing changes once the limit is
	/// reached.
	/// </summary>
	public void useTieZhan()
	{
		if (timesTieZhang < maxTimesTieZhang)
		{
			timesTieZhang += 1;
			InventoryControl.yt.Rows[0]["EquipUpdateNum"].YuanColumnText = timesTieZhang + "";
			usetimes = timesTieZhang;
			cdTime += (1 / maxTimesTieZhang) * AllTime;

			if (timesTieZhang >= maxTimesTieZhang)
			{
				isBuildCD = true;
				Filledcd.fillAmount = 1;
				InventoryControl.yt.Rows[0]["EquipUpdateCD"].YuanColumnText = InRoom.GetInRoomInstantiate().serverTime.ToString("yyyy-MM-dd HH:mm:ss");
			}

		}
	}

	/// <summary>
	/// Returns {iron, gold} for level and quality from the enhancement table. Every row is scanned,
	/// so the last matching level wins; an unknown level or a quality outside 1–5 leaves zeros.
	/// </summary>
	public int[] GetBrokenMaterial(int level, int quality)
	{
		int[] ss = new int[2];
		foreach (YuanRow row in YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytEquipmentenhance.Rows)
		{
			if (level.ToString() == row["level"].YuanColumnText)
			{
				switch (quality)
				{
					case 1:
						ss[0] = int.Parse(row["WhiteIron"].YuanColumnText);
						ss[1] = int.Parse(row["WhiteGold"].YuanColumnText);
						break;
					case 2:
						ss[0] = int.Parse(row["GreenIron"].YuanColumnText);
						ss[1] = int.Parse(row["GreenGold"].YuanColumnText);
						break;
					case 3:
						ss[0] = int.Parse(row["BlueIron"].YuanColumnText);
						ss[1] = int.Parse(row["BlueGold"].YuanColumnText);
						break;
					case 4:
						ss[0] = int.Parse(row["PurpleIron"].YuanColumnText);
						ss[1] = int.Parse(row["PurpleGold"].YuanColumnText);
						break;
					case 5:
						ss[0] = int.Parse(row["OrangeIron"].YuanColumnText);
						ss[1] = int.Parse(row["OrangeGold"].YuanColumnText);
						break;
				}
			}
		}
		return ss;
	}

	/// <summary>
	/// Resets the panel to the idle layout, pushes equipment changes through UpdatePhotonEquep and
	/// starts the shared show0 coroutine.
	/// </summary>
	public void show0()
	{
		cantDaZao = false;
		Vector3 vector = TransBaoXian.localPosition;
		vector.y = 0;
		TransBaoXian.localPosition = vector;
		Vector3 vector2 = TransBuildtiao.localPosition;
		vector2.y = 3000;
		TransBuildtiao.localPosition = vector2;

		invcl.UpdatePhotonEquep();
		StartCoroutine(AllManage.UIALLPCStatic.show0());
	}
	/// <summary>
	/// 获取装备每次强化消耗的水晶数
	/// </summary>
	public int GetCostblood(InventoryItem inv)
	{
		// Example: itemBuild 30 gives 30 × 0.2 + 10 = 16; the float result is truncated.
		return (int)(int.Parse(inv.itemBuild)*0.2f + 10);
	}

	/// <summary>
	/// Same bonus table BuildOneID applies per build; any quality outside 1–5 gives 0.
	/// </summary>
	public int GetUpPoint(int invitemQuality)
	{
		var num = 0;
		switch (invitemQuality)
		{
			case 1:
				num = 0;
				break;
			case 2:
				num = 4;
				break;
			case 3:
				num = 8;
				break;
			case 4:
				num = 12;
				break;
			case 5:
				num = 12;
				break;
			default:
				break;
		}
		return num;
	}

	/// <summary>
	/// Success percent: (ATzongfen × 0.5 + itemBuild) / 1000 is subtracted from 1000, clamped to
	/// 0.01–0.8, then scaled by 100. E.g. ATzongfen 200 and itemBuild 50 give 999.85, clamped to
	/// 0.8, so the result is 80.
	/// </summary>
	public int GetSuccess(InventoryItem inv)
	{
		return ((int)(Mathf.Clamp((1000 - ((inv.ATzongfen * 0.5f + int.Parse(inv.itemBuild)) / 1000)), .01f, .8f) * 100));
	}

	public void GetBuildJiaCheng(int i)
	{
	}

	/// <summary>
	/// Fixed value per quality 1–5; any other quality gives 0.
	/// </summary>
	public int GetPointAsQuality(int qua)
	{
		var num = 0;

		switch (qua)
		{
			case 1:
				num = 100;
				break;
			case 2:
				num = 12;
				break;
			case 3:
				num = 18;
				break;
			case 4:
				num = 54;
				break;
			case 5:
				num = 102;
				break;
			default:
				break;
		}
		return num;
	}

	public void Main()
	{
	}
}
