/*
 * Passes pickup, exit and interrupt events raised on a player object to the shared UI control, and
 * the next-map event to the dungeon control. Each event is forwarded only when PlayerUtil.isMine
 * accepts the instanceID of the PlayerStatus on the same object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerCollisionControl : XmlControl
{
    /// <summary>
    /// Replaces the inherited Start coroutine with one that ends at once, so none of the base
    /// startup steps run here.
    /// </summary>
    public override IEnumerator Start()
    {
        yield break;
    }

    public virtual void Stone(TriggerStone ts)
    {
		// PlayerStatus must sit on the same object; the component is looked up again on every
		// call.
		if (PlayerUtil.isMine( ((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID) ) AllManage.UICLStatic.FindOreStone(ts);
    }

    public virtual void ExitStone()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.ExitOreStone();
    }

    public virtual void ExitFish()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.ExitFish();
    }

    public virtual void ExitFlag()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.ExitFlag();
    }

    public virtual void ExitFood()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.ExitFood();
    }

    public virtual void ExitBox()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.ExitBox();
    }

    public virtual void ExitWaK()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.ExitWaK();
    }

    public virtual void DaDuan()
    {
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.UICLStatic.BeiDaDuan();
    }
    public virtual void MapNext()
    {
        // Unlike the other handlers, this one goes to the dungeon control to load the next map.
        if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) AllManage.dungclStatic.DungeonNextLoad();
    }
}
