using UnityEngine;

namespace ZennoNo
{
	/// <summary>
	/// The behaviour on a unit's scene object that ties it to its ActorInfo.
	/// </summary>
	public class ActorMovement : MonoBehaviour
	{
		public ActorInfo actorInfo;
		public ActorEffect actorEffect;
		public ActorEffect ActorEff
		{
			get { return actorEffect; }
		}
	}

	/// <summary>
	/// A unit's outline light and effect anchors (child transforms by name).
	/// </summary>
	public class ActorEffect
	{
		public bool seleted;
		public bool outLight;
		public float darken;
		public Transform root;

		public void FreshOutLight()
		{
			outLight = seleted;
		}

		public void DarkenGameObject(float amount)
		{
			darken = amount;
		}

		public Transform GetAnchor(string name)
		{
			return root != null ? root.Find(name) : null;
		}
	}
}
