/*
 * Keeps eight timed effect slots per player object and runs each effect as its own coroutine.
 * ApplyBuff either sends a forced-move request to the server (knockback IDs from a known source on
 * the owning side) or runs leachBuff locally and broadcasts the same four ints. leachBuff picks a
 * slot and starts ReceiveBuff, which dispatches on the ID to coroutines that change stats, control
 * flags, health, mana, scale or rim colour, and these write buffID 0 back when they end. Many of
 * them wait on Timer, which counts the slot down and ends early when off and breako show a
 * takeover. FixedUpdate moves the body for knockbacks that jitui sets up under the shared busy
 * flag.
 */
using System;
[System.Serializable]
public class PlayerApplyBuff : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Slot array filled in Awake; buffID 0 marks a free slot, and leachBuff keeps index 7 for ID
	/// 33.
	/// </summary>
	public BuffStatus[] buff;

	/// <summary>
	/// First value of the last info that leachBuff handled; bigBoom sends it as the damage source.
	/// </summary>
	private int pnumber;

	/// <summary>
	/// Copied from jitui's fei; while true, FixedUpdate runs the airborne arc instead of the ground
	/// slide, and landing clears it.
	/// </summary>
	public bool bb;

	/// <summary>
	/// Copied from jitui's dao; makes the arc start with down() and the landing start Ground, which
	/// clears it again.
	/// </summary>
	private bool cc;

	/// <summary>
	/// True between arcs; FixedUpdate clears it on the first arc step so down() runs once and sets
	/// it back on landing so the landing runs once.
	/// </summary>
	private bool aa = true;

	/// <summary>
	/// Remaining slide distance, used up at 25 units per second, or the horizontal speed factor of
	/// an arc.
	/// </summary>
	public float houtui;

	/// <summary>
	/// Vertical speed factor of an arc; it drops by 25 per second and the arc ends at -6 if no
	/// ground is hit first.
	/// </summary>
	private float high;

	private UnityEngine.Vector3 move;

	/// <summary>
	/// While set, setyunself refuses the stun and shows floating text instead.
	/// </summary>
	private bool resistyun;

	private bool resistfei;

	/// <summary>
	/// While set, IDs 7 and 8 and setbingself are refused.
	/// </summary>
	private bool resistbing;

	/// <summary>
	/// While set, jitui and the case 4 slow in addattribute are refused.
	/// </summary>
	private bool resistjian;

	private ThirdAnimation Animatc;

	private PhotonView photonView;

	private UnityEngine.CharacterController controller;

	private ThirdPersonController TController;

	private PlayerStatus Status;

	/// <summary>
	/// Set while leachBuff runs; ApplyBuff drops any info that arrives meanwhile, which includes
	/// the frame leachBuff yields during a takeover.
	/// </summary>
	private bool Buffbusy;

	/// <summary>
	/// Target point on the XZ plane from ReciveJitui; zero means jitui uses Status.hitDirection,
	/// and jitui sets it back to zero after one use.
	/// </summary>
	private UnityEngine.Vector2 jituiPos = UnityEngine.Vector2.zero;

	/// <summary>
	/// Every Timer start sets this back to true; ClearBuff clears it so running Timer loops and
	/// setbingself waits end.
	/// </summary>
	public bool canTimer;

	/// <summary>
	/// Held from the start of a knockback until it settles; jitui, YieldBusy and Ground each clear
	/// it, and FixedUpdate only moves the body while it is set.
	/// </summary>
	public bool busy;

	/// <summary>
	/// Knockback direction; the default points along negative z.
	/// </summary>
	private UnityEngine.Vector3 hitdirection = new UnityEngine.Vector3(0f, 0f, -1f);

	/// <summary>
	/// Rim colours picked by ChangeColor's index: 0 for IDs 21 and 39, 1 for ID 22.
	/// </summary>
	private UnityEngine.Color[] outterColor;

	/// <summary>
	/// Base y scale from Start; ChangeSize scales relative to it and snaps back to it on all three
	/// axes.
	/// </summary>
	private float tempscale;

	public virtual void Awake()
	{
		Animatc = (ThirdAnimation)GetComponent(typeof(ThirdAnimation));
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		controller = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
		TController = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
		outterColor = (UnityEngine.Color[])new UnityScript.Lang.Array(3).ToBuiltin(typeof(UnityEngine.Color));
		outterColor[0] = new UnityEngine.Color(1f, 0f, 0f, 1f);
		outterColor[1] = new UnityEngine.Color(1f, 0.7f, 0f, 1f);
		outterColor[2] = new UnityEngine.Color(0f, 0.7f, 1f, 1f);
		// leachBuff and reset read buffID on every slot, so all eight entries must be created
		// here.
		buff = (BuffStatus[])new UnityScript.Lang.Array(8).ToBuiltin(typeof(BuffStatus));
		for (int i = 0; i < 8; i++)
		{
			buff[i] = new BuffStatus();
		}
	}

	public virtual void Start()
	{
		// Read before any ChangeSize can have changed the scale.
		tempscale = transform.localScale.y;
		// Runs reset once a second, starting one second after Start.
		InvokeRepeating("reset", 1f, 1f);
	}

	/// <summary>
	/// Returns at the first slot that is in use, so speeds that running buffs add and remove are
	/// reset only when no slot is in use; a riding player keeps its Movespeed, and nothing is reset
	/// while dead.
	/// </summary>
	public virtual void reset()
	{
		for (int i = 0; i < 8; i++)
		{
			if (buff[i].buffID != 0)
			{
				return;
			}
		}
		if (!Status.dead)
		{
			if (!Status.ridemod)
			{
				TController.Movespeed = 1f;
			}
			Status.Attackspeed = 1f;
		}
	}

	/// <summary>
	/// info holds [source instance ID, buff ID, value, duration]; the local path needs at least
	/// four entries.
	/// </summary>
	public virtual void ApplyBuff(int[] info)
	{
		if (Buffbusy)
		{
			return;
		}
		// Knockback IDs 4, 5, 6 and 37 from a positive source on the owning side are sent to the
		// server with a direction flattened to the XZ plane. Example: self at (4,1,0), source at
		// (0,5,0) gives toward (1,0,0). If the source object cannot be found, nothing is applied
		// at all.
		if (info[0] > 0 && Status.isMine && (info[1] == 4 || info[1] == 5 || info[1] == 6 || info[1] == 37))
		{
			UnityEngine.GameObject attacker = AllResources.ar.FindGameObjectByInstanceID(info[0]);
			if ((bool)(UnityEngine.Object)attacker)
			{
				UnityEngine.Vector3 selfPosition = transform.position;
				selfPosition.y = 0f;
				UnityEngine.Vector3 attackerPosition = attacker.transform.position;
				attackerPosition.y = 0f;
				UnityEngine.Vector3 toward = (selfPosition - attackerPosition).normalized;
				ServerRequest.requestForceMove(Status.instanceID, toward, info);
			}
		}
		else
		{
			// Every other case is applied here and sent to the other clients as
			// "source;ID;value;duration".
			StartCoroutine_Auto(leachBuff(info));
			ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_ApplyBuff, string.Format("{0};{1};{2};{3}", info[0], info[1], info[2], info[3]));
		}
	}

	/// <summary>
	/// ID 33 always overwrites slot 7 without flipping off, and the loop continues to the end.
	/// Other IDs take the first slot in index order that either matches (takeover) or is empty.
	/// Example: slot 0 holds ID 17 at value 5 and a new ID 17 arrives at value 3; 3 is below 5, so
	/// it goes to the next empty slot and both heals run side by side. With eight slots in use and
	/// no takeover, the info is dropped.
	/// </summary>
	public virtual System.Collections.IEnumerator leachBuff(int[] info)
	{
		Buffbusy = true;
		if (((System.Array)info).Length < 4)
		{
			yield break;
		}
		pnumber = info[0];
		for (int i = 0; i < 8; i++)
		{
			if (info[1] == 33)
			{
				if (i == 7)
				{
					buff[i].buffID = info[1];
					buff[i].buffvalue = info[2];
					buff[i].bufftime = info[3];
					StartCoroutine_Auto(ReceiveBuff(i));
				}
				continue;
			}
			// A slot is taken over when it holds the same ID at an equal or lower value, or at any
			// value for IDs 19 and 20. Flipping off makes the coroutine already running on that slot
			// see breako equal to off on its next check and stop early.
			if (info[1] == buff[i].buffID && (info[2] >= buff[i].buffvalue || info[1] == 19 || info[1] == 20))
			{
				buff[i].off = !buff[i].off;
				buff[i].buffID = info[1];
				buff[i].buffvalue = info[2];
				buff[i].bufftime = info[3];
				// The one-frame wait lets a Timer already running on this slot, which checks after
				// every frame, see the flipped off and reset breako before the new handler starts.
				// The 2 s and 2.9 s loops see the flip only at their next check.
				yield return null;
				try
				{
					StartCoroutine_Auto(ReceiveBuff(i));
				}
				catch (System.Exception)
				{
				}
				break;
			}
			if (buff[i].buffID == 0)
			{
				buff[i].buffID = info[1];
				buff[i].buffvalue = info[2];
				buff[i].bufftime = info[3];
				try
				{
					StartCoroutine_Auto(ReceiveBuff(i));
				}
				catch (System.Exception)
				{
				}
				break;
			}
		}
		// Lets ApplyBuff accept the next info.
		Buffbusy = false;
	}

	public virtual System.Collections.IEnumerator ReceiveBuff(int i)
	{
		// Unlike ApplyBuff's info, index 0 here is the slot, which the helpers use to find their
		// timer; index 1 is later changed to the addattribute case number.
		int[] info = new int[4];
		info[0] = i;
		info[1] = buff[i].buffID;
		info[2] = buff[i].buffvalue;
		info[3] = (int)buff[i].bufftime;
		ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_PlaybuffEffect, string.Format("{0};{1};{2};{3}", info[0], info[1], info[2], info[3]));
		// Option 1 is DontRequireReceiver, so the call is made on this object's scripts that have
		// the method, and no error is raised when none has it.
		SendMessage("PlaybuffEffect", (object)info, (UnityEngine.SendMessageOptions)1);
		if (buff[i].buffID == 1)
		{
			StartCoroutine_Auto(setyunself(i));
		}
		else if (buff[i].buffID == 2 || buff[i].buffID == 3)
		{
			StartCoroutine_Auto(wudiself(i));
			// Both handlers share the slot: wudiself's Timer does the counting and setbingself
			// waits until it ends.
			StartCoroutine_Auto(setbingself(i));
		}
		else if (buff[i].buffID == 4)
		{
			// ID 4 is a ground slide of value units; at 25 units per second, value 5 takes 0.2 s.
			StartCoroutine_Auto(jitui(buff[i].buffvalue, 1, i, false, false));
		}
		else if (buff[i].buffID == 5)
		{
			StartCoroutine_Auto(jitui(buff[i].buffvalue, (int)buff[i].bufftime, i, true, false));
		}
		else if (buff[i].buffID == 6)
		{
			StartCoroutine_Auto(jitui(buff[i].buffvalue, (int)buff[i].bufftime, i, true, true));
		}
		else if (buff[i].buffID == 7 || buff[i].buffID == 8)
		{
			if (resistbing)
			{
				AllResources.FontpoolStatic.SpawnEffect(8, transform, "免疫！", 2f);
				buff[i].buffID = 0;
				yield break;
			}
			// Case 4 at value 1 sets speed to 1% of base: Movespeed 1 plus (0.01 - 1) gives 0.01.
			info[1] = 4;
			info[2] = 1;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 9 || buff[i].buffID == 10 || buff[i].buffID == 19)
		{
			info[1] = 4;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 25)
		{
			info[1] = 0;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 27)
		{
			info[1] = 1;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 29 || buff[i].buffID == 28)
		{
			info[1] = 8;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 30)
		{
			info[1] = 7;
			StartCoroutine_Auto(addattribute(info));
		}
		else if ((buff[i].buffID >= 11 && buff[i].buffID <= 16) || (buff[i].buffID >= 35 && buff[i].buffID <= 38))
		{
			StartCoroutine_Auto(healthdebuff(i));
		}
		else if (buff[i].buffID == 17)
		{
			StartCoroutine_Auto(healthhot(i));
		}
		else if (buff[i].buffID == 18)
		{
			// A one-second duration gives exactly one heal: 1 passes the check, after the 2.9 s
			// wait it is -1.9 and the loop ends.
			buff[i].bufftime = 1f;
			StartCoroutine_Auto(healthhot(i));
		}
		else if (buff[i].buffID == 20)
		{
			info[1] = 3;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 21)
		{
			info[1] = 1;
			StartCoroutine_Auto(addattribute(info));
			StartCoroutine_Auto(ChangeColor(0, buff[i].bufftime));
			StartCoroutine_Auto(ChangeSize(1.1f, buff[i].bufftime));
			StartCoroutine_Auto(Resistyun(buff[i].bufftime));
			StartCoroutine_Auto(Resistbing(buff[i].bufftime));
		}
		else if (buff[i].buffID == 22)
		{
			info[1] = 2;
			StartCoroutine_Auto(addattribute(info));
			StartCoroutine_Auto(ChangeColor(1, buff[i].bufftime));
			StartCoroutine_Auto(ChangeSize(1.2f, buff[i].bufftime));
			StartCoroutine_Auto(Resistfei(buff[i].bufftime));
		}
		else if (buff[i].buffID == 23)
		{
			StartCoroutine_Auto(Shadowmode(i));
		}
		else if (buff[i].buffID == 24)
		{
			StartCoroutine_Auto(Impulse(i));
		}
		else if (buff[i].buffID == 26)
		{
			info[1] = 4;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 31)
		{
			StartCoroutine_Auto(dunqiang(i));
		}
		else if (buff[i].buffID == 32)
		{
			info[1] = 1;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 33)
		{
			StartCoroutine_Auto(wudiself(i));
		}
		else if (buff[i].buffID == 34)
		{
			info[1] = 9;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 39)
		{
			info[1] = 5;
			StartCoroutine_Auto(addattribute(info));
			StartCoroutine_Auto(ChangeColor(0, buff[i].bufftime));
			StartCoroutine_Auto(Resistbing(buff[i].bufftime));
			StartCoroutine_Auto(Resistjian(buff[i].bufftime));
		}
		else if (buff[i].buffID == 40)
		{
			info[1] = 6;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 41)
		{
			info[1] = 10;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 42)
		{
			info[1] = 11;
			StartCoroutine_Auto(addattribute(info));
		}
		// Runs after the first chain, so these IDs add effects on top of their health debuff: 12,
		// 35, 36 and 38 also slow to 40% of base (1 + 0.4 - 1 = 0.4), and 37 also makes an 8 by 8
		// arc that ends knocked down.
		if (buff[i].buffID == 12 || buff[i].buffID == 35 || buff[i].buffID == 36 || buff[i].buffID == 38)
		{
			info[1] = 4;
			info[2] = 40;
			StartCoroutine_Auto(addattribute(info));
		}
		else if (buff[i].buffID == 37)
		{
			StartCoroutine_Auto(jitui(8, 8, i, true, true));
		}
		else if (buff[i].buffID == 16 && PlayerUtil.isMine(Status.instanceID))
		{
			// The wait length is read once, when the wait starts, while healthdebuff keeps
			// counting the same slot down. Afterwards the owner plays effect 38 and makes an
			// explosion of twice the value within radius 10, both locally and on the other
			// clients.
			yield return new UnityEngine.WaitForSeconds(buff[i].bufftime);
			ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_PlayskillEffect, "38");
			ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_BigBoom, string.Format("{0};{1};{2}", buff[i].buffvalue * 2, tag, 10));
			PlayskillEffect(38);
			bigBoom(buff[i].buffvalue * 2, tag, 10);
		}
	}

	/// <summary>
	/// objects[0] is the target point and objects[1] the info, coerced to int[] when it arrives as
	/// another type. This goes straight to leachBuff, so neither Buffbusy nor a broadcast is
	/// involved.
	/// </summary>
	public virtual void ReciveJitui(object[] objects)
	{
		jituiPos = (UnityEngine.Vector2)objects[0];
		int[] info = null;
		object data = objects[1];
		if (!(data is int[]))
		{
			data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(int[]));
		}
		info = (int[])data;
		StartCoroutine_Auto(leachBuff(info));
	}

	/// <summary>
	/// Counts the slot down once per frame. It ends when the time goes below zero, when canTimer is
	/// cleared, or after a takeover, when breako equals off; in that case it flips breako so the
	/// two differ again. Example: a duration of 3 ends after about 3 s.
	/// </summary>
	public virtual System.Collections.IEnumerator Timer(int i)
	{
		canTimer = true;
		while (!(buff[i].bufftime < 0f) && canTimer)
		{
			buff[i].bufftime -= UnityEngine.Time.deltaTime;
			yield return null;
			if (buff[i].breako != buff[i].off)
			{
				continue;
			}
			buff[i].breako = !buff[i].off;
			break;
		}
	}

	/// <summary>
	/// Stopping Timer loops lets the waiting handlers run their end steps, which undo their changes
	/// and clear the IDs; the 2 s and 2.9 s loops end at a later check, once their time drops below
	/// zero.
	/// </summary>
	public virtual void ClearBuff()
	{
		canTimer = false;
		for (int index = 0; index < UnityScript.Lang.Extensions.get_length((Array)buff); index++)
		{
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)buff[index], (object)null))
			{
				buff[index].buffID = 0;
				buff[index].buffvalue = 0;
				buff[index].bufftime = 0f;
			}
		}
	}

	/// <summary>
	/// Hides the player for the slot's duration.
	/// </summary>
	public virtual System.Collections.IEnumerator Shadowmode(int i)
	{
		Status.Hide = true;
		yield return StartCoroutine_Auto(Timer(i));
		Status.Hide = false;
		buff[i].buffID = 0;
	}

	/// <summary>
	/// Mana is stored as a string and is parsed, raised and written back every 2 s, capped at
	/// Maxmana. Example: value 50 gives 10 per tick, and a duration of 6 ticks at 6, 4, 2 and 0, so
	/// 40 in all.
	/// </summary>
	public virtual System.Collections.IEnumerator Impulse(int i)
	{
		while (!(buff[i].bufftime < 0f))
		{
			int tempmana = UnityScript.Lang.UnityBuiltins.parseInt(Status.Mana);
			// The result is cut to an int, so a gain below one is lost: value 3 gives 0.6, and 100
			// stays 100.
			tempmana = (int)((float)tempmana + (float)(20 * buff[i].buffvalue) * 0.01f);
			Status.Mana = tempmana.ToString();
			if (tempmana >= UnityScript.Lang.UnityBuiltins.parseInt(Status.Maxmana))
			{
				Status.Mana = Status.Maxmana;
			}
			yield return new UnityEngine.WaitForSeconds(2f);
			buff[i].bufftime = buff[i].bufftime - 2f;
			if (buff[i].breako == buff[i].off)
			{
				buff[i].breako = !buff[i].off;
				break;
			}
		}
		buff[i].buffID = 0;
	}

	/// <summary>
	/// Parses the "value;tag;radius" strings of a synced explosion.
	/// </summary>
	public virtual void ReturnBigBoom(string[] sts)
	{
		bigBoom(UnityScript.Lang.UnityBuiltins.parseInt(sts[0]), sts[1], UnityScript.Lang.UnityBuiltins.parseInt(sts[2]));
	}

	[UnityEngine.RPC]
	public virtual void bigBoom(int buffvalue, string Enemytag, int r)
	{
		// Only the owning client deals damage; the camera shake is played here and sent to the
		// others.
		if (PlayerUtil.isMine(Status.instanceID))
		{
			ServerRequest.syncAct(Status.instanceID, CommonDefine.ACT_Huandon, string.Format("{0};{1}", (object)"3", (object)AllResources.Vector3ToString(transform.position)));
			huandon(3, transform.position);
			UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(transform.position, r);
			int index = 0;
			int count = colliders.Length;
			while (index < count)
			{
				UnityEngine.Vector3 closestPoint = colliders[index].ClosestPointOnBounds(transform.position);
				float distance = UnityEngine.Vector3.Distance(closestPoint, transform.position);
				// Damage falls off linearly from the collider's nearest bounds point over 10
				// units, whatever r is: value 20 gives 100 at distance 0, 50 at 5 and 0 at 10 or
				// more.
				float damage = 1f - UnityEngine.Mathf.Clamp01(distance / 10f);
				damage = (float)(buffvalue * 5) * damage;
				// Each collider in range that has the tag gets its own ApplyDamage message:
				// [source, damage, damage, 3, level].
				if (colliders[index].CompareTag(Enemytag))
				{
					int[] damageInfo = new int[5];
					damageInfo[0] = pnumber;
					damageInfo[1] = (int)damage;
					damageInfo[2] = (int)damage;
					damageInfo[3] = 3;
					damageInfo[4] = UnityScript.Lang.UnityBuiltins.parseInt(Status.Level);
					colliders[index].SendMessageUpwards("ApplyDamage", (object)damageInfo, (UnityEngine.SendMessageOptions)1);
				}
				index++;
			}
		}
	}

	/// <summary>
	/// Parses "ID;x;y;z" with integer parsing; any exception from bad input is caught and ignored.
	/// </summary>
	public virtual void Retrunhuandon(string[] strs)
	{
		try
		{
			huandon(UnityScript.Lang.UnityBuiltins.parseInt(strs[0]), new UnityEngine.Vector3(UnityScript.Lang.UnityBuiltins.parseInt(strs[1]), UnityScript.Lang.UnityBuiltins.parseInt(strs[2]), UnityScript.Lang.UnityBuiltins.parseInt(strs[3])));
		}
		catch (System.Exception)
		{
		}
	}

	[UnityEngine.RPC]
	public virtual void huandon(int ID, UnityEngine.Vector3 position)
	{
		newCamera.huandong(ID, position);
	}

	public virtual System.Collections.IEnumerator setyunself(int i)
	{
		// A refused stun frees the slot at once, since no Timer runs for it.
		if (resistyun)
		{
			AllResources.FontpoolStatic.SpawnEffect(8, transform, "免疫！", 2f);
			buff[i].buffID = 0;
			yield break;
		}
		TController.yun = true;
		// Control is changed only when the instance ID passes PlayerUtil.isMine or when
		// Status.isMine is false; the same check recurs in the other control changes below.
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.isControllable = false;
		}
		yield return StartCoroutine_Auto(Timer(i));
		TController.yun = false;
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.isControllable = true;
		}
		buff[i].buffID = 0;
	}

	public virtual System.Collections.IEnumerator setbingself(int i)
	{
		// No buffID reset here, because wudiself on the same slot clears it.
		if (resistbing)
		{
			AllResources.FontpoolStatic.SpawnEffect(8, transform, "免疫！", 2f);
			yield break;
		}
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.bing = true;
			TController.isControllable = false;
			// wudiself's Timer counts the slot down; this wait ends with it, also when the slot is
			// taken over (off flips).
			bool off = buff[i].off;
			while (!(buff[i].bufftime < 0f) && canTimer && buff[i].off == off)
			{
				yield return null;
			}
			TController.bing = false;
			TController.isControllable = true;
		}
		buff[i].buffID = 0;
	}

	public virtual System.Collections.IEnumerator wudiself(int i)
	{
		// A fixed 100 while the effect runs, written back to 0 at the end.
		Status.Unableattack = 100;
		yield return StartCoroutine_Auto(Timer(i));
		Status.Unableattack = 0;
		buff[i].buffID = 0;
	}

	public virtual System.Collections.IEnumerator dunqiang(int i)
	{
		// Same pattern as wudiself, with the slot's value in place of 100.
		Status.Unableattack = buff[i].buffvalue;
		yield return StartCoroutine_Auto(Timer(i));
		Status.Unableattack = 0;
		buff[i].buffID = 0;
	}

	/// <summary>
	/// Heals the value every 2.9 s while time remains. Example: a duration of 6 heals at 6, 3.1 and
	/// 0.2, then -2.7 ends it, so three heals.
	/// </summary>
	public virtual System.Collections.IEnumerator healthhot(int i)
	{
		while (!(buff[i].bufftime < 0f))
		{
			Status.AddHealth(buff[i].buffvalue);
			yield return new UnityEngine.WaitForSeconds(2.9f);
			buff[i].bufftime = buff[i].bufftime - 2.9f;
			if (buff[i].breako == buff[i].off)
			{
				buff[i].breako = !buff[i].off;
				break;
			}
		}
		buff[i].buffID = 0;
	}

	public virtual System.Collections.IEnumerator healthdebuff(int i)
	{
		while (!(buff[i].bufftime < 0f))
		{
			float before = buff[i].bufftime;
			yield return new UnityEngine.WaitForSeconds(2.9f);
			// Resist is armor*4000/(armor+400+60*level) plus extraResist, in units of 0.01%.
			// Example: armor 100, level 10 gives 400000/1100 = 363 by integer division, and value
			// 50 then deals 50*9637*0.0001 = 48.185, added as -48.
			int Resist = UnityScript.Lang.UnityBuiltins.parseInt(Status.Armor) * 4000 / (UnityScript.Lang.UnityBuiltins.parseInt(Status.Armor) + 400 + 60 * UnityScript.Lang.UnityBuiltins.parseInt(Status.Level)) + Status.extraResist;
			float damageT = (0f - buff[i].buffvalue) * (float)(10000 - Resist) * 0.0001f;
			Status.AddHealth((int)damageT);
			// The time is counted down only if nothing rewrote it during the wait, so a refresh
			// from leachBuff keeps its full new duration.
			if (buff[i].bufftime == before)
			{
				buff[i].bufftime = buff[i].bufftime - 2.9f;
			}
			if (buff[i].breako == buff[i].off)
			{
				buff[i].breako = !buff[i].off;
				break;
			}
		}
		buff[i].buffID = 0;
	}

	/// <summary>
	/// info is [slot, case, value]. Each case adds an amount, waits on the slot's Timer and takes
	/// the same amount off, so effects on different slots stack additively; amounts based on
	/// MaxATK, ATK or sArmor are computed once so the removal matches the addition.
	/// </summary>
	public virtual System.Collections.IEnumerator addattribute(int[] info)
	{
		int i = info[0];
		int n = info[1];
		int buffvalue = info[2];
		switch (n)
		{
		case 0:
		{
			Status.buffint[8] = Status.buffint[8] + buffvalue * 10;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[8] = Status.buffint[8] - buffvalue * 10;
			break;
		}
		case 1:
		{
			// Example: MaxATK 200 and value 15 add 30.
			float temp1 = (float)UnityScript.Lang.UnityBuiltins.parseInt(Status.MaxATK) * ((float)buffvalue * 0.01f);
			Status.buffint[0] = (int)((float)Status.buffint[0] + temp1);
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[0] = (int)((float)Status.buffint[0] - temp1);
			break;
		}
		case 2:
		{
			// Example: value 10 adds 5% of MaxATK to buffint[0] and 400 to buffint[3].
			float temp2 = (float)UnityScript.Lang.UnityBuiltins.parseInt(Status.MaxATK) * ((float)buffvalue * 0.5f) * 0.01f;
			int temp3 = buffvalue * 40;
			Status.buffint[0] = (int)((float)Status.buffint[0] + temp2);
			Status.buffint[3] = Status.buffint[3] + temp3;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[0] = (int)((float)Status.buffint[0] - temp2);
			Status.buffint[3] = Status.buffint[3] - temp3;
			break;
		}
		case 3:
		{
			// The value is a percentage of normal: 130 adds 0.3, and 80 takes 0.2 away.
			Status.Attackspeed = Status.Attackspeed + ((float)buffvalue * 0.01f - 1f);
			yield return StartCoroutine_Auto(Timer(i));
			Status.Attackspeed = Status.Attackspeed - ((float)buffvalue * 0.01f - 1f);
			break;
		}
		case 4:
		{
			if (resistjian)
			{
				AllResources.FontpoolStatic.SpawnEffect(8, transform, "免疫！", 2f);
				break;
			}
			// Applies only on the owning client and only if the current speed is not already below
			// the target, so a stronger slow that is running is not stacked on. Example: value 40
			// needs Movespeed of at least 0.6 and then takes 0.6 off. A skipped or refused slow
			// ends at once and still frees the slot.
			if (PlayerUtil.isMine(Status.instanceID) && !(TController.Movespeed < 1f - (float)buffvalue * 0.01f))
			{
				TController.Movespeed = TController.Movespeed + ((float)buffvalue * 0.01f - 1f);
				yield return StartCoroutine_Auto(Timer(i));
				TController.Movespeed = TController.Movespeed - ((float)buffvalue * 0.01f - 1f);
			}
			break;
		}
		case 5:
		{
			Status.Attackspeed = Status.Attackspeed + (float)buffvalue * 0.01f;
			Status.buffint[4] = Status.buffint[4] + buffvalue * 100;
			yield return StartCoroutine_Auto(Timer(i));
			Status.Attackspeed = Status.Attackspeed - (float)buffvalue * 0.01f;
			Status.buffint[4] = Status.buffint[4] - buffvalue * 100;
			break;
		}
		case 6:
		{
			Status.buffint[7] = Status.buffint[7] + buffvalue * 1000;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[7] = Status.buffint[7] - buffvalue * 1000;
			break;
		}
		case 7:
		{
			float temp6 = (float)buffvalue * 0.01f * Status.sArmor;
			Status.buffint[2] = (int)((float)Status.buffint[2] + temp6);
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[2] = (int)((float)Status.buffint[2] - temp6);
			break;
		}
		case 8:
		{
			Status.buffint[3] = Status.buffint[3] + buffvalue;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[3] = Status.buffint[3] - buffvalue;
			break;
		}
		case 9:
		{
			// Inverse of the others: ATK and buffint[3] go down first and are given back when the
			// Timer ends.
			float temp8 = (float)buffvalue * 0.01f * (float)UnityScript.Lang.UnityBuiltins.parseInt(Status.ATK);
			int temp9 = buffvalue * 10;
			Status.buffint[0] = (int)((float)Status.buffint[0] - temp8);
			Status.buffint[3] = Status.buffint[3] - temp9;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[0] = (int)((float)Status.buffint[0] + temp8);
			Status.buffint[3] = Status.buffint[3] + temp9;
			break;
		}
		case 10:
		{
			Status.buffint[13] = Status.buffint[13] + buffvalue;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[13] = Status.buffint[13] - buffvalue;
			break;
		}
		case 11:
		{
			Status.buffint[1] = Status.buffint[1] + buffvalue;
			yield return StartCoroutine_Auto(Timer(i));
			Status.buffint[1] = Status.buffint[1] - buffvalue;
			break;
		}
		}
		buff[i].buffID = 0;
	}

	private void ServerResponsejitui(int[] ints)
	{
		bool fei = true;
		bool dao = true;
		if (ints[3] == 1)
		{
			fei = false;
		}
		if (ints[4] == 1)
		{
			dao = false;
		}
	}

	public virtual System.Collections.IEnumerator jitui(int dist, int heigh, int i, bool fei, bool dao)
	{
		// This path never yields, so the slot is freed in the same frame.
		if (resistjian)
		{
			AllResources.FontpoolStatic.SpawnEffect(8, transform, "免疫！", 2f);
			buff[i].buffID = 0;
		}
		else
		{
			// While a knockback or its landing is under way, a new one is ignored and its slot
			// is freed.
			if (busy)
			{
				buff[i].buffID = 0;
				yield break;
			}
			busy = true;
			// With no stored target the direction comes from Status.hitDirection; otherwise it
			// points at the stored point, flattened to this object's height.
			if (jituiPos == UnityEngine.Vector2.zero)
			{
				hitdirection = Status.hitDirection();
			}
			else
			{
				UnityEngine.Vector3 jituiPosition = new UnityEngine.Vector3(jituiPos.x, transform.position.y, jituiPos.y);
				hitdirection = (jituiPosition - transform.position).normalized;
				jituiPos = UnityEngine.Vector3.zero;
			}
			// FixedUpdate reads these four values on its next steps.
			houtui = dist;
			high = heigh;
			bb = fei;
			cc = dao;
			// busy is held for 0.7 s, plus 0.6 s for an arc and 1.6 s for a knockdown; ID 6
			// therefore holds it for 2.9 s, unless YieldBusy or Ground clears it first.
			yield return new UnityEngine.WaitForSeconds(0.7f);
			if (fei)
			{
				yield return new UnityEngine.WaitForSeconds(0.6f);
			}
			if (dao)
			{
				yield return new UnityEngine.WaitForSeconds(1.6f);
			}
			buff[i].buffID = 0;
			busy = false;
		}
	}

	public virtual void FixedUpdate()
	{
		if (busy)
		{
			// Ground slide: moves 25 units per second along hitdirection until houtui is used up.
			if (!(houtui <= 0f) && !bb)
			{
				move = hitdirection * 25f * UnityEngine.Time.deltaTime;
				controller.Move(move);
				houtui -= 25f * UnityEngine.Time.deltaTime;
				TController.Remontepos = transform.position;
			}
			else if (bb)
			{
				if (aa)
				{
					if (cc)
					{
						down();
					}
					aa = false;
				}
				// Arc: horizontal speed is 3*houtui and vertical speed 3*high, with high losing 25
				// per second. Example: high 8 starts rising at 24 units per second, and falls to
				// -6 after 14/25 = 0.56 s.
				move = hitdirection * 3f * houtui * UnityEngine.Time.deltaTime;
				move += transform.up * 3f * high * UnityEngine.Time.deltaTime;
				controller.Move(move);
				high -= 25f * UnityEngine.Time.deltaTime;
				TController.Remontepos = transform.position;
				// Flag 4 in IsGrounded is CollisionFlags.Below; the -6 limit ends the arc even if
				// no ground is hit.
				if (IsGrounded() || !(high >= -6f))
				{
					if (!aa)
					{
						bb = false;
						if (cc && !Status.dead)
						{
							// Ground runs 1.3 s and clears busy at its end, while YieldBusy clears
							// it after only 0.2 s.
							StartCoroutine_Auto(Ground());
						}
						aa = true;
						StartCoroutine_Auto(YieldBusy());
					}
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator YieldBusy()
	{
		yield return new UnityEngine.WaitForSeconds(0.2f);
		busy = false;
	}

	public virtual bool IsGrounded()
	{
		return (((int)controller.collisionFlags & 4) != 0) ? true : false;
	}

	public virtual void down()
	{
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.down = true;
			TController.isControllable = false;
		}
		// Layer 8 sits above the normal animations, and PlayMode 4 (StopAll) stops the others.
		Animatc.anim_["down"].layer = 8;
		Animatc.anim_.Play("down", (UnityEngine.PlayMode)4);
	}

	/// <summary>
	/// Waits 0.5 s, plays standup on layer 9, and 0.6 s later moves both clips back to layer -1,
	/// gives back control and plays idle; each step is skipped if the player has died.
	/// </summary>
	public virtual System.Collections.IEnumerator Ground()
	{
		cc = false;
		yield return new UnityEngine.WaitForSeconds(0.5f);
		if (!Status.dead)
		{
			Animatc.anim_["standup"].layer = 9;
			Animatc.anim_.Play("standup", (UnityEngine.PlayMode)4);
		}
		yield return new UnityEngine.WaitForSeconds(0.6f);
		if (!Status.dead)
		{
			Animatc.anim_["down"].layer = -1;
			Animatc.anim_["standup"].layer = -1;
			if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
			{
				TController.down = false;
				TController.isControllable = true;
			}
			Animatc.anim_.Stop("standup");
			Animatc.anim_.Play("idle");
		}
		yield return new UnityEngine.WaitForSeconds(0.2f);
		busy = false;
	}

	public virtual System.Collections.IEnumerator ChangeColor(int i, float t)
	{
		UnityEngine.SkinnedMeshRenderer bodymesh = (UnityEngine.SkinnedMeshRenderer)GetComponentInChildren(typeof(UnityEngine.SkinnedMeshRenderer));
		if (!(bool)(UnityEngine.Object)bodymesh)
		{
			yield break;
		}
		UnityEngine.Material m_Mat = bodymesh.renderer.material;
		float ttint = 0f;
		// The rim colour and power are saved first and put back when t runs out.
		UnityEngine.Color tempcolor = m_Mat.GetColor("_RimColor");
		float temppower = m_Mat.GetFloat("_RimPower");
		m_Mat.SetColor("_RimColor", outterColor[i]);
		while (true)
		{
			if (!(t >= 0f))
			{
				m_Mat.SetColor("_RimColor", tempcolor);
				m_Mat.SetFloat("_RimPower", temppower);
				yield break;
			}
			// Gives a V-shaped pulse once per second from 0.5 to 1.5. Example: at time 3.2, ttint
			// is 3.5, so the power is 0.3*2+0.5 = 1.1.
			ttint = (float)UnityScript.Lang.UnityBuiltins.parseInt(UnityEngine.Time.time) + 0.5f;
			m_Mat.SetFloat("_RimPower", UnityEngine.Mathf.Abs(UnityEngine.Time.time - ttint) * 2f + 0.5f);
			t -= UnityEngine.Time.deltaTime;
			yield return null;
		}
	}

	/// <summary>
	/// Scales all three axes toward i*tempscale at 5 units per second, holds for t, returns to
	/// tempscale and snaps to it exactly. Example: 1.1 with a base of 1 takes about 0.02 s to grow.
	/// </summary>
	public virtual System.Collections.IEnumerator ChangeSize(float i, float t)
	{
		float yy = transform.localScale.y;
		if (!(i <= 1f))
		{
			while (yy < i * tempscale)
			{
				yy += 5f * UnityEngine.Time.deltaTime;
				transform.localScale = new UnityEngine.Vector3(yy, yy, yy);
				yield return null;
			}
			yield return new UnityEngine.WaitForSeconds(t);
			while (yy > tempscale)
			{
				yy -= 5f * UnityEngine.Time.deltaTime;
				transform.localScale = new UnityEngine.Vector3(yy, yy, yy);
				yield return null;
			}
			transform.localScale = new UnityEngine.Vector3(tempscale, tempscale, tempscale);
			yield break;
		}
		while (yy > i * tempscale)
		{
			yy -= 5f * UnityEngine.Time.deltaTime;
			transform.localScale = new UnityEngine.Vector3(yy, yy, yy);
			yield return null;
		}
		yield return new UnityEngine.WaitForSeconds(t);
		while (yy < tempscale)
		{
			yy += 5f * UnityEngine.Time.deltaTime;
			transform.localScale = new UnityEngine.Vector3(yy, yy, yy);
			yield return null;
		}
		transform.localScale = new UnityEngine.Vector3(tempscale, tempscale, tempscale);
	}

	/// <summary>
	/// Ends any stun at once and refuses new ones for t seconds; t arrives boxed and is unboxed as
	/// a float.
	/// </summary>
	public virtual System.Collections.IEnumerator Resistyun(object t)
	{
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.isControllable = true;
		}
		TController.yun = false;
		resistyun = true;
		yield return new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(t));
		resistyun = false;
	}

	/// <summary>
	/// Ends a knockdown at once and keeps resistfei set for t seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator Resistfei(object t)
	{
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.down = false;
			TController.isControllable = true;
		}
		resistfei = true;
		yield return new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(t));
		resistfei = false;
	}

	/// <summary>
	/// Ends a freeze at once and refuses new freezes for t seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator Resistbing(object t)
	{
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.bing = false;
			TController.isControllable = true;
		}
		resistbing = true;
		yield return new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(t));
		resistbing = false;
	}

	/// <summary>
	/// Puts speed back to 1 at once and refuses slows and knockbacks for t seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator Resistjian(object t)
	{
		if (PlayerUtil.isMine(Status.instanceID) || !Status.isMine)
		{
			TController.Movespeed = 1f;
		}
		resistjian = true;
		yield return new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(t));
		resistjian = false;
	}

	[UnityEngine.RPC]
	public virtual void PlaybuffEffect(int[] info)
	{
		int duration = info[3];
		// Knockback IDs 4 to 6 always show a 2 s effect, whatever duration they carry.
		if (info[1] == 4 || info[1] == 5 || info[1] == 6)
		{
			duration = 2;
		}
		// The manager is looked up once and kept in the shared static; without one, no effect is
		// shown.
		if ((UnityEngine.Object)AllResources.BuffefmanageStatic == (UnityEngine.Object)null)
		{
			AllResources.BuffefmanageStatic = (Buffefmanage)UnityEngine.Object.FindObjectOfType(typeof(Buffefmanage));
		}
		if ((UnityEngine.Object)AllResources.BuffefmanageStatic != (UnityEngine.Object)null)
		{
			StartCoroutine_Auto(AllResources.BuffefmanageStatic.SpawnEffect(info[1], duration, transform));
		}
	}

	[UnityEngine.RPC]
	public virtual void PlayskillEffect(int i)
	{
		// Spawns pooled effect i on this object; ReceiveBuff uses 38 for the explosion.
		AllResources.EffectGamepoolStatic.SpawnEffect(i, transform);
	}
}
