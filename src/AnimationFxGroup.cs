/*
 * Plays AliveFX groups tied to named animation states, each effect with its own start delay. Awake
 * pairs the nine public effect lists with their delay lists in enum order. playFxForAnimation
 * stops every group, looks the name up among the enum members and queues that state's effects.
 * Update counts each queued delay down and replays the effect once the delay runs out. Start stops
 * everything so that no group plays until asked.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationFxGroup : MonoBehaviour
{
	/// <summary>
	/// Member order must match the order of anmationFxList and delayList in Awake, because a
	/// member's integer value indexes both; the member taunt maps to the tanut lists.
	/// </summary>
	private enum AnimationName
	{
		idle01,
		standby01,
		standby02,
		stun,
		taunt,
		victory,
		enter01,
		enter02,
		enter03,
	}

	public List<AliveFX> idle01 = new List<AliveFX>();
	/// <summary>
	/// Delay in seconds for the idle01 entry at the same index, and a missing entry means no delay;
	/// the other DelayTime lists work the same way.
	/// </summary>
	public List<float> idle01DelayTime = new List<float>();
	public List<AliveFX> standby01 = new List<AliveFX>();
	public List<float> standby01DelayTime = new List<float>();
	public List<AliveFX> standby02 = new List<AliveFX>();
	public List<float> standby02DelayTime = new List<float>();
	public List<AliveFX> stun = new List<AliveFX>();
	public List<float> stunDelayTime = new List<float>();
	public List<AliveFX> tanut = new List<AliveFX>();
	public List<float> tanutDelayTime = new List<float>();
	public List<AliveFX> victory = new List<AliveFX>();
	public List<float> victoryDelayTime = new List<float>();
	public List<AliveFX> enter01 = new List<AliveFX>();
	public List<float> enter01DelayTime = new List<float>();
	public List<AliveFX> enter02 = new List<AliveFX>();
	public List<float> enter02DelayTime = new List<float>();
	public List<AliveFX> enter03 = new List<AliveFX>();
	public List<float> enter03DelayTime = new List<float>();

	private List<List<AliveFX>> anmationFxList = new List<List<AliveFX>>();
	private List<List<float>> delayList = new List<List<float>>();

	private class PlayNode
	{
		public float delay = 0;
		public AliveFX aliveFx;
	}
	/// <summary>
	/// Pending replays; each node is removed once it fires.
	/// </summary>
	private List<PlayNode> playList = new List<PlayNode>();

	public void Awake()
	{
		anmationFxList = new List<List<AliveFX>>
		{
		    idle01,
		    standby01,
		    standby02,
		    stun,
		    tanut,
		    victory,
		    enter01,
		    enter02,
		    enter03
		};

		delayList = new List<List<float>>
		{
		    idle01DelayTime,
		    standby01DelayTime,
		    standby02DelayTime,
		    stunDelayTime,
		    tanutDelayTime,
		    victoryDelayTime,
		    enter01DelayTime,
		    enter02DelayTime,
		    enter03DelayTime
		};
	}

	void Start()
	{
		StopAll();
	}

	public void Update()
	{
		if (playList != null)
		{
			for (int i = 0; i < playList.Count; ++i)
			{
				playList[i].delay -= Time.deltaTime;
				// A node fires only once its delay drops below zero, so a delay of 0 fires on the
				// first Update with a positive deltaTime; at 60 frames per second, a delay of 0.5
				// fires after about 31 frames.
				if (playList[i].delay < 0)
				{
					playList[i].aliveFx.ResetPlay();
					playList.RemoveAt(i);
					// Steps back so the element shifted into slot i is not skipped.
					--i;
				}
			}
		}
	}

	public void StopAll()
	{
		for (int i = 0; i < anmationFxList.Count; ++i)
		{
			for (int j = 0; j < anmationFxList[i].Count; ++j)
			{
				if (anmationFxList[i][j] != null)
					anmationFxList[i][j].DisableAllEffect();
			}
		}
	}

	public void playFxForAnimation(string animName)
	{
		StopAll();
		// Dropping pending nodes keeps the previous animation's delayed effects from starting
		// later.
		playList.Clear();

		if (!string.IsNullOrEmpty(animName))
		{
			int AnimationNameIndex = -1;
			var animationNameValues = System.Enum.GetValues(typeof(AnimationName));
			for (int i = 0; i < animationNameValues.Length; ++i)
			{
				if (animName.Equals(animationNameValues.GetValue(i).ToString()))
				{
					AnimationNameIndex = (int)animationNameValues.GetValue(i);
					break;
				}
			}

			// A name that matches no member leaves every group stopped and nothing queued.
			if (AnimationNameIndex >= 0)
			{
				for (int i = 0; i < anmationFxList[AnimationNameIndex].Count; ++i)
				{
					if (anmationFxList[AnimationNameIndex][i] != null)
					{
						// default delay is 0
						PlayNode playNode = new PlayNode();
						playNode.aliveFx = anmationFxList[AnimationNameIndex][i];
						if (delayList[AnimationNameIndex].Count > i)
						{
							playNode.delay = delayList[AnimationNameIndex][i];
						}
						playList.Add(playNode);
					}
				}
			}
		}
	}

}
