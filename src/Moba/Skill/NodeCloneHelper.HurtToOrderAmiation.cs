using System;
using UnityEngine;
using System.Collections.Generic;

namespace Moba.Skill
{
	// auto generated PREFIX_NODE_NAME
	partial class NodeCloneHelper
	{
		/// <summary>
		/// Overloads are picked at compile time from the argument's declared type. A caller holding
		/// only a SkillNode reference cannot reach this method and must pass a HurtNode. Both src
		/// and flow are used without null checks, so neither may be null.
		/// </summary>
		public static SkillNode NodeClone(HurtNode src, SkillFlow flow)
		{
			// The flow may return a node that was used before. If the cached node is of another
			// type, the as cast yields null and a fresh HurtNode is built instead. Any field not
			// assigned below keeps whatever the reused node held.
			HurtNode res = flow.GetCacheNode(src) as HurtNode;
			if (res == null)
				res = new HurtNode();

			res.behitName = src.behitName; // generated type String PREFIX_POST_LIST
			res.centerName = src.centerName; // generated type String PREFIX_POST_LIST
			res.phase = src.phase; // generated type Int32 PREFIX_POST_LIST
			res.graphicObjPath = src.graphicObjPath; // generated type String PREFIX_POST_LIST
			res.timeLen = src.timeLen; // generated type Single PREFIX_POST_LIST
			res.mWaitTimeEffect = src.mWaitTimeEffect; // generated type Single PREFIX_POST_LIST
			res.delayHurt = src.delayHurt; // generated type Single PREFIX_POST_LIST
			res.input = src.input; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.OutOnStart = src.OutOnStart; // generated type Boolean PREFIX_POST_LIST
			res.graphicObjParent = src.graphicObjParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParent = src.graphicObjVirtualParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointName = src.bindPointName; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetx = src.bindPosOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsety = src.bindPosOffsety; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetz = src.bindPosOffsetz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetx = src.bindRotOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsety = src.bindRotOffsety; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetz = src.bindRotOffsetz; // generated type Single PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			// GameObject is a reference type, so the copy and src share one scene object here.
			// Nothing in this method duplicates it.
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			// Runtime flags such as hasFristFramTick, hasFristGraphic and bIsEnd are copied as
			// they currently stand on src. A clone of a node that has already run therefore starts
			// with those same values.
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			// This must stay after the line that copies src.template, because the later assignment
			// wins. The copy always links to src itself, never to src's own template. For a chain
			// where A is cloned to B and B to C, C.template is B.
			res.template = src; // generated type HurtNode PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// This method changes its argument: graphicObjPath is lowercased in place on src. Every
		/// later reader of that node sees the lowercase path, including clones made from it
		/// afterwards.
		/// </summary>
		public static string[] FindRes(HurtNode src)
		{
			List<string> list = new List<string>();
			// The key string spells the field's name. Renaming the field does not change this
			// literal, so the two must be edited together.
			int count = src.GetPreload("graphicObjPath");
			// This runs before the count test, so the path is lowercased even when nothing is
			// queued. A null graphicObjPath throws NullReferenceException here, before any list
			// entry exists.
			src.graphicObjPath = src.graphicObjPath.ToLower();
			// A zero or negative count leaves the list empty. The method then returns an empty
			// array, never null.
			if(count > 0)
			{ // asset field
				// The same path is added once per counted use, so duplicates are expected. A count
				// of 3 for "Fx/Hit" yields three entries, each "fx/hit".
				for(int i=0; i<count; i++)
					list.Add(src.graphicObjPath);
			}
			return list.ToArray();
		}

		/// <summary>
		/// This uses the same reuse-or-create pattern as the HurtNode overload. The node carries
		/// two bind setups: the fields ending in To and the plain ones. Each set is copied on its
		/// own, and neither is derived from the other.
		/// </summary>
		public static SkillNode NodeClone(InvincibleCutNode src, SkillFlow flow)
		{
			InvincibleCutNode res = flow.GetCacheNode(src) as InvincibleCutNode;
			if (res == null)
				res = new InvincibleCutNode();

			res.maxCut = src.maxCut; // generated type UInt32 PREFIX_POST_LIST
			res.reboundLen = src.reboundLen; // generated type Single PREFIX_POST_LIST
			res.mEffectPath = src.mEffectPath; // generated type String PREFIX_POST_LIST
			res.finishTime = src.finishTime; // generated type Single PREFIX_POST_LIST
			res.hitName = src.hitName; // generated type String PREFIX_POST_LIST
			res.iPhase = src.iPhase; // generated type Int32 PREFIX_POST_LIST
			res.input = src.input; // generated type Boolean PREFIX_POST_LIST
			res.onStart = src.onStart; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.outputEnd = src.outputEnd; // generated type Boolean PREFIX_POST_LIST
			res.graphicObjParentTo = src.graphicObjParentTo; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParentTo = src.graphicObjVirtualParentTo; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointNameTo = src.bindPointNameTo; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetTox = src.bindPosOffsetTox; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetToy = src.bindPosOffsetToy; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetToz = src.bindPosOffsetToz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetTox = src.bindRotOffsetTox; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetToy = src.bindRotOffsetToy; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetToz = src.bindRotOffsetToz; // generated type Single PREFIX_POST_LIST
			res.graphicObjParent = src.graphicObjParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParent = src.graphicObjVirtualParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointName = src.bindPointName; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetx = src.bindPosOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsety = src.bindPosOffsety; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetz = src.bindPosOffsetz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetx = src.bindRotOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsety = src.bindRotOffsety; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetz = src.bindRotOffsetz; // generated type Single PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			// As in every overload here, this last assignment decides the link, so the clone's
			// template is src.
			res.template = src; // generated type InvincibleCutNode PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Lowercases mEffectPath on src in place before the count test, then returns that path
		/// count times. A null mEffectPath throws, and a count of zero or less gives an empty
		/// array.
		/// </summary>
		public static string[] FindRes(InvincibleCutNode src)
		{
			List<string> list = new List<string>();
			int count = src.GetPreload("mEffectPath");
			src.mEffectPath = src.mEffectPath.ToLower();
			if(count > 0)
			{ // asset field
				for(int i=0; i<count; i++)
					list.Add(src.mEffectPath);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Copies only plain values and shared references. The two actor names are strings, which
		/// are immutable, so sharing them with src needs no copy.
		/// </summary>
		public static SkillNode NodeClone(IsActorSameTeam src, SkillFlow flow)
		{
			IsActorSameTeam res = flow.GetCacheNode(src) as IsActorSameTeam;
			if (res == null)
				res = new IsActorSameTeam();

			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.mActorName2 = src.mActorName2; // generated type String PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnSameOut = src.mOnSameOut; // generated type Boolean PREFIX_POST_LIST
			res.mOnDiffOut = src.mOnDiffOut; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type IsActorSameTeam PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Returns a new empty array on every call, because no field of this node kind is queued
		/// for preload.
		/// </summary>
		public static string[] FindRes(IsActorSameTeam src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// mBuffId is copied as a plain number. No lookup or range check on the id happens here.
		/// </summary>
		public static SkillNode NodeClone(IsHaveBuff src, SkillFlow flow)
		{
			IsHaveBuff res = flow.GetCacheNode(src) as IsHaveBuff;
			if (res == null)
				res = new IsHaveBuff();

			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.mBuffId = src.mBuffId; // generated type Int32 PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnOutYes = src.mOnOutYes; // generated type Boolean PREFIX_POST_LIST
			res.mOnOutNo = src.mOnOutNo; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type IsHaveBuff PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(IsHaveBuff src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// Same pattern as the other condition nodes. mActorName is shared with src, and both
		/// output flags are copied unchanged.
		/// </summary>
		public static SkillNode NodeClone(IsVarVaildActor src, SkillFlow flow)
		{
			IsVarVaildActor res = flow.GetCacheNode(src) as IsVarVaildActor;
			if (res == null)
				res = new IsVarVaildActor();

			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnOutYes = src.mOnOutYes; // generated type Boolean PREFIX_POST_LIST
			res.mOnOutNo = src.mOnOutNo; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type IsVarVaildActor PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(IsVarVaildActor src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// mTips and mVoice are shared strings. mDelayHide is copied as a float, with no check for
		/// negative values.
		/// </summary>
		public static SkillNode NodeClone(LeftTaskTips src, SkillFlow flow)
		{
			LeftTaskTips res = flow.GetCacheNode(src) as LeftTaskTips;
			if (res == null)
				res = new LeftTaskTips();

			res.mShow = src.mShow; // generated type Boolean PREFIX_POST_LIST
			res.mTips = src.mTips; // generated type String PREFIX_POST_LIST
			res.mDelayHide = src.mDelayHide; // generated type Single PREFIX_POST_LIST
			res.mVoice = src.mVoice; // generated type String PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnStart = src.mOnStart; // generated type Boolean PREFIX_POST_LIST
			res.mOutput = src.mOutput; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type LeftTaskTips PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Returns an empty array, so neither mTips nor mVoice is lowercased or queued here.
		/// </summary>
		public static string[] FindRes(LeftTaskTips src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// Besides the effect path, this copies two message strings and their UInt32 actor fields
		/// as they are. mDistanceValue is copied without a range check.
		/// </summary>
		public static SkillNode NodeClone(LineEffect src, SkillFlow flow)
		{
			LineEffect res = flow.GetCacheNode(src) as LineEffect;
			if (res == null)
				res = new LineEffect();

			res.mBeginActorName = src.mBeginActorName; // generated type String PREFIX_POST_LIST
			res.mEndActorName = src.mEndActorName; // generated type String PREFIX_POST_LIST
			res.mBeginBindPoint = src.mBeginBindPoint; // generated type String PREFIX_POST_LIST
			res.mEndBindPoint = src.mEndBindPoint; // generated type String PREFIX_POST_LIST
			res.mEffectPath = src.mEffectPath; // generated type String PREFIX_POST_LIST
			res.mEffectTime = src.mEffectTime; // generated type Single PREFIX_POST_LIST
			res.mEffectGrowTime = src.mEffectGrowTime; // generated type Single PREFIX_POST_LIST
			res.bOnChangeEndPoint = src.bOnChangeEndPoint; // generated type Boolean PREFIX_POST_LIST
			res.mOnChangeEndMessage = src.mOnChangeEndMessage; // generated type String PREFIX_POST_LIST
			res.mOnChangeActor = src.mOnChangeActor; // generated type UInt32 PREFIX_POST_LIST
			res.bOnEndEffect = src.bOnEndEffect; // generated type Boolean PREFIX_POST_LIST
			res.mOnEndEffectMessage = src.mOnEndEffectMessage; // generated type String PREFIX_POST_LIST
			res.mOnEndEffecActor = src.mOnEndEffecActor; // generated type UInt32 PREFIX_POST_LIST
			res.bDistanceJudge = src.bDistanceJudge; // generated type Boolean PREFIX_POST_LIST
			res.bDistanceMore = src.bDistanceMore; // generated type Boolean PREFIX_POST_LIST
			res.mDistanceValue = src.mDistanceValue; // generated type Single PREFIX_POST_LIST
			res.mustShow = src.mustShow; // generated type Boolean PREFIX_POST_LIST
			res.igonreFog = src.igonreFog; // generated type Boolean PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mFinishGrowOutput = src.mFinishGrowOutput; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type LineEffect PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// mEffectPath is the only field this node queues. It is lowercased in place on src even
		/// when the count is zero or less, and a null path throws.
		/// </summary>
		public static string[] FindRes(LineEffect src)
		{
			List<string> list = new List<string>();
			int count = src.GetPreload("mEffectPath");
			src.mEffectPath = src.mEffectPath.ToLower();
			if(count > 0)
			{ // asset field
				for(int i=0; i<count; i++)
					list.Add(src.mEffectPath);
			}
			return list.ToArray();
		}

		/// <summary>
		/// The direction effect lives in mDirEffect rather than an mEffectPath field. FindRes below
		/// follows that name.
		/// </summary>
		public static SkillNode NodeClone(LineToGarget src, SkillFlow flow)
		{
			LineToGarget res = flow.GetCacheNode(src) as LineToGarget;
			if (res == null)
				res = new LineToGarget();

			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.mTargetName = src.mTargetName; // generated type String PREFIX_POST_LIST
			res.mDirEffect = src.mDirEffect; // generated type String PREFIX_POST_LIST
			res.input = src.input; // generated type Boolean PREFIX_POST_LIST
			res.onStart = src.onStart; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type LineToGarget PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// The GetPreload key "mDirEffect" must match the field it counts. The field is lowercased
		/// on src before the count test.
		/// </summary>
		public static string[] FindRes(LineToGarget src)
		{
			List<string> list = new List<string>();
			int count = src.GetPreload("mDirEffect");
			src.mDirEffect = src.mDirEffect.ToLower();
			if(count > 0)
			{ // asset field
				for(int i=0; i<count; i++)
					list.Add(src.mDirEffect);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Both event names are shared strings. No event is registered or removed while copying.
		/// </summary>
		public static SkillNode NodeClone(ListenEventNode src, SkillFlow flow)
		{
			ListenEventNode res = flow.GetCacheNode(src) as ListenEventNode;
			if (res == null)
				res = new ListenEventNode();

			res.mEventName = src.mEventName; // generated type String PREFIX_POST_LIST
			res.mRequestEventName = src.mRequestEventName; // generated type String PREFIX_POST_LIST
			res.input = src.input; // generated type Boolean PREFIX_POST_LIST
			res.onStart = src.onStart; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type ListenEventNode PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(ListenEventNode src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// mAttrId and mLockEnable are copied as they are. Nothing about the actor is locked during
		/// cloning.
		/// </summary>
		public static SkillNode NodeClone(LockActorAttr src, SkillFlow flow)
		{
			LockActorAttr res = flow.GetCacheNode(src) as LockActorAttr;
			if (res == null)
				res = new LockActorAttr();

			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.mAttrId = src.mAttrId; // generated type Int32 PREFIX_POST_LIST
			res.mLockEnable = src.mLockEnable; // generated type Boolean PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnStart = src.mOnStart; // generated type Boolean PREFIX_POST_LIST
			res.mOutput = src.mOutput; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type LockActorAttr PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(LockActorAttr src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// mActorVar and mFinishMessage are Int32 here, unlike the string message fields on
		/// LineEffect. mTime is copied without a range check.
		/// </summary>
		public static SkillNode NodeClone(LockMoveDir src, SkillFlow flow)
		{
			LockMoveDir res = flow.GetCacheNode(src) as LockMoveDir;
			if (res == null)
				res = new LockMoveDir();

			res.mActorVar = src.mActorVar; // generated type Int32 PREFIX_POST_LIST
			res.mTime = src.mTime; // generated type Single PREFIX_POST_LIST
			res.mFinishMessage = src.mFinishMessage; // generated type Int32 PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type LockMoveDir PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(LockMoveDir src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// This node carries the same bind point and offset fields as HurtNode, plus mPosVar and
		/// mActorVar as integers. All of them are copied one by one.
		/// </summary>
		public static SkillNode NodeClone(MobaMiniMapShowEffectNode src, SkillFlow flow)
		{
			MobaMiniMapShowEffectNode res = flow.GetCacheNode(src) as MobaMiniMapShowEffectNode;
			if (res == null)
				res = new MobaMiniMapShowEffectNode();

			res.mEffectPath = src.mEffectPath; // generated type String PREFIX_POST_LIST
			res.mPosVar = src.mPosVar; // generated type Int32 PREFIX_POST_LIST
			res.mAliveTime = src.mAliveTime; // generated type Single PREFIX_POST_LIST
			res.mActorVar = src.mActorVar; // generated type Int32 PREFIX_POST_LIST
			res.mFinishMessage = src.mFinishMessage; // generated type Int32 PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.graphicObjParent = src.graphicObjParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParent = src.graphicObjVirtualParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointName = src.bindPointName; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetx = src.bindPosOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsety = src.bindPosOffsety; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetz = src.bindPosOffsetz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetx = src.bindRotOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsety = src.bindRotOffsety; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetz = src.bindRotOffsetz; // generated type Single PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type MobaMiniMapShowEffectNode PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns an empty array, so this node's mEffectPath is neither lowercased nor
		/// queued by this helper.
		/// </summary>
		public static string[] FindRes(MobaMiniMapShowEffectNode src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// mHeroName is shared, and mRecoverTime is copied as a float with no range check.
		/// </summary>
		public static SkillNode NodeClone(ModifyPVCHeroRecoverTime src, SkillFlow flow)
		{
			ModifyPVCHeroRecoverTime res = flow.GetCacheNode(src) as ModifyPVCHeroRecoverTime;
			if (res == null)
				res = new ModifyPVCHeroRecoverTime();

			res.mHeroName = src.mHeroName; // generated type String PREFIX_POST_LIST
			res.mRecoverTime = src.mRecoverTime; // generated type Single PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnStart = src.mOnStart; // generated type Boolean PREFIX_POST_LIST
			res.mOutput = src.mOutput; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type ModifyPVCHeroRecoverTime PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(ModifyPVCHeroRecoverTime src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// Shares its timing, animation and bind fields with NormalAttack. It adds the mExtAnmi
		/// fields, which are copied like the rest.
		/// </summary>
		public static SkillNode NodeClone(MoveAttack src, SkillFlow flow)
		{
			MoveAttack res = flow.GetCacheNode(src) as MoveAttack;
			if (res == null)
				res = new MoveAttack();

			res.mExtAnmiFlag = src.mExtAnmiFlag; // generated type Boolean PREFIX_POST_LIST
			res.mExtAnmiMove = src.mExtAnmiMove; // generated type String PREFIX_POST_LIST
			res.mExtAnmiStand = src.mExtAnmiStand; // generated type String PREFIX_POST_LIST
			res.mCanTurnDir = src.mCanTurnDir; // generated type Boolean PREFIX_POST_LIST
			res.bDynamicQianyao = src.bDynamicQianyao; // generated type Boolean PREFIX_POST_LIST
			res.mWaitTimeQianYao = src.mWaitTimeQianYao; // generated type Single PREFIX_POST_LIST
			res.mWaitTimeFinish = src.mWaitTimeFinish; // generated type Single PREFIX_POST_LIST
			res.mWaitTimeDamage = src.mWaitTimeDamage; // generated type Single PREFIX_POST_LIST
			res.mEffectPath = src.mEffectPath; // generated type String PREFIX_POST_LIST
			res.mWaitTimeEffect = src.mWaitTimeEffect; // generated type Single PREFIX_POST_LIST
			res.mEffectMustShow = src.mEffectMustShow; // generated type Boolean PREFIX_POST_LIST
			res.mAnimateName = src.mAnimateName; // generated type String PREFIX_POST_LIST
			res.mCrossFade = src.mCrossFade; // generated type Single PREFIX_POST_LIST
			res.mFadeOutCrossFade = src.mFadeOutCrossFade; // generated type Single PREFIX_POST_LIST
			res.animCoreStartTime = src.animCoreStartTime; // generated type Single PREFIX_POST_LIST
			res.rotBehit = src.rotBehit; // generated type Boolean PREFIX_POST_LIST
			res.mbSpeedEffect = src.mbSpeedEffect; // generated type Boolean PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnStartOut = src.mOnStartOut; // generated type Boolean PREFIX_POST_LIST
			res.mQiaoYaoOut = src.mQiaoYaoOut; // generated type Boolean PREFIX_POST_LIST
			res.mDamageOut = src.mDamageOut; // generated type Boolean PREFIX_POST_LIST
			res.mFinishOut = src.mFinishOut; // generated type Boolean PREFIX_POST_LIST
			res.graphicObjParent = src.graphicObjParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParent = src.graphicObjVirtualParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointName = src.bindPointName; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetx = src.bindPosOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsety = src.bindPosOffsety; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetz = src.bindPosOffsetz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetx = src.bindRotOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsety = src.bindRotOffsety; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetz = src.bindRotOffsetz; // generated type Single PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type MoveAttack PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Lowercases mEffectPath on src in place and returns it count times. A null path throws
		/// before the list is filled.
		/// </summary>
		public static string[] FindRes(MoveAttack src)
		{
			List<string> list = new List<string>();
			int count = src.GetPreload("mEffectPath");
			src.mEffectPath = src.mEffectPath.ToLower();
			if(count > 0)
			{ // asset field
				for(int i=0; i<count; i++)
					list.Add(src.mEffectPath);
			}
			return list.ToArray();
		}

		/// <summary>
		/// mArtFileName is copied as a plain string and is not queued by FindRes below.
		/// </summary>
		public static SkillNode NodeClone(MoveByArtPoint src, SkillFlow flow)
		{
			MoveByArtPoint res = flow.GetCacheNode(src) as MoveByArtPoint;
			if (res == null)
				res = new MoveByArtPoint();

			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.mDestName = src.mDestName; // generated type String PREFIX_POST_LIST
			res.mMoveTime = src.mMoveTime; // generated type Single PREFIX_POST_LIST
			res.mArtFileName = src.mArtFileName; // generated type String PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnOut = src.mOnOut; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type MoveByArtPoint PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array, so mArtFileName is not lowercased here.
		/// </summary>
		public static string[] FindRes(MoveByArtPoint src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// posFromVar and posToVar are integers copied as they are. targetLogic and targetGraphic
		/// are UInt32 values, also copied unchanged.
		/// </summary>
		public static SkillNode NodeClone(MoveP2PNode src, SkillFlow flow)
		{
			MoveP2PNode res = flow.GetCacheNode(src) as MoveP2PNode;
			if (res == null)
				res = new MoveP2PNode();

			res.posFromVar = src.posFromVar; // generated type Int32 PREFIX_POST_LIST
			res.posToVar = src.posToVar; // generated type Int32 PREFIX_POST_LIST
			res.targetLogic = src.targetLogic; // generated type UInt32 PREFIX_POST_LIST
			res.targetGraphic = src.targetGraphic; // generated type UInt32 PREFIX_POST_LIST
			res.isJudgeObstruct = src.isJudgeObstruct; // generated type Boolean PREFIX_POST_LIST
			res.movingTimeLen = src.movingTimeLen; // generated type Single PREFIX_POST_LIST
			res.input = src.input; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type MoveP2PNode PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(MoveP2PNode src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}

		/// <summary>
		/// This differs from MoveP2PNode in carrying movingSpeed and deltaDist instead of
		/// movingTimeLen, plus an effectPath with its bind fields.
		/// </summary>
		public static SkillNode NodeClone(MoveP2PSpeed src, SkillFlow flow)
		{
			MoveP2PSpeed res = flow.GetCacheNode(src) as MoveP2PSpeed;
			if (res == null)
				res = new MoveP2PSpeed();

			res.posFromVar = src.posFromVar; // generated type Int32 PREFIX_POST_LIST
			res.posToVar = src.posToVar; // generated type Int32 PREFIX_POST_LIST
			res.targetLogic = src.targetLogic; // generated type UInt32 PREFIX_POST_LIST
			res.targetGraphic = src.targetGraphic; // generated type UInt32 PREFIX_POST_LIST
			res.movingSpeed = src.movingSpeed; // generated type Single PREFIX_POST_LIST
			res.deltaDist = src.deltaDist; // generated type Single PREFIX_POST_LIST
			res.input = src.input; // generated type Boolean PREFIX_POST_LIST
			res.output = src.output; // generated type Boolean PREFIX_POST_LIST
			res.effectPath = src.effectPath; // generated type String PREFIX_POST_LIST
			res.graphicObjParent = src.graphicObjParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParent = src.graphicObjVirtualParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointName = src.bindPointName; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetx = src.bindPosOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsety = src.bindPosOffsety; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetz = src.bindPosOffsetz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetx = src.bindRotOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsety = src.bindRotOffsety; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetz = src.bindRotOffsetz; // generated type Single PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type MoveP2PSpeed PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// The key here is "effectPath", with no m prefix, to match the field name. The path is
		/// lowercased in place on src.
		/// </summary>
		public static string[] FindRes(MoveP2PSpeed src)
		{
			List<string> list = new List<string>();
			int count = src.GetPreload("effectPath");
			src.effectPath = src.effectPath.ToLower();
			if(count > 0)
			{ // asset field
				for(int i=0; i<count; i++)
					list.Add(src.effectPath);
			}
			return list.ToArray();
		}

		/// <summary>
		/// This has the same field set as MoveAttack apart from the mExtAnmi fields, and it is
		/// copied in the same order.
		/// </summary>
		public static SkillNode NodeClone(NormalAttack src, SkillFlow flow)
		{
			NormalAttack res = flow.GetCacheNode(src) as NormalAttack;
			if (res == null)
				res = new NormalAttack();

			res.mCanTurnDir = src.mCanTurnDir; // generated type Boolean PREFIX_POST_LIST
			res.bDynamicQianyao = src.bDynamicQianyao; // generated type Boolean PREFIX_POST_LIST
			res.mWaitTimeQianYao = src.mWaitTimeQianYao; // generated type Single PREFIX_POST_LIST
			res.mWaitTimeFinish = src.mWaitTimeFinish; // generated type Single PREFIX_POST_LIST
			res.mWaitTimeDamage = src.mWaitTimeDamage; // generated type Single PREFIX_POST_LIST
			res.mEffectPath = src.mEffectPath; // generated type String PREFIX_POST_LIST
			res.mWaitTimeEffect = src.mWaitTimeEffect; // generated type Single PREFIX_POST_LIST
			res.mEffectMustShow = src.mEffectMustShow; // generated type Boolean PREFIX_POST_LIST
			res.mAnimateName = src.mAnimateName; // generated type String PREFIX_POST_LIST
			res.mCrossFade = src.mCrossFade; // generated type Single PREFIX_POST_LIST
			res.mFadeOutCrossFade = src.mFadeOutCrossFade; // generated type Single PREFIX_POST_LIST
			res.animCoreStartTime = src.animCoreStartTime; // generated type Single PREFIX_POST_LIST
			res.rotBehit = src.rotBehit; // generated type Boolean PREFIX_POST_LIST
			res.mbSpeedEffect = src.mbSpeedEffect; // generated type Boolean PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOnStartOut = src.mOnStartOut; // generated type Boolean PREFIX_POST_LIST
			res.mQiaoYaoOut = src.mQiaoYaoOut; // generated type Boolean PREFIX_POST_LIST
			res.mDamageOut = src.mDamageOut; // generated type Boolean PREFIX_POST_LIST
			res.mFinishOut = src.mFinishOut; // generated type Boolean PREFIX_POST_LIST
			res.graphicObjParent = src.graphicObjParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_PARENT_TYPE PREFIX_POST_LIST
			res.graphicObjVirtualParent = src.graphicObjVirtualParent; // generated type SkillNodeDefine.GRAPHIC_OBJ_VIRTUAL_PARENT PREFIX_POST_LIST
			res.bindPointName = src.bindPointName; // generated type String PREFIX_POST_LIST
			res.bindPosOffsetx = src.bindPosOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsety = src.bindPosOffsety; // generated type Single PREFIX_POST_LIST
			res.bindPosOffsetz = src.bindPosOffsetz; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetx = src.bindRotOffsetx; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsety = src.bindRotOffsety; // generated type Single PREFIX_POST_LIST
			res.bindRotOffsetz = src.bindRotOffsetz; // generated type Single PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type NormalAttack PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Lowercases mEffectPath on src in place and returns it count times. A count of zero or
		/// less gives an empty array.
		/// </summary>
		public static string[] FindRes(NormalAttack src)
		{
			List<string> list = new List<string>();
			int count = src.GetPreload("mEffectPath");
			src.mEffectPath = src.mEffectPath.ToLower();
			if(count > 0)
			{ // asset field
				for(int i=0; i<count; i++)
					list.Add(src.mEffectPath);
			}
			return list.ToArray();
		}

		/// <summary>
		/// OrderCount and resetOrderTime are copied without any range check. The three output flags
		/// are copied one by one.
		/// </summary>
		public static SkillNode NodeClone(OrderAmiationNode src, SkillFlow flow)
		{
			OrderAmiationNode res = flow.GetCacheNode(src) as OrderAmiationNode;
			if (res == null)
				res = new OrderAmiationNode();

			res.resetOrderTime = src.resetOrderTime; // generated type Single PREFIX_POST_LIST
			res.mActorName = src.mActorName; // generated type String PREFIX_POST_LIST
			res.OrderCount = src.OrderCount; // generated type Int32 PREFIX_POST_LIST
			res.mInput = src.mInput; // generated type Boolean PREFIX_POST_LIST
			res.mOutput1 = src.mOutput1; // generated type Boolean PREFIX_POST_LIST
			res.mOutput2 = src.mOutput2; // generated type Boolean PREFIX_POST_LIST
			res.mOutput3 = src.mOutput3; // generated type Boolean PREFIX_POST_LIST
			res.iId = src.iId; // generated type Int32 PREFIX_POST_LIST
			res.strNodeName = src.strNodeName; // generated type String PREFIX_POST_LIST
			res.defaultStep = src.defaultStep; // generated type Boolean PREFIX_POST_LIST
			res.template = src.template; // generated type SkillNode PREFIX_POST_LIST
			res.localDomain = src.localDomain; // generated type SkillNode PREFIX_POST_LIST
			res.request = src.request; // generated type GameObject PREFIX_POST_LIST
			res.hasFristFramTick = src.hasFristFramTick; // generated type Boolean PREFIX_POST_LIST
			res.hasFristGraphic = src.hasFristGraphic; // generated type Boolean PREFIX_POST_LIST
			res.owner = src.owner; // generated type SkillModule PREFIX_POST_LIST
			res.bIsEnd = src.bIsEnd; // generated type Boolean PREFIX_POST_LIST
			res.template = src; // generated type OrderAmiationNode PREFIX_POST_LIST
			return res;
		}

		/// <summary>
		/// Always returns a new empty array.
		/// </summary>
		public static string[] FindRes(OrderAmiationNode src)
		{
			List<string> list = new List<string>();
			return list.ToArray();
		}
	}
}
