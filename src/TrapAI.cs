/*
 * Animates a trap when a collider tagged Player or Enemy stays in its trigger. OnTriggerStay runs
 * one cycle: it raises the trap through TripComOn(true), waits three seconds, lowers it through
 * TripComOn(false), and then blocks retriggering for two more seconds. TripBoolTrue and
 * TripBoolFalse pick motions by myTripType and start TripMove coroutines on tweenDiCI. The spike
 * type rises in two stages and later drops back. The spear type thrusts out, has the master client
 * spawn network projectiles, and retracts. The shared TMtimes counter makes each new TripMove stop
 * any earlier one still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TrapAI : MonoBehaviour
{
    public GameObject tweenDiCI; // 地刺动画
    public TrapType myTripType;
    public string myTripObjName = string.Empty;
    /// <summary>
    /// Stays true for the whole three-second cycle, so repeated stay events cannot start
    /// overlapping cycles.
    /// </summary>
    private bool triggerStart = false;
    /// <summary>
    /// Earliest Time.time at which a new cycle may begin.
    /// </summary>
    private float ptime = 0;
    /// <summary>
    /// True while the trap is out; OnTriggerStay ignores contacts during that time.
    /// </summary>
    private bool isTrip = false;
    private GameObject cc;
    /// <summary>
    /// Ticket counter bumped by every TripMove; a running move ends once its ticket no longer
    /// matches.
    /// </summary>
    private int TMtimes = 0;
    public virtual void Start()
    {
    }

    public virtual IEnumerator OnTriggerStay(Collider Other)
    {
        if (Time.time > ptime && !isTrip)
        {
            if (Other.tag == "Player" || Other.tag == "Enemy")
            {
                if (!triggerStart)
                {
                    triggerStart = true;

                    TripComOn(true);
                    yield return new WaitForSeconds(3);
                    TripComOn(false);

                    // The trap can fire again 2 s after lowering, which is 5 s after the contact
                    // that started it.
                    ptime = Time.time + 2;
                    triggerStart = false;
                }
            }
        }
    }
    public virtual void TripComOn(bool @bool)
    {
        isTrip = @bool;
        // The raising branch is a coroutine because it waits between stages; lowering only starts
        // one move.
        if (isTrip) StartCoroutine(TripBoolTrue());
        else TripBoolFalse();
    }
    public virtual IEnumerator TripBoolTrue()
    {
        switch (myTripType)
        {
            case TrapType.dici:
                // Spike goes from y -20 to -18 at 10 units/s (about 0.2 s), pauses 1 s, then goes
                // from -18 to -10 at 40 units/s (about 0.2 s).
                StartCoroutine(TripMove(tweenDiCI.transform, "y", -20, -18, 10f, 0.3f));
                yield return new WaitForSeconds(1);
                StartCoroutine(TripMove(tweenDiCI.transform, "y", -18, -10, 40f, 0.3f));
                break;
            case TrapType.qiangci:
                // Spear goes from x -1 to 0 at 10 units/s (about 0.1 s) before the first
                // projectile.
                StartCoroutine(TripMove(tweenDiCI.transform, "x", -1, 0, 10, 0.3f));
                yield return new WaitForSeconds(1);
                // Only the master client spawns the three network projectiles, 0.2 s apart; each is
                // visible to every client in the room. cc only keeps the last one.
                if (PhotonNetwork.isMasterClient) cc = PhotonNetwork.Instantiate(myTripObjName, transform.position, transform.rotation, 0);
                yield return new WaitForSeconds(0.2f);
                if (PhotonNetwork.isMasterClient) cc = PhotonNetwork.Instantiate(myTripObjName, transform.position, transform.rotation, 0);
                // Retraction from 0 to -1 at 20 units/s starts after the second projectile, so the
                // third spawns while the spear pulls back. The spear has no case in TripBoolFalse,
                // so this is its only return motion.
                StartCoroutine(TripMove(tweenDiCI.transform, "x", 0, -1, 20, 0.3f));
               
                yield return new WaitForSeconds(0.2f);
                if (PhotonNetwork.isMasterClient) cc = PhotonNetwork.Instantiate(myTripObjName, transform.position, transform.rotation, 0);
                break;

        }
    }
    public virtual void TripBoolFalse()
    {
        switch (myTripType)
        {
            case TrapType.dici:
                // Drops the spike from -10 back to -20 at 10 units/s, taking about one second.
                // Other trap types do nothing when lowered.
                StartCoroutine(TripMove(tweenDiCI.transform, "y", -10, -20, 10f, 0.3f)); 
                break;
        }
    }

    /// <summary>
    /// Slides trans along the local axis named by strVec toward mahEndPosition at mahSpeed units
    /// per second, one step per frame. mahTime is reused to hold the new coordinate, and its passed
    /// value is never read.
    /// </summary>
    public virtual IEnumerator TripMove(Transform trans, string strVec, float mahStartPosition, float mahEndPosition, float mahSpeed, float mahTime)
    {
        bool FisGo = true;
        int IsNow = 0;
        // Taking a new ticket makes the loop condition of any earlier TripMove false on its next
        // frame, so only the latest move drives the transform.
        TMtimes++;
        IsNow = TMtimes;
        if (strVec == "x")
        {
            // Snapping to the start value first means the move begins from a known point even if
            // an earlier move was cut off midway.
            trans.localPosition = new Vector3(mahStartPosition,trans.localPosition.y,trans.localPosition.z);
        }
        else if (strVec == "y")
        {
            trans.localPosition = new Vector3(trans.localPosition.x, mahStartPosition, trans.localPosition.z);
        }
        else if (strVec == "z")
        {
            trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, mahStartPosition);
        }
        while (FisGo && IsNow == TMtimes)
        {
            if (strVec == "x")
            {
                if (mahStartPosition > mahEndPosition)
                {
                    if (trans.localPosition.x > mahEndPosition)
                    {
                        // Each frame steps by speed × deltaTime; for example, speed 10 at
                        // deltaTime 0.02 moves 0.2. Once the end is passed, the next frame clamps
                        // to mahEndPosition exactly and stops.
                        mahTime = trans.localPosition.x - mahSpeed * Time.deltaTime;
                        trans.localPosition = new Vector3(mahTime, trans.localPosition.y, trans.localPosition.z);
                    }
                    else
                    {
                        mahTime = mahEndPosition;
                        trans.localPosition = new Vector3(mahTime, trans.localPosition.y, trans.localPosition.z);
                        FisGo = false;
                    }
                }
                else if (mahStartPosition < mahEndPosition)
                {
                    if (trans.localPosition.x < mahEndPosition)
                    {
                        mahTime = trans.localPosition.x + mahSpeed * Time.deltaTime;
                        trans.localPosition = new Vector3(mahTime, trans.localPosition.y, trans.localPosition.z);
                    }
                    else
                    {
                        mahTime = mahEndPosition;
                        trans.localPosition = new Vector3(mahTime, trans.localPosition.y, trans.localPosition.z);
                        FisGo = false;
                    }
                }
            }
            else if (strVec == "y")
            {
                if (mahStartPosition > mahEndPosition)
                {
                    if (trans.localPosition.y > mahEndPosition)
                    {
                        mahTime = trans.localPosition.y - mahSpeed * Time.deltaTime;
                        trans.localPosition = new Vector3(trans.localPosition.x, mahTime, trans.localPosition.z);
                    }
                    else
                    {
                        mahTime = mahEndPosition;
                        trans.localPosition = new Vector3(trans.localPosition.x, mahTime, trans.localPosition.z);
                        FisGo = false;
                    }
                }
                else if (mahStartPosition < mahEndPosition)
                {
                    if (trans.localPosition.y < mahEndPosition)
                    {
                        mahTime = trans.localPosition.y + mahSpeed * Time.deltaTime;
                        trans.localPosition = new Vector3(trans.localPosition.x, mahTime, trans.localPosition.z);
                    }
                    else
                    {
                        mahTime = mahEndPosition;
                        trans.localPosition = new Vector3(trans.localPosition.x, mahTime, trans.localPosition.z);
                        FisGo = false;
                    }
                }
            }
            else if (strVec == "z")
            {
                if (mahStartPosition > mahEndPosition)
                {
                    if (trans.localPosition.z > mahEndPosition)
                    {
                        mahTime = trans.localPosition.z - mahSpeed * Time.deltaTime;
                        trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, mahTime);
                    }
                    else
                    {
                        mahTime = mahEndPosition;
                        trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, mahTime);
                        FisGo = false;
                    }
                }
                else if (mahStartPosition < mahEndPosition)
                {
                    if (trans.localPosition.z < mahEndPosition)
                    {
                        mahTime = trans.localPosition.z + mahSpeed * Time.deltaTime;
                        trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, mahTime);
                    }
                    else
                    {
                        mahTime = mahEndPosition;
                        trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, mahTime);
                        FisGo = false;
                    }
                }
            }

            // Waits one frame before the next step.
            yield return 0;
        }
    }
}
