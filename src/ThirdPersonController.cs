/*
 * Moves a player character through a CharacterController and keeps it in step over the network.
 * For the owned, controllable character, Update reads the alljoy axes and turns them into a
 * camera-relative direction and a smoothed speed. It starts jumps and sends them with
 * ServerRequest.syncAct, and at a map-dependent interval sends movement and position through
 * ServerRequest.requestMove when either changed. For other characters, DidJump and SynMovement
 * store a received movement and target position, and moveToPosition eases toward them while
 * picking animations. Both paths share jumping, verticalSpeed and collisionFlags: Move sets the
 * flags, IsGrounded reads them, and landing clears jumping through DidLand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class ThirdPersonController : MonoBehaviour
{

	public float walkSpeed;

	public float runSpeed;

	public float inAirControlAcceleration;

	public float gravity;

	public float speedSmoothing;

	public float rotateSpeed;

	/// <summary>
	/// This is never assigned, so it stays 0 and the walk-speed check in
	/// UpdateSmoothedMovementDirection compares Time.time with walkTimeStart directly.
	/// </summary>
	private int trotAfterSeconds;

	private float jumpRepeatTime;

	private float groundedTimeout;

	private float lockCameraTimer;

	/// <summary>
	/// This is the unit-length ground direction, also used for facing. Awake seeds it with the
	/// transform's forward.
	/// </summary>
	private Vector3 moveDirection;

	/// <summary>
	/// It is added as Y to each frame's movement. It is a fixed -9.8 when not jumping, 45 at
	/// launch, and then reduced by ApplyGravity.
	/// </summary>
	private float verticalSpeed;

	private float moveSpeed;

	/// <summary>
	/// This holds the result of the last controller.Move. IsGrounded reads its Below bit, so
	/// groundedness reflects the previous Move, not the current frame.
	/// </summary>
	private CollisionFlags collisionFlags;

	private bool jumping;

	private CharacterController controller;

	private bool isMoving;

	private float walkTimeStart;

	/// <summary>
	/// It starts at -10 so no buffered jump press exists at startup.
	/// </summary>
	private float lastJumpButtonTime;

	private float lastJumpTime;

	private Vector3 inAirVelocity;

	private float lastGroundedTime;

	/// <summary>
	/// This is true during the 0.25 s jump windup, which keeps the landing check in Update from
	/// firing before the character leaves the ground.
	/// </summary>
	private bool dun;

	public bool isControllable;

	/// <summary>
	/// If bing, yun or down is true, the owned character's movement is not applied in Update.
	/// </summary>
	public bool bing;

	public bool yun;

	public bool down;

	/// <summary>
	/// It scales the joystick axes and, when above 1, the run speed target.
	/// ThirdPersonPlayerAnimation also uses it as the walk/run animation speed.
	/// </summary>
	public float Movespeed;

	public float Buffspeed;

	private PhotonView photonView;

	private PlayerStatus Status;

	private ThirdAnimation animationController;

	/// <summary>
	/// This is the time of the last requestMove. After a jump it is set 0.7 s into the future to
	/// hold back the next periodic send.
	/// </summary>
	private float lastsynTime;

	public PlayerCollisionControl PlayerCC;

	private Transform cameraTransform;

	private bool grounded;

	private Vector3 forward;

	private Vector3 right;

	private Vector3 targetDirection;

	private Vector3 relativePos;

	/// <summary>
	/// Only indices 0–5 are written: movement xyz, then position xyz, each multiplied by 100 and
	/// cast to int.
	/// </summary>
	private int[] sendSyns;

	/// <summary>
	/// This is the per-frame displacement used for non-owned characters.
	/// ThirdPersonPlayerAnimation.DidLand reads it to estimate landing speed.
	/// </summary>
	public Vector3 useMovement;

	private Vector3 jumpMovement;

	private Vector3 RemontexzMove;

	private Vector3 movement;

	/// <summary>
	/// Remontemovement is the eased movement currently applied. newRemontemovement is the latest
	/// received one it eases toward.
	/// </summary>
	private Vector3 Remontemovement;

	private Vector3 newRemontemovement;

	private Vector3 tempmoveDirection;

	private Vector3 lastposition;

	private Vector3 lastmovent;

	private NavMeshAgent agent_;

	/// <summary>
	/// This is the target position for moveToPosition, filled by DidJump, SynMovement or
	/// SetRemontepos.
	/// </summary>
	public Vector3 Remontepos;

	private float usefloat;

	/// <summary>
	/// It is set when movement data arrives and cleared by moveToPosition once within 1 unit of
	/// Remontepos.
	/// </summary>
	public bool remoteIsMove;

	private PlayerApplyBuff playerBuff;

	public ThirdPersonController()
	{
		walkSpeed = 4f;
		runSpeed = 10f;
		inAirControlAcceleration = 2f;
		gravity = 10f;
		speedSmoothing = 10f;
		rotateSpeed = 500f;
		jumpRepeatTime = 1f;
		groundedTimeout = 0.25f;
		moveDirection = Vector3.zero;
		lastJumpButtonTime = -10f;
		lastJumpTime = -1f;
		inAirVelocity = Vector3.zero;
		isControllable = true;
		Movespeed = 1f;
		Buffspeed = 1f;
		lastsynTime = -1f;
		grounded = true;
		relativePos = Vector3.zero;
		sendSyns = new int[7];
		RemontexzMove = Vector3.zero;
		movement = Vector3.zero;
		Remontemovement = Vector3.zero;
		newRemontemovement = Vector3.zero;
		tempmoveDirection = Vector3.zero;
		lastposition = Vector3.zero;
		lastmovent = Vector3.zero;
	}

	public virtual void Awake()
	{
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		agent_ = GetComponent<NavMeshAgent>();
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		moveDirection = ((Component)this).transform.TransformDirection(Vector3.forward);
		animationController = (ThirdAnimation)GetComponent(typeof(ThirdAnimation));
		playerBuff = (PlayerApplyBuff)GetComponent(typeof(PlayerApplyBuff));
	}

	/// <summary>
	/// Returns the sync interval in seconds for the current map. yewai and fuben share
	/// numSeviceDuplicate, and any other map gets 0.1. moveToPosition divides its lerp rate by this
	/// value, so a longer interval also gives slower easing.
	/// </summary>
	public virtual float GetsetTime()
	{
		float result = 0.1f;
		MapType mapType_ = UIControl.mapType;
		if (mapType_ == MapType.zhucheng)
		{
			result = BtnGameManager.numSeviceMianCity;
		}
		else if (mapType_ == MapType.jingjichang)
		{
			result = BtnGameManager.numSevicePVP;
		}
		else if (mapType_ == MapType.yewai)
		{
			result = BtnGameManager.numSeviceDuplicate;
		}
		else if (mapType_ == MapType.fuben)
		{
			result = BtnGameManager.numSeviceDuplicate;
		}
		return result;
	}

	public virtual void Start()
	{
		isControllable = true;
		Movespeed = 1f;
		Buffspeed = 1f;
		// Only the owned character caches the camera here; the movement code fetches it lazily if
		// needed.
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
		{
			cameraTransform = ((Component)Camera.main).transform;
		}
		GameReonline.playerPostion = ((Component)this).transform.position;
	}

	public virtual void UpdateSmoothedMovementDirection()
	{
		// Without a main camera there is no reference frame, so direction and speed keep last
		// frame's values.
		if (Camera.main == null)
		{
			return;
		}
		if (cameraTransform == null)
		{
			cameraTransform = ((Component)Camera.main).transform;
		}
		forward = cameraTransform.TransformDirection(Vector3.forward);
		forward.y = 0;
		forward = forward.normalized;
		// This rotates forward 90° about Y, so forward (0,0,1) gives right (1,0,0).
		right = new Vector3(forward.z, 0f, -forward.x);
		bool wasMoving = isMoving;
		ThirdPersonController thirdPersonController = this;
		// The axes read here were already scaled by Movespeed and Buffspeed in Update. Either axis
		// above 0.1 counts as moving.
		bool flag = Mathf.Abs(alljoy.h) > 0.1f;
		if (!(flag))
		{
			flag = Mathf.Abs(alljoy.v) > 0.1f;
		}
		thirdPersonController.isMoving = flag;
		targetDirection = alljoy.h * right + alljoy.v * forward;
		if (grounded)
		{
			lockCameraTimer += Time.deltaTime;
			if (isMoving != wasMoving)
			{
				lockCameraTimer = 0;
			}
			if (targetDirection != Vector3.zero)
			{
				PlayerCC.DaDuan();
				// Below 90% of walk speed, the character snaps to the input direction. Faster, it
				// turns at most rotateSpeed degrees per second: 500 gives about 8.3° per frame at
				// 60 fps.
				if (moveSpeed < walkSpeed * 0.9f && grounded)
				{
					moveDirection = targetDirection.normalized;
				}
				else
				{
					moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000f);
					moveDirection = moveDirection.normalized;
				}
			}
			float num = speedSmoothing * Time.deltaTime;
			// A diagonal input of magnitude 1.41 clamps to 1. Past the walk window that becomes
			// runSpeed 10, or 10×Movespeed when Movespeed is above 1, so a Movespeed at or below 1
			// is not applied at this step.
			float target = Mathf.Min(targetDirection.magnitude, 1f);
			if (Time.time - trotAfterSeconds <= walkTimeStart)
			{
				target *= walkSpeed;
			}
			else if (Movespeed > 1f)
			{
				target *= runSpeed * Movespeed;
			}
			else
			{
				target *= runSpeed;
			}
			// Each frame closes speedSmoothing×dt of the gap: about 17% at 60 fps with smoothing
			// 10.
			moveSpeed = Mathf.Lerp(moveSpeed, target, num);
			// While nearly stopped, the walk window keeps restarting, so each start from rest
			// begins at walk speed.
			if (moveSpeed < walkSpeed * 0.3f)
			{
				walkTimeStart = Time.time;
			}
		}
		else
		{
			if (jumping)
			{
				lockCameraTimer = 0;
			}
			if (isMoving)
			{
				// In the air, input only adds to inAirVelocity, which Update clears once the
				// character is grounded again.
				inAirVelocity += targetDirection.normalized * Time.deltaTime * inAirControlAcceleration;
			}
		}
	}

	/// <summary>
	/// While jumping, verticalSpeed falls by gravity×12 per second (120 with gravity 10), so the 45
	/// launch speed reaches zero after 0.375 s. Otherwise a constant -9.8 keeps the controller
	/// pushing down, which IsGrounded relies on.
	/// </summary>
	public virtual void ApplyGravity()
	{
		if (jumping)
		{
			verticalSpeed -= gravity * 12 * Time.deltaTime;
		}
		else
		{
			verticalSpeed = -9.8f;
		}
	}

	/// <summary>
	/// Parses received string fields into ints and runs DidJump with them. Arrays shorter than five
	/// fields are ignored.
	/// </summary>
	public virtual void SyncDidJump(string[] strs)
	{
		if (strs.Length >= 5)
		{
			int[] values = null;
			values = new int[strs.Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = UnityBuiltins.parseInt(strs[i]);
			}
			StartCoroutine_Auto(DidJump(values));
		}
	}

	/// <summary>
	/// Runs for both owned and other characters. For others it first decodes Syns as hundredths
	/// (4520 → 45.2) into newRemontemovement and Remontepos, raising Remontepos.y by 1. Then it
	/// waits 0.25 s with dun set before applying the 45 launch speed and the jump animation.
	/// </summary>
	public virtual IEnumerator DidJump(int[] Syns)
	{
		remoteIsMove = true;
		if (!(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)))
		{
			// The previous target movement becomes the starting point for the next easing.
			Remontemovement = newRemontemovement;
			Vector3 move = default(Vector3);
			usefloat = Syns[0];
			move.x = usefloat / 100f;
			usefloat = Syns[1];
			move.y = usefloat / 100f;
			usefloat = Syns[2];
			move.z = usefloat / 100f;
			usefloat = Syns[3];
			Remontepos.x = usefloat / 100f;
			usefloat = Syns[4];
			Remontepos.y = (usefloat / 100f + 1);
			usefloat = Syns[5];
			Remontepos.z = usefloat / 100f;
			newRemontemovement = move;
		}
		dun = true;
		jumping = true;
		animationController.RideAnimation("jumpstart");
		yield return new WaitForSeconds(0.25f);
		dun = false;
		verticalSpeed = 45;
		lastJumpTime = Time.time;
		lastJumpButtonTime = -10;
		animationController.RideAnimation("jump");
	}

	public virtual void DidLand()
	{
		jumping = false;
	}

	public virtual void Update()
	{
		bool flag = true;
		grounded = IsGrounded();
		if (PlayerUtil.isMine(Status.instanceID) && Status.isMine)
		{
			// A non-controllable owned character also skips gravity, sync and rotation for this
			// frame.
			if (!(isControllable))
			{
				Input.ResetInputAxes();
				return;
			}
			// The shared alljoy axes are scaled in place, so every later read this frame sees the
			// scaled values.
			alljoy.v = alljoy.v * Movespeed * Buffspeed;
			alljoy.h = alljoy.h * Movespeed * Buffspeed;
			if (alljoy.jumpButton)
			{
				lastJumpButtonTime = Time.time;
				if (PlayerStatus.MainCharacter == ((Component)this).transform)
				{
					PlayerCC.DaDuan();
				}
				alljoy.jumpButton = false;
			}
			UpdateSmoothedMovementDirection();
			movement = moveDirection * moveSpeed + inAirVelocity;
			// A jump starts when at least jumpRepeatTime (1 s) has passed since the last jump, the
			// character is grounded and not jumping, and the jump button was pressed within the
			// last 0.3 s. That window buffers a press made just before landing.
			if (!(lastJumpTime + jumpRepeatTime > Time.time) && IsGrounded() && !jumping && !(Time.time >= lastJumpButtonTime + 0.3f))
			{
				// Values are multiplied by 100 and cast to int, so 1.237 becomes 123. DidJump
				// divides by 100 on the receiving side.
				sendSyns[0] = (int)(movement.x * 100);
				sendSyns[1] = (int)(movement.y * 100);
				sendSyns[2] = (int)(movement.z * 100);
				sendSyns[3] = (int)(((Component)this).transform.position.x * 100);
				sendSyns[4] = (int)(((Component)this).transform.position.y * 100);
				sendSyns[5] = (int)(((Component)this).transform.position.z * 100);
				StartCoroutine_Auto(DidJump(sendSyns));
				if (ServerRequest.isAddToMap)
				{
					ServerRequest.syncAct(PlayerUtil.myID, 4, string.Format("{0};{1};{2};{3};{4};{5}", sendSyns[0], sendSyns[1], sendSyns[2], sendSyns[3], sendSyns[4], sendSyns[5]));
				}
				// Holds the periodic move sync back for at least 0.7 s plus one interval after a
				// jump.
				lastsynTime = Time.time + 0.7f;
				dun = true;
				jumping = true;
				animationController.RideAnimation("jumpstart");
			}
		}
		ApplyGravity();
		if (PlayerUtil.isMine(Status.instanceID))
		{
			// flag is always true, so this tests whether the NavMeshAgent is enabled. When it is,
			// the agent's velocity replaces joystick movement for sync and facing.
			if (((Behaviour)agent_).enabled == flag)
			{
				movement = agent_.velocity;
			}
			// Sends only after one interval since lastsynTime, and only if the position moved more
			// than 0.1 or the movement changed at Vector3Contrast's resolution.
			if (!(Time.time <= lastsynTime + GetsetTime()))
			{
				if (Vector3.Distance(lastposition, ((Component)this).transform.position) > 0.1f || Vector3Contrast(lastmovent, movement))
				{
					lastposition = ((Component)this).transform.position;
					lastmovent = movement;
					lastsynTime = Time.time;
					if (ServerRequest.isAddToMap)
					{
						ServerRequest.requestMove(new Vector3(movement.x, movement.y, movement.z), new Vector3(((Component)this).transform.position.x, ((Component)this).transform.position.y, ((Component)this).transform.position.z));
					}
				}
			}
			GameReonline.playerPostion = ((Component)this).transform.position;
		}
		Vector3 forward;
		if (PlayerUtil.isMine(Status.instanceID) && Status.isMine)
		{
			if (isControllable && !yun && !bing && !down)
			{
				// Vertical speed is added before scaling by deltaTime, so movement becomes this
				// frame's displacement.
				movement += new Vector3(0f, verticalSpeed, 0f);
				movement *= Time.deltaTime;
				// With the agent enabled, controller.Move is skipped, so collisionFlags keep their
				// last value.
				if (!(((Behaviour)agent_).enabled))
				{
					collisionFlags = controller.Move(movement);
				}
			}
			if (IsGrounded())
			{
				if (!(((Behaviour)agent_).enabled))
				{
					// While attacking or casting with a qiuai.objs target, the facing points at
					// the target on the horizontal plane.
					if (qiuai.objs)
					{
						if (alljoy.attackButton || alljoy.skillButton)
						{
							relativePos = qiuai.objs.position - ((Component)this).transform.position;
							relativePos.y = 0;
							moveDirection = relativePos * 0.001f;
						}
					}
				}
				if (((Behaviour)agent_).enabled == flag)
				{
					tempmoveDirection = agent_.velocity;
					tempmoveDirection.y = 0;
					// Agent velocity is eased into moveDirection at a rate of 4×dt.
					moveDirection = Vector3.Lerp(moveDirection, tempmoveDirection, Time.deltaTime * 4);
				}
				// Rotation is left alone under PlayerAI.AutoAI.
				if (!(PlayerAI.AutoAI) && moveDirection != Vector3.zero)
				{
					((Component)this).transform.rotation = Quaternion.LookRotation(moveDirection);
				}
				lastGroundedTime = Time.time;
				inAirVelocity = Vector3.zero;
			}
			else if (!(PlayerAI.AutoAI))
			{
				// In the air, the character faces its horizontal movement once its squared length
				// exceeds 0.001.
				forward = movement;
				forward.y = 0;
				if (!(forward.sqrMagnitude <= 0.001f))
				{
					((Component)this).transform.rotation = Quaternion.LookRotation(forward);
				}
			}
		}
		else
		{
			if (IsGrounded())
			{
				lastGroundedTime = Time.time;
			}
			// Movement toward a received target is held while playerBuff.busy, and only after a
			// sync arrived since the last arrival.
			if (Status.isMine && !(playerBuff.busy) && remoteIsMove)
			{
				moveToPosition(Remontepos);
			}
		}
		// Landing needs ground contact, an active jump and a finished windup. SendMessage reaches
		// DidLand here and on ThirdPersonPlayerAnimation.
		if (IsGrounded() && jumping && !(dun))
		{
			((Component)this).SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
		}
		if (animationController == null)
		{
			animationController = (ThirdAnimation)GetComponent(typeof(ThirdAnimation));
		}
		if (Status.isMine)
		{
			if (PlayerUtil.isMine(Status.instanceID))
			{
				if (jumping)
				{
					animationController.RideAnimation("jump");
				}
				else if (!(IsGroundedWithTimeout()))
				{
					animationController.RideAnimation("jump");
				}
			}
			else if (jumping)
			{
				animationController.RideAnimation("jump");
			}
		}
	}

	public virtual ThirdAnimation GetanimationController()
	{
		if (animationController == null)
		{
			animationController = (ThirdAnimation)GetComponent(typeof(ThirdAnimation));
		}
		return animationController;
	}

	public virtual void moveToPosition(Vector3 position)
	{
		bool flag3 = true;
		if (!(jumping))
		{
			((Component)this).transform.position = Vector3.Lerp(((Component)this).transform.position, position, Time.deltaTime * 0.3f / GetsetTime());
		}
		Remontemovement = Vector3.Lerp(Remontemovement, newRemontemovement, Time.deltaTime * 0.3f / GetsetTime());
		useMovement = Remontemovement;
		useMovement += new Vector3(0f, verticalSpeed, 0f);
		useMovement *= Time.deltaTime;
		// Move also updates collisionFlags, so landing detection works for non-owned characters
		// too.
		collisionFlags = controller.Move(useMovement);
		RemontexzMove = useMovement;
		RemontexzMove.y = 0;
		// Thresholds apply to the squared per-frame horizontal step: above 0.01 (0.1 units) plays
		// run, above 0.001 plays walk.
		if (RemontexzMove.sqrMagnitude > 0.0001f)
		{
			((Component)this).transform.rotation = Quaternion.LookRotation(RemontexzMove);
			if (yun)
			{
				animationController.RideAnimation("stun");
			}
			else if (RemontexzMove.sqrMagnitude > 0.01f)
			{
				animationController.RideAnimation("run");
			}
			else if (RemontexzMove.sqrMagnitude > 0.001f)
			{
				animationController.RideAnimation("walk");
			}
			else
			{
				animationController.RideAnimation("idle");
			}
		}
		else if (yun)
		{
			animationController.RideAnimation("stun");
		}
		else if (Status.battlemod == flag3)
		{
			animationController.RideAnimation("battle");
		}
		else
		{
			animationController.RideAnimation("idle");
		}
		// Arriving within 1 unit clears remoteIsMove, so Update stops calling this until the next
		// sync.
		if (Vector3.Distance(position, ((Component)this).transform.position) < 1 && !(jumping))
		{
			remoteIsMove = false;
			if (yun)
			{
				animationController.RideAnimation("stun");
			}
			else if (Status.battlemod == flag3)
			{
				animationController.RideAnimation("battle");
			}
			else
			{
				animationController.RideAnimation("idle");
			}
		}
	}

	public virtual bool Vector3Contrast(Vector3 vecA, Vector3 vecB)
	{
		// Compares components at one-decimal resolution, so tiny float jitter does not count as a
		// change in movement.
		return UnityBuiltins.parseInt(vecA.x * 10) != UnityBuiltins.parseInt(vecB.x * 10) || UnityBuiltins.parseInt(vecA.y * 10) != UnityBuiltins.parseInt(vecB.y * 10) || UnityBuiltins.parseInt(vecA.z * 10) != UnityBuiltins.parseInt(vecB.z * 10);
	}

	/// <summary>
	/// Stores a received movement and target position for moveToPosition and starts no jump. It is
	/// ignored entirely while playerBuff.busy.
	/// </summary>
	public virtual void SynMovement(int[] Syns)
	{
		if (!(playerBuff.busy))
		{
			remoteIsMove = true;
			Remontemovement = newRemontemovement;
			Vector3 move3 = default(Vector3);
			usefloat = Syns[0];
			move3.x = usefloat;
			usefloat = Syns[1];
			move3.y = usefloat;
			usefloat = Syns[2];
			move3.z = usefloat;
			usefloat = Syns[3];
			Remontepos.x = usefloat;
			usefloat = Syns[4] / 100 + 1;
			Remontepos.y = usefloat;
			usefloat = Syns[5];
			Remontepos.z = usefloat;
			newRemontemovement = move3;
		}
	}

	public virtual float GetSpeed()
	{
		return moveSpeed;
	}

	public virtual bool IsJumping()
	{
		return jumping;
	}

	public virtual bool IsGrounded()
	{
		return (collisionFlags & CollisionFlags.Below) != 0;
	}

	public virtual Vector3 GetDirection()
	{
		return moveDirection;
	}

	/// <summary>
	/// Stays true for groundedTimeout (0.25 s) after the last grounded frame.
	/// </summary>
	public virtual bool IsGroundedWithTimeout()
	{
		return lastGroundedTime + groundedTimeout > Time.time;
	}

	public virtual void SetRemontepos(Vector3 pos)
	{
		Remontepos = pos;
	}
}
