/*
 * Crops a slider's thumb sprite so it never overhangs the left edge of the slider's foreground
 * track. Awake caches the thumb and foreground sprites and turns the thumb into an inverted
 * horizontal filled sprite. OnEnable subscribes to the slider's changes, and OnDisable
 * unsubscribes. On each change, the thumb's fill is recomputed by comparing the left edges of the
 * two sprites.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class UIMobaSlider : MonoBehaviour {
	UISlider slider;
	UISprite sliderThumb;
	UISprite sliderForebg;
	
	void Awake() {
		slider = gameObject.GetComponent<UISlider>();
		
		if (null != slider) {
			sliderThumb = slider.thumb.GetComponent<UISprite>();
			sliderForebg = slider.foregroundWidget.GetComponent<UISprite>();
			if (null != sliderThumb && null != sliderForebg) {
				// Pivot Right with an inverted horizontal fill makes a lowered fillAmount cut the thumb from
				// its left side, which is the side that overhangs the track.
				sliderThumb.pivot = UIWidget.Pivot.Right;
				sliderThumb.type = UIBasicSprite.Type.Filled;
				sliderThumb.fillDirection = UISprite.FillDirection.Horizontal;
				sliderThumb.invert = true;
			}
		}
	}
	
	void OnEnable() {
		if (null != slider) {
			EventDelegate.Add(slider.onChange, OnSliderValueChange);
		}
		
		// Runs once on enable, even without a slider, so the crop matches the starting position;
		// OnSliderValueChange skips the work unless both sprites were found.
		OnSliderValueChange();
	}
	
	void OnDisable() {
		if (null != slider) {
			EventDelegate.Remove(slider.onChange, OnSliderValueChange);
		}
	}
	
	void OnSliderValueChange() {
		if (null != sliderThumb && null != sliderForebg) {
			UpdateThumb();
		}
	}
	
	void UpdateThumb() {
		// localCorners[0] is the widget's bottom-left corner, and localPosition moves it into
		// parent space, so the comparison holds only while thumb and foreground share a parent.
		Vector3 forebgLeftLocalPos = sliderForebg.localCorners[0] + sliderForebg.transform.localPosition;
		
		Vector3 thumbLeftLocalPos = sliderThumb.localCorners[0] + sliderThumb.transform.localPosition;

		
		if (thumbLeftLocalPos.x < forebgLeftLocalPos.x) {
			float fMoveX = forebgLeftLocalPos.x - thumbLeftLocalPos.x;
			// Hides the overhanging part of the thumb; for example, a thumb 40 wide whose left
			// edge sits 10 left of the track gives fMoveX 10 and a fill of 1 - 0.25 = 0.75.
			sliderThumb.fillAmount = 1f - Mathf.Clamp(fMoveX / sliderThumb.width, 0f, 1f);
			
		} else {
			sliderThumb.fillAmount = 1f;
		}
	}
}
