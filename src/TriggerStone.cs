using System;
using UnityEngine;

/// <summary>
/// A spot the player can work at: ore, fishing water, a battlefield flag, food, a chest, a dig.
/// Walking into its trigger hands it to the player (PlayerCollisionControl.Stone), walking out
/// sends the matching Exit message. Task spots carry the id, name and duration of their task.
/// </summary>
[Serializable]
public class TriggerStone : MonoBehaviour
{
    public ConsumablesType myType = ConsumablesType.Stone;
    public string myID = string.Empty;
    public string myName = string.Empty;
    public int myLevel = 1;
    public string isTaskID = string.Empty;
    public string isTaskName = string.Empty;
    public float isTaskSeconds = 3f;
    // Battlefield flags: the flag's own id, and who holds it ("0"/"1" or a team name, as it was set).
    public string flagID = string.Empty;
    public string myFlagID = string.Empty;
    // The key of this flag in the room's properties ("flags" + viewID).
    public int viewID;

    public virtual void Awake()
    {
        PhotonView pv = (PhotonView)GetComponent(typeof(PhotonView));
        if (pv && viewID == 0) viewID = pv.viewID;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            other.SendMessage("Stone", this, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
            other.SendMessage(ExitMessage(), SendMessageOptions.DontRequireReceiver);
    }

    private string ExitMessage()
    {
        switch (myType)
        {
            case ConsumablesType.Fish: return "ExitFish";
            case ConsumablesType.Flag: return "ExitFlag";
            case ConsumablesType.Food: return "ExitFood";
            case ConsumablesType.Box: return "ExitBox";
            case ConsumablesType.WaK: return "ExitWaK";
            default: return "ExitStone";
        }
    }

    /// <summary>Plays one of the spot's own animations (a chest opening, a flag waving).</summary>
    public virtual void PlayerAni(string clip)
    {
        if (animation && animation[clip]) animation.CrossFade(clip);
    }

    public virtual void SetFlagAsID(string id)
    {
        myFlagID = id;
    }
}
