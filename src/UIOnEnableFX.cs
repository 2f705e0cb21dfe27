/*
 * Replays the UI effects under this object each time it is enabled. Tweens restart at once. The
 * effect animations found in Awake, including those on inactive children, are reset on the next
 * Update, with the started flag carrying that one-frame delay.
 */
using UnityEngine;

public class UIOnEnableFX : MonoBehaviour {
	
	UITweener[] tweens;
	NcEffectAniBehaviour[] ani;
	
	bool started = false;
	
	void Awake() {
		tweens = transform.GetComponentsInChildren<UITweener>(true);
		ani = transform.GetComponentsInChildren<NcEffectAniBehaviour>(true);
	}
	
	void OnEnable() {
		// Queried again without inactive children, replacing the Awake result, so only tweens on
		// currently active objects replay.
		tweens = transform.GetComponentsInChildren<UITweener>();
		if (null != tweens) {
			for (int i = 0; i < tweens.Length; i++) {
				tweens[i].ResetToBeginning();
				tweens[i].PlayForward();
			}
		}
		
		started = true;
	}

	void Update() {
		if (started) {
			if (null != ani) {
				for (int i = 0; i < ani.Length; ++i) {
					ani[i].ResetAnimation();
				}
			}
			started = false;
		}
	}
	
	void OnDisable() {
		started = false;
	}
}
