/*
 * Makes per-run copies of skill-flow nodes, with one NodeClone overload per node type and one
 * FindRes overload listing the resource paths that node wants preloaded. Each NodeClone asks the
 * SkillFlow for a cached node for the source. If none of the right type comes back, it makes a new
 * instance, then overwrites a fixed list of fields from the source and returns the node as a
 * SkillNode. The clone's template always ends up pointing at the source node itself, so the source
 * is the pattern every clone is stamped from. Some FindRes overloads read a node's effect path:
 * they repeat it as many times as GetPreload reports and lowercase the source's own field as they
 * go. Because that lowercasing writes into the source, running FindRes before NodeClone changes
 * the path every later clone receives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace Moba.Skill;

/// <summary>
/// Copy a new skillnode and get cache one
/// </summary>
partial class NodeCloneHelper
{ 
	/// <summary>
	/// Clones a PlayAnimation node, reusing a cached instance from the flow where one exists and
	/// filling it with the source's configured values.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PlayAnimation src, Moba.Skill.SkillFlow flow)
	{
		// The `as` cast turns a missing cached node, or one of a different type, into null, so
		// either case falls through to a fresh PlayAnimation instead of throwing.
		Moba.Skill.PlayAnimation dest = flow.GetCacheNode(src) as Moba.Skill.PlayAnimation;
		if (dest == null) { dest = new Moba.Skill.PlayAnimation(); }
		// Only the fields assigned below are overwritten, so a reused cached node keeps its old
		// value in any field not listed here. A field added to PlayAnimation needs its own line
		// here or clones will carry stale data.
		dest.mName = src.mName;
		dest.animName = src.animName;
		dest.mCrossFade = src.mCrossFade;
		dest.whenIdle = src.whenIdle;
		dest.input = src.input;
		dest.output = src.output;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		// These are plain assignments, so for any reference-typed field the source and the clone
		// hold the same object, not separate copies.
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		// This runs after the template copy above and replaces it. If src.template was some node
		// T, dest.template ends as src, not T, so each clone links straight back to the node it
		// was made from.
		dest.template = src;

		// Returned through the base SkillNode type, so a caller that needs PlayAnimation members
		// must cast the result back.
		return dest;
	}

	/// <summary>
	/// Preload list for PlayAnimation: no field is queried here, so the result is always a
	/// zero-length array, never null, and callers can loop over it without a check.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PlayAnimation src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a PlayOrtherSkillXML node with the same cache-or-create pattern. mXMLPath is carried
	/// over only as a field value and is not reported by this node's FindRes.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PlayOrtherSkillXML src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.PlayOrtherSkillXML dest = flow.GetCacheNode(src) as Moba.Skill.PlayOrtherSkillXML;
		if (dest == null) { dest = new  Moba.Skill.PlayOrtherSkillXML(); }
		dest.mXMLPath = src.mXMLPath;
		dest.mWaitEndTime = src.mWaitEndTime;
		dest.mActorName = src.mActorName;
		dest.mInput = src.mInput;
		dest.mOnStart = src.mOnStart;
		dest.mOnOut = src.mOnOut;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		// Overrides the template copied earlier, so the clone's template is the source node
		// itself.
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Always returns an empty array; mXMLPath is not queried for preloading here.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PlayOrtherSkillXML src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a PositionOffset node. The position name, vertical offset, output name and the two
	/// ports are copied, then the shared base fields follow.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PositionOffset src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.PositionOffset dest = flow.GetCacheNode(src) as Moba.Skill.PositionOffset;
		if (dest == null) { dest = new  Moba.Skill.PositionOffset(); }
		dest.mPostionName = src.mPostionName;
		dest.mOffsetY = src.mOffsetY;
		dest.mOutName = src.mOutName;
		dest.mInput = src.mInput;
		dest.mOnOut = src.mOnOut;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		// As in every overload, this last template assignment decides the result: dest.template is
		// src.
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array; no PositionOffset field is queried for preload counts.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PositionOffset src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a PreparePower node. The max time span and the timeout port travel with the clone, so
	/// a reused cached node picks up the source's timing each time.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PreparePower src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.PreparePower dest = flow.GetCacheNode(src) as Moba.Skill.PreparePower;
		if (dest == null) { dest = new  Moba.Skill.PreparePower(); }
		dest.mMaxTimeSpan = src.mMaxTimeSpan;
		dest.mInput = src.mInput;
		dest.mTimeOut = src.mTimeOut;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns a zero-length array for PreparePower nodes.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PreparePower src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a PVCBattleAddActor node, copying the actor type and its input and output ports
	/// before the shared base fields.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PVCBattleAddActor src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.PVCBattleAddActor dest = flow.GetCacheNode(src) as Moba.Skill.PVCBattleAddActor;
		if (dest == null) { dest = new  Moba.Skill.PVCBattleAddActor(); }
		dest.mActorType = src.mActorType;
		dest.mInput = src.mInput;
		dest.mOutput = src.mOutput;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns a zero-length array; PVCBattleAddActor has no field checked for preloading here.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PVCBattleAddActor src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a PVCGuideAims node: four resource ids, the actor name, the direction effect, one
	/// input, one start port and four outputs. mDirEffect is copied as it stands on src, so if
	/// FindRes already ran on src, the clone gets the lowercased path.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PVCGuideAims src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.PVCGuideAims dest = flow.GetCacheNode(src) as Moba.Skill.PVCGuideAims;
		if (dest == null) { dest = new  Moba.Skill.PVCGuideAims(); }
		dest.mFirstLineTowerResId = src.mFirstLineTowerResId;
		dest.mSecondLineTowerResId = src.mSecondLineTowerResId;
		dest.mThirdLineTowerResId = src.mThirdLineTowerResId;
		dest.mBaseResId = src.mBaseResId;
		dest.mActorName = src.mActorName;
		dest.mDirEffect = src.mDirEffect;
		dest.mInput = src.mInput;
		dest.mOnStart = src.mOnStart;
		dest.mOutput1 = src.mOutput1;
		dest.mOutput2 = src.mOutput2;
		dest.mOutput3 = src.mOutput3;
		dest.mOutput4 = src.mOutput4;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Lists the direction effect path once per preload slot that GetPreload reports for
	/// mDirEffect.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PVCGuideAims src)
	{
		List<string> resList = new List<string>();
		// The lookup key is the literal field name string, so it does not follow a rename of the
		// field; both must change together.
		int pload = src.GetPreload("mDirEffect");
		// Lowercases the path on src itself, not on a copy. This runs whatever the count, so
		// mDirEffect must be non-null even when nothing will be preloaded.
		src.mDirEffect = src.mDirEffect.ToLower();
		// With a count of 2 and a path of "Effects/Dir", the result is ["effects/dir",
		// "effects/dir"]. With a count of 0 or less, the loop never runs and the array is empty.
		if (pload > 0) { for (int i = 0; i < pload; ++i ) { resList.Add(src.mDirEffect); } }
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a PVCLineSelectedNode: four distance thresholds from zero to third, paired by name
	/// with outputs 0 to 3, plus the input and start ports.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.PVCLineSelectedNode src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.PVCLineSelectedNode dest = flow.GetCacheNode(src) as Moba.Skill.PVCLineSelectedNode;
		if (dest == null) { dest = new  Moba.Skill.PVCLineSelectedNode(); }
		dest.mZeroDistance = src.mZeroDistance;
		dest.mFirstDistance = src.mFirstDistance;
		dest.mSecondDistance = src.mSecondDistance;
		dest.mThirdDistance = src.mThirdDistance;
		dest.mInput = src.mInput;
		dest.mOnStart = src.mOnStart;
		dest.mOutput0 = src.mOutput0;
		dest.mOutput1 = src.mOutput1;
		dest.mOutput2 = src.mOutput2;
		dest.mOutput3 = src.mOutput3;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for PVCLineSelectedNode.
	/// </summary>
	public static string[] FindRes(Moba.Skill.PVCLineSelectedNode src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RandomSelect node: five outputs, each with a matching random delay time, plus
	/// randomCount. All of them are reassigned so a reused node cannot keep another run's branch
	/// settings.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RandomSelect src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RandomSelect dest = flow.GetCacheNode(src) as Moba.Skill.RandomSelect;
		if (dest == null) { dest = new  Moba.Skill.RandomSelect(); }
		dest.input = src.input;
		dest.output1 = src.output1;
		dest.output2 = src.output2;
		dest.output3 = src.output3;
		dest.output4 = src.output4;
		dest.output5 = src.output5;
		dest.mRandDelayTime1 = src.mRandDelayTime1;
		dest.mRandDelayTime2 = src.mRandDelayTime2;
		dest.mRandDelayTime3 = src.mRandDelayTime3;
		dest.mRandDelayTime4 = src.mRandDelayTime4;
		dest.mRandDelayTime5 = src.mRandDelayTime5;
		dest.randomCount = src.randomCount;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array; RandomSelect loads no resources through this helper.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RandomSelect src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RandomSummonPosNode, copying the variable name that receives the position and the
	/// phase before the shared fields.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RandomSummonPosNode src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RandomSummonPosNode dest = flow.GetCacheNode(src) as Moba.Skill.RandomSummonPosNode;
		if (dest == null) { dest = new  Moba.Skill.RandomSummonPosNode(); }
		dest.mVarPosName = src.mVarPosName;
		dest.iPhase = src.iPhase;
		dest.mInput = src.mInput;
		dest.mOnOut = src.mOnOut;
		dest.request = src.request;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns a zero-length array for RandomSummonPosNode.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RandomSummonPosNode src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RandomValidPosNode: the output variable name, the centre name and the radius are
	/// carried over.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RandomValidPosNode src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RandomValidPosNode dest = flow.GetCacheNode(src) as Moba.Skill.RandomValidPosNode;
		if (dest == null) { dest = new  Moba.Skill.RandomValidPosNode(); }
		dest.mVarPosName = src.mVarPosName;
		dest.mCenterName = src.mCenterName;
		dest.mRadius = src.mRadius;
		dest.mInput = src.mInput;
		dest.mOnOut = src.mOnOut;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for RandomValidPosNode.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RandomValidPosNode src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RangeHit node with its full search setup: hit point and radius, direction, facing,
	/// hide filtering, hero-only and hero-first flags, the exclude variable, max count, percentage
	/// search, sort and random options, and net-sync. A field left off this list would keep the
	/// cached node's value on reuse.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RangeHit src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RangeHit dest = flow.GetCacheNode(src) as Moba.Skill.RangeHit;
		if (dest == null) { dest = new  Moba.Skill.RangeHit(); }
		dest.iPhase = src.iPhase;
		dest.hitPoint = src.hitPoint;
		dest.hitPointRadius = src.hitPointRadius;
		dest.dirPoint = src.dirPoint;
		dest.face = src.face;
		dest.hitName = src.hitName;
		dest.mSearchActorListName = src.mSearchActorListName;
		dest.filterFindHide = src.filterFindHide;
		dest.bOnlyHero = src.bOnlyHero;
		dest.excludeVar = src.excludeVar;
		dest.maxCount = src.maxCount;
		dest.bSearchPercent = src.bSearchPercent;
		dest.mSearchPercentValue = src.mSearchPercentValue;
		dest.isNetSync = src.isNetSync;
		dest.input = src.input;
		dest.output = src.output;
		dest.mAllOutput = src.mAllOutput;
		dest.isSortByDistance = src.isSortByDistance;
		dest.isRandom = src.isRandom;
		dest.isHeroFirst = src.isHeroFirst;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for RangeHit.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RangeHit src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RangeHitInterval node, copying the hit point, hit name, interval and total time
	/// length that drive its repeated hits.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RangeHitInterval src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RangeHitInterval dest = flow.GetCacheNode(src) as Moba.Skill.RangeHitInterval;
		if (dest == null) { dest = new  Moba.Skill.RangeHitInterval(); }
		dest.iPhase = src.iPhase;
		dest.hitPoint = src.hitPoint;
		dest.hitName = src.hitName;
		dest.interval = src.interval;
		dest.timeLen = src.timeLen;
		dest.input = src.input;
		dest.output = src.output;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for RangeHitInterval.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RangeHitInterval src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a ReboundEffect node. Besides the motion settings it copies two full sets of binding
	/// data, the fields ending in "To" and the plain ones, each with parent, virtual parent, bind
	/// point, and x/y/z position and rotation offsets.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.ReboundEffect src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.ReboundEffect dest = flow.GetCacheNode(src) as Moba.Skill.ReboundEffect;
		if (dest == null) { dest = new  Moba.Skill.ReboundEffect(); }
		dest.finishTime = src.finishTime;
		dest.mEffectPath = src.mEffectPath;
		dest.deltaDist = src.deltaDist;
		dest.movingSpeed = src.movingSpeed;
		dest.reboundCnt = src.reboundCnt;
		dest.iPhase = src.iPhase;
		dest.isOnlyOnce = src.isOnlyOnce;
		dest.reboundLen = src.reboundLen;
		dest.input = src.input;
		dest.onStart = src.onStart;
		dest.logicReach = src.logicReach;
		dest.GraphicEnd = src.GraphicEnd;
		dest.graphicObjParentTo = src.graphicObjParentTo;
		dest.graphicObjVirtualParentTo = src.graphicObjVirtualParentTo;
		dest.bindPointNameTo = src.bindPointNameTo;
		dest.bindPosOffsetTox = src.bindPosOffsetTox;
		dest.bindPosOffsetToy = src.bindPosOffsetToy;
		dest.bindPosOffsetToz = src.bindPosOffsetToz;
		dest.bindRotOffsetTox = src.bindRotOffsetTox;
		dest.bindRotOffsetToy = src.bindRotOffsetToy;
		dest.bindRotOffsetToz = src.bindRotOffsetToz;
		dest.graphicObjParent = src.graphicObjParent;
		dest.graphicObjVirtualParent = src.graphicObjVirtualParent;
		dest.bindPointName = src.bindPointName;
		dest.bindPosOffsetx = src.bindPosOffsetx;
		dest.bindPosOffsety = src.bindPosOffsety;
		dest.bindPosOffsetz = src.bindPosOffsetz;
		dest.bindRotOffsetx = src.bindRotOffsetx;
		dest.bindRotOffsety = src.bindRotOffsety;
		dest.bindRotOffsetz = src.bindRotOffsetz;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Lists mEffectPath once per preload slot, lowercasing the source's path in place first.
	/// </summary>
	public static string[] FindRes(Moba.Skill.ReboundEffect src)
	{
		List<string> resList = new List<string>();
		int pload = src.GetPreload("mEffectPath");
		// This runs before the count is checked, so mEffectPath must be non-null even when the
		// count is zero. Clones made after this call copy the lowercased path.
		src.mEffectPath = src.mEffectPath.ToLower();
		// A count of 3 yields three identical lowercased entries. Zero or a negative count yields
		// an empty array.
		if (pload > 0) { for (int i = 0; i < pload; ++i ) { resList.Add(src.mEffectPath); } }
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a ReboundElectric node: arrival and effect times, the later hit name, the rebound
	/// count and length, the skip-first-enemy flag, the four ports, and the same two binding sets
	/// as ReboundEffect.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.ReboundElectric src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.ReboundElectric dest = flow.GetCacheNode(src) as Moba.Skill.ReboundElectric;
		if (dest == null) { dest = new  Moba.Skill.ReboundElectric(); }
		dest.arriveTime = src.arriveTime;
		dest.mEffectPath = src.mEffectPath;
		dest.hitNameLater = src.hitNameLater;
		dest.effectTime = src.effectTime;
		dest.reboundCnt = src.reboundCnt;
		dest.iPhase = src.iPhase;
		dest.reboundLen = src.reboundLen;
		dest.mNotOnFirstEnemy = src.mNotOnFirstEnemy;
		dest.input = src.input;
		dest.onStart = src.onStart;
		dest.logicReach = src.logicReach;
		dest.logicReachLater = src.logicReachLater;
		dest.GraphicEnd = src.GraphicEnd;
		dest.graphicObjParentTo = src.graphicObjParentTo;
		dest.graphicObjVirtualParentTo = src.graphicObjVirtualParentTo;
		dest.bindPointNameTo = src.bindPointNameTo;
		dest.bindPosOffsetTox = src.bindPosOffsetTox;
		dest.bindPosOffsetToy = src.bindPosOffsetToy;
		dest.bindPosOffsetToz = src.bindPosOffsetToz;
		dest.bindRotOffsetTox = src.bindRotOffsetTox;
		dest.bindRotOffsetToy = src.bindRotOffsetToy;
		dest.bindRotOffsetToz = src.bindRotOffsetToz;
		dest.graphicObjParent = src.graphicObjParent;
		dest.graphicObjVirtualParent = src.graphicObjVirtualParent;
		dest.bindPointName = src.bindPointName;
		dest.bindPosOffsetx = src.bindPosOffsetx;
		dest.bindPosOffsety = src.bindPosOffsety;
		dest.bindPosOffsetz = src.bindPosOffsetz;
		dest.bindRotOffsetx = src.bindRotOffsetx;
		dest.bindRotOffsety = src.bindRotOffsety;
		dest.bindRotOffsetz = src.bindRotOffsetz;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Same preload rule as ReboundEffect: the lowercased mEffectPath is repeated
	/// GetPreload("mEffectPath") times, and src keeps the lowercased value.
	/// </summary>
	public static string[] FindRes(Moba.Skill.ReboundElectric src)
	{
		List<string> resList = new List<string>();
		int pload = src.GetPreload("mEffectPath");
		src.mEffectPath = src.mEffectPath.ToLower();
		if (pload > 0) { for (int i = 0; i < pload; ++i ) { resList.Add(src.mEffectPath); } }
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a Repeat node, copying the time length, interval, immediate-execution flag and
	/// close-on-death flag that govern its loop.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.Repeat src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.Repeat dest = flow.GetCacheNode(src) as Moba.Skill.Repeat;
		if (dest == null) { dest = new  Moba.Skill.Repeat(); }
		dest.timeLen = src.timeLen;
		dest.interval = src.interval;
		dest.executedImmediately = src.executedImmediately;
		dest.bDeadClose = src.bDeadClose;
		dest.input = src.input;
		dest.output = src.output;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for Repeat.
	/// </summary>
	public static string[] FindRes(Moba.Skill.Repeat src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a ReplaceActor node: the actor name, actor id, AI id and three ports.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.ReplaceActor src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.ReplaceActor dest = flow.GetCacheNode(src) as Moba.Skill.ReplaceActor;
		if (dest == null) { dest = new  Moba.Skill.ReplaceActor(); }
		dest.mActorName = src.mActorName;
		dest.mActorId = src.mActorId;
		dest.mAIId = src.mAIId;
		dest.mInput = src.mInput;
		dest.mOnStart = src.mOnStart;
		dest.mOutput = src.mOutput;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for ReplaceActor.
	/// </summary>
	public static string[] FindRes(Moba.Skill.ReplaceActor src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RequestGuideAward node: reward type, two parameters, timeout, and the start and two
	/// output ports.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RequestGuideAward src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RequestGuideAward dest = flow.GetCacheNode(src) as Moba.Skill.RequestGuideAward;
		if (dest == null) { dest = new  Moba.Skill.RequestGuideAward(); }
		dest.mClientRewardType = src.mClientRewardType;
		dest.mParam = src.mParam;
		dest.mParam2 = src.mParam2;
		dest.mTimeout = src.mTimeout;
		dest.mInput = src.mInput;
		dest.mOnStart = src.mOnStart;
		dest.mOutput = src.mOutput;
		dest.mOutput1 = src.mOutput1;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for RequestGuideAward.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RequestGuideAward src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RevertUnHideNode, which carries only an actor name and two ports beyond the shared
	/// fields.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RevertUnHideNode src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RevertUnHideNode dest = flow.GetCacheNode(src) as Moba.Skill.RevertUnHideNode;
		if (dest == null) { dest = new  Moba.Skill.RevertUnHideNode(); }
		dest.mActorName = src.mActorName;
		dest.input = src.input;
		dest.onStart = src.onStart;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for RevertUnHideNode.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RevertUnHideNode src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RockerProcess node: turn speed, finish message and time, jock type and ports. The
	/// mActor field is copied too, so a clone starts out holding whatever src.mActor held.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RockerProcess src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RockerProcess dest = flow.GetCacheNode(src) as Moba.Skill.RockerProcess;
		if (dest == null) { dest = new  Moba.Skill.RockerProcess(); }
		dest.mActorName = src.mActorName;
		dest.mTurnSpeed = src.mTurnSpeed;
		dest.mFinishMessage = src.mFinishMessage;
		dest.mFinishTime = src.mFinishTime;
		dest.mJockType = src.mJockType;
		dest.mInput = src.mInput;
		dest.mOnOut = src.mOnOut;
		dest.mActor = src.mActor;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Returns an empty array for RockerProcess.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RockerProcess src)
	{
		List<string> resList = new List<string>();
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a RushAttack node: its wait times, effect path, animation name, source and target
	/// variables, speed and distance settings, five output ports and one binding set. mEffectPath
	/// arrives lowercased if FindRes already ran on src.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.RushAttack src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.RushAttack dest = flow.GetCacheNode(src) as Moba.Skill.RushAttack;
		if (dest == null) { dest = new  Moba.Skill.RushAttack(); }
		dest.mWaitTimeQianYao = src.mWaitTimeQianYao;
		dest.mWaitTimeFinish = src.mWaitTimeFinish;
		dest.mWaitTimeDamage = src.mWaitTimeDamage;
		dest.mEffectPath = src.mEffectPath;
		dest.mWaitTimeEffect = src.mWaitTimeEffect;
		dest.mAnimateName = src.mAnimateName;
		dest.posFromVar = src.posFromVar;
		dest.posToVar = src.posToVar;
		dest.targetLogic = src.targetLogic;
		dest.targetGraphic = src.targetGraphic;
		dest.movingSpeed = src.movingSpeed;
		dest.deltaDist = src.deltaDist;
		dest.delayTime = src.delayTime;
		dest.mInput = src.mInput;
		dest.mOnStartOut = src.mOnStartOut;
		dest.mQiaoYaoOut = src.mQiaoYaoOut;
		dest.mDamageOut = src.mDamageOut;
		dest.mFinishOut = src.mFinishOut;
		dest.rushEnd = src.rushEnd;
		dest.graphicObjParent = src.graphicObjParent;
		dest.graphicObjVirtualParent = src.graphicObjVirtualParent;
		dest.bindPointName = src.bindPointName;
		dest.bindPosOffsetx = src.bindPosOffsetx;
		dest.bindPosOffsety = src.bindPosOffsety;
		dest.bindPosOffsetz = src.bindPosOffsetz;
		dest.bindRotOffsetx = src.bindRotOffsetx;
		dest.bindRotOffsety = src.bindRotOffsety;
		dest.bindRotOffsetz = src.bindRotOffsetz;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		dest.template = src;

		return dest;
	}

	/// <summary>
	/// Repeats the lowercased mEffectPath as many times as GetPreload reports for it, writing the
	/// lowercased value back into src.
	/// </summary>
	public static string[] FindRes(Moba.Skill.RushAttack src)
	{
		List<string> resList = new List<string>();
		int pload = src.GetPreload("mEffectPath");
		src.mEffectPath = src.mEffectPath.ToLower();
		if (pload > 0) { for (int i = 0; i < pload; ++i ) { resList.Add(src.mEffectPath); } }
		
		return resList.ToArray();
	}

	/// <summary>
	/// Clones a SearchTeamActor node: the search name, the team, invisible, hero and minion
	/// filters, two delay times with their delayed output ports, and the actor name.
	/// </summary>
	public static Moba.Skill.SkillNode NodeClone(Moba.Skill.SearchTeamActor src, Moba.Skill.SkillFlow flow)
	{
		Moba.Skill.SearchTeamActor dest = flow.GetCacheNode(src) as Moba.Skill.SearchTeamActor;
		if (dest == null) { dest = new  Moba.Skill.SearchTeamActor(); }
		dest.mSearchName = src.mSearchName;
		dest.bEnemyTeam = src.bEnemyTeam;
		dest.mSearchInvisible = src.mSearchInvisible;
		dest.mSearchHero = src.mSearchHero;
		dest.mSearchDogface = src.mSearchDogface;
		dest.mDelayTime = src.mDelayTime;
		dest.mDelayTime2 = src.mDelayTime2;
		dest.mActorName = src.mActorName;
		dest.mInput = src.mInput;
		dest.mOnActorOut = src.mOnActorOut;
		dest.mOnDelayActorOut = src.mOnDelayActorOut;
		dest.mOnDelay2ActorOut = src.mOnDelay2ActorOut;
		dest.iId = src.iId;
		dest.strNodeName = src.strNodeName;
		dest.defaultStep = src.defaultStep;
		dest.template = src.template;
		dest.localDomain = src.localDomain;
		dest.request = src.request;
		dest.hasFristFramTick = src.hasFristFramTick;
		dest.hasFristGraphic = src.hasFristGraphic;
		dest.owner = src.owner;
		dest.bIsEnd = src.bIsEnd;
		// Final template assignment: the returned clone's template is the SearchTeamActor it was
		// copied from.
		dest.template = src;

		return dest;
	}
}
