using UnityEngine;

/// <summary>
/// A screen's show/hide animation; Notify is called when it finishes.
/// </summary>
public class UITweenPosAnimation : MonoBehaviour
{
	public delegate void Notify();
}
