/*
 * Sets up a networked player object after it spawns. When the PlayerStatus instance ID passes
 * PlayerUtil.isMine, SetRemote points the main camera at it unless another main character is
 * registered, and switches on each attached control, AI, combat, collision and pet behaviour. It
 * then tags the object "Player". In the MapType.zhucheng map, PlayerApplyBuff and PassiveSkill are
 * switched off again, on owned and non-owned objects alike. The mover2 RPC snaps the transform to
 * a received position, but only on objects this client does not own.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ThirdNetworkInit : Photon.MonoBehaviour
{

	public ThirdNetworkInit()
	{
	}

	public virtual void SetRemote()
	{
		if (PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
		{
			// The camera only follows this object when no main character is registered yet or this
			// object is it, so a second owned object does not take the camera.
			if (PlayerStatus.MainCharacter == null || PlayerStatus.MainCharacter == ((Component)this).transform)
			{
				((Component)Camera.main).SendMessage("SetTargetfast", ((Component)this).transform);
			}
			// Every component here is optional. The bool cast is Unity's existence check, so a
			// missing component is skipped instead of throwing.
			if ((bool)GetComponent<qiuai>())
			{
				((Behaviour)GetComponent<qiuai>()).enabled = true;
			}
			if ((bool)GetComponent<alljoy>())
			{
				((Behaviour)GetComponent<alljoy>()).enabled = true;
			}
			if ((bool)GetComponent<Autoctrl>())
			{
				((Behaviour)GetComponent<Autoctrl>()).enabled = true;
			}
			if ((bool)GetComponent<NavMeshAgent>())
			{
				((Behaviour)GetComponent<NavMeshAgent>()).enabled = true;
			}
			if ((bool)GetComponent<agentLocomotion>())
			{
				((Behaviour)GetComponent<agentLocomotion>()).enabled = true;
			}
			if ((bool)GetComponent<Attack_simple>())
			{
				((Behaviour)GetComponent<Attack_simple>()).enabled = true;
			}
			if ((bool)GetComponent<ActiveSkill>())
			{
				((Behaviour)GetComponent<ActiveSkill>()).enabled = true;
			}
			if ((bool)GetComponent<PassiveSkill>())
			{
				((Behaviour)GetComponent<PassiveSkill>()).enabled = true;
			}
			if ((bool)GetComponent<hitsss>())
			{
				((Behaviour)GetComponent<hitsss>()).enabled = true;
			}
			if ((bool)GetComponent<ThirdPersonWeapon>())
			{
				((Behaviour)GetComponent<ThirdPersonWeapon>()).enabled = true;
			}
			if ((bool)GetComponent<MainPersonStatus>())
			{
				((Behaviour)GetComponent<MainPersonStatus>()).enabled = true;
			}
			if ((bool)GetComponent<PlayerCollisionControl>())
			{
				((Behaviour)GetComponent<PlayerCollisionControl>()).enabled = true;
			}
			if ((bool)GetComponent<SoulPet>())
			{
				((Behaviour)GetComponent<SoulPet>()).enabled = true;
			}
			((Component)transform).tag = "Player";
			// This runs after the enable block, so in zhucheng PassiveSkill ends up disabled even
			// though it was enabled just above.
			if (UIControl.mapType == MapType.zhucheng)
			{
				if ((bool)GetComponent<PlayerApplyBuff>())
				{
					((Behaviour)GetComponent<PlayerApplyBuff>()).enabled = false;
				}
				if ((bool)GetComponent<PassiveSkill>())
				{
					((Behaviour)GetComponent<PassiveSkill>()).enabled = false;
				}
			}
		}
		else if (UIControl.mapType == MapType.zhucheng)
		{
			if ((bool)GetComponent<PlayerApplyBuff>())
			{
				((Behaviour)GetComponent<PlayerApplyBuff>()).enabled = false;
			}
			if ((bool)GetComponent<PassiveSkill>())
			{
				((Behaviour)GetComponent<PassiveSkill>()).enabled = false;
			}
		}
	}

	[RPC]
	public virtual void mover2(Vector3 position)
	{
		// The owning client moves its own object locally, so received positions are applied only
		// to other clients' copies.
		if (!(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)))
		{
			((Component)this).transform.position = position;
		}
	}
}
