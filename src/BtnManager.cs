using System;
using System.Collections;
using CompilerGenerated;
using UnityEngine;
using yuan.YuanMemoryDB;

/// <summary>
/// The login screen's manager: signs the account in through YuanUnityPhoton (the server hands
/// back the pass ID and the characters), fills the character buttons of the selection grid, and
/// connects InRoom to the game server, retrying with a time-out, before a request is sent.
/// </summary>
[Serializable]
public class BtnManager : MonoBehaviour
{
	/// <summary>One connection attempt; the int is how many seconds it may wait.</summary>
	public delegate IEnumerator ActionCon(int i);

	[NonSerialized] public static BtnManager my;
	[NonSerialized] public static string passID = string.Empty;

	public string userID = string.Empty;
	public string password = string.Empty;
	public SongSelect songSelect;
	public Warnings war;
	public UILabel[] btnLabels;

	public virtual void Awake()
	{
		my = this;
	}

	/// <summary>Signs in at once when the screen holds an account (the saved one by default).</summary>
	public virtual void Start()
	{
		// Back from a map (its leave paused the queue): the login screen's requests are answered again.
		InRoom.isMessageQueueRunning = true;
		if (userID == string.Empty) userID = PlayerPrefs.GetString("NumTitleS1", string.Empty);
		if (userID != string.Empty && password != string.Empty) BtnLogin();
	}

	public virtual void BtnLogin()
	{
		StartCoroutine(Login());
	}

	/// <summary>Connects, signs in and fills the character buttons; a refusal shows a warning.</summary>
	public virtual IEnumerator Login()
	{
		YuanUnityPhotonInstantiate yup = YuanUnityPhoton.GetYuanUnityPhotonInstantiate();
		yup.Connect();
		float end = Time.time + 15;
		while (!yup.ServerConnected && Time.time < end) yield return null;
		if (!yup.ServerConnected)
		{
			ShowWarning("No answer from the server");
			yield break;
		}
		yup.Login(userID, password);
		end = Time.time + 15;
		while (yup.ytPlayers.IsUpdate && Time.time < end) yield return null;
		if (yup.ytPlayers.IsUpdate || yup.passID == string.Empty)
		{
			ShowWarning("Sign-in refused");
			yield break;
		}
		passID = yup.passID;
		PlayerPrefs.SetString("NumTitleS1", userID);
		FillPlayers(yup.ytPlayers);
	}

	/// <summary>One checked button per character under the selection grid, the first one on.</summary>
	public virtual void FillPlayers(YuanTable players)
	{
		if (!songSelect) songSelect = (SongSelect)FindObjectOfType(typeof(SongSelect));
		if (!songSelect) return;
		songSelect.GetYT(players);
		Transform grid = songSelect.playerListGrid;
		foreach (BtnPlayer old in grid.GetComponentsInChildren<BtnPlayer>()) Destroy(old.gameObject);
		for (int i = 0; i < players.Rows.Count; i++)
		{
			YuanRow row = players.Rows[i];
			GameObject go = new GameObject(row["PlayerName"].YuanColumnText);
			go.transform.parent = grid;
			UIToggle toggle = (UIToggle)go.AddComponent(typeof(UIToggle));
			toggle.group = 1;
			BtnPlayer btn = (BtnPlayer)go.AddComponent(typeof(BtnPlayer));
			btn.yuanRow = row;
			btn.btnType = BtnPlayer.BtnType.Check;
			toggle.value = i == 0;
		}
	}

	public virtual void ShowWarning(string text)
	{
		Debug.Log("BtnManager: " + text);
		if (war && war.warningAllEnter) war.warningAllEnter.Show(string.Empty, text);
	}

	/// <summary>Connects InRoom to the game server, waiting at most the given seconds.</summary>
	public virtual IEnumerator ConnectInRoom(int seconds)
	{
		InRoom room = InRoom.GetInRoomInstantiate();
		room.Connect();
		float end = Time.time + seconds;
		while (!room.ServerConnected && Time.time < end) yield return null;
	}

	public virtual void RunBeginTimeOut(int timeOut, int times, CoroutineFunc connect, Action request, Action fail)
	{
		StartCoroutine(BeginTimeOut(timeOut, times, ActionAdapter.Adapt(connect), request, fail));
	}

	/// <summary>Tries to connect up to times times, then sends the request; when no try succeeds
	/// fail runs (or a warning shows).</summary>
	public virtual IEnumerator BeginTimeOut(int timeOut, int times, ActionCon connect, Action request, Action fail)
	{
		for (int i = 0; i < times; i++)
		{
			yield return StartCoroutine(connect(timeOut));
			if (InRoom.GetInRoomInstantiate().ServerConnected)
			{
				request();
				yield break;
			}
		}
		if (fail != null) fail();
		else ShowWarning("No answer from the server");
	}

	/// <summary>Sizes the buttons' labels for the language just chosen.</summary>
	public virtual void SelectBtnSize()
	{
		if (btnLabels == null) return;
		foreach (UILabel lbl in btnLabels)
			if (lbl) lbl.MakePixelPerfect();
	}
}
