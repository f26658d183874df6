/*
 * Sets up clip layers and wrap modes on a legacy Animation, then crossfades, stops and
 * speed-scales clips through RPC calls. The last crossfaded clip name is kept so repeat syncs are
 * skipped and Update can scale its speed.
 */
using UnityEngine;

[System.Serializable]
public class MonsterAnimation : MonoBehaviour {
	public MonsterAnimation() {
		AniSpeedScale = 1.0f;
		}
	
	public float AniSpeedScale;
	public Animation anim_;
	private string aniStart;
	public virtual void Awake() {
		anim_ = GetComponent<Animation>();
		}
	
	public virtual void Start() {
		// Once is the default for clips not set below, such as spawn and hit.
		anim_.wrapMode = WrapMode.Once;
		if (anim_["spawn"]) {
			anim_["spawn"].layer = 2;
			}
		anim_["run"].wrapMode = WrapMode.Loop;
		// Looping movement clips sit on layer -2, so hit and down on -1 and spawn and die on 2
		// override them.
		anim_["run"].layer = -2;
		anim_["walk"].wrapMode = WrapMode.Loop;
		anim_["walk"].layer = -2;
		anim_["battle"].wrapMode = WrapMode.Loop;
		anim_["battle"].layer = -2;
		anim_["idle"].wrapMode = WrapMode.Loop;
		anim_["idle"].layer = -2;
		if (anim_["stun"] != null) {
			anim_["stun"].wrapMode = WrapMode.Loop;
			anim_["stun"].layer = -2;
			}
		anim_["hit"].layer = -1;
		// Additive and, when joint1/joint2 exists, masked to it, so a flinch plays over current
		// motion.
		anim_["hit"].blendMode = AnimationBlendMode.Additive;
		if (transform.Find("joint1/joint2")) {
			anim_["hit"].AddMixingTransform(transform.Find("joint1/joint2"));
			}
		anim_["die"].layer = 2;
		anim_["die"].wrapMode = WrapMode.ClampForever;
		if (anim_["down"] != null) {
			anim_["down"].layer = -1;
			anim_["down"].wrapMode = WrapMode.ClampForever;
			}
		// Nothing plays until the first SyncAnimation.
		anim_.Stop();
		}
	
	[RPC]
	public virtual void SyncAnimation(string animat) {
		// Repeating the current name is ignored, so a resent sync does not restart the crossfade.
		// aniStart is cleared by StopAnimation when that clip is stopped.
		if (anim_[animat] != null && aniStart != animat) {
			anim_.CrossFade(animat);
			aniStart = animat;
			}
		}
	
	[RPC]
	public virtual void StopAnimation(string animat) {
		if (anim_[animat] != null) {
			anim_.Stop(animat);
			if (aniStart == animat) {
				aniStart = null;
				}
			}
		}
	
	[RPC]
	public virtual void synanispeed(float anispeed) {
		AniSpeedScale = anispeed;
		}
	
	public virtual void Update() {
		// Only the last crossfaded clip gets the scale; other clips keep their own speed.
		if (anim_[aniStart] != null) {
			anim_[aniStart].speed = AniSpeedScale;
			}
		}
	}
