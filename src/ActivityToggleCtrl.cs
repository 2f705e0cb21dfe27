/*
 * Drives one entry in the activity type list. Show fills both title labels with the activity name,
 * sets the corner tag from TagType and registers the type's red dot. A click, wired in Awake to
 * OnToggleMe, selects the toggle and broadcasts the stored ActivityTypeInfo so the detail view can
 * refresh. It then turns off the red dot and records the type's current activity IDs. Show must
 * run before any click, because the click path reads the stored ActivityTypeInfo.
 */
using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;
using UnityEngine;
/// <summary>
/// 活动类型项
/// </summary>
public class ActivityToggleCtrl : MonoBehaviour {
	public UILabel title;
	public UILabel title2;
	public UIToggle toggle;
	public UILabel TagLabel;
	public UISprite TagSprite;
	public RedDotCustomItemCtrl redCtrl;
	private ActivityTypeInfo activityTypeInfo;
	/// <summary>
	/// Changed only through CurTagType, whose setter also updates the tag widgets.
	/// </summary>
	private int _curTagType; //0 无， 1 无显示，但以后会开启 2 常驻  3 HOT 4 NEW

	public int CurTagType {
		get {
			return this._curTagType;
		}
		// Hides both tag widgets first, but only when both are assigned, then shows text and
		// sprite for values 2, 3 and 4; 0 and any other value match no case and stay hidden.
		// Example: 3 shows the text HOT on sprite hongsebiaoqian_huodong.
		private set {
			this._curTagType = value;
			if (this.TagLabel && this.TagSprite) {
				this.TagLabel.gameObject.SetActive (false);
				this.TagSprite.gameObject.SetActive (false);
			}
			switch (this._curTagType) {
			case 2: //常驻
				if (this.TagLabel) {
					this.TagLabel.gameObject.SetActive (true);
					this.TagLabel.text = Localization.Get ("Text_ActivityToggleCtrl_1");
				}
				if (this.TagSprite) {
					this.TagSprite.gameObject.SetActive (true);
					this.TagSprite.spriteName = "biaoqian";
				}
				break;
			case 3: //HOT
				if (this.TagLabel) {
					this.TagLabel.gameObject.SetActive (true);
					this.TagLabel.text = "HOT";
				}
				if (this.TagSprite) {
					this.TagSprite.gameObject.SetActive (true);
					this.TagSprite.spriteName = "hongsebiaoqian_huodong";
				}
				break;
			case 4: //NEW
				if (this.TagLabel) {
					this.TagLabel.gameObject.SetActive (true);
					this.TagLabel.text = "NEW";
				}
				if (this.TagSprite) {
					this.TagSprite.gameObject.SetActive (true);
					this.TagSprite.spriteName = "biaoqian";
				}
				break;
			case 1: //无显示
				if (this.TagLabel) {
					this.TagLabel.gameObject.SetActive (false);
				}
				if (this.TagSprite) {
					this.TagSprite.gameObject.SetActive (false);
				}
				break;
			}
		}
	}

	void Awake () {
		UIEventListener.Get (this.gameObject).onClick = OnToggleMe;
	}

	void OnDestroy () {
	}

	public void Show (ActivityTypeInfo typeInfo) {
		activityTypeInfo = typeInfo;
		string actName = CoreEntry.gameContext.ActivityInfo.GetActivityName (typeInfo.ActType);
		title.text = actName;
		title2.text = actName;
		CurTagType = typeInfo.TagType;
		RedDotType redDotType = CoreEntry.gameContext.ActivityInfo.GetRedDotTypeByActType (typeInfo.ActType);
		// Adds this type's red dot to the controller, then UpdateShow redraws it.
		this.redCtrl.AddRedDotType(redDotType);
		this.redCtrl.UpdateShow();
	}
	// OnToggle Me
	public void OnToggleMe (GameObject obj = null) {
		toggle.value = true;
		Messenger.Broadcast<ActivityTypeInfo> ("UIEvent_Refresh_Activity_Detail", activityTypeInfo);
		ClearRedDot ();
	}
	/// <summary>
	/// Broadcasts false for this type's red dot key, then stores the type's current activity IDs
	/// through SetMemoryIDs.
	/// </summary>
	private void ClearRedDot () {
		RedDotType redDotType = CoreEntry.gameContext.ActivityInfo.GetRedDotTypeByActType (activityTypeInfo.ActType);
		Messenger.Broadcast<RedDotType, bool> ("UI_RedDotInfoUpdateKeyValue", redDotType, false);
		UpdateMemoryData ();
	}
	private void UpdateMemoryData () {
		List<uint> actIDs = CoreEntry.gameContext.ActivityInfo.GetActIDsByType (activityTypeInfo.ActType);
		CoreEntry.gameContext.ActivityInfo.SetMemoryIDs (activityTypeInfo.ActType, actIDs);
	}
}
