/*
 * Full-screen image effect that blends blendTex over the camera image, with a strength driven by
 * player-hit events. Each hit stores the event's value and plays a TweenIntensify tween.
 * OnRenderImage multiplies the tween's value by the stored value and passes the result to the
 * shader as _Intensify.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BloodEffect : MonoBehaviour {
	public Shader curShader;
	public Texture blendTex;
	
	private Material curMaterial;
	public Material material{
		get{
			if(curMaterial == null){
				curMaterial = new Material(curShader);
				// Keeps the generated material out of the scene and out of saves; OnDisable
				// destroys it, and the getter builds a new one on next use.
				curMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return curMaterial;
		}
	}

	//强度
	public float intensify;
	//被击打影响的强度
	public float contIntensify;

	private Transform trans;
	//动画器
	private TweenIntensify tweenIntensify;

	// Use this for initialization
	void Start () {
		if(!SystemInfo.supportsImageEffects){
			enabled = false;
			return;
		}
		if(curShader != null)
		{
			if(!curShader.isSupported){
				enabled = false;
			}
		}
		trans = transform;
		if (enabled)
		{
			// Subscribes only if the effect passed the support checks above.
			Messenger.AddListener<float>("PlayerBehitPostEvent", PlayerBehitPostEvent);
		}
	}
	void OnDestroy()
	{
		Messenger.RemoveListener<float>("PlayerBehitPostEvent", PlayerBehitPostEvent);
	}

	//触发效果
	void TriggerEffect() {
		tweenIntensify = GetComponent<TweenIntensify>();
		if (tweenIntensify == null) {
			tweenIntensify = TweenIntensify.Begin(trans.gameObject, 1, 1);
			tweenIntensify.style = UITweener.Style.Once;	
		}
		if (!tweenIntensify.enabled) {
			// A finished tween is rewound before it plays; a tween that is still running continues
			// from its current value.
			tweenIntensify.ResetToBeginning();
		}
		tweenIntensify.Play(true);
	}
	
	void PlayerBehitPostEvent(float intensify) {
		contIntensify = intensify;
		TriggerEffect();
	}

	void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture){
		if(curShader != null){
			material.SetTexture("_BlendTex", blendTex);
			// Before the first hit there is no tween, so the factor is 1. Example: a tween value
			// of 0.5 with a hit value of 0.8 gives 0.4.
			intensify = (tweenIntensify == null ? 1 : tweenIntensify.value);
			material.SetFloat("_Intensify", intensify * contIntensify);
			Graphics.Blit(sourceTexture, destTexture, material);
		}else{
			Graphics.Blit(sourceTexture, destTexture); 
		}
		
	}
	
	void OnDisable()
	{
		if(curMaterial != null)
		{
			DestroyImmediate(curMaterial);
		}
	}
}
