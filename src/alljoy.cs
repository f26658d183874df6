/*
 * Gathers joystick, keyboard and button input into static fields for the local player. Awake
 * checks ownership through PlayerStatus.instanceID. For the owner it creates the on-screen
 * joystick and registers this component on AllManage.UIALLPCStatic.joy. Update reads the input,
 * turns on battle mode for attack or skill presses, cancels Autoctrl.Wayfinding on any input, and
 * clears the attack and skill flags once Time.time passes ptime.
 */
using System;
using UnityEngine;

[Serializable]
public class alljoy : Photon.MonoBehaviour
{
	[NonSerialized]
	public static float v;
	
	[NonSerialized]
	public static float h;
	
	[NonSerialized]
	public static bool jumpButton;
	
	[NonSerialized]
	public static bool rollButton;
	
	[NonSerialized]
	public static bool attackButton;
	
	[NonSerialized]
	public static bool skillButton;
	
	[NonSerialized]
	public static bool rideButton;
	
	private Joystick moveJoystick;
	
	public GameObject moveJoy;
	
	private GameObject joystickMoveGO;
	
	private bool getUserInput = true;
	
	private PlayerStatus Status;
	
	private ThirdPersonController TController;
	
	private Attack_simple atkSlmp;
	
	[NonSerialized]
	public static bool DontJump;
	
	private float tempinput;
	
	private float startime;
	
	[NonSerialized]
	public static int ptime;

	public virtual void Awake()
	{
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		TController = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
		atkSlmp = (Attack_simple)GetComponent(typeof(Attack_simple));
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
		{
			getUserInput = true;
		}
		else
		{
			getUserInput = false;
		}
		if (getUserInput)
		{
			joystickMoveGO = UnityEngine.Object.Instantiate(moveJoy) as GameObject;
			joystickMoveGO.name = "Joystick Move";
			moveJoystick = joystickMoveGO.GetComponent<Joystick>();
			AllManage.UIALLPCStatic.joy = this;
		}
	}

	public virtual void GanBack()
	{
		if ((bool)moveJoystick)
		{
			moveJoystick.SendMessage("back", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void ShowJoy(bool @bool)
	{
		if ((bool)moveJoystick)
		{
			moveJoystick.gameObject.active = @bool;
		}
	}

	public virtual void Update()
	{
		// In an online room, copies that do not belong to this client read no input.
		if ((PhotonNetwork.room != null) && !PhotonNetwork.offlineMode && !PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
		{
			return;
		}
		if (getUserInput)
		{
			if ((moveJoystick != null) && !atkSlmp.GetBusy())
			{
				v = moveJoystick.position.y;
				h = moveJoystick.position.x;
			}
			// With no touches, keyboard axes overwrite the joystick values read just above. Both
			// reads are skipped while an attack is busy.
			if ((Input.touchCount == 0) && !atkSlmp.GetBusy())
			{
				v = Input.GetAxisRaw("Vertical");
				h = Input.GetAxisRaw("Horizontal");
			}
			if (Input.GetKeyDown("space"))
			{
				jumpButton = true;
			}
			if (attackButton || skillButton)
			{
				Status.battlemod = true;
				// The battle timestamp is cut down to whole seconds.
				Status.battletime = (int)Time.time;
			}
			if (((v != 0) || h != 0) || (jumpButton == true) || attackButton || skillButton)
			{
				Autoctrl.Wayfinding = false;
			}
			// ptime holds whole seconds; with ptime 12, the attack and skill flags stay set until
			// Time.time passes 12.
			if (!(Time.time <= ptime))
			{
				if (attackButton || skillButton)
				{
					if (attackButton)
					{
						attackButton = false;
					}
					if (skillButton)
					{
						skillButton = false;
					}
				}
			}
		}
	}

	public virtual float GetJoyStickV()
	{
		// Returns 0 when no joystick was created, as on non-owned players.
		return !(bool)moveJoystick ? 0f : moveJoystick.position.y;
	}

	public virtual float GetJoyStickH()
	{
		return !(bool)moveJoystick ? 0f : moveJoystick.position.x;
	}

	public virtual void Main()
	{
	}
}
