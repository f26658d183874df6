/*
 * Sets up a networked skill effect and moves it each frame. On Photon instantiation it stores the
 * base scale and enables skillObject and the collider only for the owning client. IDsy unpacks
 * skill settings and picks a motion mode. findtarget or findtargetp then supply a transform or
 * point and start the clock that Update uses to move and grow the object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class SkillNetInit : Photon.MonoBehaviour
{
	private float subskillmove = 0f;
	private float Size = 1f;
	private int skillID        = 0;
	private Transform target   = null;
	private Vector3 targetp    = Vector3.zero;
	private bool Enforcetarget = false;
	private bool Enlarge       = false;
	private bool EnMove        = false;
	private float ttr          = 0f;
	private bool aa            = false;	
	private float tempscalex   = 1f;
	private float tempscaley   = 1f;
	private float tempscalez   = 1f;
	private float sizecale     = 0.1f;
	private float speed        = 1f;
	public Skillobject skillObject = null;
	private Transform thistransform = null;
	private GameObject ObjFind  = null;
	private PlayerStatus[] otherPlayerS = null;

	public virtual void Awake()
	{
		thistransform = transform;
	}
	public virtual void OnPhotonInstantiate( PhotonMessageInfo msg)
	{
		tempscalex    = thistransform.localScale.x;
		tempscaley    = thistransform.localScale.y;
		tempscalez    = thistransform.localScale.z;
		// sizecale tracks scale added by growth, starting at the 0.1 factor used by growing types.
		sizecale      = 0.1f * tempscalex;
		if (photonView.isMine)
		{
			skillObject.enabled = true;
			StartCoroutine_Auto(skillObject.timeout());
			collider.enabled = true;
		}
		else
		{
			skillObject.enabled = false;
			collider.enabled = false;
		}
	}
	public virtual void IDsy(object[] objs)
{
	int tempskillid = 0;
	float subskillmove2 = 0f;
	float sz        = 0f;
	int type        = 0;
	// Expects objs as skill id (int), sideways drift (float), size (float) and motion type (int),
	// in that order.
	tempskillid = RuntimeServices.UnboxInt32(objs[0]);
	subskillmove2    = RuntimeServices.UnboxSingle(objs[1]);
	sz          = RuntimeServices.UnboxSingle(objs[2]);
	type        = RuntimeServices.UnboxInt32(objs[3]);
	skillID = tempskillid;
	subskillmove = subskillmove2;
	Size = sz;
	// Every axis is scaled from the base x scale.
	thistransform.localScale = new Vector3(tempscalex * Size, tempscalex * Size, tempscalex * Size);
	// Types 3, 4 and 5 start at a tenth of base scale and grow, and type 3 also moves to a point.
	// Types 6, 8, 10 and 11 home on a target. Types not listed keep the previous flags.
	switch (type)
	{
		case 0:
		case 1:
		case 2:
		case 7:
		case 9:
			Enforcetarget = false;
			Enlarge       = false;
			EnMove        = false;
			break;
		case 3:
			Enforcetarget = false;
			Enlarge       = true;
			EnMove        = true;
			thistransform.localScale = new Vector3(0.1f * tempscalex, 0.1f * tempscaley, 0.1f * tempscalez);
			break;
		case 4:
		case 5:
			Enforcetarget = false;
			Enlarge       = true;
			EnMove        = false;
			thistransform.localScale = new Vector3(0.1f * tempscalex, 0.1f * tempscaley, 0.1f * tempscalez);
			break;
		case 6:
		case 8:
		case 10:
			Enforcetarget = true;
			Enlarge       = false;
			EnMove        = true;
			if (skillID == 310)
				speed = 0.01f;
			break;
		case 11:
			Enforcetarget = true;
			Enlarge       = false;
			EnMove        = true;
			speed         = 0.05f;
			break;
	}
}
	public virtual void findtarget(int ID)
	{
		// Tries the local player, then an AOI object. A negative id replaces that with a
		// PlayerStatus instanceID search, and a monster lookup is the last resort. If nothing is
		// found, target stays unchanged.
		if (ID == PlayerUtil.myID)
			ObjFind = (PlayerStatus.MainCharacter as Component).gameObject;
		else
			ObjFind = ObjectAccessor.getAOIObject(ID);
		if (ID < 0)
			ObjFind = FindOtherTarget(ID);
		if (ObjFind == null)
			ObjFind = MonsterHandler.GetInstance().FindMonsterByMonsterID(ID);
		if (ObjFind)
			target = ObjFind.transform;
	}

	public virtual GameObject FindOtherTarget(int id)
	{
		otherPlayerS = (PlayerStatus[])GameObject.FindObjectsOfType(typeof(PlayerStatus));
		for ( int i = 0; i < otherPlayerS.Length; i++)
			if (otherPlayerS[i] != null && otherPlayerS[i].instanceID == id)
			{
				return (otherPlayerS[i] as Component).gameObject;
			}
		return null;
	}

	public virtual void findtargetp(Vector3 pp)
	{
		// A zero vector means a point 40 units ahead.
		if (pp == Vector3.zero)
			targetp = transform.position + transform.forward * 40;
		else
			targetp = pp;
		ttr = Time.time;
		aa  = true;
		// speed is 0.05 only after type 11, which stays still when it has no target.
		if (speed == 0.05f && !target)
			EnMove = false;
	}

	public virtual void Update()
	{
		if (EnMove && aa && Enforcetarget && target /*Remote(Client) to Target(Object)*/)
		{
			// The lerp factor grows with time since findtargetp, e.g. 0.8 after one second at
			// speed 1. It aims 2 units above the target along its up axis, with sideways drift of
			// subskillmove times 0.1 each frame.
			thistransform.position = Vector3.Lerp(thistransform.position + thistransform.right * subskillmove * 0.1f, target.position + target.transform.up * 2, (Time.time - ttr) * 0.8f * speed);
			thistransform.LookAt(target.position + target.transform.up * 2, Vector3.up);
		}
		else if (EnMove && aa /*Remote(Client) to Target(Position)*/)
			if (!Enforcetarget || !target)
			{
				// Point mode moves slower, with a factor of 0.1 per second at speed 1.
				thistransform.position = Vector3.Lerp(thistransform.position, targetp, (Time.time - ttr) * 0.1f * speed);
				thistransform.LookAt(targetp, Vector3.up);
			}
		if (aa && Enlarge /*Scale Object to Client*/)
			if (sizecale <= Size * tempscalex)
			{
				// Grows 10 units per second on all axes. With base scale 1 and Size 2, sizecale
				// rises from 0.1 until it passes 2, about 0.19 seconds.
				sizecale = sizecale + 10 * Time.deltaTime;
				thistransform.localScale = thistransform.localScale + new Vector3(10 * Time.deltaTime, 10 * Time.deltaTime, 10 * Time.deltaTime);
			}
	}
}
