/*
 * Creates, positions, recolours and hides the ground and overhead markers used in battle: skill
 * range rings, direction and area shapes, lock-on marks, selection halos, move-click points,
 * pooled head icons and PVE guide effects. Collect registers the prefab paths, and
 * PreLoadIndicator builds one shared root and runs every Init method, one per coroutine step, to
 * instantiate and cache each marker. Each marker kept in a static field follows the same cycle:
 * Init parents it to the root and deactivates it, Show moves, rotates, scales and colours it from
 * the controlled actor's skill data, and Hide deactivates it or parks it far away. The blue or red
 * state is cached in lastColor, so a change of state also recolours the range ring and the
 * skill-cancel UI once. Head icons are taken from queues on show and put back on hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JALBEREN;
using ZennoNo;

namespace Moba
{
	public class BattleIndicator
	{
		/// <summary>
		/// Selects which halo InitHalo moves onto an actor. Only HT_FRIEND and HT_ENEMY have
		/// branches there, so HT_PLAYER passes both tests and changes nothing.
		/// </summary>
		public enum HaloType
		{
			HT_PLAYER,
			HT_ENEMY,
			HT_FRIEND
		}

		/// <summary>
		/// Set to true by ShowArrowSpecialDirLightRing when the skill's iCapIndex is 30, and
		/// cleared on every HideArrowSpecialDirLightRing call, even when the arrow object was never
		/// loaded. It is public so outside code can read it together with ms_ArrowDir.
		/// </summary>
		public static bool ms_ShowArrow = false;

		/// <summary>
		/// Parking spot for hidden markers. Several Hide methods move a marker here as well as, or
		/// instead of, deactivating it. HidMovePoint only moves and never deactivates, so this
		/// distance is what keeps those markers off screen.
		/// </summary>
		private static Vector3 m_farPos = new Vector3(10000f, 0, 0);

		/// <summary>
		/// Half-unit upward lift added to the circle and arrow lock markers so they sit above the
		/// ground plane rather than inside it.
		/// </summary>
		private static Vector3 m_halfzero_Vector3 = new Vector3(0, 0.5f, 0);

		/// <summary>
		/// Parent for every idle marker, assigned by PreLoadIndicator. Init and Hide methods
		/// reparent markers back here, so PreLoadIndicator must run first; before that it is null
		/// and markers end up at the scene root.
		/// </summary>
		private static Transform rootIndicator = null;

		/// <summary>
		/// Last colour pushed to the range ring and the cancel UI. ChangeColor and
		/// ChangeLightRingClor compare against it so those two extra targets are recoloured only
		/// when the blue or red state actually flips.
		/// </summary>
		private static Color lastColor = Color.white;

		/// <summary>
		/// Registers 28 effect prefab paths plus a camera shake prefab with the collector, all with
		/// the same type, invalid team and count arguments. LoadIndicatorPrefab later reads these
		/// same paths through CoreEntry.resourceMgr.GetResPrefab.
		/// </summary>
		public static void Collect(ResCollector collector)
		{
			collector.AddResource("Prefab/DLDEffect/Selectdirection_01", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/CircularDirLock", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/ArrowDirLock", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/SelectRound03_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect09_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/FanLightRing60_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/ArrowLightRing_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect08_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/clickpoint_blue01", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/clickpoint_red01", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect01", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect03", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect02", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect06", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/gongjijingshi_state", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/HeroSelect10", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/Guide_arrow", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/zudangqiang_born", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/headbuff_xiaojian", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/headbuff_xiaodun", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/Zhongdian_position", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/Guide_position", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/Guide_Attack_target", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/Buff_dibiao001", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/LineLightRing01_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/FanLightRing90_new", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("Prefab/DLDEffect/Target_pre", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
			collector.AddResource("moba/Prefabs/camera/cameraShake/shakeDefault", ResCollector.ResType.Prefab, BattleTeamType.InValid, 0, 1);
		}

		/// <summary>
		/// Matches the 21 yield steps in PreLoadIndicator, so a caller can use it as the step total
		/// when reporting progress. If a step is added to or removed from the coroutine, this count
		/// must change with it.
		/// </summary>
		public static int GetPreLoadIndicatorNum()
		{
			return 21;
		}

		/// <summary>
		/// Coroutine that finds or creates the "IndicatorRoot" object, resets its local transform
		/// and then instantiates the markers one group per step. It yields 1 after each group, so
		/// the instantiation cost is spread over 21 resumptions instead of a single call.
		/// </summary>
		public static System.Collections.IEnumerator PreLoadIndicator()
		{
			GameObject indicatorRoot = GameObject.Find("IndicatorRoot");
			if (indicatorRoot == null)
			{
				indicatorRoot = new GameObject("IndicatorRoot");
			}
			if (indicatorRoot)
			{
				// The root must be set before any Init call below, because each Init parents its
				// new marker to rootIndicator.
				rootIndicator = indicatorRoot.transform;
				rootIndicator.localPosition = Vector3.zero;
				rootIndicator.localScale = Vector3.one;
				rootIndicator.localRotation = Quaternion.identity;
			}
			// The three lock indicators are created before the range ring because
			// InitShowSkillRadiusLightRing ends with SetLightRingActive(false), which calls their
			// Hide methods. The order also works without them, because those Hide methods check
			// for null.
			InitShowCircLockEenemyIndication("Prefab/DLDEffect/Selectdirection_01");
			yield return 1;
			InitPointLockEenemyIndication("Prefab/DLDEffect/CircularDirLock");
			yield return 1;
			InitShowArrowLockEenemyIndication("Prefab/DLDEffect/ArrowDirLock");
			yield return 1;
			InitShowSkillRadiusLightRing("Prefab/DLDEffect/SelectRound03_new");
			yield return 1;
			InitShowCircSpecialAreaLightRing("Prefab/DLDEffect/HeroSelect09_new");
			yield return 1;
			InitShowfanSpecialDirLightRing("Prefab/DLDEffect/FanLightRing60_new");
			yield return 1;
			InitShowArrowSpecialDirLightRing("Prefab/DLDEffect/ArrowLightRing_new");
			yield return 1;
			InitShowNormalSkillLightRing("Prefab/DLDEffect/FanLightRing90_new");
			yield return 1;
			InitShowRectangleDirLightRing("Prefab/DLDEffect/HeroSelect08_new");
			yield return 1;
			InitShowVerRectLightRing("Prefab/DLDEffect/LineLightRing01_new");
			yield return 1;
			// Loads all four halos in a single step. Each halo is created only if its field is
			// still null.
			InitAllHalo();
			yield return 1;
			InitShowSingleSkillOnTargetEffect("Prefab/DLDEffect/Target_pre");
			yield return 1;
			InitShowDogfaceAttack();
			yield return 1;
			InitShowHeroIndication("Prefab/DLDEffect/HeroSelect10");
			yield return 1;
			InitShowPveGuide_Arrow("Prefab/DLDEffect/Guide_arrow");
			yield return 1;
			InitShowPveBlockEffect("Prefab/DLDEffect/zudangqiang_born");
			yield return 1;
			InitShowJiHuoAttack();
			yield return 1;
			InitShowTuanAttack();
			yield return 1;
			InitShowPveAreaArrowEffect("Prefab/DLDEffect/Zhongdian_position");
			yield return 1;
			InitPveAreaArrow2Effect("Prefab/DLDEffect/Guide_position");
			yield return 1;
			InitShowMoveArrowPrefab("Prefab/DLDEffect/Buff_dibiao001");
			yield return 1;
		}

		/// <summary>
		/// Instantiates a prefab by path and gives the copy an identity local transform in an
		/// active state. It returns null if the prefab cannot be fetched. Every caller then
		/// reparents the copy and usually deactivates it, so "active" is only its state right after
		/// creation.
		/// </summary>
		private static GameObject LoadIndicator(string name)
		{
			GameObject prefab = LoadIndicatorPrefab(name);
			if (prefab == null)
			{
				return null;
			}
			GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
			if (obj != null)
			{
				Transform trans = obj.transform;
				trans.localPosition = Vector3.zero;
				trans.localRotation = Quaternion.identity;
				trans.localScale = Vector3.one;
				obj.SetActive(true);
			}
			return obj;
		}

		private static GameObject LoadIndicatorPrefab(string name)
		{
			// The as-cast gives null when the resource is missing or is not a GameObject, so
			// LoadIndicator and its callers see a missing prefab as null.
			GameObject prefab = CoreEntry.resourceMgr.GetResPrefab(name) as GameObject;
			return prefab;
		}

		/// <summary>
		/// Sets the full colour, including alpha, on every renderer of one marker. It then also
		/// recolours the range ring and the cancel UI, but only when the colour differs from
		/// lastColor. Example: two area markers shown blue in a row recolour the ring only once.
		/// </summary>
		private static void ChangeColor(Renderer[] renders, Color color)
		{
			if (renders != null)
			{
				int i = 0;
				int Length = renders.Length;
				while (i < Length)
				{
					// Reading .material makes Unity use a per-renderer material instance, so this
					// tints only this marker and not the shared prefab material.
					renders[i].material.color = color;
					i++;
				}
			}
			if (lastColor != color)
			{
				lastColor = color;
				ChangeLightRingColor(color);
				ChangeCancleSkillColor(color);
			}
		}

		/// <summary>
		/// Switches only the range ring and the cancel UI: true selects red, false selects blue.
		/// Unlike ChangeColor, it leaves the other marker renderers untouched. The lastColor check
		/// turns repeated calls with the same flag into no-ops.
		/// </summary>
		public static void ChangeLightRingClor(bool isChangeColor)
		{
			if (isChangeColor)
			{
				if (lastColor != redColor)
				{
					lastColor = redColor;
					ChangeLightRingColor(redColor);
					ChangeCancleSkillColor(redColor);
				}
			}
			else
			{
				if (lastColor != blueColor)
				{
					lastColor = blueColor;
					ChangeLightRingColor(blueColor);
					ChangeCancleSkillColor(blueColor);
				}
			}
		}

		/// <summary>
		/// Applies the colour's RGB to each range-ring renderer but keeps that renderer's current
		/// alpha. Example: red (1,0,0,1) on a renderer with alpha 0.4 becomes (1,0,0,0.4), so the
		/// ring's own fade settings survive recolouring. It does nothing when the ring or its
		/// renderer array is missing.
		/// </summary>
		private static void ChangeLightRingColor(Color color)
		{
			if (null != skillRadiusLightRing)
			{
				if (_skillRadiusLightRing_renders != null)
				{
					Renderer render2 = null;
					int i = 0;
					int Length = _skillRadiusLightRing_renders.Length;
					while (i < Length)
					{
						render2 = _skillRadiusLightRing_renders[i];
						color.a = render2.material.color.a;
						render2.material.color = color;
						i++;
					}
				}
			}
		}

		/// <summary>
		/// Tints the skill-cancel sprite and label, but only while the cancel panel exists and is
		/// active. It turns off the label gradient so the flat colour is what appears.
		/// </summary>
		private static void ChangeCancleSkillColor(Color color)
		{
			if (null != SkillCancelRect.mInstance && null != SkillCancelRect.mInstance.gameObject && SkillCancelRect.mInstance.gameObject.activeSelf)
			{
				UISprite sprite = SkillCancelRect.mInstance.sprite;
				UILabel uiLabel = SkillCancelRect.mInstance.uiLabel;
				if (null != sprite && null != uiLabel)
				{
					// Any colour with nonzero green and blue becomes cyan-like. Example: blueColor
					// (0, 43/255, 1) is shown as (0, 1, 1), while redColor (1, 0, 0) fails the
					// test and stays pure red.
					if (color.g > 0f && color.b > 0f)
					{
						color.g = 1f;
						color.b = 1f;
					}
					uiLabel.applyGradient = false;
					sprite.color = color;
					uiLabel.color = color;
				}
			}
		}

		/// <summary>
		/// Shows or hides the range ring. Hiding also recolours the ring blue and hides nine other
		/// direction, area and lock markers. It dereferences skillRadiusLightRing directly, so
		/// every caller first checks that the ring exists.
		/// </summary>
		private static void SetLightRingActive(bool isActive)
		{
			if (!isActive)
			{
				ChangeLightRingColor(blueColor);
			}
			skillRadiusLightRing.SetActive(isActive);
			if (!isActive)
			{
				HideRectangleDirLightRing();
				HideCircLockEenemyIndication();
				HidePointLockEenemyIndication();
				HideArrowLockEenemyIndication();
				HideCircSpecialAreaLightRing();
				HideFanSpecialDirLightRing();
				HideArrowSpecialDirLightRing();
				HideVerRectLightRing();
				HideSingleSkillOnTargetEffect();
			}
		}
		/// <summary>
		/// The circle lock marker, with its transform and renderers cached at init so Show does not
		/// search components each time.
		/// </summary>
		private static GameObject circLockEenemyIndication = null;
		private static Transform _circLockEenemyIndication_transform = null;
		private static Renderer[] _circLockEenemyIndication_renders = null;

		/// <summary>
		/// Reuses an existing instance if one is already loaded, then refreshes the cached
		/// transform and renderers, reparents to the root and deactivates. Calling it twice
		/// therefore never creates a duplicate. The other single-object Init methods follow the
		/// same pattern.
		/// </summary>
		public static void InitShowCircLockEenemyIndication(string strPath)
		{
			if (circLockEenemyIndication == null)
			{
				circLockEenemyIndication = LoadIndicator(strPath);
			}
			if (circLockEenemyIndication != null)
			{
				_circLockEenemyIndication_transform = circLockEenemyIndication.transform;
				_circLockEenemyIndication_transform.parent = rootIndicator;
				_circLockEenemyIndication_renders = _circLockEenemyIndication_transform.GetComponentsInChildren<Renderer>();
				circLockEenemyIndication.SetActive(false);
			}
		}

		public static void ShowCircLockEenemyIndication(int skillID, Vector3 worldPos, bool isChangeColor)
		{
			if (circLockEenemyIndication != null)
			{
				circLockEenemyIndication.SetActive(true);
				// Local position is zeroed first, but the world position set next overrides it.
				// The marker ends 0.5 above worldPos.
				_circLockEenemyIndication_transform.localPosition = Vector3.zero;
				_circLockEenemyIndication_transform.position = worldPos + m_halfzero_Vector3;
				if (_circLockEenemyIndication_renders != null)
				{
					// Here a false flag selects red and a true flag selects blue, the reverse of
					// the mapping in the area, direction and normal-skill Show methods.
					ChangeColor(_circLockEenemyIndication_renders, (!isChangeColor) ? redColor : blueColor);
				}
			}
		}

		/// <summary>
		/// Tests the cached transform rather than the GameObject. The marker is only deactivated,
		/// not parked at m_farPos.
		/// </summary>
		public static void HideCircLockEenemyIndication()
		{
			if (null != _circLockEenemyIndication_transform)
			{
				circLockEenemyIndication.SetActive(false);
			}
		}
		private static GameObject pointLockEenemyIndication = null;
		private static Transform _pointLockEenemyIndication_transform = null;
		private static Renderer[] _pointLockEenemyIndication_renders = null;
		/// <summary>
		/// Original renderer colours captured at init, indexed the same way as the renderer array.
		/// Show restores them whenever the red lock colour is not requested.
		/// </summary>
		private static Color[] _pointLockEenemyIndication_colorDic = null;
		/// <summary>
		/// Pure red at an alpha of 168/255, used for the point lock marker in place of the shared
		/// redColor.
		/// </summary>
		private static Color colorLockRed = new Color(1f, 0f, 0f, 168f / 255f);

		public static void InitPointLockEenemyIndication(string strPath)
		{
			if (pointLockEenemyIndication == null)
			{
				pointLockEenemyIndication = LoadIndicator(strPath);
			}
			if (pointLockEenemyIndication != null)
			{
				_pointLockEenemyIndication_transform = pointLockEenemyIndication.transform;
				_pointLockEenemyIndication_transform.parent = rootIndicator;
				_pointLockEenemyIndication_renders = _pointLockEenemyIndication_transform.GetComponentsInChildren<Renderer>();
				int num = _pointLockEenemyIndication_renders.Length;
				_pointLockEenemyIndication_colorDic = new Color[num];
				for (int i = 0; i < num; i++)
				{
					_pointLockEenemyIndication_colorDic[i] = _pointLockEenemyIndication_renders[i].material.color;
				}
				pointLockEenemyIndication.SetActive(false);
			}
		}

		/// <summary>
		/// Places the marker exactly at worldPos, with no lift. A true flag paints every renderer
		/// colorLockRed. A false flag restores each renderer's saved colour by index, which depends
		/// on the renderer array still having the order it had at init.
		/// </summary>
		public static void ShowPointLockEenemyIndication(int skillID, Vector3 worldPos, bool isChangeColor = false)
		{
			if (pointLockEenemyIndication != null)
			{
				pointLockEenemyIndication.SetActive(true);
				_pointLockEenemyIndication_transform.localPosition = Vector3.zero;
				_pointLockEenemyIndication_transform.position = worldPos;
				int num = _pointLockEenemyIndication_renders.Length;
				if (_pointLockEenemyIndication_renders != null)
				{
					if (isChangeColor)
					{
						for (int i = 0; i < num; i++)
						{
							_pointLockEenemyIndication_renders[i].material.color = colorLockRed;
						}
					}
					else
					{
						for (int i = 0; i < num; i++)
						{
							_pointLockEenemyIndication_renders[i].material.color = _pointLockEenemyIndication_colorDic[i];
						}
					}
				}
			}
		}

		public static void HidePointLockEenemyIndication()
		{
			if (null != pointLockEenemyIndication)
			{
				pointLockEenemyIndication.SetActive(false);
			}
		}
		private static GameObject arrowLockEenemyIndication = null;
		private static Transform _arrowLockEenemyIndication_transform = null;

		public static void InitShowArrowLockEenemyIndication(string strPath)
		{
			if (arrowLockEenemyIndication == null)
			{
				arrowLockEenemyIndication = LoadIndicator(strPath);
			}
			if (arrowLockEenemyIndication != null)
			{
				_arrowLockEenemyIndication_transform = arrowLockEenemyIndication.transform;
				_arrowLockEenemyIndication_transform.parent = rootIndicator;
				// Unlike the circle lock marker, this one is also parked far away at init, so it
				// stays out of view even if it is activated before Show places it.
				_arrowLockEenemyIndication_transform.position = m_farPos;
				arrowLockEenemyIndication.SetActive(false);
			}
		}

		public static void ShowArrowLockEenemyIndication(int skillID, Vector3 worldPos)
		{
			if (arrowLockEenemyIndication != null)
			{
				arrowLockEenemyIndication.SetActive(true);
				_arrowLockEenemyIndication_transform.localPosition = Vector3.zero;
				// Lifted 0.5 above the given point, like the circle lock marker.
				_arrowLockEenemyIndication_transform.position = worldPos + m_halfzero_Vector3;
			}
		}

		/// <summary>
		/// Parks the marker far away in local space and deactivates it, so a later SetActive(true)
		/// without a Show call does not reveal it at its old spot.
		/// </summary>
		public static void HideArrowLockEenemyIndication()
		{
			if (arrowLockEenemyIndication != null)
			{
				_arrowLockEenemyIndication_transform.localPosition = m_farPos;
				arrowLockEenemyIndication.SetActive(false);
			}
		}

		/// <summary>
		/// Integer distance from the centre of from to the edge of to, found by subtracting the
		/// target radius. It returns 0 when either actor has no actorInfo. Example: a centre
		/// distance of 50000 and a radius of 5000 give 45000.
		/// </summary>
		private static int GetDistTo(BattleActor from, BattleActor to)
		{
			if (to.actorInfo == null || from.actorInfo == null)
			{
				return 0;
			}
			return (to.actorInfo.Transform.position - from.actorInfo.Transform.position).magnitudeD4 - (int)to.radius;
		}
		/// <summary>
		/// The range ring around the controlled actor. It is the only ring that
		/// ChangeLightRingColor recolours, and it is reparented onto the actor while shown.
		/// </summary>
		private static GameObject skillRadiusLightRing = null;
		private static Transform _skillRadiusLightRing_transform = null;
		private static IndicatorHelper _skillRadiusLightRing_IndicatorHelper = null;
		private static Renderer[] _skillRadiusLightRing_renders = null;

		public static void InitShowSkillRadiusLightRing(string strPath)
		{
			if (skillRadiusLightRing == null)
			{
				skillRadiusLightRing = LoadIndicator(strPath);
			}
			if (skillRadiusLightRing != null)
			{
				_skillRadiusLightRing_transform = skillRadiusLightRing.transform;
				_skillRadiusLightRing_transform.parent = rootIndicator;
				// The optional IndicatorHelper supplies the prefab's native length, which
				// ShowSkillRadiusLightRing divides by so the ring's scale becomes a world radius.
				_skillRadiusLightRing_IndicatorHelper = skillRadiusLightRing.GetComponent<IndicatorHelper>();
				_skillRadiusLightRing_transform.position = m_farPos;
				_skillRadiusLightRing_renders = skillRadiusLightRing.GetComponentsInChildren<Renderer>();
				SetLightRingActive(false);
			}
		}

		/// <summary>
		/// Shows the range ring on the controlled actor for a skill. It does nothing for an id of 0
		/// or less, an invalid actor or an unknown skill. The distance below only decides whether
		/// the ring is shown; the radius itself comes from GetIndicatorAttackDist.
		/// </summary>
		public static void ShowSkillRadiusLightRing(int skillID)
		{
			BattleActor actor = BattleUitls.GetOwnerControlledActor();
			if (actor != null && !actor.IsInvalid && skillID > 0)
			{
				Moba.Skill.MobaSkill skill = actor.behavior.FindMobaSkillById(skillID);
				if (skill == null)
				{
					return;
				}
				Moba.Skill.MobaSkillData skillData2 = skill.skillData;
				if (null != skillRadiusLightRing)
				{
					int dist = skill.GetAttackDistance(null);
					// For a skill that targets nothing but has a ranged first phase, the phase
					// range replaces the attack distance, so area skills cast on the self are
					// measured by their area.
					if (skillData2.skillPhase[0].rangeType != 0 && skillData2.targetType == Moba.Skill.MobaSkillData.TargetType.Nothing)
					{
						dist = skillData2.skillPhase[0].iRange;
					}
					// A distance of zero means there is no range to draw; the ring is left in
					// whatever state it was in.
					if (dist == 0)
					{
						return;
					}
					// Above 150000 the ring is not switched on. The transform below is still moved
					// and scaled, so a ring that is already visible stays visible.
					if (dist <= 150000)
					{
						SetLightRingActive(true);
					}
					Transform trans = _skillRadiusLightRing_transform;
					// Parenting to the actor's scene object makes the ring follow the actor
					// without per-frame updates. Hide later parks it in this same local space.
					trans.parent = actor.actorInfo.sceneObjTransform;
					trans.position = actor.actorInfo.sceneObjTransform.position + Vector3.zero;
					trans.localRotation = Quaternion.identity;
					trans.localScale = Vector3.one;
					// A negative distance skips scaling and leaves the unit scale just set.
					if (dist > 0)
					{
						float indicatorRadius = DecimalMath.IntD4ToFloatD3(skill.GetIndicatorAttackDist());
						IndicatorHelper indicator = _skillRadiusLightRing_IndicatorHelper;
						if (indicator != null)
						{
							// Dividing by the prefab length and then by the parent's lossy x scale
							// cancels both, so the local scale equals the wanted world radius.
							// Example: converted radius 6, length 2, parent scale 1.5 gives 6 / 2
							// / 1.5 = 2.
							indicatorRadius /= indicator.length;
							indicatorRadius /= actor.actorInfo.sceneObjTransform.lossyScale.x;
						}
						trans.localScale = new Vector3(indicatorRadius, 1, indicatorRadius);
					}
				}
			}
		}

		/// <summary>
		/// Finds the controlled actor and skill and computes an aim direction into _dir. It returns
		/// false when there is no actor, the skill is unknown or the skill is already playing. _pos
		/// is not read, and the target position goes into a local, so only _dir and the bool reach
		/// the caller.
		/// </summary>
		public static bool ShowDirLightRing(int _skillID, Vector3 _pos, ref Vector3 _dir)
		{
			BattleActor player = BattleUitls.GetOwnerControlledActor();
			if (player == null)
			{
				return false;
			}
			Vector3 worldPos = player.actorInfo.sceneObjTransform.position;
			Moba.Skill.MobaSkill itSkill = player.behavior.FindMobaSkillById(_skillID);
			if (itSkill == null || itSkill.IsPlaying())
			{
				return false;
			}
			return ShowDirLightRing(_skillID, player, itSkill, ref _dir, ref worldPos);
		}

		/// <summary>
		/// Works out where and in which direction a skill would be aimed. It sets the actor's
		/// current operation to this skill as a single click, checks the cast precondition, picks a
		/// target and writes _targetPos and _dir. It returns true only when the precondition
		/// passes; otherwise the outputs keep the facing direction and the caller's position.
		/// </summary>
		public static bool ShowDirLightRing(int _skillID, BattleActor player, Moba.Skill.MobaSkill skill, ref Vector3 _dir, ref Vector3 _targetPos)
		{
			if (player != null)
			{
				BattleActor target = null;
				// The default direction is the actor's facing. It is replaced only when a target
				// that needs aiming is found.
				_dir = player.actorInfo.Transform.faceToD4.ToFloat();
				if (player.m_AISystem != null && player.m_AISystem.m_InputOpMgr != null)
				{
					player.m_AISystem.m_InputOpMgr.GetOperation(skill, target);
				}
				PlayerOperation playerOperation = player.currOperation;
				// These writes change the actor's shared currOperation object, not a copy, so the
				// skill and the single-click flag remain set after this call returns.
				playerOperation.skill = skill;
				playerOperation.singleClick = true;
				if (playerOperation.SkillCastPreconditon())
				{
					// Auto-cast picks its own aim, while manual cast uses the currently selected
					// aim. If neither yields a target, the actor's curAim is the fallback.
					if (playerOperation.isAutoCast)
					{
						playerOperation.AutoCastAim(ref target);
					}
					else
					{
						playerOperation.SelectCurAim(ref target);
					}
					if (target == null && player.curAim != null)
					{
						target = player.curAim;
					}
					// Three distance bands decide the aim point. Example: raw range 60000, range
					// to target 65000, extension 5000. A target at 50000 gives its own position. A
					// target at 68000 gives ForwardOnDir(60000) from the actor. A target at 80000
					// with radius 3000 gives ForwardOnDir(80000 - 3000 - 5000 = 72000).
					if (target != null && playerOperation.IsNeedTarget(target))
					{
						int iCastDistExt = skill.skillData.iCastDistExt;
						LogicVector3 absOffset = target.actorInfo.Position - player.actorInfo.Position;
						int iTargetDist = absOffset.magnitudeD4;
						if (iTargetDist <= skill.GetRawAttackDistance(null))
						{
							_targetPos = target.actorInfo.Position.ToFloat();
						}
						else if (iTargetDist <= skill.GetAttackDistance(target) + iCastDistExt)
						{
							_targetPos = (player.actorInfo.Position + absOffset.ForwardOnDir(skill.GetRawAttackDistance(null))).ToFloat();
						}
						else
						{
							_targetPos = (player.actorInfo.Position + absOffset.ForwardOnDir(iTargetDist - (int)target.radius - iCastDistExt)).ToFloat();
						}
						// Once a target drives the aim, the direction always points at the target,
						// whichever band chose the position.
						_dir = absOffset.ToFloat().normalized;
					}
					else
					{
						// With no target that needs aiming, the operation supplies the point
						// itself.
						_targetPos = playerOperation.GetTargetPos(target).ToFloat();
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Projects the actor's scene position along its facing by the skill's range, using the
		/// same iRange override as ShowSkillRadiusLightRing. A null skill gives a distance of 0, so
		/// the result is the actor's own position.
		/// </summary>
		public static Vector3 GetMoveSkillEndPos(BattleActor player, Moba.Skill.MobaSkill skill)
		{
			int iDist = 0;
			Vector3 _dir = player.actorInfo.Transform.faceToD4.ToFloat();
			if (skill != null)
			{
				int skillAttackDist = skill.GetAttackDistance(null);
				if (skill.skillData.skillPhase[0].rangeType != 0 && skill.skillData.targetType == Moba.Skill.MobaSkillData.TargetType.Nothing)
				{
					skillAttackDist = skill.skillData.skillPhase[0].iRange;
				}
				iDist = skillAttackDist;
			}
			Vector3 worldPosEnd = player.actorInfo.sceneObjTransform.position + _dir * DecimalMath.IntD4ToFloatD3(iDist);
			return worldPosEnd;
		}

		/// <summary>
		/// Like the first ShowDirLightRing overload, but copies the computed target position into
		/// _worldPos on success. _worldPos is left untouched when it returns false. The direction
		/// is computed and then dropped, and _pos is not read.
		/// </summary>
		public static bool ShowRectLightRing(int _skillID, Vector3 _pos, ref Vector3 _worldPos)
		{
			Vector3 _dir = Vector3.zero;
			BattleActor player = BattleUitls.GetOwnerControlledActor();
			if (player == null)
			{
				return false;
			}
			Vector3 worldPos = player.actorInfo.sceneObjTransform.position;
			Moba.Skill.MobaSkill itSkill = player.behavior.FindMobaSkillById(_skillID);
			if (itSkill == null || itSkill.IsPlaying())
			{
				return false;
			}
			if (ShowDirLightRing(_skillID, player, itSkill, ref _dir, ref worldPos))
			{
				_worldPos = worldPos;
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when the target is within the skill's attack distance from the owner. A null skill
		/// always counts as in range. Distances are compared as integer magnitudes, not squared.
		/// </summary>
		private static bool IsTargetInRangeHero(Moba.Skill.MobaSkill _skill, BattleActor target, BattleActor owner)
		{
			if (_skill != null)
			{
				if ((target.actorInfo.Transform.position - owner.actorInfo.Transform.position).magnitudeD4 > _skill.GetAttackDistance(target))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Chooses and shows the marker for a skill when the finger goes down. skill must not be
		/// null, because its data is read unconditionally. In auto-cast mode, unless flag forces
		/// it, nothing is shown when the nearest enemy is already in range.
		/// </summary>
		public static void ShowFingerDownIndicator(Moba.Skill.MobaSkill skill, bool flag = false)
		{
			BattleActor owner = BattleUitls.GetOwnerControlledActor();
			if (SkillHandlerMgr.Instance.isAutoCast && !flag && owner != null)
			{
				// Picks the nearest enemy by distance. Whether heroes only are considered follows
				// from whether the skill is a normal attack, as passed in the fourth argument.
				BattleActor oldTarget = BattleActorPicker.GetEnemy(owner, BattleActorPicker.FindPriorityRule.Distance, BattleActorPicker.TargetSelectType.TST_ALL, !skill.IsNormalSkill(), true, -1);
				if (oldTarget != null && IsTargetInRangeHero(skill, oldTarget, owner))
				{
					return;
				}
			}
			// Target type 0 covers area skills cast around the owner. Circle phases get the area
			// ring at the owner, and AABB phases get the rectangle. Other range types show nothing
			// in this branch.
			if (skill.skillData.targetType == 0)
			{
				if (owner != null)
				{
					if (skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.Circle)
					{
						Vector3 pos = owner.actorInfo.sceneObjTransform.position;
						// The circle is shown only with no current aim, yet the method returns
						// either way, so an aimed circle skill shows no marker here.
						if (owner.curAim == null)
						{
							ShowCircSpecialAreaLightRing(skill.skillData.iSkillId, pos);
						}
						return;
					}
					if (skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.AABB)
					{
						Vector3 dir = owner.actorInfo.Transform.faceToD4.ToFloat();
						if (owner.curAim != null)
						{
							BattleActor aim = owner.curAim;
							LogicVector3 absOffset = aim.actorInfo.Transform.position - owner.actorInfo.Transform.position;
							absOffset.NormalizeD4();
							dir = absOffset.ToFloat();
						}
						else if (SkillHandlerMgr.Instance.isSeekTarget)
						{
							BattleActor construct = owner.AIActorAIVisual.GetTarget();
							if (construct != null)
							{
								BattleActor aim = construct;
								LogicVector3 absOffset = aim.actorInfo.Transform.position - owner.actorInfo.Transform.position;
								absOffset.NormalizeD4();
								dir = absOffset.ToFloat();
							}
						}
						ShowRectangleDirLightRing(skill.skillData.iSkillId, dir);
						return;
					}
				}
			}
			else if (skill.skillData.targetType == Moba.Skill.MobaSkillData.TargetType.Dir && owner != null)
			{
				if (skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.AABB)
				{
					Vector3 dir2 = owner.actorInfo.Transform.faceToD4.ToFloat();
					if (skill.skillData.iIsIgnoreAreaTarget == 0 && owner.curAim != null)
					{
						BattleActor aim2 = owner.curAim;
						LogicVector3 absOffset2 = aim2.actorInfo.Transform.position - owner.actorInfo.Transform.position;
						absOffset2.NormalizeD4();
						dir2 = absOffset2.ToFloat();
					}
					ShowRectangleDirLightRing(skill.skillData.iSkillId, dir2);
					return;
				}
				if (skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.SRT_SECTOR)
				{
					Vector3 dir = owner.actorInfo.Transform.faceToD4.ToFloat();
					if (skill.skillData.iIsIgnoreAreaTarget == 0 && owner.curAim != null)
					{
						BattleActor aim = owner.curAim;
						LogicVector3 absOffset = aim.actorInfo.Transform.position - owner.actorInfo.Transform.position;
						absOffset.NormalizeD4();
						dir = absOffset.ToFloat();
					}
					ShowfanSpecialDirLightRing(skill.skillData.iSkillId, dir, Vector3.zero);
					return;
				}
				Vector3 dir3 = owner.actorInfo.Transform.faceToD4.ToFloat();
				if (skill.skillData.iIsIgnoreAreaTarget == 0)
				{
					if (owner.curAim != null)
					{
						// Inside this branch curAim is never null, so the second clause is always
						// false. Only a skill with iMoveType above 0 whose aim is out of attack
						// distance keeps the facing direction; otherwise the arrow turns to the
						// aim.
						bool keepFacing = (skill.skillData.iMoveType > 0 && (owner.curAim == null || !skill.isInAttackDist(owner.curAim)))
							|| (!owner.currOperation.isAutoCast && owner.curAim == null && !skill.isInAttackDist(owner.curAim));
						if (!keepFacing)
						{
							BattleActor aim3 = owner.curAim;
							LogicVector3 absOffset3 = aim3.actorInfo.Transform.position - owner.actorInfo.Transform.position;
							absOffset3.NormalizeD4();
							dir3 = absOffset3.ToFloat();
						}
					}
				}
				ShowArrowSpecialDirLightRing(skill.skillData.iSkillId, dir3, false);
			}
		}
		/// <summary>
		/// Destroys the range ring and clears its references, so the Show and Hide methods then
		/// skip it until InitShowSkillRadiusLightRing runs again.
		/// </summary>
		public static void DestroySkillRadiusLightRing()
		{
			if (null != skillRadiusLightRing)
			{
				UnityEngine.Object.Destroy(skillRadiusLightRing);
				skillRadiusLightRing = null;
				_skillRadiusLightRing_transform = null;
				_skillRadiusLightRing_IndicatorHelper = null;
			}
		}

		/// <summary>
		/// Parks the ring in local space, which may still be under the actor it was attached to,
		/// then hides it. Because SetLightRingActive(false) also hides nine other markers, this
		/// call clears most skill markers at once.
		/// </summary>
		public static void HideSkillRadiusLightRing()
		{
			if (null != skillRadiusLightRing)
			{
				_skillRadiusLightRing_transform.localPosition = m_farPos;
				SetLightRingActive(false);
			}
		}
		private static GameObject circSpecialAreaLightRing = null;
		private static Transform _circSpecialAreaLightRing_transform = null;
		/// <summary>
		/// Follower component that keeps the area ring at a fixed offset from the controlled actor
		/// while IsShow is true.
		/// </summary>
		private static SkillIndicateFolow _circSpecialAreaLightRing_SkillIndicateFolow = null;
		private static Renderer[] _circSpecialAreaLightRing_renders = null;

		/// <summary>
		/// The follower is added if the prefab lacks one, because ShowCircSpecialAreaLightRing
		/// writes to it without a null check.
		/// </summary>
		public static void InitShowCircSpecialAreaLightRing(string strPath)
		{
			if (circSpecialAreaLightRing == null)
			{
				circSpecialAreaLightRing = LoadIndicator(strPath);
			}
			if (circSpecialAreaLightRing != null)
			{
				_circSpecialAreaLightRing_transform = circSpecialAreaLightRing.transform;
				_circSpecialAreaLightRing_SkillIndicateFolow = circSpecialAreaLightRing.GetComponent<SkillIndicateFolow>();
				if (_circSpecialAreaLightRing_SkillIndicateFolow == null)
				{
					_circSpecialAreaLightRing_SkillIndicateFolow = circSpecialAreaLightRing.AddComponent<SkillIndicateFolow>();
				}
				_circSpecialAreaLightRing_renders = circSpecialAreaLightRing.GetComponentsInChildren<Renderer>();
				_circSpecialAreaLightRing_transform.position = m_farPos;
				_circSpecialAreaLightRing_transform.parent = rootIndicator;
				circSpecialAreaLightRing.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the circular area marker at worldPos for the controlled actor. The marker is
		/// activated even when no controlled actor is found, in which case it is neither placed nor
		/// scaled.
		/// </summary>
		public static void ShowCircSpecialAreaLightRing(int skillID, Vector3 worldPos, bool isChangeColor = false, bool isAttach = true)
		{
			if (circSpecialAreaLightRing != null)
			{
				circSpecialAreaLightRing.SetActive(true);
				BattleActor actor = BattleUitls.GetOwnerControlledActor();
				if (actor != null)
				{
					// The offset is stored in two places: as a logic vector on SkillHandlerMgr and
					// as a float on the follower, which places the ring relative to the actor.
					// Example: actor at (10,0,5) and worldPos (13,0,9) give an offset of (3,0,4).
					Vector3 offset = worldPos - actor.actorInfo.sceneObjTransform.position;
					SkillHandlerMgr.Instance.areaOffset = LogicVector3.FromFloat(offset);
					_circSpecialAreaLightRing_SkillIndicateFolow.offset = offset;
					_circSpecialAreaLightRing_SkillIndicateFolow.IsShow = true;
					// When not attached, following is switched off and the ring is pinned at
					// worldPos. The offset is still recorded.
					if (!isAttach)
					{
						_circSpecialAreaLightRing_SkillIndicateFolow.IsShow = false;
						_circSpecialAreaLightRing_transform.position = worldPos;
					}
					if (_circSpecialAreaLightRing_renders != null)
					{
						ChangeColor(_circSpecialAreaLightRing_renders, (!isChangeColor) ? blueColor : redColor);
					}
					// The skill is fetched again through the actor's behavior and scaled by its
					// first-phase range using the area rule, not the attack-distance rule.
					Moba.Skill.MobaSkill skill = BattleUitls.GetOwnerControlledActor().actorInfo.behavior.FindMobaSkillById(skillID);
					SetAreaScale(circSpecialAreaLightRing, skill);
				}
			}
		}

		public static void DestroyCircSpecialAreaLightRing()
		{
			if (null != circSpecialAreaLightRing)
			{
				UnityEngine.Object.Destroy(circSpecialAreaLightRing);
				circSpecialAreaLightRing = null;
				_circSpecialAreaLightRing_transform = null;
				_circSpecialAreaLightRing_SkillIndicateFolow = null;
				_circSpecialAreaLightRing_renders = null;
			}
		}

		/// <summary>
		/// Stops following before parking; otherwise the follower could move the ring back next to
		/// the actor.
		/// </summary>
		public static void HideCircSpecialAreaLightRing()
		{
			if (null != circSpecialAreaLightRing)
			{
				circSpecialAreaLightRing.SetActive(false);
				_circSpecialAreaLightRing_SkillIndicateFolow.IsShow = false;
				_circSpecialAreaLightRing_transform.localPosition = m_farPos;
			}
		}
		private static GameObject normalSkillLightRing = null;
		private static Transform _normalSkillLightRing_transform = null;
		private static SkillIndicateFolow _normalSkillLightRing_SkillIndicateFolow = null;
		private static Renderer[] _normalSkillLightRing_renders = null;
		/// <summary>
		/// Actor currently darkened and marked by the normal-skill ring. ShowNormalSkillLightRing
		/// and HideNormalSkillLightRing share it so the darkening is undone for the same actor that
		/// received it.
		/// </summary>
		public static ActorInfo normalSkillTarget = null;

		public static void InitShowNormalSkillLightRing(string strPath)
		{
			if (normalSkillLightRing == null)
			{
				normalSkillLightRing = LoadIndicator(strPath);
			}
			if (normalSkillLightRing != null)
			{
				_normalSkillLightRing_transform = normalSkillLightRing.transform;
				_normalSkillLightRing_SkillIndicateFolow = normalSkillLightRing.GetComponent<SkillIndicateFolow>();
				_normalSkillLightRing_renders = normalSkillLightRing.GetComponentsInChildren<Renderer>();
				_normalSkillLightRing_transform.position = m_farPos;
				_normalSkillLightRing_transform.parent = rootIndicator;
				normalSkillLightRing.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the normal-attack ring pointing along dir and manages the highlighted target.
		/// offset is not read. skillID must name a known skill, because its data is read before any
		/// null check.
		/// </summary>
		public static void ShowNormalSkillLightRing(int skillID, Vector3 dir, Vector3 offset, ActorInfo target, bool isChangeColor = false)
		{
			BattleActor actor = BattleUitls.GetOwnerControlledActor();
			if (actor != null && skillID > 0)
			{
				Moba.Skill.MobaSkill skill = actor.behavior.FindMobaSkillById(skillID);
				Moba.Skill.MobaSkillData skillData3 = skill.skillData;
				if (null != normalSkillLightRing)
				{
					normalSkillLightRing.SetActive(true);
					Transform normalSkillLightRingT = _normalSkillLightRing_transform;
					normalSkillLightRingT.localRotation = Quaternion.identity;
					normalSkillLightRingT.localScale = Vector3.one;
					// The direction is flattened to the ground plane before LookRotation, so a
					// target above or below only turns the ring around the vertical axis.
					dir.y = 0;
					normalSkillLightRingT.rotation = Quaternion.LookRotation(dir);
					if (_normalSkillLightRing_SkillIndicateFolow != null)
					{
						_normalSkillLightRing_SkillIndicateFolow.IsShow = true;
					}
					if (_normalSkillLightRing_renders != null)
					{
						ChangeColor(_normalSkillLightRing_renders, (!isChangeColor) ? blueColor : redColor);
					}
					SetScale(normalSkillLightRing, skill);
				}
				// A valid target is highlighted only in the non-red state. Passing null or the red
				// flag clears any highlight. Example: moving from actor A to actor B restores A to
				// 0 darkening, then darkens B by 0.3 and moves the target effect onto B.
				if (target != null && !isChangeColor)
				{
					// Comparing references makes repeated calls for the same target do nothing, so
					// the effect is not re-parented every call.
					if (!ReferenceEquals(target, normalSkillTarget))
					{
						if (normalSkillTarget != null && (null != normalSkillTarget.behavior.actorMovement))
						{
							normalSkillTarget.behavior.actorMovement.actorEffect.DarkenGameObject(0f);
							HideSingleSkillOnTargetEffect();
						}
						// The previous target has already been restored above. If the new one is
						// not valid, normalSkillTarget keeps pointing at the old actor.
						if (target.IsVaild())
						{
							normalSkillTarget = target;
							normalSkillTarget.behavior.actorMovement.actorEffect.DarkenGameObject(0.3f);
							ShowSingleSkillOnTargetEffect(normalSkillTarget);
						}
					}
				}
				else
				{
					if (normalSkillTarget != null && (null != normalSkillTarget.behavior.actorMovement))
					{
						normalSkillTarget.behavior.actorMovement.actorEffect.DarkenGameObject(0f);
						HideSingleSkillOnTargetEffect();
					}
					normalSkillTarget = null;
				}
			}
		}

		/// <summary>
		/// Hides and parks the ring, then restores the highlighted target's darkening. It always
		/// clears normalSkillTarget, even when the ring object is missing.
		/// </summary>
		public static void HideNormalSkillLightRing()
		{
			if (null != normalSkillLightRing)
			{
				normalSkillLightRing.SetActive(false);
				_normalSkillLightRing_transform.localPosition = m_farPos;
				if (_normalSkillLightRing_SkillIndicateFolow != null)
				{
					_normalSkillLightRing_SkillIndicateFolow.IsShow = false;
				}
			}
			if (normalSkillTarget != null && normalSkillTarget.IsVaild() && (null != normalSkillTarget.behavior.actorMovement))
			{
				normalSkillTarget.behavior.actorMovement.actorEffect.DarkenGameObject(0f);
			}
			normalSkillTarget = null;
		}
		private static GameObject fanSpecialDirLightRing = null;
		private static Transform _fanSpecialDirLightRing_transform = null;
		private static SkillIndicateFolow _fanSpecialDirLightRing_SkillIndicateFolow = null;
		private static Renderer[] _fanSpecialDirLightRing_renders = null;

		public static void InitShowfanSpecialDirLightRing(string strPath)
		{
			if (fanSpecialDirLightRing == null)
			{
				fanSpecialDirLightRing = LoadIndicator(strPath);
			}
			if (fanSpecialDirLightRing != null)
			{
				_fanSpecialDirLightRing_transform = fanSpecialDirLightRing.transform;
				_fanSpecialDirLightRing_SkillIndicateFolow = fanSpecialDirLightRing.GetComponent<SkillIndicateFolow>();
				_fanSpecialDirLightRing_renders = fanSpecialDirLightRing.GetComponentsInChildren<Renderer>();
				_fanSpecialDirLightRing_transform.position = m_farPos;
				_fanSpecialDirLightRing_transform.parent = rootIndicator;
				fanSpecialDirLightRing.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the sector marker along the flattened dir, coloured blue or red, and sized by
		/// SetScale. offset is not read. The skill must exist, because its data is read
		/// unconditionally.
		/// </summary>
		public static void ShowfanSpecialDirLightRing(int skillID, Vector3 dir, Vector3 offset, bool isChangeColor = false)
		{
			BattleActor actor = BattleUitls.GetOwnerControlledActor();
			if (actor != null && skillID > 0)
			{
				Moba.Skill.MobaSkill skill = actor.behavior.FindMobaSkillById(skillID);
				Moba.Skill.MobaSkillData skillData = skill.skillData;
				if (fanSpecialDirLightRing != null)
				{
					fanSpecialDirLightRing.SetActive(true);
					Transform fanSpecialDirLightRingT = _fanSpecialDirLightRing_transform;
					fanSpecialDirLightRingT.localRotation = Quaternion.identity;
					fanSpecialDirLightRingT.localScale = Vector3.one;
					dir.y = 0;
					fanSpecialDirLightRingT.rotation = Quaternion.LookRotation(dir);
					if (_fanSpecialDirLightRing_SkillIndicateFolow != null)
					{
						_fanSpecialDirLightRing_SkillIndicateFolow.IsShow = true;
					}
					if (_fanSpecialDirLightRing_renders != null)
					{
						ChangeColor(_fanSpecialDirLightRing_renders, (!isChangeColor) ? blueColor : redColor);
					}
					SetScale(fanSpecialDirLightRing, skill);
				}
			}
		}

		public static void DestroyFanSpecialDirLightRing()
		{
			if (null != fanSpecialDirLightRing)
			{
				UnityEngine.Object.Destroy(fanSpecialDirLightRing);
				fanSpecialDirLightRing = null;
				_fanSpecialDirLightRing_transform = null;
				_fanSpecialDirLightRing_SkillIndicateFolow = null;
				_fanSpecialDirLightRing_renders = null;
			}
		}

		public static void HideFanSpecialDirLightRing()
		{
			if (null != fanSpecialDirLightRing)
			{
				fanSpecialDirLightRing.SetActive(false);
				_fanSpecialDirLightRing_transform.localPosition = m_farPos;
				if (_fanSpecialDirLightRing_SkillIndicateFolow != null)
				{
					_fanSpecialDirLightRing_SkillIndicateFolow.IsShow = false;
				}
			}
		}
		private static GameObject arrowSpecialDirLightRing = null;
		private static Transform _arrowSpecialDirLightRing_transform = null;
		private static SkillIndicateFolow _arrowSpecialDirLightRing_SkillIndicateFolow = null;
		private static Renderer[] _arrowSpecialDirLightRing_renders = null;
		/// <summary>
		/// Last direction passed for a skill with iCapIndex 30, kept with its y component because
		/// it is stored before flattening. It is read alongside ms_ShowArrow.
		/// </summary>
		public static Vector3 ms_ArrowDir = Vector3.zero;

		public static void InitShowArrowSpecialDirLightRing(string strPath)
		{
			if (arrowSpecialDirLightRing == null)
			{
				arrowSpecialDirLightRing = LoadIndicator(strPath);
			}
			if (arrowSpecialDirLightRing != null)
			{
				_arrowSpecialDirLightRing_transform = arrowSpecialDirLightRing.transform;
				_arrowSpecialDirLightRing_SkillIndicateFolow = arrowSpecialDirLightRing.GetComponent<SkillIndicateFolow>();
				_arrowSpecialDirLightRing_renders = arrowSpecialDirLightRing.GetComponentsInChildren<Renderer>();
				_arrowSpecialDirLightRing_transform.position = m_farPos;
				_arrowSpecialDirLightRing_transform.parent = rootIndicator;
				arrowSpecialDirLightRing.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the arrow marker for a skill. A null skill is tolerated: the arrow still appears,
		/// but it is not rescaled.
		/// </summary>
		public static void ShowArrowSpecialDirLightRing(int skillID, Vector3 dir, bool isChangeColor)
		{
			BattleActor actor = BattleUitls.GetOwnerControlledActor();
			if (actor != null && skillID > 0)
			{
				Moba.Skill.MobaSkill skill = actor.behavior.FindMobaSkillById(skillID);
				if (skill != null && skill.skillData.iCapIndex == 30)
				{
					ms_ArrowDir = dir;
					ms_ShowArrow = true;
				}
				if (arrowSpecialDirLightRing != null)
				{
					arrowSpecialDirLightRing.SetActive(true);
					dir.y = 0;
					Transform arrowSpecialDirLightRingT = _arrowSpecialDirLightRing_transform;
					arrowSpecialDirLightRingT.localRotation = Quaternion.identity;
					arrowSpecialDirLightRingT.localScale = Vector3.one;
					// A zero direction, such as one flattened from a purely vertical vector, keeps
					// the identity rotation instead of being passed to LookRotation.
					if (!dir.Equals(Vector3.zero))
					{
						arrowSpecialDirLightRingT.rotation = Quaternion.LookRotation(dir);
					}
					if (_arrowSpecialDirLightRing_SkillIndicateFolow != null)
					{
						_arrowSpecialDirLightRing_SkillIndicateFolow.IsShow = true;
					}
					if (_arrowSpecialDirLightRing_renders != null)
					{
						ChangeColor(_arrowSpecialDirLightRing_renders, (!isChangeColor) ? blueColor : redColor);
					}
					if (skill != null)
					{
						SetScale(arrowSpecialDirLightRing, skill);
					}
				}
			}
		}

		public static void DestroyArrowSpecialDirLightRing()
		{
			if (null != arrowSpecialDirLightRing)
			{
				UnityEngine.Object.Destroy(arrowSpecialDirLightRing);
				arrowSpecialDirLightRing = null;
				_arrowSpecialDirLightRing_transform = null;
				_arrowSpecialDirLightRing_SkillIndicateFolow = null;
				_arrowSpecialDirLightRing_renders = null;
			}
		}

		/// <summary>
		/// Clears the arrow flag before the null check, so the flag resets even when the arrow was
		/// never loaded.
		/// </summary>
		public static void HideArrowSpecialDirLightRing()
		{
			ms_ShowArrow = false;
			if (null != arrowSpecialDirLightRing)
			{
				arrowSpecialDirLightRing.SetActive(false);
				_arrowSpecialDirLightRing_transform.localPosition = m_farPos;
				if (_arrowSpecialDirLightRing_SkillIndicateFolow != null)
				{
					_arrowSpecialDirLightRing_SkillIndicateFolow.IsShow = false;
				}
			}
		}
		/// <summary>
		/// Shared marker colours. ChangeCancleSkillColor turns blueColor's partial green into full
		/// cyan, while redColor passes through unchanged.
		/// </summary>
		private static Color blueColor = new Color(0f, 43f / 255f, 1f);
		private static Color redColor = new Color(1f, 0f, 0f);
		private static GameObject rectangleLightRing1 = null;
		private static Transform _rectangleLightRing1_transform = null;
		private static SkillIndicateFolow _rectangleLightRing1_SkillIndicateFolow = null;
		private static Renderer[] _rectangleLightRing1_renders = null;

		public static void InitShowRectangleDirLightRing(string strPath)
		{
			if (rectangleLightRing1 == null)
			{
				rectangleLightRing1 = LoadIndicator(strPath);
			}
			if (rectangleLightRing1 != null)
			{
				_rectangleLightRing1_transform = rectangleLightRing1.transform;
				_rectangleLightRing1_SkillIndicateFolow = rectangleLightRing1.GetComponent<SkillIndicateFolow>();
				_rectangleLightRing1_renders = rectangleLightRing1.GetComponentsInChildren<Renderer>();
				_rectangleLightRing1_transform.position = m_farPos;
				_rectangleLightRing1_transform.parent = rootIndicator;
				rectangleLightRing1.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the rectangle marker along the flattened dir and sizes it through SetScale's
		/// rectangle or default rule, depending on the skill's range type. The skill must exist.
		/// </summary>
		public static void ShowRectangleDirLightRing(int skillID, Vector3 dir, bool isChangeColor = false)
		{
			BattleActor actor = BattleUitls.GetOwnerControlledActor();
			if (actor != null && skillID > 0)
			{
				Moba.Skill.MobaSkill skill = actor.behavior.FindMobaSkillById(skillID);
				Moba.Skill.MobaSkillData skillData2 = skill.skillData;
				if (null != rectangleLightRing1)
				{
					rectangleLightRing1.SetActive(true);
					dir.y = 0;
					_rectangleLightRing1_transform.localRotation = Quaternion.identity;
					_rectangleLightRing1_transform.localScale = Vector3.one;
					_rectangleLightRing1_transform.rotation = Quaternion.LookRotation(dir);
					if (_rectangleLightRing1_SkillIndicateFolow != null)
					{
						_rectangleLightRing1_SkillIndicateFolow.IsShow = true;
					}
					if (_rectangleLightRing1_renders != null)
					{
						ChangeColor(_rectangleLightRing1_renders, (!isChangeColor) ? blueColor : redColor);
					}
					SetScale(rectangleLightRing1, skill);
				}
			}
		}

		public static void HideRectangleDirLightRing()
		{
			if (null != rectangleLightRing1)
			{
				rectangleLightRing1.SetActive(false);
				_rectangleLightRing1_transform.localPosition = m_farPos;
				if (_rectangleLightRing1_SkillIndicateFolow != null)
				{
					_rectangleLightRing1_SkillIndicateFolow.IsShow = false;
				}
			}
		}
		/// <summary>
		/// Marker placed on the normal-attack target. It is moved between the target's scene object
		/// and the root rather than duplicated.
		/// </summary>
		private static GameObject mSingleSkillTargetEffect = null;
		private static Transform _mSingleSkillTargetEffect_transform = null;

		private static void InitShowSingleSkillOnTargetEffect(string strPath)
		{
			if (mSingleSkillTargetEffect == null)
			{
				mSingleSkillTargetEffect = LoadIndicator(strPath);
			}
			if (mSingleSkillTargetEffect != null)
			{
				_mSingleSkillTargetEffect_transform = mSingleSkillTargetEffect.transform;
				_mSingleSkillTargetEffect_transform.parent = rootIndicator;
				mSingleSkillTargetEffect.SetActive(false);
			}
		}

		/// <summary>
		/// Parenting to the target makes the effect follow it; the zeroed local transform centres
		/// it on the target. With a null target, the effect stays under its current parent.
		/// </summary>
		private static void ShowSingleSkillOnTargetEffect(ActorInfo _target)
		{
			if (null != mSingleSkillTargetEffect)
			{
				mSingleSkillTargetEffect.SetActive(true);
				if (_target != null)
				{
					_mSingleSkillTargetEffect_transform.parent = _target.sceneObjTransform;
				}
				_mSingleSkillTargetEffect_transform.localRotation = Quaternion.identity;
				_mSingleSkillTargetEffect_transform.localScale = Vector3.one;
				_mSingleSkillTargetEffect_transform.localPosition = Vector3.zero;
			}
		}

		/// <summary>
		/// Reparents to the root so the effect is not destroyed with the target's object.
		/// </summary>
		public static void HideSingleSkillOnTargetEffect()
		{
			if (null != mSingleSkillTargetEffect)
			{
				mSingleSkillTargetEffect.SetActive(false);
				_mSingleSkillTargetEffect_transform.parent = rootIndicator;
			}
		}

		/// <summary>
		/// Sizes a direction marker from the skill's first phase. Rectangles rebuild a sliced mesh,
		/// sectors set the mask angle, and everything else scales an IndicatorHelper prefab by the
		/// attack distance. A marker without the matching component is left unchanged.
		/// </summary>
		private static void SetScale(GameObject obj, Moba.Skill.MobaSkill skill)
		{
			int skillRange = skill.GetAttackDistance(null);
			// The rectangle rule needs a direction skill whose first phase is AABB or Unknown and
			// has a nonzero length (iRange) and width (rangeParam[0]). If either is zero, the
			// default rule below is used.
			if (skill.skillData.targetType == Moba.Skill.MobaSkillData.TargetType.Dir && (skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.AABB || skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.Unknown) && skill.skillData.skillPhase[0].iRange != 0 && skill.skillData.skillPhase[0].rangeParam[0] != 0)
			{
				float length = DecimalMath.IntD4ToFloatD3(skill.skillData.skillPhase[0].iRange);
				float width = DecimalMath.IntD4ToFloatD3(skill.skillData.skillPhase[0].rangeParam[0]);
				RectSlice slice = obj.GetComponentInChildren<RectSlice>();
				// The mesh is rebuilt only when the size actually changes, so showing the same
				// skill again costs nothing.
				if (slice != null && (slice.Width != width || slice.Height != length))
				{
					slice.Width = width;
					slice.Height = length;
					slice.FreshSlicedMesh();
				}
			}
			else if (skill.skillData.targetType == Moba.Skill.MobaSkillData.TargetType.Dir && skill.skillData.skillPhase[0].rangeType == Moba.Skill.MobaSkillData.RangeType.SRT_SECTOR)
			{
				SectorMeshMask mask = obj.GetComponentInChildren<SectorMeshMask>();
				if (mask != null)
				{
					// The angle is rebuilt only when it changes. The two border children are then
					// turned to 90 ± angle/2 degrees; for example, a 60-degree sector puts them at
					// 120 and 60 degrees.
					if (mask.MaskAngle != skill.skillData.skillPhase[0].rangeParam[0])
					{
						mask.MaskAngle = skill.skillData.skillPhase[0].rangeParam[0];
						mask.FreshSlicedMesh();
						Transform tran_left = obj.transform.Find("pub/border_left");
						Transform tran_right = obj.transform.Find("pub/border_right");
						tran_left.localRotation = Quaternion.Euler(new Vector3(tran_left.localEulerAngles.x, 90f + mask.MaskAngle / 2f, tran_left.localEulerAngles.z));
						tran_right.localRotation = Quaternion.Euler(new Vector3(tran_right.localEulerAngles.x, 90f - mask.MaskAngle / 2f, tran_right.localEulerAngles.z));
					}
					float indicatorRadius = DecimalMath.IntD4ToFloatD3(skill.skillData.skillPhase[0].iRange);
					// The sector scale is twice the converted range, so the prefab's unit extent
					// spans the full diameter. It is applied on every call, even when the angle is
					// unchanged.
					obj.transform.localScale = new Vector3(indicatorRadius * 2f, 1, indicatorRadius * 2f);
				}
			}
			else
			{
				IndicatorHelper indicator = obj.GetComponent<IndicatorHelper>();
				if (indicator != null)
				{
					float indicatorLength = indicator.length;
					// Ranges above 300000 are drawn as 100000. Example: 350000 is drawn at the
					// 100000 size. This rule draws a radius of range / length, with no doubling.
					if (skillRange > 300000)
					{
						skillRange = 100000;
					}
					float skillAttackDistance = DecimalMath.IntD4ToFloatD3(skillRange);
					float indicatorRadius = skillAttackDistance / indicatorLength;
					obj.transform.localScale = new Vector3(indicatorRadius, 1, indicatorRadius);
				}
			}
		}

		/// <summary>
		/// Sizes an area marker from the first-phase range as a diameter. Ranges above 300000 are
		/// drawn at 100000, as in SetScale, and a null skill or missing IndicatorHelper leaves the
		/// scale alone.
		/// </summary>
		private static void SetAreaScale(GameObject obj, Moba.Skill.MobaSkill skill)
		{
			IndicatorHelper indicator = obj.GetComponent<IndicatorHelper>();
			if (indicator != null && skill != null)
			{
				float indicatorLength = indicator.length;
				int skillRange = skill.skillData.skillPhase[0].iRange;
				if (skillRange > 300000)
				{
					skillRange = 100000;
				}
				float skillAttackDistance = DecimalMath.IntD4ToFloatD3(skillRange);
				// A prefab length of 0.1 or less is skipped to avoid dividing by zero or by a
				// near-zero value.
				if (indicatorLength > 0.1)
				{
					// Example: converted range 3 with length 1.5 gives 3 / 1.5 × 2 = 4.
					float indicatorRadius = skillAttackDistance / indicatorLength * 2f;
					obj.transform.localScale = new Vector3(indicatorRadius, 1, indicatorRadius);
				}
			}
		}
		private static GameObject vrRectAreaLightRing = null;
		private static Transform _vrRectAreaLightRing_transform = null;
		private static SkillIndicateFolow _vrRectAreaLightRing_SkillIndicateFolow = null;
		private static Renderer[] _vrRectAreaLightRing_renders = null;
		/// <summary>
		/// Sliced rectangle inside the marker, cached at init so Show can resize it without a
		/// component search.
		/// </summary>
		private static RectSlice _vrRectAreaLightRing_RectSlice = null;

		/// <summary>
		/// As with the circular area ring, a follower is added if the prefab lacks one, because
		/// ShowVerRectLightRing writes to it without a check.
		/// </summary>
		public static void InitShowVerRectLightRing(string strPath)
		{
			if (vrRectAreaLightRing == null)
			{
				vrRectAreaLightRing = LoadIndicator(strPath);
			}
			if (vrRectAreaLightRing != null)
			{
				_vrRectAreaLightRing_transform = vrRectAreaLightRing.transform;
				_vrRectAreaLightRing_SkillIndicateFolow = vrRectAreaLightRing.GetComponent<SkillIndicateFolow>();
				if (_vrRectAreaLightRing_SkillIndicateFolow == null)
				{
					_vrRectAreaLightRing_SkillIndicateFolow = vrRectAreaLightRing.AddComponent<SkillIndicateFolow>();
				}
				_vrRectAreaLightRing_renders = vrRectAreaLightRing.GetComponentsInChildren<Renderer>();
				_vrRectAreaLightRing_RectSlice = vrRectAreaLightRing.GetComponentInChildren<RectSlice>();
				_vrRectAreaLightRing_transform.position = m_farPos;
				_vrRectAreaLightRing_transform.parent = rootIndicator;
				vrRectAreaLightRing.SetActive(false);
			}
		}

		/// <summary>
		/// Shows a rectangle that follows the actor at an offset toward worldPos, sized from the
		/// skill's phase length and width. skillID must name a known skill.
		/// </summary>
		public static void ShowVerRectLightRing(int skillID, Vector3 worldPos, bool isChangeColor = false)
		{
			if (vrRectAreaLightRing != null)
			{
				vrRectAreaLightRing.SetActive(true);
				BattleActor actor = BattleUitls.GetOwnerControlledActor();
				if (actor != null)
				{
					Vector3 offset = worldPos - actor.actorInfo.sceneObjTransform.position;
					_vrRectAreaLightRing_SkillIndicateFolow.offset = offset;
					_vrRectAreaLightRing_SkillIndicateFolow.IsShow = true;
					if (_vrRectAreaLightRing_renders != null)
					{
						ChangeColor(_vrRectAreaLightRing_renders, (!isChangeColor) ? blueColor : redColor);
					}
					Moba.Skill.MobaSkill skill = BattleUitls.GetOwnerControlledActor().actorInfo.behavior.FindMobaSkillById(skillID);
					float length = DecimalMath.IntD4ToFloatD3(skill.skillData.skillPhase[0].iRange);
					float width = DecimalMath.IntD4ToFloatD3(skill.skillData.skillPhase[0].rangeParam[0]);
					if (_vrRectAreaLightRing_RectSlice != null)
					{
						_vrRectAreaLightRing_RectSlice.Width = width;
						_vrRectAreaLightRing_RectSlice.Height = length;
						_vrRectAreaLightRing_RectSlice.FreshSlicedMesh();
						// Moving the slice back by half its length puts the rectangle's far edge
						// at the marker origin. Example: a length of 8 puts the slice at z = -4.
						_vrRectAreaLightRing_RectSlice.transform.localPosition = new Vector3(0, 0, -_vrRectAreaLightRing_RectSlice.Height / 2f);
					}
					// An offset shorter than about 0.32 (squared length under 0.1) gives no usable
					// direction, so the actor's facing is used instead.
					if (offset.sqrMagnitude < 0.1f)
					{
						_vrRectAreaLightRing_transform.localRotation = Quaternion.LookRotation(actor.actorInfo.Transform.faceToD4.ToFloat());
					}
					else
					{
						_vrRectAreaLightRing_transform.localRotation = Quaternion.LookRotation(offset);
					}
				}
			}
		}

		public static void HideVerRectLightRing()
		{
			if (null != vrRectAreaLightRing)
			{
				vrRectAreaLightRing.SetActive(false);
				_vrRectAreaLightRing_transform.localPosition = m_farPos;
				if (_vrRectAreaLightRing_SkillIndicateFolow != null)
				{
					_vrRectAreaLightRing_SkillIndicateFolow.IsShow = false;
				}
			}
		}
		/// <summary>
		/// Click markers for allowed and refused moves, with their animation components cached so
		/// every click can restart the animations.
		/// </summary>
		private static GameObject movePoint = null;
		private static NcUvAnimation[] movePointAnim = null;
		private static NcCurveAnimation[] movePointCurveAnim = null;
		private static GameObject disMovePoint = null;
		private static NcUvAnimation[] disMovePointAnim = null;

		/// <summary>
		/// Places the allowed or refused click marker 0.3 above pos and restarts its animations.
		/// Only the refused marker is created here on demand; the allowed one is used only if
		/// movePoint has been set.
		/// </summary>
		public static void ShowMovePoint(Vector3 pos, bool isEnableMove = true)
		{
			if (isEnableMove)
			{
				if (movePoint != null)
				{
					movePointAnim = movePoint.GetComponentsInChildren<NcUvAnimation>();
					movePointCurveAnim = movePoint.GetComponentsInChildren<NcCurveAnimation>();
				}
			}
			else
			{
				if (disMovePoint == null)
				{
					disMovePoint = LoadIndicator("Prefab/DLDEffect/clickpoint_red01");
				}
				if (disMovePoint != null)
				{
					disMovePointAnim = disMovePoint.GetComponentsInChildren<NcUvAnimation>();
				}
			}
			GameObject movePointObj = (!isEnableMove) ? disMovePoint : movePoint;
			NcUvAnimation[] mvPointAnim = (!isEnableMove) ? disMovePointAnim : movePointAnim;
			if (movePointObj != null)
			{
				// Parks the other kind of marker, so an allowed and a refused marker never show at
				// the same time.
				HidMovePoint(!isEnableMove);
				Transform movePointObjT = movePointObj.transform;
				// The local reset is overridden by the world position set at the end, after the
				// animations have been restarted.
				movePointObjT.localPosition = Vector3.zero;
				movePointObjT.localRotation = Quaternion.identity;
				movePointObjT.localScale = Vector3.one;
				if (mvPointAnim != null)
				{
					for (int i = 0; i < mvPointAnim.Length; i++)
					{
						if (mvPointAnim[i] != null)
						{
							mvPointAnim[i].ResetAnimation();
						}
					}
				}
				if (movePointCurveAnim != null)
				{
					for (int i = 0; i < movePointCurveAnim.Length; i++)
					{
						if (movePointCurveAnim[i] != null)
						{
							movePointCurveAnim[i].ResetAnimation();
						}
					}
				}
				movePointObjT.position = pos + new Vector3(0f, 0.3f, 0f);
			}
		}

		/// <summary>
		/// Destroys both click markers. The next refused click creates a new red marker.
		/// </summary>
		public static void DestroyMovePoint()
		{
			if (null != movePoint)
			{
				UnityEngine.Object.Destroy(movePoint);
				movePoint = null;
			}
			if (null != disMovePoint)
			{
				UnityEngine.Object.Destroy(disMovePoint);
				disMovePoint = null;
			}
		}

		/// <summary>
		/// Moves the chosen marker far away in local space without deactivating it, so its
		/// animations can keep running out of view.
		/// </summary>
		public static void HidMovePoint(bool isEnableMove)
		{
			GameObject movePointObj = (!isEnableMove) ? disMovePoint : movePoint;
			if (null != movePointObj)
			{
				movePointObj.transform.localPosition = new Vector3(10000f, 0f, 0f);
			}
		}

		/// <summary>
		/// Hides every skill marker, the normal-attack highlight, both click markers and the target
		/// effect. Several of these are already hidden by HideSkillRadiusLightRing; calling a Hide
		/// twice is harmless.
		/// </summary>
		public static void HideAllIndicator()
		{
			HideRectangleDirLightRing();
			HideCircLockEenemyIndication();
			HidePointLockEenemyIndication();
			HideArrowLockEenemyIndication();
			HideSkillRadiusLightRing();
			HideCircSpecialAreaLightRing();
			HideFanSpecialDirLightRing();
			HideArrowSpecialDirLightRing();
			HideVerRectLightRing();
			HideNormalSkillLightRing();
			HidMovePoint(true);
			HidMovePoint(false);
			HideSingleSkillOnTargetEffect();
		}
		private static GameObject mHeroHalo = null;
		private static GameObject mFriendHalo = null;
		private static GameObject mTargetHalo = null;
		private static GameObject mTargetHeroHalo = null;
		private static NcCurveAnimation[] targetHeroAnim = null;
		private static Transform mHeroHalo_Transform = null;
		private static Transform mFriendHalo_Transform = null;
		private static Transform mTargetHalo_Transform = null;
		private static Transform mTargetHeroHalo_Transform = null;
		/// <summary>
		/// Follower on the enemy halo. InitHalo gives it an actor to track instead of parenting the
		/// halo to that actor.
		/// </summary>
		private static IndicatorFollow mTargetHalo_IndicatorFollow = null;

		/// <summary>
		/// Creates each of the four halos once and parks it under the root. The hero-target halo
		/// also caches its curve animations.
		/// </summary>
		public static void InitAllHalo()
		{
			if (mHeroHalo == null)
			{
				mHeroHalo = LoadIndicator("Prefab/DLDEffect/HeroSelect01");
				if (mHeroHalo != null)
				{
					mHeroHalo_Transform = mHeroHalo.transform;
					mHeroHalo_Transform.parent = rootIndicator;
					mHeroHalo.SetActive(false);
				}
			}
			if (mFriendHalo == null)
			{
				mFriendHalo = LoadIndicator("Prefab/DLDEffect/HeroSelect03");
				if (mFriendHalo != null)
				{
					mFriendHalo_Transform = mFriendHalo.transform;
					mFriendHalo_Transform.parent = rootIndicator;
					mFriendHalo.SetActive(false);
				}
			}
			if (mTargetHalo == null)
			{
				mTargetHalo = LoadIndicator("Prefab/DLDEffect/HeroSelect02");
				if (mTargetHalo != null)
				{
					mTargetHalo_Transform = mTargetHalo.transform;
					mTargetHalo_Transform.parent = rootIndicator;
					mTargetHalo_IndicatorFollow = mTargetHalo.GetComponent<IndicatorFollow>();
					if (mTargetHalo_IndicatorFollow == null)
					{
						mTargetHalo_IndicatorFollow = mTargetHalo.AddComponent<IndicatorFollow>();
					}
					mTargetHalo.SetActive(false);
				}
			}
			if (mTargetHeroHalo == null)
			{
				mTargetHeroHalo = LoadIndicator("Prefab/DLDEffect/HeroSelect06");
				if (mTargetHeroHalo != null)
				{
					targetHeroAnim = mTargetHeroHalo.GetComponentsInChildren<NcCurveAnimation>();
					mTargetHeroHalo_Transform = mTargetHeroHalo.transform;
					mTargetHeroHalo_Transform.parent = rootIndicator;
					mTargetHeroHalo.SetActive(false);
				}
			}
		}
		private static int count = 0;

		/// <summary>
		/// Moves the friend or enemy halo onto an actor and hides the halos of the other kind, so
		/// only one selection halo shows at a time. Nothing happens without an actor or a scene
		/// object.
		/// </summary>
		public static void InitHalo(ActorInfo parent, HaloType type)
		{
			if (parent != null && parent.sceneObj != null)
			{
				if (type == HaloType.HT_FRIEND)
				{
					if (mFriendHalo != null)
					{
						mFriendHalo.SetActive(true);
						Transform friendHaloT = mFriendHalo_Transform;
						friendHaloT.parent = parent.sceneObjTransform;
						// Actor types 5, 4 and 6 get their own offsets and scales. The scale set
						// here survives only for type 0, because any other type is rescaled from
						// body radius just below.
						if (parent.battleActor.ActorType == 5)
						{
							friendHaloT.localPosition = new Vector3(0, 0.5f, 0f);
							friendHaloT.localScale = new Vector3(2f, 2f, 2f);
						}
						else if (parent.battleActor.ActorType == 6 || parent.battleActor.ActorType == 4)
						{
							friendHaloT.localPosition = new Vector3(0, 0.38f, 0.5f);
							friendHaloT.localScale = new Vector3(3.5f, 3.5f, 3.5f);
						}
						else
						{
							friendHaloT.localPosition = new Vector3(0, 0.5f, 0f);
							friendHaloT.localScale = Vector3.one;
						}
						// Body radius is divided by 10000. Example: 7500 gives a uniform scale of
						// 0.75.
						if (parent.battleActor.ActorType != 0)
						{
							int bodyRadius = ActorDataBase.GetBodyRadius(parent.iRole);
							float indicatorRadius = (float)bodyRadius / 10000f;
							friendHaloT.localScale = new Vector3(indicatorRadius, indicatorRadius, indicatorRadius);
						}
					}
					if (mTargetHalo != null && mTargetHalo.activeSelf)
					{
						mTargetHalo_Transform.parent = rootIndicator;
						mTargetHalo.SetActive(false);
					}
					if (mTargetHeroHalo != null && mTargetHeroHalo.activeSelf)
					{
						mTargetHeroHalo_Transform.parent = rootIndicator;
						mTargetHeroHalo.SetActive(false);
					}
				}
				else if (type == HaloType.HT_ENEMY)
				{
					// Non-hero enemies get the follower-driven halo, which stays under the root;
					// the local position is therefore relative to the root while the follower
					// tracks the actor.
					if (mTargetHalo != null && parent.battleActor.ActorType != 0)
					{
						mTargetHalo.SetActive(true);
						Transform targetHaloT = mTargetHalo_Transform;
						mTargetHalo_IndicatorFollow.parent = parent.battleActor;
						targetHaloT.localScale = Vector3.one;
						if (parent.battleActor.ActorType != 0)
						{
							int bodyRadius = ActorDataBase.GetBodyRadius(parent.iRole);
							float indicatorRadius = (float)bodyRadius / 10000f;
							targetHaloT.localScale = new Vector3(indicatorRadius, indicatorRadius, indicatorRadius);
						}
						if (parent.battleActor.ActorType == 5)
						{
							targetHaloT.localPosition = new Vector3(0, 0.5f, 0f);
						}
						else if (parent.battleActor.ActorType == 6 || parent.battleActor.ActorType == 4)
						{
							targetHaloT.localPosition = new Vector3(0, 0.38f, 0.5f);
						}
						else
						{
							targetHaloT.localPosition = new Vector3(0, 0.5f, 0f);
						}
						if (mTargetHeroHalo != null)
						{
							mTargetHeroHalo_Transform.parent = rootIndicator;
							mTargetHeroHalo.SetActive(false);
						}
					}
					// A hero enemy (type 0) gets the hero halo parented directly to its scene
					// object, and the generic enemy halo is hidden.
					if (mTargetHeroHalo != null && parent.battleActor.ActorType == 0)
					{
						mTargetHeroHalo.SetActive(true);
						Transform targetHaloT = mTargetHeroHalo_Transform;
						targetHaloT.parent = parent.sceneObjTransform;
						targetHaloT.localPosition = new Vector3(0, 0.5f, 0f);
						targetHaloT.localScale = Vector3.one;
						if (mTargetHalo != null && mTargetHalo.activeSelf)
						{
							mTargetHalo_Transform.parent = rootIndicator;
							mTargetHalo.SetActive(false);
						}
					}
					if (mFriendHalo != null && mFriendHalo.activeSelf)
					{
						mFriendHalo_Transform.parent = rootIndicator;
						mFriendHalo.SetActive(false);
					}
				}
			}
		}

		/// <summary>
		/// Destroys the four halos and clears their object fields so InitAllHalo can create them
		/// again.
		/// </summary>
		public static void ReleaseHalo()
		{
			if (mHeroHalo != null)
			{
				UnityEngine.Object.Destroy(mHeroHalo);
				mHeroHalo = null;
			}
			if (mFriendHalo != null)
			{
				UnityEngine.Object.Destroy(mFriendHalo);
				mFriendHalo = null;
			}
			if (mTargetHalo != null)
			{
				UnityEngine.Object.Destroy(mTargetHalo);
				mTargetHalo = null;
			}
			if (mTargetHeroHalo != null)
			{
				UnityEngine.Object.Destroy(mTargetHeroHalo);
				mTargetHeroHalo = null;
			}
		}
		private static GameObject LockHeroIndication = null;

		public static void InitShowHeroIndication(string strPath)
		{
			if (LockHeroIndication == null)
			{
				LockHeroIndication = LoadIndicator(strPath);
				if (LockHeroIndication != null)
				{
					LockHeroIndication.transform.parent = rootIndicator;
					LockHeroIndication.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Hangs the lock mark on the actor's "e_spine[pos]" anchor. If the anchor is missing, the
		/// mark stays hidden under the root.
		/// </summary>
		public static void ShowHeroIndication(BattleActor actor)
		{
			if (LockHeroIndication != null)
			{
				Transform eff = actor.actorInfo.behavior.actorMovement.ActorEff.GetAnchor("e_spine[pos]");
				if (eff != null)
				{
					LockHeroIndication.transform.parent = eff;
					LockHeroIndication.transform.localPosition = Vector3.zero;
					LockHeroIndication.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Returns the mark to the root before hiding it, so it is not destroyed with the actor.
		/// </summary>
		public static void HideHeroIndication()
		{
			if (LockHeroIndication != null)
			{
				LockHeroIndication.transform.parent = rootIndicator;
				LockHeroIndication.SetActive(false);
			}
		}

		/// <summary>
		/// Copies the AI visual target into the UI selection. The target must be valid, alive,
		/// selectable and different from the current aim, so an unchanged target does not reset the
		/// selection.
		/// </summary>
		public static void AIChangeTargetToUI()
		{
			BattleActor owner = BattleUitls.GetOwnerControlledActor();
			if (owner != null)
			{
				BattleActor aiTarget = null;
				if (owner.AIActorAIVisual.IsTargetValid(null))
				{
					aiTarget = owner.AIActorAIVisual.GetTarget();
				}
				if (aiTarget != null && !aiTarget.actorInfo.IsDead() && !ReferenceEquals(aiTarget, owner.curAim) && aiTarget.CanBeSelect(null))
				{
					BattleActorPicker.SetTarget(owner, aiTarget.actorInfo, false);
				}
			}
		}
		private static List<Transform> mDelayRemoveList = new List<Transform>();

		/// <summary>
		/// Keeps halos and the selection in step with the controlled actor. When the actor is dead,
		/// it hides every halo and marker and clears the target. Otherwise it hides halos for an
		/// unavailable aim, and drops an aim that can no longer be selected or has moved out of
		/// view.
		/// </summary>
		public static void UpdateHalo()
		{
			BattleActor actor = BattleUitls.GetOwnerControlledActor();
			if (actor != null)
			{
				if (actor.actorInfo.behavior.logicMovement.state.stateId == ActorStateId.Dead)
				{
					if (mHeroHalo != null && mHeroHalo.activeSelf)
					{
						actor.LastSelAim = null;
						mHeroHalo_Transform = rootIndicator;
						mHeroHalo.SetActive(false);
					}
					if (mFriendHalo != null && mFriendHalo.activeSelf)
					{
						mFriendHalo_Transform.parent = rootIndicator;
						mFriendHalo.SetActive(false);
					}
					if (mTargetHalo != null && mTargetHalo.activeSelf)
					{
						mTargetHalo_Transform.parent = rootIndicator;
						mTargetHalo.SetActive(false);
					}
					if (mTargetHeroHalo != null)
					{
						mTargetHeroHalo_Transform.parent = rootIndicator;
						mTargetHeroHalo.SetActive(false);
					}
					HideAllIndicator();
					BattleActorPicker.SetTarget(actor, null, true);
				}
				else
				{
					if (MobaGameType.gameType == GameType.PVE)
					{
						AIChangeTargetToUI();
					}
					if (actor.IsCurAimUnavailable())
					{
						if (mFriendHalo != null && mFriendHalo.activeSelf)
						{
							mFriendHalo_Transform.parent = rootIndicator;
							mFriendHalo.SetActive(false);
						}
						if (mTargetHalo != null && mTargetHalo.activeSelf)
						{
							mTargetHalo_Transform.parent = rootIndicator;
							mTargetHalo.SetActive(false);
						}
						if (mTargetHeroHalo != null)
						{
							mTargetHeroHalo_Transform.parent = rootIndicator;
							mTargetHeroHalo.SetActive(false);
						}
						HideHeroIndication();
					}
					else
					{
						BattleActor target = actor.curAim;
						if (target != null)
						{
							LogicVector3 dir = target.actorInfo.Transform.position - actor.actorInfo.Transform.position;
							// The aim is dropped once its distance reaches outViewRange; being
							// exactly at that range already counts as out of view.
							if (!target.CanBeSelect(null) || dir.magnitudeD4 >= BattleActorPicker.outViewRange)
							{
								BattleActorPicker.SetTarget(actor, null, true);
								BattleActorPicker.ResetAllUsed(actor);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Idle head icons. Show takes from a queue and Hide puts back into it, so the icons are
		/// reused instead of destroyed.
		/// </summary>
		private static Queue<Transform> lstDgFaceAttackPrefab = new Queue<Transform>();
		private static Queue<Transform> lstJihuoAttackPrefab = new Queue<Transform>();
		private static Queue<Transform> lstTuanAttackPrefab = new Queue<Transform>();

		/// <summary>
		/// Fills the queue up to 6 instances. It stops early if the prefab cannot be loaded, so a
		/// missing prefab cannot loop forever.
		/// </summary>
		public static void InitShowDogfaceAttack()
		{
			while (lstDgFaceAttackPrefab.Count < 6)
			{
				GameObject obj = LoadIndicator("Prefab/DLDEffect/gongjijingshi_state");
				if (obj != null)
				{
					obj.name = "gongjijingshi_state";
					Transform trans = obj.transform;
					trans.parent = rootIndicator;
					obj.SetActive(false);
					lstDgFaceAttackPrefab.Enqueue(trans);
				}
				else
				{
					break;
				}
			}
		}

		/// <summary>
		/// Attaches a head icon to the actor's top anchor. An actor that already holds one in its
		/// slot is left as it is, apart from ShowETopObject. The icon comes from the queue, or from
		/// a new instance when the queue is empty.
		/// </summary>
		public static void ShowDogfaceAttack(BattleActor actor)
		{
			Transform eTop_trans = actor.actorInfo.e_Top_transform;
			if (eTop_trans == null)
			{
				return;
			}
			actor.actorInfo.ShowETopObject(true);
			Transform dogfaceIndicator_Transform = actor.actorInfo.gongjijingshi;
			if (dogfaceIndicator_Transform == null)
			{
				if (lstDgFaceAttackPrefab.Count > 0)
				{
					dogfaceIndicator_Transform = lstDgFaceAttackPrefab.Dequeue();
				}
				if (dogfaceIndicator_Transform == null)
				{
					GameObject obj = LoadIndicator("Prefab/DLDEffect/gongjijingshi_state");
					if (obj != null)
					{
						obj.name = "gongjijingshi_state";
						dogfaceIndicator_Transform = obj.transform;
					}
				}
				if (dogfaceIndicator_Transform != null)
				{
					dogfaceIndicator_Transform.parent = eTop_trans;
					dogfaceIndicator_Transform.localPosition = Vector3.zero;
					dogfaceIndicator_Transform.localScale = Vector3.one;
					dogfaceIndicator_Transform.localRotation = Quaternion.identity;
					dogfaceIndicator_Transform.gameObject.SetActive(true);
					// Storing the icon on the actor lets HidDogfaceAttack find and return exactly
					// this instance.
					actor.actorInfo.gongjijingshi = dogfaceIndicator_Transform;
				}
				return;
			}
		}

		/// <summary>
		/// Deactivates the actor's icon, reparents it to the root, queues it for reuse and clears
		/// the actor's slot. It does nothing when the actor has no top anchor.
		/// </summary>
		public static void HidDogfaceAttack(BattleActor actor)
		{
			Transform eTop_trans = actor.actorInfo.e_Top_transform;
			if (eTop_trans != null)
			{
				Transform dogfaceIndicator_Transform = actor.actorInfo.gongjijingshi;
				if (dogfaceIndicator_Transform != null)
				{
					dogfaceIndicator_Transform.gameObject.SetActive(false);
					dogfaceIndicator_Transform.parent = rootIndicator;
					lstDgFaceAttackPrefab.Enqueue(dogfaceIndicator_Transform);
					actor.actorInfo.gongjijingshi = null;
				}
			}
		}

		/// <summary>
		/// Only fetches the prefab; no instance is created, so this queue starts empty and
		/// ShowJiHuoAttack instantiates on first use.
		/// </summary>
		public static void InitShowJiHuoAttack()
		{
			GameObject obj = LoadIndicatorPrefab("Prefab/DLDEffect/headbuff_xiaojian");
		}

		/// <summary>
		/// Unlike the previous icon, this one is found by its child name under the top anchor. An
		/// existing icon is simply reactivated.
		/// </summary>
		public static void ShowJiHuoAttack(BattleActor actor)
		{
			Transform eTop_trans = actor.actorInfo.e_Top_transform;
			if (eTop_trans == null)
			{
				return;
			}
			actor.actorInfo.ShowETopObject(true);
			Transform jihuoIndicator_Transform = eTop_trans.Find("jihuo_state");
			if (jihuoIndicator_Transform == null)
			{
				if (lstJihuoAttackPrefab.Count > 0)
				{
					jihuoIndicator_Transform = lstJihuoAttackPrefab.Dequeue();
				}
				if (jihuoIndicator_Transform == null)
				{
					GameObject obj = LoadIndicator("Prefab/DLDEffect/headbuff_xiaojian");
					// The name must match the Find lookup in this method and in HidJiHuoAttack,
					// otherwise the icon could never be found again.
					obj.name = "jihuo_state";
					jihuoIndicator_Transform = obj.transform;
				}
				if (jihuoIndicator_Transform != null)
				{
					jihuoIndicator_Transform.parent = eTop_trans;
					// Placed one unit above the anchor, unlike the previous icon, which sits at
					// the anchor itself.
					jihuoIndicator_Transform.localPosition = new Vector3(0, 1f, 0f);
					jihuoIndicator_Transform.localScale = Vector3.one;
					jihuoIndicator_Transform.localRotation = Quaternion.identity;
					jihuoIndicator_Transform.gameObject.SetActive(true);
				}
			}
			else
			{
				jihuoIndicator_Transform.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Returns the named icon to the queue. Because Find only sees children, the icon cannot be
		/// found again until a Show reparents it.
		/// </summary>
		public static void HidJiHuoAttack(BattleActor actor)
		{
			Transform eTop_trans = actor.actorInfo.e_Top_transform;
			if (eTop_trans != null)
			{
				Transform jihuoIndicator_Transform = eTop_trans.Find("jihuo_state");
				if (jihuoIndicator_Transform != null)
				{
					jihuoIndicator_Transform.gameObject.SetActive(false);
					jihuoIndicator_Transform.parent = rootIndicator;
					lstJihuoAttackPrefab.Enqueue(jihuoIndicator_Transform);
				}
			}
		}

		/// <summary>
		/// Fetches the prefab only; the queue starts empty and ShowTuanAttack creates instances as
		/// needed.
		/// </summary>
		public static void InitShowTuanAttack()
		{
			GameObject obj = LoadIndicatorPrefab("Prefab/DLDEffect/headbuff_xiaodun");
		}

		/// <summary>
		/// Same scheme as ShowJiHuoAttack, under the child name "baotuan_state", placed one unit
		/// above the anchor.
		/// </summary>
		public static void ShowTuanAttack(BattleActor actor)
		{
			Transform eTop_trans = actor.actorInfo.e_Top_transform;
			if (eTop_trans == null)
			{
				return;
			}
			actor.actorInfo.ShowETopObject(true);
			Transform tuanIndicator_Transform = eTop_trans.Find("baotuan_state");
			if (tuanIndicator_Transform == null)
			{
				if (lstTuanAttackPrefab.Count > 0)
				{
					tuanIndicator_Transform = lstTuanAttackPrefab.Dequeue();
				}
				if (tuanIndicator_Transform == null)
				{
					GameObject obj = LoadIndicator("Prefab/DLDEffect/headbuff_xiaodun");
					obj.name = "baotuan_state";
					tuanIndicator_Transform = obj.transform;
				}
				if (tuanIndicator_Transform != null)
				{
					tuanIndicator_Transform.parent = eTop_trans;
					tuanIndicator_Transform.localPosition = new Vector3(0, 1f, 0f);
					tuanIndicator_Transform.localScale = Vector3.one;
					tuanIndicator_Transform.localRotation = Quaternion.identity;
					tuanIndicator_Transform.gameObject.SetActive(true);
				}
			}
			else
			{
				tuanIndicator_Transform.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Queues the named icon for reuse after detaching it from the actor.
		/// </summary>
		public static void HidTuanAttack(BattleActor actor)
		{
			Transform eTop_trans = actor.actorInfo.e_Top_transform;
			if (eTop_trans != null)
			{
				Transform tuanIndicator_Transform = eTop_trans.Find("baotuan_state");
				if (tuanIndicator_Transform != null)
				{
					tuanIndicator_Transform.gameObject.SetActive(false);
					tuanIndicator_Transform.parent = rootIndicator;
					lstTuanAttackPrefab.Enqueue(tuanIndicator_Transform);
				}
			}
		}
		private static GameObject Guide_arrowObj = null;

		public static void InitShowPveGuide_Arrow(string strPath)
		{
			if (Guide_arrowObj == null)
			{
				Guide_arrowObj = LoadIndicator(strPath);
			}
			if (Guide_arrowObj != null)
			{
				Guide_arrowObj.name = "ShowPveGuide_Arrow";
				Guide_arrowObj.transform.parent = rootIndicator;
				Guide_arrowObj.SetActive(false);
			}
		}

		/// <summary>
		/// vpos and vRotate are applied in local space, which is relative to the root unless the
		/// arrow has been reparented.
		/// </summary>
		public static void ShowPveGuide_Arrow(Vector3 vpos, Vector3 vRotate)
		{
			if (null != Guide_arrowObj)
			{
				Transform tr = Guide_arrowObj.transform;
				tr.localPosition = vpos;
				tr.localScale = Vector3.one;
				tr.localRotation = Quaternion.Euler(vRotate);
				Guide_arrowObj.SetActive(true);
			}
		}

		public static void HidPveGuide_Arrow()
		{
			if (null != Guide_arrowObj)
			{
				Guide_arrowObj.SetActive(false);
			}
		}
		/// <summary>
		/// Eight block effects shown in order. m_BlockIndex counts how many have been used since
		/// the last clear.
		/// </summary>
		private static GameObject[] PveBlock_Obj = new GameObject[8];
		private static int m_BlockIndex = 0;

		/// <summary>
		/// Every slot loads the block prefab path written in the method, not strPath;
		/// PreLoadIndicator passes that same path. Slots that are already filled are kept.
		/// </summary>
		public static void InitShowPveBlockEffect(string strPath)
		{
			for (int i = 0; i < PveBlock_Obj.Length; i++)
			{
				if (PveBlock_Obj[i] == null)
				{
					PveBlock_Obj[i] = LoadIndicator("Prefab/DLDEffect/zudangqiang_born");
					if (PveBlock_Obj[i] != null)
					{
						PveBlock_Obj[i].transform.parent = rootIndicator;
						PveBlock_Obj[i].SetActive(false);
					}
				}
			}
		}

		/// <summary>
		/// Uses the next free slot and always advances the index. Example: the ninth call since the
		/// last clear returns without showing anything, and an empty slot still uses up its turn.
		/// </summary>
		public static void ShowPveBlockEffect(Vector3 vpos, Vector3 vRotate)
		{
			if (m_BlockIndex >= PveBlock_Obj.Length)
			{
				return;
			}
			if (null != PveBlock_Obj[m_BlockIndex])
			{
				Transform tr = PveBlock_Obj[m_BlockIndex].transform;
				tr.localPosition = vpos;
				tr.localScale = Vector3.one;
				tr.localRotation = Quaternion.Euler(vRotate);
				PveBlock_Obj[m_BlockIndex].SetActive(true);
			}
			m_BlockIndex++;
		}

		/// <summary>
		/// Hides all block effects but keeps the index, so showing new ones continues from the next
		/// slot until ClearPveBlockEffect runs.
		/// </summary>
		public static void HidPveBlock()
		{
			for (int i = 0; i < PveBlock_Obj.Length; i++)
			{
				if (PveBlock_Obj[i] != null)
				{
					PveBlock_Obj[i].SetActive(false);
				}
			}
		}

		/// <summary>
		/// Restarts slot use from the first block effect; it does not hide the ones already shown.
		/// </summary>
		public static void ClearPveBlockEffect()
		{
			m_BlockIndex = 0;
		}
		/// <summary>
		/// Single-slot version of the block scheme. Only the first Show call after a clear does
		/// anything.
		/// </summary>
		private static GameObject[] PveAreaArrow_Obj = new GameObject[1];
		private static int m_AreaArrowIndex = 0;

		/// <summary>
		/// Every call fills the slot with a newly loaded instance, whether or not one was already
		/// there.
		/// </summary>
		public static void InitShowPveAreaArrowEffect(string strPath)
		{
			for (int i = 0; i < PveAreaArrow_Obj.Length; i++)
			{
				PveAreaArrow_Obj[i] = LoadIndicator(strPath);
				if (PveAreaArrow_Obj[i] != null)
				{
					PveAreaArrow_Obj[i].transform.parent = rootIndicator;
					PveAreaArrow_Obj[i].SetActive(false);
				}
			}
		}

		/// <summary>
		/// Shows the slot at the given local position and rotation, then advances the index, so
		/// later calls are ignored until ClearPveAreaArrowEffect runs.
		/// </summary>
		public static void ShowPveAreaArrowEffect(Vector3 vpos, Vector3 vRotate)
		{
			if (m_AreaArrowIndex >= PveAreaArrow_Obj.Length)
			{
				return;
			}
			if (null != PveAreaArrow_Obj[m_AreaArrowIndex])
			{
				Transform tr = PveAreaArrow_Obj[m_AreaArrowIndex].transform;
				tr.localPosition = vpos;
				tr.localScale = Vector3.one;
				tr.localRotation = Quaternion.Euler(vRotate);
				PveAreaArrow_Obj[m_AreaArrowIndex].SetActive(true);
			}
			m_AreaArrowIndex++;
		}

		public static void HidPveAreaArrow()
		{
			for (int i = 0; i < PveAreaArrow_Obj.Length; i++)
			{
				if (PveAreaArrow_Obj[i] != null)
				{
					PveAreaArrow_Obj[i].SetActive(false);
				}
			}
		}

		public static void ClearPveAreaArrowEffect()
		{
			m_AreaArrowIndex = 0;
		}
		/// <summary>
		/// Second single-slot area arrow, using the same show-once-until-cleared index scheme.
		/// </summary>
		private static GameObject[] PveAreaArrow2_Obj = new GameObject[1];
		private static int m_AreaArrow2Index = 0;

		public static void InitPveAreaArrow2Effect(string strPath)
		{
			for (int i = 0; i < PveAreaArrow2_Obj.Length; i++)
			{
				PveAreaArrow2_Obj[i] = LoadIndicator(strPath);
				if (PveAreaArrow2_Obj[i] != null)
				{
					PveAreaArrow2_Obj[i].transform.parent = rootIndicator;
					PveAreaArrow2_Obj[i].SetActive(false);
				}
			}
		}

		/// <summary>
		/// Shows only once per clear: the index passes the one-slot array after the first call.
		/// </summary>
		public static void ShowPveAreaArrow2Effect(Vector3 vpos, Vector3 vRotate)
		{
			if (m_AreaArrow2Index >= PveAreaArrow2_Obj.Length)
			{
				return;
			}
			if (null != PveAreaArrow2_Obj[m_AreaArrow2Index])
			{
				Transform tr = PveAreaArrow2_Obj[m_AreaArrow2Index].transform;
				tr.localPosition = vpos;
				tr.localScale = Vector3.one;
				tr.localRotation = Quaternion.Euler(vRotate);
				PveAreaArrow2_Obj[m_AreaArrow2Index].SetActive(true);
			}
			m_AreaArrow2Index++;
		}

		public static void HidPveAreaArrow2()
		{
			for (int i = 0; i < PveAreaArrow2_Obj.Length; i++)
			{
				if (PveAreaArrow2_Obj[i] != null)
				{
					PveAreaArrow2_Obj[i].SetActive(false);
				}
			}
		}

		public static void ClearPveAreaArrowEffect2()
		{
			m_AreaArrow2Index = 0;
		}
		/// <summary>
		/// Single movement arrow, shown and hidden in place with no pooling.
		/// </summary>
		private static GameObject m_MoveArrowObj = null;

		public static void InitShowMoveArrowPrefab(string strPath)
		{
			if (m_MoveArrowObj == null)
			{
				m_MoveArrowObj = LoadIndicator(strPath);
			}
			if (m_MoveArrowObj != null)
			{
				m_MoveArrowObj.transform.parent = rootIndicator;
				m_MoveArrowObj.SetActive(false);
			}
		}

		public static void ShowMoveArrowPrefab(Vector3 pos, Vector3 angle)
		{
			if (null != m_MoveArrowObj)
			{
				m_MoveArrowObj.SetActive(true);
				m_MoveArrowObj.transform.localPosition = pos;
				// The position is local to the parent, while the rotation is in world space.
				m_MoveArrowObj.transform.eulerAngles = angle;
			}
		}

		public static void HideMoveArrowPrefab()
		{
			if (null != m_MoveArrowObj)
			{
				m_MoveArrowObj.SetActive(false);
			}
		}
	}
}
