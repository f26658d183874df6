/*
 * Picks locomotion animations for the owned player from ThirdPersonController state and plays the
 * landing animation and sound. Update does nothing for non-owned or dead players. Otherwise yun
 * plays stun, bing stops animation speed, and down restores it. When none of these apply and the
 * character is not jumping, speed above 4 plays run, above 0.2 plays walk, and anything lower
 * plays battle or idle. DidLand is reached through the controller's SendMessage.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ThirdPersonPlayerAnimation : MonoBehaviour
{

	public AudioClip jumpendsound;

	private ThirdPersonController playerController;

	private float currentSpeed;

	private PlayerStatus Status;

	private ThirdAnimation Animatc;

	private PhotonView photonView;

	private bool aa;

	private float speed;

	public ThirdPersonPlayerAnimation()
	{
		aa = true;
	}

	public virtual void Start()
	{
		playerController = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		Animatc = (ThirdAnimation)GetComponent(typeof(ThirdAnimation));
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		// Clears the controller's movement-blocking states when the player starts.
		playerController.yun = false;
		playerController.bing = false;
		playerController.down = false;
	}

	public virtual void Update()
	{
		bool flag = true;
		if (!(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)))
		{
			return;
		}
		if (Status.dead)
		{
			return;
		}
		if (playerController.yun)
		{
			Animatc.RideAnimation("stun");
		}
		else if (playerController.bing)
		{
			// An animation speed of 0 holds the current pose while bing is set.
			Animatc.AniSpeedScale = 0;
		}
		else if (playerController.down)
		{
			Animatc.AniSpeedScale = 1;
		}
		else if (!(playerController.IsJumping()))
		{
			currentSpeed = playerController.GetSpeed();
			if (currentSpeed > 4)
			{
				Animatc.RideAnimation("run");
				// Run and walk playback speed follow Movespeed; battle and idle reset it to 1.
				Animatc.AniSpeedScale = playerController.Movespeed;
			}
			else if (currentSpeed <= 4 && currentSpeed > 0.2f)
			{
				Animatc.RideAnimation("walk");
				Animatc.AniSpeedScale = playerController.Movespeed;
			}
			else if (Status.battlemod == flag)
			{
				Animatc.RideAnimation("battle");
				Animatc.AniSpeedScale = 1;
			}
			else
			{
				Animatc.RideAnimation("idle");
				Animatc.AniSpeedScale = 1;
			}
		}
	}

	public virtual void DidLand()
	{
		bool flag = true;
		aa = true;
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
		{
			speed = currentSpeed;
		}
		else
		{
			// Non-owned characters have no smoothed speed, so the last per-frame displacement ×10
			// serves as the estimate.
			speed = playerController.useMovement.magnitude * 10;
		}
		if (speed > 0.1f)
		{
			Animatc.RideAnimation("jumprun");
			Animatc.RideAnimation("run");
		}
		else
		{
			Animatc.RideAnimation("jumpend");
			if (Status.battlemod == flag)
			{
				Animatc.RideAnimation("battle");
			}
			else
			{
				Animatc.RideAnimation("idle");
			}
		}
		// The landing sound plays only when a clip is assigned.
		if ((bool)jumpendsound)
		{
			((Component)this).audio.PlayOneShot(jumpendsound);
		}
	}
}
