using UnityEngine;

/// <summary>
/// Tweens an effect's intensity from full down to nothing.
/// </summary>
public class TweenIntensify : UITweener
{
	public float from = 1f;
	public float to = 0f;
	public float value = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenIntensify Begin(GameObject go, float duration, float intensify)
	{
		TweenIntensify comp = UITweener.Begin<TweenIntensify>(go, duration);
		comp.from = intensify;
		comp.to = 0f;
		comp.value = intensify;
		return comp;
	}
}
