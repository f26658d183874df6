using System;
using UnityEngine;

/// <summary>
/// A monster's identity on the game server: the MonsterID that the server's decisions, damage and
/// removal messages name (MonsterHandler finds the monster by it), and for summoned skulls and pets
/// the instance ID of whoever summoned them.
/// </summary>
[Serializable]
public class MonsterNetView : MonoBehaviour
{
    public int MonsterID;
    public int SummonerID;
}
