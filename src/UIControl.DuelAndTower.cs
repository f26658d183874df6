/*
 * Coroutines that run a duel's countdown and round endings, send the player to another scene
 * through "Loading 1", and drive the tower. The countdown retags the target as an enemy and spawns
 * objStone, and StartNewRound or Victory later undo the tags and move that same objStone away. The
 * scene-changing coroutines share one sequence: they set Loading.Level, Loading.nandu and
 * DungeonControl.NowMapLevel, then call SetPhotonMasterClient and set alljoy.DontJump. After that
 * they leave the Photon room, stop the message queue and load the loading scene. The tower
 * coroutines spawn monsters for towerNum and open the tower panel once TrapTower.instance exists.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

public partial class UIControl : Song {
	/// <summary>
	/// Shows TextThree, TextTwo, TextOne and TextZero for one second each, four seconds in total,
	/// before the target found by instanceID is made hostile.
	/// </summary>
	public IEnumerator createJinxinText(int instanceID) {
		TextThree.SetActive(true);
		yield return new WaitForSeconds(1f);
		TextThree.SetActive(false);
		TextTwo.SetActive(true);
		yield return new WaitForSeconds(1f);
		TextThree.SetActive(false);
		TextTwo.SetActive(false);
		TextOne.SetActive(true);
		yield return new WaitForSeconds(1f);
		TextThree.SetActive(false);
		TextTwo.SetActive(false);
		TextOne.SetActive(false);
		TextZero.SetActive(true);
		yield return new WaitForSeconds(1f);
		TextThree.SetActive(false);
		TextTwo.SetActive(false);
		TextOne.SetActive(false);
		TextZero.SetActive(false);
		GameObject boss = ObjectAccessor.getAOIObject(instanceID);
		// Tagging the target Enemy and passing "Player" to its SetEnemytag makes both sides
		// hostile, and the round-end coroutines reverse both.
		boss.tag = "Enemy";
		boss.SendMessage("SetEnemytag", "Player", SendMessageOptions.DontRequireReceiver);
		Vector3 myPos = PlayerStatus.MainCharacter.position;
		Vector3 bossPos = boss.transform.position;
		// Midpoint on X and Z at a fixed height of 2, so a player at (0,0,0) and a target at
		// (10,0,4) give (5,2,2), and the start point is (5,12,2).
		Vector3 endpos_ = new Vector3((bossPos.x + myPos.x) / 2f, 2f, (bossPos.z + myPos.z) / 2f);
		Vector3 startpos_ = endpos_ + new Vector3(0f, 10f, 0f);
		// Kept in a field so StartNewRound and Victory can move this instance later.
		objStone = (GameObject)Instantiate(Resources.Load("Stone - Flags1", typeof(GameObject)));
		objStone.SetActive(true);
		// Started as a separate coroutine, so this countdown ends while the flag coroutine keeps
		// running.
		StartCoroutine_Auto(FlagDown(startpos_, endpos_));
	}

	/// <summary>
	/// Ends a round by reversing the countdown's tags, requesting an HP reset, clearing qiuai.objs
	/// and clearing buffs on both sides; it differs from Victory only in calling show45 instead of
	/// show46.
	/// </summary>
	public IEnumerator StartNewRound(int instanceID) {
		GameObject boss = ObjectAccessor.getAOIObject(instanceID);
		boss.tag = "Player";
		boss.SendMessage("SetEnemytag", "Enemy", SendMessageOptions.DontRequireReceiver);
		ServerRequest.requestResetHp();
		qiuai.objs = null;
		StartCoroutine_Auto(AllManage.UIALLPCStatic.show45());
		boss.SendMessage("ClearBuff", SendMessageOptions.DontRequireReceiver);
		PlayerStatus.MainCharacter.SendMessage("ClearBuff", SendMessageOptions.DontRequireReceiver);
		// After three seconds show0 runs and objStone is moved to (999,999,999) rather than
		// destroyed.
		yield return new WaitForSeconds(3f);
		StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
		objStone.transform.position = new Vector3(999f, 999f, 999f);
	}

	/// <summary>
	/// Same steps as StartNewRound, but it shows show46 before show0.
	/// </summary>
	public IEnumerator Victory(int instanceID) {
		GameObject boss = ObjectAccessor.getAOIObject(instanceID);
		boss.tag = "Player";
		boss.SendMessage("SetEnemytag", "Enemy", SendMessageOptions.DontRequireReceiver);
		ServerRequest.requestResetHp();
		qiuai.objs = null;
		StartCoroutine_Auto(AllManage.UIALLPCStatic.show46());
		boss.SendMessage("ClearBuff", SendMessageOptions.DontRequireReceiver);
		PlayerStatus.MainCharacter.SendMessage("ClearBuff", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(3f);
		StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
		objStone.transform.position = new Vector3(999f, 999f, 999f);
	}

	public IEnumerator TeamHeadGoMap() {
		if (!string.IsNullOrEmpty(UIControl.TeamHeadYesOKmapid)) {
			// The id is read by position: characters 0 to 2 name the scene and character 4 is the
			// nandu, so "12302" loads "Map123" at level 2, and the id needs at least five
			// characters.
			Loading.Level = "Map" + UIControl.TeamHeadYesOKmapid.Substring(0, 3);
			Loading.nandu = UIControl.TeamHeadYesOKmapid.Substring(4, 1);
			DungeonControl.NowMapLevel = UnityBuiltins.parseInt(UIControl.TeamHeadYesOKmapid.Substring(4, 1));
			// ReLevel is recorded only when leaving a zhucheng map, so leaving any other map keeps
			// the earlier value.
			if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
			alljoy.DontJump = true;
			yield return null;
			// DontJump is set on each of two consecutive frames before the room is left.
			alljoy.DontJump = true;
			yield return null;
			PhotonNetwork.LeaveRoom();
			InRoom.isMessageQueueRunning = false;
			StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		}
	}

	/// <summary>
	/// Same sequence and id layout as TeamHeadGoMap, driven by tempTeamPlayerGoMapID and run only
	/// when that id is not the empty string.
	/// </summary>
	public IEnumerator TeamPlayerGoMap() {
		if (UIControl.tempTeamPlayerGoMapID != string.Empty) {
			Loading.Level = "Map" + UIControl.tempTeamPlayerGoMapID.Substring(0, 3);
			Loading.nandu = UIControl.tempTeamPlayerGoMapID.Substring(4, 1);
			DungeonControl.NowMapLevel = UnityBuiltins.parseInt(UIControl.tempTeamPlayerGoMapID.Substring(4, 1));
			if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
			InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
			alljoy.DontJump = true;
			yield return null;
			alljoy.DontJump = true;
			yield return null;
			PhotonNetwork.LeaveRoom();
			InRoom.isMessageQueueRunning = false;
			StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
		}
	}

	/// <summary>
	/// Reloads the current scene through the loading scene after storing the channel, with nandu
	/// fixed at "1".
	/// </summary>
	public IEnumerator ChangeChannal(int channel) {
		UIControl.nowSelectChannel = channel;
		Loading.Level = Application.loadedLevelName;
		Loading.nandu = "1";
		DungeonControl.NowMapLevel = 1;
		if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		alljoy.DontJump = true;
		yield return null;
		alljoy.DontJump = true;
		yield return null;
		PhotonNetwork.LeaveRoom();
		InRoom.isMessageQueueRunning = false;
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	public IEnumerator GotoTowerMap(int[] towerInfo) {
		int nandu = 0;
		// towerInfo needs at least two entries, so {5, 3} sets towerNum to 5 and loads "Map721" at
		// nandu "3".
		UIControl.towerNum = towerInfo[0];
		nandu = towerInfo[1];
		Loading.Level = "Map721";
		Loading.nandu = nandu.ToString();
		DungeonControl.NowMapLevel = nandu;
		if (UIControl.mapType == MapType.zhucheng) DungeonControl.ReLevel = Application.loadedLevelName;
		InRoom.GetInRoomInstantiate().SetPhotonMasterClient();
		alljoy.DontJump = true;
		yield return null;
		// Unlike the other scene changes, this yields only one frame and stops the message queue
		// before leaving the room.
		InRoom.isMessageQueueRunning = false;
		PhotonNetwork.LeaveRoom();
		StartCoroutine_Auto(AllResources.ar.AllLoadLevel("Loading 1"));
	}

	public IEnumerator tell(int num) { 
		PlayerStatus.MainCharacter.position = StartPoint.position;
		// Before any monsters spawn, the player is placed at StartPoint and effect 166 is played
		// on them.
		PlayerStatus.MainCharacter.SendMessage("PlayEffect", 166, SendMessageOptions.DontRequireReceiver);
		UIControl.towerNum = num;
		AllManage.dungclStatic.SetTowerMonsters(UIControl.towerNum);
		yield return null;
		// The scene search runs only while MonsterSp is null or empty, and its result is then
		// cached for later calls.
		if (MonsterSp == null || MonsterSp.Length == 0) {
			MonsterSp = (MonsterSpawn[])FindObjectsOfType(typeof(MonsterSpawn));
		}
		
		int i = 0;
		MonsterSpawn[] spawns = MonsterSp;
		int count = spawns.Length;
		while (i < count) {
			MonsterSpawn sp = spawns[i];
			sp.SetClear(true);
			// Every spawn is cleared, but only those whose GetRow1 returns true call monsters for
			// this towerNum.
			if (sp.GetRow1()) {
				StartCoroutine_Auto(sp.CallMonster(UIControl.towerNum));
			}
			i++;
		}
	}

	public IEnumerator showtower() {
		if (TrapTower.instance) {
			TrapTower.instance.OpenTowerPanel(true);
		} else {
			// ShowTowerPanel is expected to bring TrapTower.instance into existence, and the loop
			// waits one frame at a time with no limit until it does.
			ShowTowerPanel();
			while (!TrapTower.instance) {
				yield return null;
			}
			TrapTower.instance.OpenTowerPanel(true);
		}
	}

	public IEnumerator showtowerFail() {
		if (TrapTower.instance) {
			TrapTower.instance.OpenTowerPanel(false);
		} else {
			ShowTowerPanel();
			while (!TrapTower.instance) {
				yield return null;
			}
			TrapTower.instance.OpenTowerPanel(false);
		}
		// The server is told of the failure only after the panel has been opened.
		ServerRequest.requestTowerFailed();
	}
}
