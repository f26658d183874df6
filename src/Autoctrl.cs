/*
 * Switches the player between manual control and nav-mesh path following, driven by the shared
 * static Wayfinding flag. Update watches that flag and, through the aa latch, applies each switch
 * only once: it toggles the agent, the locomotion component, the third-person animation and the
 * auto-move indicator. The UdateAgentTargets coroutine sets a destination and arms the @bool
 * arrival check. Update then polls that check until the player is close, stops pathing and
 * triggers an NPC talk.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Autoctrl : MonoBehaviour
{
    [NonSerialized]
    public static bool Wayfinding;
    /// <summary>
    /// True while the manual-control state is in place; Update clears it when entering pathing and
    /// sets it when leaving, so each transition runs once.
    /// </summary>
    private bool aa;
    private NavMeshAgent agent;
    private agentLocomotion agentmotion;
    private ThirdPersonController Controller;
    private ThirdPersonPlayerAnimation TAnimation;
    private Vector3 copyPos;
    public float ptime;
    public bool @bool;
    public Vector3 pos;

    public Autoctrl()
    {
        aa = true;
        pos = new Vector3(0f, 0f, 0f);
    }

    static Autoctrl()
    {
    }

    public virtual IEnumerator Start()
    {
        agent = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
        agentmotion = (agentLocomotion)GetComponent(typeof(agentLocomotion));
        Controller = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
        TAnimation = (ThirdPersonPlayerAnimation)GetComponent(typeof(ThirdPersonPlayerAnimation));
        // Pathing starts off; aa stays true for one second, then drops so Update reapplies the
        // manual state.
        agent.enabled = false;
        agentmotion.enabled = false;
        AllManage.tsStatic.closeAutoMove();
        yield return new WaitForSeconds(1f);
        aa = false;
    }

    public virtual void Update()
    {
        if (Wayfinding && aa)
        {
            TAnimation.enabled = false;
            agent.enabled = true;
            agentmotion.enabled = true;
            if (!PlayerAI.AutoAI)
                AllManage.tsStatic.showAutoMove();
            aa = false;
        }
        if (!Wayfinding && !aa)
        {
            agent.enabled = false;
            agentmotion.enabled = false;
            AllManage.tsStatic.closeAutoMove();
            TAnimation.enabled = true;
            aa = true;
        }
        // Arrival is polled at most every 0.5 seconds while @bool is set.
        if (@bool && Time.time > ptime)
        {
            ptime = Time.time + 0.5f;
            try
            {
                copyPos = transform.position;
                // Height is ignored: with the player at (0,5,0) and pos (2,0,1), the copy is
                // (0,0,0) and the distance is about 2.24, below 3, so the player counts as
                // arrived.
                copyPos.y = pos.y;
                if (Vector3.Distance(copyPos, pos) < 3)
                {
                    @bool = false;
                    agent.enabled = false;
                    agentmotion.enabled = false;
                    AllManage.UICLStatic.OneNPCTalkNoClick();
                    AllManage.tsStatic.closeAutoMove();
                    TAnimation.enabled = true;
                    aa = true;
                    // Clearing Wayfinding here is paired with aa = true, so Update does not run
                    // the exit branch again.
                    Wayfinding = false;
                }
            }
            catch (Exception)
            {
            }
        }
    }

    public virtual void DaoDa()
    {
    }

    public virtual IEnumerator UdateAgentTargets(Vector3 targetPosition)
    {
        // Nothing happens when the target is within 1E-05 squared distance of the player, or when
        // alljoy.h or alljoy.v is nonzero.
        if ((targetPosition - transform.position).sqrMagnitude < 1E-05f || alljoy.h != 0 || alljoy.v != 0)
            yield break;
        // Disarmed before the frame wait so Update does not test arrival against the new pos
        // early.
        @bool = false;
        pos = targetPosition;
        Wayfinding = true;
        SendMessage("DaDuan", SendMessageOptions.DontRequireReceiver);
        // Waits one frame after DaDuan before configuring the agent.
        yield return null;
        if (agent)
        {
            if (AllManage.psStatic.ridemod)
                Controller.Movespeed = AllResources.ar.rideSpeedMove[AllManage.psStatic.rideQuality];
            else
                Controller.Movespeed = 1f;
            Controller.Buffspeed = 1f;
            // Buffspeed is reset to 1, so the agent speed is the mount or walk speed times
            // GetStarspeed().
            agent.speed = Controller.Movespeed * AllManage.pAIStatic.GetStarspeed() * Controller.Buffspeed;
            agent.enabled = true;
            agentmotion.enabled = true;
            if (!PlayerAI.AutoAI)
                AllManage.tsStatic.showAutoMove();
            agent.SetDestination(targetPosition);
            StartCoroutine(agentmotion.Findway());
        }
        // Armed even when no agent exists.
        @bool = true;
    }

    public virtual IEnumerator UdateAgentTargetsNoTs(Vector3 targetPosition)
    {
        if ((targetPosition - transform.position).sqrMagnitude >= 1E-05f)
        {
            Wayfinding = true;
            yield return null;
            if (agent)
            {
                if (AllManage.psStatic.ridemod)
                    Controller.Movespeed = AllResources.ar.rideSpeedMove[AllManage.psStatic.rideQuality];
                else
                    Controller.Movespeed = 1f;
                Controller.Buffspeed = 1f;
                agent.speed = Controller.Movespeed * AllManage.pAIStatic.GetStarspeed() * Controller.Buffspeed;
                agent.enabled = true;
                agentmotion.enabled = true;
                if (!PlayerAI.AutoAI)
                    AllManage.tsStatic.showAutoMove();
                agent.SetDestination(targetPosition);
                StartCoroutine(agentmotion.Findway());
            }
        }
    }

    public virtual void Main()
    {
    }
}
