/*
 * Spawns one monster at a spawn point after a server round trip. Start waits two seconds and, if a
 * guild level is set, calls CallMonsterGuildLevel. That method reads row "322" from a table, works
 * out HP with MonsterSpawn.GetMonsterHP, and sends a request that carries the spawn point ID and a
 * comma-joined string. When OnMonsterSpawnPointHitted receives its data, it creates the monster,
 * sets its status and clears pp, so later calls send nothing.
 */
using yuan;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BodyguardSpawn : MonoBehaviour
{
	public SpawnPointNetView SPNetView;
	
	public GameObject MonsterPrefab;
	
	/// <summary>
	/// Gate for both request methods; it stays true until a monster has been created.
	/// </summary>
	private bool pp = true;
	
	private GameObject currentEnemy;
	
	private PhotonView photonView;
	
	private int monsterType = 1;
	
	private int monsterMapID = 1;
	
	private int monsterLevel = 20;
	
	public string monstername = string.Empty;
	
	private yuan.YuanMemoryDB.YuanRow rows1;
	
	public virtual void Awake()
	{
		if (SPNetView == null)
		{
			SPNetView = (SpawnPointNetView)GetComponent(typeof(SpawnPointNetView));
		}
		if (photonView == null)
		{
			photonView = (PhotonView)GetComponent(typeof(PhotonView));
		}
	}
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(2f);
		if (UIControl.GuildLevel != -1)
		{
			CallMonsterGuildLevel();
		}
	}
	
	public virtual void CallMonster()
	{
		if (pp)
		{
			if (MonsterPrefab != null)
			{
				rows1 = AllManage.dungclStatic.GetNMRowAsID("322");
				// The integer Random.Range excludes its maximum, so lv is -1, 0 or 1.
				int lv = UnityEngine.Random.Range(-1, 1 + 1);
				int ran = UnityEngine.Random.Range(0, 9 + 1);
				int hp = MonsterSpawn.GetMonsterHP(GetSKInfoInt("MosterLevel", 0, rows1), GetSKInfoInt("MosterType", 0, rows1), 1, lv);
				// Joins lv, ran and the constant 1 with commas; for example lv -1 and ran 4 give
				// "-1,4,1".
				string imlist = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, (object)lv), ","), (object)ran), ","), (object)1);
				MonsterServerRequest.RequestPlayerEnterMonsterSpawnArea(SPNetView.CurrentSpawnPointID, -1, hp, imlist);
			}
		}
	}
	
	public virtual void CallMonsterGuildLevel()
	{
		if (pp)
		{
			if (MonsterPrefab != null)
			{
				rows1 = AllManage.dungclStatic.GetNMRowAsID("322");
				// Level scales by ten; guild level 3 gives lv 30.
				int lv = UIControl.GuildLevel * 10;
				int ran = UnityEngine.Random.Range(0, 9 + 1);
				int hp = MonsterSpawn.GetMonsterHP(GetSKInfoInt("MosterLevel", 0, rows1), GetSKInfoInt("MosterType", 0, rows1), 1, lv);
				string imlist = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, (object)lv), ","), (object)ran), ","), (object)1);
				MonsterServerRequest.RequestPlayerEnterMonsterSpawnArea(SPNetView.CurrentSpawnPointID, -1, hp, imlist);
			}
		}
	}
	
	/// <summary>
	/// Reads column bd of the row and parses it to an int; if the lookup or the parse throws, the
	/// fallback it is returned instead.
	/// </summary>
	public virtual int GetSKInfoInt(string bd, int it, yuan.YuanMemoryDB.YuanRow rows)
	{
		int index = 0;
		try
		{
			index = UnityBuiltins.parseInt(rows[bd].YuanColumnText);
			return index;
		}
		catch (Exception)
		{
			return it;
		}
	}
	
	public virtual void OnMonsterSpawnPointHitted(string[] Data)
	{
		// Data needs at least four entries, and Data[3] needs at least three comma-separated
		// integers, or a parse or index exception is thrown.
		int spawnPointID = int.Parse(Data[0]);
		int group = int.Parse(Data[1]);
		int instanceID = int.Parse(Data[2]);
		string[] imlist = Data[3].Split(",".ToCharArray());
		int lv = int.Parse(imlist[0]);
		int hp = int.Parse(imlist[1]);
		int ran = int.Parse(imlist[2]);
		monsterLevel = UIControl.GuildLevel * 10;
		currentEnemy = MonsterHandler.CreateMonster(MonsterPrefab, ((Component)this).transform.position, Quaternion.identity, spawnPointID);
		// Random yaw from -90 to 89 degrees, because the integer Range excludes 90.
		currentEnemy.transform.eulerAngles = new Vector3(0f, (float)UnityEngine.Random.Range(-90, 90), 0f);
		int[] stats = new int[4] { 2, monsterType, monsterMapID, monsterLevel };
		((MonsterStatus)currentEnemy.GetComponent(typeof(MonsterStatus))).SetMonsterStatus(stats, monstername, 1, hp);
		pp = false;
	}
	
	public virtual void Main()
	{
	}
}
