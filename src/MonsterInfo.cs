/*
 * Fills a GameNMInfo from one database row and hands parts of it on: level, type, map ID and a
 * level offset go to MonsterStatus on this object, and for low levels the three skill IDs go to
 * MonsterSkill. The tongbuGuai path settles the team, by position on Map411, and attaches a
 * BattlefieldCityItem holding myTeam and myPosLu unless the map is excluded.
 */
using System;
using UnityEngine;
using yuan;

[Serializable]
public class MonsterInfo : MonoBehaviour
{
    public GameNMInfo monsterInfo;
    public int useALevel;

    public virtual void SetMonsterInfo(yuan.YuanMemoryDB.YuanRow rows)
    {
        // Random.Range with ints excludes the upper bound, so the level change is -1, 0 or 1 and
        // RandLevel is 0 to 9; player count defaults to 1.
        SetMonsterInfo(rows, UnityEngine.Random.Range(-1, 2), UnityEngine.Random.Range(0, 10), 1);
    }

    public virtual void SetMonsterInfo(yuan.YuanMemoryDB.YuanRow rows, int UsedLevelChange, int RandLevel, int NumPlayer)
    {
        monsterInfo = new GameNMInfo();
        monsterInfo.name = rows["NPCName"].YuanColumnText;
        // Numeric columns go through GetSKInfoInt, so an unreadable value becomes 0 instead of
        // throwing; text columns are read directly.
        monsterInfo.npcType = (NPCType)GetSKInfoInt("NPCType", 0, rows);
        monsterInfo.NPCID = rows["NPCID"].YuanColumnText;
        monsterInfo.MapID = rows["MapID"].YuanColumnText;
        monsterInfo.isTaskNPC = GetSKInfoInt("isTaskNPC", 0, rows);
        monsterInfo.npcTitle = rows["NPCTitle"].YuanColumnText;
        monsterInfo.npcTalk = rows["NPCTalk"].YuanColumnText;
        monsterInfo.monsterParent = rows["MosterParent"].YuanColumnText;
        monsterInfo.monsterParentID = rows["MosterParentID"].YuanColumnText;
        monsterInfo.monsterTitle = rows["MosterTitle"].YuanColumnText;
        monsterInfo.monsterMapID = GetSKInfoInt("MosterMapID", 0, rows);
        monsterInfo.monsterLevel = (MonsterLEVEL)GetSKInfoInt("MosterLevel", 0, rows);
        monsterInfo.monsterType = (MonsterType)GetSKInfoInt("MosterType", 0, rows);
        var info = new int[4];
        info[0] = (int)monsterInfo.monsterLevel;
        info[1] = (int)monsterInfo.monsterType;
        info[2] = monsterInfo.monsterMapID;
        // Adds the caller's change to the inspector offset, e.g. a change of -1 and useALevel 2
        // give 1.
        info[3] = UsedLevelChange + useALevel;
        ((MonsterStatus)GetComponent(typeof(MonsterStatus))).SetMonsterStatus(info, monsterInfo.name, NumPlayer, RandLevel);
        // Skills are read and sent only when the cast level is below 3; otherwise MonsterSkill is
        // never touched.
        if ((int)monsterInfo.monsterLevel < 3)
        {
            monsterInfo.monsterSkill1 = GetSKInfoInt("MosterSkill0", 0, rows);
            monsterInfo.monsterSkill2 = GetSKInfoInt("MosterSkill1", 0, rows);
            monsterInfo.monsterSkill3 = GetSKInfoInt("MosterSkill2", 0, rows);
            var skills = new int[3];
            skills[0] = monsterInfo.monsterSkill1;
            skills[1] = monsterInfo.monsterSkill2;
            skills[2] = monsterInfo.monsterSkill3;
            ((MonsterSkill)GetComponent(typeof(MonsterSkill))).ReadyMosterSkill(skills);
        }
    }

    public virtual int GetSKInfoInt(string bd, int it, yuan.YuanMemoryDB.YuanRow rows)
    {
        // Any exception, from a missing column or from parsing, returns the fallback it.
        try
        {
            var skillIDInt = UnityScript.Lang.UnityBuiltins.parseInt(rows[bd].YuanColumnText);
            return skillIDInt;
        }
        catch (Exception)
        {
            return it;
        }
    }

    public virtual void tongbuGuai(string myTeam, int myPosLu)
    {
        if (Application.loadedLevelName == "Map411")
        {
            // On Map411 the passed team is ignored: z above 200 means Blue, z of 200 or less means
            // Red.
            if (transform.position.z > 200) myTeam = "Blue";
            else myTeam = "Red";
        }
        if (Application.loadedLevelName != "Map911" && Application.loadedLevelName != "Map712" && Application.loadedLevelName != "Map713" && Application.loadedLevelName != "Map912") RPCtongbuGuai(myTeam, myPosLu);
    }

    public virtual void tongbuGuai2(string myTeam, int myPosLu)
    {
        if (Application.loadedLevelName == "Map411")
        {
            if (transform.position.z > 200) myTeam = "Blue";
            else myTeam = "Red";
        }
    }

    public virtual void RPCtongbuGuai(string myTeam, int myPosLu)
    {
        if (Application.loadedLevelName == "Map721") return;
        BattlefieldCityItem cityItem = null;
        // Each call attaches another BattlefieldCityItem rather than reusing one.
        cityItem = (BattlefieldCityItem)gameObject.AddComponent(typeof(BattlefieldCityItem));
        if (cityItem != null)
        {
            cityItem.myTeam = myTeam;
            cityItem.myPosLu = myPosLu;
        }
    }

    public virtual void Main()
    {
    }
}
