using Moba;
using UnityEngine;

namespace ZennoNo
{
	/// <summary>
	/// The logic side of one battle unit: role, attributes, role data, position, scene object and
	/// its match statistics.
	/// </summary>
	public class ActorInfo
	{
		public BattleActor battleActor;
		public int iRole;
		public ActorAttribute attrib = new ActorAttribute();
		public HeroData RoleData;
		public LogicTransform Transform = new LogicTransform();
		public BattleActorBehavior behavior = new BattleActorBehavior();
		public GameObject sceneObj;
		public Transform sceneObjTransform;
		public HeadInfo headInfo;
		public bool IsCleanUP;
		public int KDAScore;
		public int AllMoney;
		public int DoubleKill;
		public int TripleKill;
		public int FourKill;
		public int FiveKill;
		public int GodLikeNum;
		public int MaxKill;
		public int Damage;
		public int BeDamaged;
		public bool MVP;
		public float lastDeadTime;
		public bool bCantBeSelectForCommonSkill;
		public Transform e_Top_transform;
		public Transform gongjijingshi;

		public LogicVector3 Position
		{
			get { return Transform.position; }
		}

		public bool IsDead()
		{
			return attrib.bIsDead;
		}

		public bool IsVaild()
		{
			return battleActor != null && !battleActor.IsInvalid;
		}

		public bool CantBeSelectForCommonSkill()
		{
			return bCantBeSelectForCommonSkill;
		}

		/// <summary>
		/// Shows or hides the object over the unit's head (its e_Top anchor).
		/// </summary>
		public void ShowETopObject(bool show)
		{
			if (e_Top_transform != null)
			{
				e_Top_transform.gameObject.SetActive(show);
			}
		}

		/// <summary>
		/// Puts the unit's scene object under the given object and keeps its transform.
		/// </summary>
		public void SetSceneObj(GameObject obj)
		{
			sceneObj = obj;
			sceneObjTransform = obj != null ? obj.transform : null;
			if (sceneObjTransform != null)
			{
				sceneObjTransform.position = Transform.position.ToFloat();
			}
		}
	}
}
