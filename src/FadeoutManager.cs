/*
 * Fades GameObjects out by lowering the "_AlphaCtrl" float on their materials every frame and
 * turning off their particle emission, then either keeps them or removes them once the fade is
 * done. AddObjToList swaps one opaque character shader for its transparent version, records the
 * object's materials and fade duration, and puts the object into one of two lists. Update runs
 * UpdateList on both lists, which lowers alpha by deltaTime divided by the duration and waits for
 * live particles to die out. Finished objects get their shaders back through ResumeShaders.
 * Objects from the auto-delete list are queued, and DeleteExpairedObject returns them to
 * ResPoolForNc or destroys them, two queue entries per frame at most.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FadeoutManager : MonoBehaviour
{
	private static FadeoutManager mInstance = null;

	/// <summary>
	/// Queue of finished auto-delete objects that DeleteExpairedObject drains from the front.
	/// </summary>
	private List<GameObject> mToDeleteObjects = new List<GameObject>();

	/// <summary>
	/// Objects whose fade ends in recycling or destruction (autoDel true).
	/// </summary>
	private List<GameObject> mFadeoutObjects = new List<GameObject>();

	/// <summary>
	/// Objects that are faded but left alive when the fade ends.
	/// </summary>
	private List<GameObject> mFadeoutKeepObjects = new List<GameObject>();

	/// <summary>
	/// Materials whose shader was swapped to the transparent version; ResumeShaders checks
	/// membership here to decide whether to swap back, and removes them.
	/// </summary>
	private List<Material> mCreateMat = new List<Material>();

	/// <summary>
	/// Per-object materials whose "_AlphaCtrl" is driven; CheckNull rebuilds this map on every
	/// UpdateList call.
	/// </summary>
	private Dictionary<GameObject, Material[]> mMaterialDic = new Dictionary<GameObject, Material[]>();

	/// <summary>
	/// Fade duration in seconds per object, used as the divisor of the per-frame alpha step.
	/// </summary>
	private Dictionary<GameObject, float> mTimeDic = new Dictionary<GameObject, float>();

	/// <summary>
	/// Scratch list that CheckNull reuses for each entry instead of allocating a new one.
	/// </summary>
	private List<Material> checkNull = new List<Material>();

	/// <summary>
	/// Null until an instance runs Awake, and again after Release.
	/// </summary>
	public static FadeoutManager Instance
	{
		get
		{
			return FadeoutManager.mInstance;
		}
	}

	public static void Release()
	{
		FadeoutManager.mInstance = null;
	}

	/// <summary>
	/// Replaces every tracking collection with an empty one; shaders, alpha values and objects
	/// already in the lists are left as they are.
	/// </summary>
	public void Reset()
	{
		this.mToDeleteObjects = new List<GameObject>();
		this.mFadeoutObjects = new List<GameObject>();
		this.mFadeoutKeepObjects = new List<GameObject>();
		this.mCreateMat = new List<Material>();
		this.mMaterialDic = new Dictionary<GameObject, Material[]>();
		this.mTimeDic = new Dictionary<GameObject, float>();
	}

	/// <summary>
	/// When another instance is already registered, that older one is disabled, so only the newest
	/// one keeps running Update.
	/// </summary>
	private void Awake()
	{
		if (FadeoutManager.mInstance == null)
		{
			FadeoutManager.mInstance = this;
		}
		else if (FadeoutManager.mInstance != this)
		{
			FadeoutManager.mInstance.enabled = false;
			FadeoutManager.mInstance = this;
		}
	}

	private void Start()
	{
	}

	/// <summary>
	/// Each entry notifies its MtlEffEntry, restores shaders if the object is still in
	/// mMaterialDic, then goes back to the pool if it came from there, and otherwise is destroyed.
	/// </summary>
	private void DeleteExpairedObject()
	{
		int num = 0;
		for (int i = 0; i < this.mToDeleteObjects.Count; i++)
		{
			if (this.mToDeleteObjects[i] != null)
			{
				MtlEffEntry component = this.mToDeleteObjects[i].GetComponent<MtlEffEntry>();
				if (component != null)
				{
					component.OnFadeOutFinished();
				}
				GameObject gameObject = this.mToDeleteObjects[i];
				Material[] myMat;
				if (this.mMaterialDic.TryGetValue(this.mToDeleteObjects[i], out myMat))
				{
					this.ResumeShaders(gameObject, ref myMat);
				}
				if (ResPoolForNc.FromMe(gameObject))
				{
					ResPoolForNc.Resycle(gameObject);
				}
				else
				{
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			// RemoveAt plus i-- keeps the index at 0, so the loop always takes the front entry;
			// null entries count toward the limit of two as well. Five queued objects leave over
			// three frames: 2, 2, 1.
			this.mToDeleteObjects.RemoveAt(i);
			num++;
			i--;
			if (num >= 2)
			{
				break;
			}
		}
	}

	private void Update()
	{
		// Runs before UpdateList, so an object queued this frame is removed on the next frame at
		// the earliest.
		this.DeleteExpairedObject();
		this.UpdateList(this.mFadeoutObjects, true);
		this.UpdateList(this.mFadeoutKeepObjects, false);
	}

	/// <summary>
	/// Drops null materials and materials without "_AlphaCtrl"; an object with none left loses its
	/// entry, and UpdateList then counts it as finished once its particles are gone.
	/// </summary>
	private void CheckNull()
	{
		Dictionary<GameObject, Material[]> dictionary = new Dictionary<GameObject, Material[]>();
		foreach (KeyValuePair<GameObject, Material[]> current in this.mMaterialDic)
		{
			this.checkNull.Clear();
			for (int i = 0; i < current.Value.Length; i++)
			{
				if (current.Value[i] != null && current.Value[i].HasProperty("_AlphaCtrl"))
				{
					this.checkNull.Add(current.Value[i]);
				}
			}
			if (this.checkNull.Count > 0)
			{
				Material[] array = new Material[this.checkNull.Count];
				this.checkNull.CopyTo(array);
				dictionary.Add(current.Key, array);
			}
		}
		this.mMaterialDic.Clear();
		this.mMaterialDic = dictionary;
	}

	/// <summary>
	/// An object counts as finished only when no child ParticleSystem has live particles and every
	/// tracked material's alpha has reached 0. With t = 2 and deltaTime 0.5, alpha falls by 0.25
	/// per frame, so 1 reaches 0 after four frames.
	/// </summary>
	private void UpdateList(List<GameObject> targetList, bool autoDel)
	{
		this.CheckNull();
		for (int i = 0; i < targetList.Count; i++)
		{
			GameObject gameObject = targetList[i];
			// Destroyed objects are skipped but stay in the list.
			if (!(gameObject == null))
			{
				bool finished = true;
				ParticleSystem[] componentsInChildren = gameObject.GetComponentsInChildren<ParticleSystem>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					ParticleSystem particleSystem = componentsInChildren[j];
					if (particleSystem.particleCount > 0)
					{
						finished = false;
					}
				}
				float t;
				bool hasTime = this.mTimeDic.TryGetValue(gameObject, out t);
				Material[] array;
				if (this.mMaterialDic.TryGetValue(gameObject, out array))
				{
					for (int k = 0; k < array.Length; k++)
					{
						if (array[k] != null && array[k].HasProperty("_AlphaCtrl"))
						{
							float num = array[k].GetFloat("_AlphaCtrl");
							if (num > 0f)
							{
								num -= Time.deltaTime * 1f / t;
							}
							// Alpha at or below 0 is clamped to 0 and no longer holds the object
							// back.
							if (num > 0f)
							{
								finished = false;
							}
							else
							{
								num = 0f;
							}
							array[k].SetFloat("_AlphaCtrl", num);
						}
						else
						{
							LOGHelper.LogError(new object[]
							{
								"fade out mat is null"
							});
						}
					}
				}
				// Restores shaders, queues the object for deletion only on the auto-delete list
				// and only once, then removes it from the list and drops its duration; i-- makes
				// up for the RemoveAt.
				if (finished)
				{
					if (array != null)
					{
						this.ResumeShaders(gameObject, ref array);
					}
					if (!this.mToDeleteObjects.Contains(gameObject) && autoDel)
					{
						this.mToDeleteObjects.Add(gameObject);
					}
					targetList.RemoveAt(i);
					i--;
					if (hasTime)
					{
						this.mTimeDic.Remove(gameObject);
					}
				}
			}
		}
	}

	/// <summary>
	/// For materials found in mCreateMat, the transparent shader is swapped back only if obj came
	/// from ResPoolForNc, but the material leaves mCreateMat either way. Removing obj from
	/// mMaterialDic stops DeleteExpairedObject from restoring it a second time.
	/// </summary>
	private void ResumeShaders(GameObject obj, ref Material[] vmats)
	{
		for (int i = 0; i < vmats.Length; i++)
		{
			if (this.mCreateMat.Contains(vmats[i]))
			{
				if (ResPoolForNc.FromMe(obj))
				{
					Material[] array = vmats;
					for (int j = 0; j < array.Length; j++)
					{
						Material material = array[j];
						string name = material.shader.name;
						if (name == "Moba/Charater-Low Quality-Transparent")
						{
							material.shader = Shader.Find("Moba/Charater-Low Quality");
						}
						else if (name == "Moba/Charater-Low Quality-Transparent")
						{
							material.shader = Shader.Find("Moba/Charater-Low Quality");
						}
					}
				}
				this.mCreateMat.Remove(vmats[i]);
			}
		}
		this.mMaterialDic.Remove(obj);
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Fades over fSec seconds and leaves the object alive.
	/// </summary>
	public void FadeOutObject(GameObject obj, float fSec)
	{
		this.AddObjToList(false, obj, fSec);
	}

	/// <summary>
	/// Fades over fSec seconds, then queues the object for recycling or destruction.
	/// </summary>
	public void DestroyObject(GameObject obj, float fSec)
	{
		this.AddObjToList(true, obj, fSec);
	}

	/// <summary>
	/// Does nothing for null or for an object already in either list. Renderer.materials hands back
	/// per-renderer material instances, so alpha changes touch only this object. This overload does
	/// not set "_AlphaCtrl", so the fade starts from the material's current value.
	/// </summary>
	public void AddObjToList(bool autoDel, GameObject obj, float fSec)
	{
		if (obj == null)
		{
			return;
		}
		List<GameObject> list = this.mFadeoutKeepObjects;
		if (autoDel)
		{
			list = this.mFadeoutObjects;
		}
		if (!this.mFadeoutObjects.Contains(obj) && !this.mFadeoutKeepObjects.Contains(obj))
		{
			List<Material> trackedMaterials = new List<Material>();
			Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < renderers.Length; i++)
			{
				Renderer renderer = renderers[i];
				Material[] materials = renderer.materials;
				for (int j = 0; j < materials.Length; j++)
				{
					Material material = materials[j];
					string name = material.shader.name;
					if (name == "Moba/Charater-Low Quality")
					{
						material.shader = Shader.Find("Moba/Charater-Low Quality-Transparent");
						this.mCreateMat.Add(material);
					}
					else if (name == "Moba/Charater-Low Quality")
					{
						material.shader = Shader.Find("Moba/Charater-Low Quality-Transparent");
						this.mCreateMat.Add(material);
					}
					trackedMaterials.Add(material);
				}
			}
			this.mMaterialDic.Add(obj, trackedMaterials.ToArray());
			this.mTimeDic.Add(obj, fSec);
			ParticleSystem[] particleSystems = obj.GetComponentsInChildren<ParticleSystem>();
			for (int k = 0; k < particleSystems.Length; k++)
			{
				ParticleSystem particleSystem = particleSystems[k];
				// Stopping emission lets existing particles die out, so UpdateList's particle
				// check can pass.
				particleSystem.enableEmission = false;
			}
			list.Add(obj);
		}
	}

	/// <summary>
	/// Takes the renderers explicitly instead of collecting them from obj, does no null check on
	/// obj, and sets "_AlphaCtrl" to 1 on swapped materials so their fade starts fully opaque.
	/// </summary>
	public void AddObjToList(bool autoDel, GameObject obj, float fSec, Renderer[] renders)
	{
		List<GameObject> list = this.mFadeoutKeepObjects;
		if (autoDel)
		{
			list = this.mFadeoutObjects;
		}
		if (!this.mFadeoutObjects.Contains(obj) && !this.mFadeoutKeepObjects.Contains(obj))
		{
			List<Material> trackedMaterials = new List<Material>();
			foreach (Renderer renderer in renders)
			{
				Material[] materials = renderer.materials;
				foreach (Material material in materials)
				{
					string name = material.shader.name;
					if (name == "Moba/Charater-Low Quality")
					{
						material.shader = Shader.Find("Moba/Charater-Low Quality-Transparent");
						this.mCreateMat.Add(material);
						material.SetFloat("_AlphaCtrl", 1f);
					}
					else if (name == "Moba/Charater-Low Quality")
					{
						material.shader = Shader.Find("Moba/Charater-Low Quality-Transparent");
						this.mCreateMat.Add(material);
						material.SetFloat("_AlphaCtrl", 1f);
					}
					trackedMaterials.Add(material);
				}
			}
			this.mMaterialDic.Add(obj, trackedMaterials.ToArray());
			this.mTimeDic.Add(obj, fSec);
			ParticleSystem[] particleSystems = obj.GetComponentsInChildren<ParticleSystem>();
			for (int j = 0; j < particleSystems.Length; j++)
			{
				ParticleSystem particleSystem = particleSystems[j];
				particleSystem.enableEmission = false;
			}
			list.Add(obj);
		}
	}
}
