using System;
using UnityEngine;

/// <summary>
/// One active skill as ActiveSkill holds it: its table row (names, branches, effects, movement and
/// timing types, per-level attributes) and its live values (level, damage, cost, cooldown).
/// BranchProperty entries pack a buff as "?BBVVVTT": buff id at 1-2, value at 3-5, time at 6-7.
/// </summary>
[Serializable]
public class Skillclass
{
    public int ID;
    public string name = string.Empty;
    public string explain = string.Empty;
    public int level;
    public int maxLevel;
    public bool aGet;
    public string Branch0name = string.Empty;
    public string Branch1name = string.Empty;
    public string Branch2name = string.Empty;
    public string Branch0 = string.Empty;
    public string Branch1 = string.Empty;
    public string Branch2 = string.Empty;
    public string[] BranchProperty = new string[3];
    public string levelattributeStr = string.Empty;
    public string[] levelattribute = new string[0];
    public SkillObjectMoveType ObjectMoveType;
    public SkillMoveType CSMoveType;
    public SkillObjectSpawnType ObjectSpawnType;
    public SkillTimeType TimeType;
    public Damagestype Damagetype;
    public int starteffect;
    public int mideffect;
    public int endeffect;
    public AnimationClip animation;
    public GameObject fxobject;
    public AudioClip skillsound;
    public int Damage;
    public int Hatred;
    // Mana cost: two digits of percentage of the maximum mana, then three of flat mana.
    public string cost = "00000";
    public int manajia;
    public int buffID;
    public int buffvalue;
    public int bufftime;
    public float CDtime;
    public float cdstime = -300f;
    public float size;
    public float objlife;
    public float rehitime;
}
