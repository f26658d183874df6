/*
 * Drives ride animations from the NavMeshAgent's horizontal speed. Each Findway call starts a loop
 * that keeps running UpdateAnimationBlend while the agent is enabled, and a newer call ends any
 * older loop.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(NavMeshAgent))]
public class agentLocomotion : MonoBehaviour
{
	private NavMeshAgent agent_;
	
	private ThirdAnimation Animatc;
	
	private PlayerStatus Status;
	
	public int FindTimes;
	
	private float walkAnimationSpeed = 5f;
	
	private float runAnimationSpeed = 8f;
	
	private Vector3 velocityXZ;
	
	private float speed;
	
	private bool aa = true;
	
	public virtual void Start()
	{
		agent_ = GetComponent<NavMeshAgent>();
		Animatc = (ThirdAnimation)GetComponent(typeof(ThirdAnimation));
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		Animatc.RideAnimation("idle");
	}
	
	public virtual IEnumerator Findway()
	{
		bool a = true;
		if (agent_)
		{
			// Bumping the counter makes earlier Findway loops fail their myTimes check and stop.
			// When the agent was not cached yet, it is fetched and the counter is left as is.
			FindTimes++;
		}
		else
		{
			agent_ = GetComponent<NavMeshAgent>();
		}
		int myTimes = 0;
		myTimes = FindTimes;
		while (agent_.enabled == a && myTimes == FindTimes)
		{
			yield return StartCoroutine("UpdateAnimationBlend");
		}
	}

	private IEnumerator UpdateAnimationBlend()
	{
		// aa blocks another evaluation while the previous one waits two frames.
		if (aa)
		{
			aa = false;
			velocityXZ = new Vector3(agent_.velocity.x, 0, agent_.velocity.z);
			speed = velocityXZ.magnitude;
			// The walk band reaches speed 7. For example, speed 6 gives walk at scale 1.2, speed
			// 10 gives run at scale 1.25, and 0.1 or less gives idle, or battle when battlemod is
			// set.
			if (speed <= walkAnimationSpeed + 2)
			{
				if (speed <= 0.1f)
				{
					if (Status.battlemod)
					{
						Animatc.RideAnimation("battle");
					}
					else
					{
						Animatc.RideAnimation("idle");
					}
					Animatc.AniSpeedScale = 1;
				}
				else
				{
					Animatc.RideAnimation("walk");
					Animatc.AniSpeedScale = speed / walkAnimationSpeed;
				}
			}
			else
			{
				Animatc.RideAnimation("run");
				Animatc.AniSpeedScale = speed / runAnimationSpeed;
			}
			yield return null;
			yield return null;
			aa = true;
		}
		yield return null;
	}
	
	public virtual void Main()
	{
	}
}
