using UnityEngine;

/// <summary>
/// The new player's naming step: a rename the server takes is told on as the naming step's
/// success.
/// </summary>
public class LoginModifyNamePanelCtrl : MonoBehaviour
{
	void Awake()
	{
		Messenger.AddListener("UI_NameSetSuccess", OnNameSetSuccess);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener("UI_NameSetSuccess", OnNameSetSuccess);
	}

	private void OnNameSetSuccess()
	{
		Messenger.Broadcast("Event_LoginModifyNamSucc");
	}
}
