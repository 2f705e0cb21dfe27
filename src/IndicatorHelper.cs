using UnityEngine;

/// <summary>
/// The world length of an indicator at scale 1, to turn a range into a scale.
/// </summary>
public class IndicatorHelper : MonoBehaviour
{
	public float length = 1f;
}
