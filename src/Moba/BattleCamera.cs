using UnityEngine;

namespace Moba
{
	/// <summary>
	/// The camera over the battle: it looks at a point from a fixed offset.
	/// </summary>
	public class BattleCamera : MonoBehaviour
	{
		public static BattleCamera Instance;
		public Vector3 offset = new Vector3(0f, 12f, -8f);
		public Vector3 lookAt;

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		public void MoveToPostion(Vector3 pos)
		{
			lookAt = pos;
			transform.position = pos + offset;
			transform.rotation = Quaternion.LookRotation(-offset);
		}
	}
}
