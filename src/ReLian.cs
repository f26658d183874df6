/*
 * Reconnects a game that has dropped to Photon offline mode and puts the player back into a room.
 * The confirm handlers RealLianJie and LianYes start the lianjie coroutine, which retries the
 * connection and then picks a room by name from LoadingStr. The relian flag is shared by every
 * path: it is cleared while an attempt runs and set again when the attempt gives up or succeeds.
 * The Photon callbacks continue the flow: a failed join creates the room and retries, and the
 * first join after a disconnect reloads the current level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ReLian : MonoBehaviour
{
	/// <summary>
	/// True when no reconnect attempt is running; both start paths check and clear it, so repeated
	/// presses start only one coroutine.
	/// </summary>
	public bool relian;

	public GameObject offlinemodeobj;

	/// <summary>
	/// Static room name kept between attempts; the room-selection loops lengthen it by appending
	/// "1" whenever a room of that name is full.
	/// </summary>
	[NonSerialized]
	public static string LoadingStr;

	/// <summary>
	/// Counts connection attempts in lianjie and join-retry rounds in OnPhotonJoinRoomFailed; each
	/// gives up at three.
	/// </summary>
	public int times;

	/// <summary>
	/// Set by SetOffLineActiveAsBool, so only the first OnJoinedRoom after a disconnect takes the
	/// reload path.
	/// </summary>
	private bool isDisconnect;

	public ReLian()
	{
		relian = true;
	}

	public virtual void ButtonLianJie()
	{
		AllManage.qrStatic.ShowQueRen(gameObject, "RealLianJie", "NoChong", "messages003");
	}

	public virtual void RealLianJie()
	{
		if (PhotonNetwork.offlineMode && relian)
		{
			relian = false;
			StartCoroutine_Auto(lianjie());
		}
	}

	public virtual IEnumerator lianjie()
	{
		PlayerAI.AutoAI = false;
		times = 0;
		// Both offline flags are cleared before connecting, so PhotonNetwork opens a real
		// connection.
		PhotonNetwork.offlineMode = false;
		PhotonNetwork.offlineMode_inRoom = false;
		yield return (object)new WaitForSeconds(1f);
		// A new attempt starts only when the client is neither connected nor connecting, and the
		// wait grows with each attempt: the first three attempts are followed by waits of 2, 3 and
		// 4 seconds.
		while (times < 3 && (!PhotonNetwork.connected || PhotonNetwork.connectionState == ConnectionState.Connecting))
		{
			if (!PhotonNetwork.connected && PhotonNetwork.connectionState != ConnectionState.Connecting)
			{
				times++;
				string txtServerIP = PlayerPrefs.GetString("InAppServerIP", "203.0.113.10:5055");
				string charIP = ":";
				char[] charArray = charIP.ToCharArray();
				// Only the host part before ':' is kept; the port passed to Connect is always the
				// fixed value below.
				var IP = txtServerIP.Split(charArray)[0];
				int post = 5055;
				PhotonNetwork.Connect(IP, post, "Master", "1.0");
				AllManage.tsStatic.ShowBlue("tips098");
			}
			yield return (object)new WaitForSeconds(1 + times);
		}
		// If the client is still offline after three attempts, it returns to offline mode and
		// allows another try.
		if (!PhotonNetwork.connected)
		{
			PhotonNetwork.offlineMode = true;
			PhotonNetwork.offlineMode_inRoom = true;
			relian = true;
			AllManage.tsStatic.ShowBlue("tips099");
			yield break;
		}
		PhotonNetwork.DoClearYuanList();
		bool boolplus = false;
		// Example: if "A" and "A1" are both full and "A11" is not listed, the inner loop appends
		// "1" on each scan, yielding a frame between scans, and then joins "A11".
		RoomInfo[] array = PhotonNetwork.GetRoomList();
		int num = 0;
		int length = array.Length;
		while (num < length)
		{
			if (array[num].name == LoadingStr)
			{
				boolplus = true;
				if (array[num].playerCount >= BtnGameManager.roomPlayerNum)
				{
					LoadingStr = RuntimeServices.op_Addition(LoadingStr, "1");
					boolplus = false;
					while (!boolplus)
					{
						bool yesHaveNoom = false;
						RoomInfo[] array2 = PhotonNetwork.GetRoomList();
						int num2 = 0;
						int length2 = array2.Length;
						while (num2 < length2)
						{
							if (array2[num2].name == LoadingStr)
							{
								yesHaveNoom = true;
								if (array2[num2].playerCount >= BtnGameManager.roomPlayerNum)
								{
									LoadingStr = RuntimeServices.op_Addition(LoadingStr, "1");
								}
								else
								{
									boolplus = true;
								}
							}
							num2++;
						}
						if (!yesHaveNoom)
						{
							boolplus = true;
						}
						yield return null;
					}
					PhotonNetwork.JoinRoom(LoadingStr, true);
				}
				else
				{
					PhotonNetwork.JoinRoom(LoadingStr, true);
				}
			}
			num++;
		}
		// If no listed room has that name, the join is still tried by name; a failure arrives in
		// OnPhotonJoinRoomFailed.
		if (!boolplus)
		{
			PhotonNetwork.JoinRoom(LoadingStr, true);
		}
	}

	public virtual void NoChong()
	{
	}

	public virtual void OnDisconnectedFromPhoton()
	{
		AllManage.tsStatic.ShowBlue("tips099");
		relian = true;
	}

	public virtual IEnumerator OnPhotonJoinRoomFailed()
	{
		Debug.Log((object)"JoinRoom Failed from Photon.");
		// Creates the room with five more slots than roomPlayerNum, then repeats the selection
		// only while an attempt is still running.
		PhotonNetwork.CreateRoom(LoadingStr, true, true, BtnGameManager.roomPlayerNum + 5);
		yield return (object)new WaitForSeconds(2.5f);
		if (!relian)
		{
			PhotonNetwork.DoClearYuanList();
			bool boolplus = false;
			RoomInfo[] array = PhotonNetwork.GetRoomList();
			int num = 0;
			int length = array.Length;
			while (num < length)
			{
				if (array[num].name == LoadingStr)
				{
					boolplus = true;
					if (array[num].playerCount >= BtnGameManager.roomPlayerNum)
					{
						LoadingStr = RuntimeServices.op_Addition(LoadingStr, "1");
						boolplus = false;
						while (!boolplus)
						{
							bool yesHaveNoom = false;
							RoomInfo[] array2 = PhotonNetwork.GetRoomList();
							int num2 = 0;
							int length2 = array2.Length;
							while (num2 < length2)
							{
								if (array2[num2].name == LoadingStr)
								{
									yesHaveNoom = true;
									if (array2[num2].playerCount >= BtnGameManager.roomPlayerNum)
									{
										LoadingStr = RuntimeServices.op_Addition(LoadingStr, "1");
									}
									else
									{
										boolplus = true;
									}
								}
								num2++;
							}
							if (!yesHaveNoom)
							{
								boolplus = true;
							}
							yield return null;
						}
						PhotonNetwork.JoinRoom(LoadingStr, true);
					}
					else
					{
						PhotonNetwork.JoinRoom(LoadingStr, true);
					}
				}
				num++;
			}
			if (!boolplus)
			{
				PhotonNetwork.JoinRoom(LoadingStr, true);
			}
			yield return (object)new WaitForSeconds(2);
			// Each failed round counts toward the same limit of three used by lianjie, and the
			// third failure falls back to offline mode.
			times++;
			if (times >= 3)
			{
				PhotonNetwork.offlineMode = true;
				PhotonNetwork.offlineMode_inRoom = true;
				relian = true;
				AllManage.tsStatic.ShowBlue("tips099");
			}
		}
	}

	public virtual IEnumerator OnJoinedRoom()
	{
		// Rejoins that do not follow a disconnect are ignored.
		if (isDisconnect)
		{
			isDisconnect = false;
			if (UIControl.mapType == MapType.zhucheng)
			{
				if ((bool)PlayerStatus.MainCharacter)
				{
					// In the main city, the level, player name and position are stored in
					// GameManager before the level is reloaded through the "Loading 1" scene.
					GameManager.reLevel = Application.loadedLevelName;
					GameManager.rePlayerName = InventoryControl.yt.Rows[0]["PlayerName"].YuanColumnText;
					GameManager.rePosition = PlayerStatus.MainCharacter.transform.position;
				}
				relian = true;
				AllManage.tsStatic.ShowBlue("tips100");
				AllManage.dungclStatic.readedRoomSP = false;
				alljoy.DontJump = true;
				yield return null;
				Loading.Level = Application.loadedLevelName;
				InRoom.isMessageQueueRunning = false;
				StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
				if ((UnityEngine.Object)AllResources.ar != (UnityEngine.Object)null)
				{
					StartCoroutine_Auto(AllResources.ar.LoadGUI(gameObject));
				}
				PhotonNetwork.LoadLevel(Application.loadedLevelName);
			}
			else
			{
				StartCoroutine_Auto(AllManage.UICLStatic.nowYesReturn());
			}
		}
	}

	public virtual void OnReceivedRoomListUpdate()
	{
	}

	public virtual void OnJoinedLobby()
	{
		PhotonNetwork.autoCleanUpPlayerObjects = true;
	}

	public virtual void SetOffLineActiveAsBool(bool @bool)
	{
		isDisconnect = true;
		// On the arena map type and on "Map200", no reconnect is offered; the disconnect goes to
		// DisconnectZhanChang instead.
		if (UIControl.mapType != MapType.jingjichang && Application.loadedLevelName != "Map200")
		{
			AllManage.qrStatic.ShowQueRen(gameObject, "LianYes", "LianNo", "messages003");
		}
		else
		{
			AllManage.UICLStatic.DisconnectZhanChang();
		}
	}

	public virtual void LianYes()
	{
		if (PhotonNetwork.offlineMode && relian)
		{
			relian = false;
			StartCoroutine_Auto(lianjie());
		}
	}

	public virtual IEnumerator LianNo()
	{
		// Declining sets the login level as the next target and leaves the room state behind by
		// loading through "Loading 1".
		Loading.Level = "Login-1";
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		AllManage.UICLStatic.RemoveAllTeam();
		alljoy.DontJump = true;
		InRoom.isMessageQueueRunning = false;
		yield return null;
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	public virtual void Main()
	{
	}
}
