/*
 * Makes per-flow copies of skill graph nodes and lists the resource paths each node type wants
 * preloaded. Each NodeClone overload is chosen by the static type of src. It asks the SkillFlow
 * for a node cached for that source and reuses it when it has the right type, or else creates a
 * new one. It then assigns the type's own fields, then the common fields iId through bIsEnd, and
 * finally points template at src. The FindRes overloads return paths to preload. Most return an
 * empty array, while ChainLineFly and ChainNode repeat their lowercased effect paths as many times
 * as GetPreload reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moba.Skill;
using System.Xml.Serialization;
using UnityEngine;

namespace Moba.Skill
{
	partial class NodeCloneHelper
	{
		/// <summary>
		/// Builds a fresh list and returns it as an array, so the result is a new zero-length array
		/// rather than null and callers can iterate it without a check.
		/// </summary>
		public static string[] FindRes(Moba.Skill.AllocSerialArrow src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Returns a node for flow whose fields match src after the call. A node that flow already
		/// caches for src is overwritten in place and returned; otherwise a new AutoCastStateNode
		/// is built. The return type is SkillNode, so callers that need the concrete type cast the
		/// result back.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.AutoCastStateNode src,SkillFlow flow)
		{
			// The as cast turns both a cache miss and a cached node of some other type into null,
			// so either case falls through to a fresh instance below instead of throwing.
			AutoCastStateNode ret = flow.GetCacheNode(src) as AutoCastStateNode;
			// A reused instance is updated field by field, so any field of it that this method
			// does not assign keeps whatever value it held from its earlier use.
			if(ret==null)
			{
				ret = new AutoCastStateNode();
			}
			// The type-specific fields come first; InNode, OutOpend and OutClosed are assigned
			// straight from src, so the clone holds exactly what the source holds at this moment.
			ret.mName = src.mName;
			ret.InNode = src.InNode;
			ret.OutOpend = src.OutOpend;
			ret.OutClosed = src.OutClosed;
			// The common block from iId to bIsEnd appears in this same order in every NodeClone
			// overload in this file, so a change to the shared fields has to be repeated in each
			// one.
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			// Replaces the template assigned a few lines up, so the clone's template is the source
			// node itself, not the source's own template. This must stay the last assignment:
			// placed above the earlier template line, it would be overwritten by src.template.
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// No paths are gathered for this type; the result is always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.AutoCastStateNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Same reuse-or-create steps as the other overloads; only mVarName, mInput and mOnFirstOut
		/// are particular to this type, and they are assigned before the common block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BatchActorUnique src,SkillFlow flow)
		{
			BatchActorUnique ret = flow.GetCacheNode(src) as BatchActorUnique;
			if(ret==null)
			{
				ret = new BatchActorUnique();
			}
			ret.mVarName = src.mVarName;
			ret.mInput = src.mInput;
			ret.mOnFirstOut = src.mOnFirstOut;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			// Leaves the clone pointing back at src as its template, after the earlier template
			// line has run.
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always returns an empty array; nothing is listed for preload for this type.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BatchActorUnique src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns ten fields particular to this type, from mPhase through mAttacker, then the
		/// common block. A cached BatchHurtNode for src is reused when flow has one.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BatchHurtNode src,SkillFlow flow)
		{
			BatchHurtNode ret = flow.GetCacheNode(src) as BatchHurtNode;
			if(ret==null)
			{
				ret = new BatchHurtNode();
			}
			ret.mPhase = src.mPhase;
			ret.mActorAttacker = src.mActorAttacker;
			ret.mActorListName = src.mActorListName;
			ret.hitName = src.hitName;
			ret.mActorAddition = src.mActorAddition;
			ret.mInput = src.mInput;
			ret.mOutput = src.mOutput;
			ret.mOnOneHitOut = src.mOnOneHitOut;
			ret.mFinishedOutput = src.mFinishedOutput;
			ret.mAttacker = src.mAttacker;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			// Final template assignment; the clone refers to src, whichever template src itself
			// had.
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns a new empty array on every call.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BatchHurtNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns sixteen dialog fields, among them the timing values mTimeout, mTimeLength and
		/// mMinTimeLength and the connection fields mInput, mOnStart and mOutput, before the common
		/// block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BattleDialogNode src,SkillFlow flow)
		{
			BattleDialogNode ret = flow.GetCacheNode(src) as BattleDialogNode;
			if(ret==null)
			{
				ret = new BattleDialogNode();
			}
			ret.mContent = src.mContent;
			ret.mIcon = src.mIcon;
			ret.mVoice = src.mVoice;
			ret.mTitle = src.mTitle;
			ret.mTimeout = src.mTimeout;
			ret.mNoResponse = src.mNoResponse;
			ret.mTimeLength = src.mTimeLength;
			ret.mClick = src.mClick;
			ret.mMinTimeLength = src.mMinTimeLength;
			ret.mIsShieldScreenClick = src.mIsShieldScreenClick;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.mIsTopSubtitle = src.mIsTopSubtitle;
			ret.mIsBuiltyful = src.mIsBuiltyful;
			ret.mIsShowNexSubtitleTips = src.mIsShowNexSubtitleTips;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns an empty array; within this file only the ChainLineFly and ChainNode overloads
		/// put any path in the result.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BattleDialogNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns the eight fields particular to this type, from mTaskState through mOutput, to a
		/// cached or newly created BattleGuideAimTip.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BattleGuideAimTip src,SkillFlow flow)
		{
			BattleGuideAimTip ret = flow.GetCacheNode(src) as BattleGuideAimTip;
			if(ret==null)
			{
				ret = new BattleGuideAimTip();
			}
			ret.mTaskState = src.mTaskState;
			ret.mContext = src.mContext;
			ret.mTimeout = src.mTimeout;
			ret.mTimeLength = src.mTimeLength;
			ret.mVoice = src.mVoice;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BattleGuideAimTip src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns the fifteen fields particular to this type, including mTextureName, mTextureChar
		/// and mTextureCharPos, before the shared block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BattleImageDialogNode src,SkillFlow flow)
		{
			BattleImageDialogNode ret = flow.GetCacheNode(src) as BattleImageDialogNode;
			if(ret==null)
			{
				ret = new BattleImageDialogNode();
			}
			ret.mContent = src.mContent;
			ret.mObjName = src.mObjName;
			ret.mVoice = src.mVoice;
			ret.mTitle = src.mTitle;
			ret.mTextureName = src.mTextureName;
			ret.mTextureChar = src.mTextureChar;
			ret.mTextureCharPos = src.mTextureCharPos;
			ret.mTimeout = src.mTimeout;
			ret.mNoResponse = src.mNoResponse;
			ret.mTimeLength = src.mTimeLength;
			ret.mClick = src.mClick;
			ret.mMinTimeLength = src.mMinTimeLength;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns an empty array; no texture or voice path is collected here.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BattleImageDialogNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Only mIsPause and the three connection fields are particular to this type; the rest is
		/// the shared block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BattlePauseNode src,SkillFlow flow)
		{
			BattlePauseNode ret = flow.GetCacheNode(src) as BattlePauseNode;
			if(ret==null)
			{
				ret = new BattlePauseNode();
			}
			ret.mIsPause = src.mIsPause;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BattlePauseNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns mPrefab with the timing and connection fields, then the shared block, on a
		/// reused or new instance.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BattlePrafabDialogNode src,SkillFlow flow)
		{
			BattlePrafabDialogNode ret = flow.GetCacheNode(src) as BattlePrafabDialogNode;
			if(ret==null)
			{
				ret = new BattlePrafabDialogNode();
			}
			ret.mVoice = src.mVoice;
			ret.mPrefab = src.mPrefab;
			ret.mTimeout = src.mTimeout;
			ret.mNoResponse = src.mNoResponse;
			ret.mTimeLength = src.mTimeLength;
			ret.mClick = src.mClick;
			ret.mMinTimeLength = src.mMinTimeLength;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns an empty array; mPrefab is not collected for preload by this overload.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BattlePrafabDialogNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Besides mInput, mOnStart and mOutput this type has a fourth connection field, mMiddle,
		/// which is assigned like the others.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BlackFlash src,SkillFlow flow)
		{
			BlackFlash ret = flow.GetCacheNode(src) as BlackFlash;
			if(ret==null)
			{
				ret = new BlackFlash();
			}
			ret.mTime = src.mTime;
			ret.mMode = src.mMode;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mMiddle = src.mMiddle;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BlackFlash src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// The eight capIndex fields are assigned one by one, capIndex1 through capIndex8; a ninth
		/// field added to the type would have to be added here as well.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BlockSkillByCapIndexNode src,SkillFlow flow)
		{
			BlockSkillByCapIndexNode ret = flow.GetCacheNode(src) as BlockSkillByCapIndexNode;
			if(ret==null)
			{
				ret = new BlockSkillByCapIndexNode();
			}
			ret.mActorName = src.mActorName;
			ret.mTotalTime = src.mTotalTime;
			ret.bCanNotNormalAttack = src.bCanNotNormalAttack;
			ret.bCanNotCastQinaYaoSkill = src.bCanNotCastQinaYaoSkill;
			ret.capIndex1 = src.capIndex1;
			ret.capIndex2 = src.capIndex2;
			ret.capIndex3 = src.capIndex3;
			ret.capIndex4 = src.capIndex4;
			ret.capIndex5 = src.capIndex5;
			ret.capIndex6 = src.capIndex6;
			ret.capIndex7 = src.capIndex7;
			ret.capIndex8 = src.capIndex8;
			ret.mInput = src.mInput;
			ret.mOnOut = src.mOnOut;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns a new empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BlockSkillByCapIndexNode src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns the actor and target variable names, mRuleId and the two connection fields, then
		/// the shared block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.BossPick src,SkillFlow flow)
		{
			BossPick ret = flow.GetCacheNode(src) as BossPick;
			if(ret==null)
			{
				ret = new BossPick();
			}
			ret.mActorName = src.mActorName;
			ret.mTargetActorListVarName = src.mTargetActorListVarName;
			ret.mTargetVarName = src.mTargetVarName;
			ret.mRuleId = src.mRuleId;
			ret.mInput = src.mInput;
			ret.mOnOut = src.mOnOut;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.BossPick src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns the base and output position variable names, the three offsets mOffsetX,
		/// mOffsetY and mOffsetZ, and bNotAtObstacle before the shared block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.CalcPosition src,SkillFlow flow)
		{
			CalcPosition ret = flow.GetCacheNode(src) as CalcPosition;
			if(ret==null)
			{
				ret = new CalcPosition();
			}
			ret.mBasePosVar = src.mBasePosVar;
			ret.mOutPosVar = src.mOutPosVar;
			ret.mOffsetX = src.mOffsetX;
			ret.mOffsetY = src.mOffsetY;
			ret.mOffsetZ = src.mOffsetZ;
			ret.bNotAtObstacle = src.bNotAtObstacle;
			ret.mInput = src.mInput;
			ret.mOnOut = src.mOnOut;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.CalcPosition src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// This type's fields use different casing (AnimationName, TotalTime, input, output,
		/// onStart), and each is assigned as named here.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.CameraAnimation src,SkillFlow flow)
		{
			CameraAnimation ret = flow.GetCacheNode(src) as CameraAnimation;
			if(ret==null)
			{
				ret = new CameraAnimation();
			}
			ret.AnimationName = src.AnimationName;
			ret.TotalTime = src.TotalTime;
			ret.targetName = src.targetName;
			ret.input = src.input;
			ret.output = src.output;
			ret.onStart = src.onStart;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns an empty array; AnimationName is not collected for preload.
		/// </summary>
		public static string[] FindRes(Moba.Skill.CameraAnimation src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns the target position name, the three position values, mTime, the two flags and
		/// the connection fields.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.CameraMoveTo src,SkillFlow flow)
		{
			CameraMoveTo ret = flow.GetCacheNode(src) as CameraMoveTo;
			if(ret==null)
			{
				ret = new CameraMoveTo();
			}
			ret.mTargetPosName = src.mTargetPosName;
			ret.mPosX = src.mPosX;
			ret.mPosY = src.mPosY;
			ret.mPosZ = src.mPosZ;
			ret.mTime = src.mTime;
			ret.mIsEndBindTarget = src.mIsEndBindTarget;
			ret.mIsAdjustY = src.mIsAdjustY;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.CameraMoveTo src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns three position and three rotation values, one axis at a time, along with the
		/// connection fields.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.CameraSetSelfPos src,SkillFlow flow)
		{
			CameraSetSelfPos ret = flow.GetCacheNode(src) as CameraSetSelfPos;
			if(ret==null)
			{
				ret = new CameraSetSelfPos();
			}
			ret.mPosX = src.mPosX;
			ret.mPosY = src.mPosY;
			ret.mPosZ = src.mPosZ;
			ret.mRotationX = src.mRotationX;
			ret.mRotationY = src.mRotationY;
			ret.mRotationZ = src.mRotationZ;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.CameraSetSelfPos src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Only mTime, mInput and mOnOut are particular to this type.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.CameraTweenFollow src,SkillFlow flow)
		{
			CameraTweenFollow ret = flow.GetCacheNode(src) as CameraTweenFollow;
			if(ret==null)
			{
				ret = new CameraTweenFollow();
			}
			ret.mTime = src.mTime;
			ret.mInput = src.mInput;
			ret.mOnOut = src.mOnOut;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.CameraTweenFollow src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// This type has three outputs, SameOut, NeutralCenterOut and OpposeOut, and all three are
		/// carried over to the clone.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.CampCkeck src,SkillFlow flow)
		{
			CampCkeck ret = flow.GetCacheNode(src) as CampCkeck;
			if(ret==null)
			{
				ret = new CampCkeck();
			}
			ret.mActorName = src.mActorName;
			ret.mInput = src.mInput;
			ret.SameOut = src.SameOut;
			ret.NeutralCenterOut = src.NeutralCenterOut;
			ret.OpposeOut = src.OpposeOut;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Returns a new empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.CampCkeck src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Carries over both effect paths as they stand on src at the time of the call. If FindRes
		/// for src ran first, both are already lowercase.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.ChainLineFly src,SkillFlow flow)
		{
			ChainLineFly ret = flow.GetCacheNode(src) as ChainLineFly;
			if(ret==null)
			{
				ret = new ChainLineFly();
			}
			ret.phase = src.phase;
			ret.graphicStartObjName = src.graphicStartObjName;
			ret.graphicStartBindName = src.graphicStartBindName;
			ret.dirPoint = src.dirPoint;
			ret.mEffectPath = src.mEffectPath;
			ret.mEffectPath2 = src.mEffectPath2;
			ret.mSpeed = src.mSpeed;
			ret.input = src.input;
			ret.excludeBuffCommId = src.excludeBuffCommId;
			ret.output = src.output;
			ret.output2 = src.output2;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Lists each effect path once per preload count that src reports for it: every mEffectPath
		/// entry first, then every mEffectPath2 entry. The call also rewrites both paths on src to
		/// lowercase.
		/// </summary>
		public static string[] FindRes(Moba.Skill.ChainLineFly src)
		{
			List<string> resList = new List<string>();
			// The string passed to GetPreload is the field's own name, and the returned int is
			// used as a repeat count.
			int _mEffectPath = src.GetPreload("mEffectPath");
		// Lowercases the path on src itself, before the count is checked, so src changes even when
		// nothing is added. mEffectPath must not be null here, since ToLower on null throws a
		// NullReferenceException.
		src.mEffectPath = src.mEffectPath.ToLower();
			// A count of zero or below adds no entries for this path.
			if(_mEffectPath>0)
			{
				// With a count of 3, the loop adds the same lowercased path three times, so the
				// list holds three equal strings.
				for(int i = 0;i<_mEffectPath;i++)
				{
					resList.Add( src.mEffectPath);
				}
			}
			// The second path follows the same steps, and its entries are appended after all of
			// the first path's entries.
			int _mEffectPath2 = src.GetPreload("mEffectPath2");
		src.mEffectPath2 = src.mEffectPath2.ToLower();
			if(_mEffectPath2>0)
			{
				for(int i = 0;i<_mEffectPath2;i++)
				{
					resList.Add( src.mEffectPath2);
				}
			}
			// The array length is the sum of the positive counts. For example, counts of 2 and 0
			// give two entries, both the lowercased mEffectPath.
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns two sets of bind fields, one named with the To suffix and one without, each with
		/// a parent, virtual parent, bind point and three position and three rotation offsets.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.ChainNode src,SkillFlow flow)
		{
			ChainNode ret = flow.GetCacheNode(src) as ChainNode;
			if(ret==null)
			{
				ret = new ChainNode();
			}
			ret.phase = src.phase;
			ret.graphicStartObjName = src.graphicStartObjName;
			ret.graphicStartBindName = src.graphicStartBindName;
			ret.graphicEndObjName = src.graphicEndObjName;
			ret.graphicEndBindName = src.graphicEndBindName;
			ret.mEffectPath = src.mEffectPath;
			ret.mWaitTimeEffect = src.mWaitTimeEffect;
			ret.input = src.input;
			ret.outputConn = src.outputConn;
			ret.outputDisconn1 = src.outputDisconn1;
			ret.outputDisconn2 = src.outputDisconn2;
			ret.graphicObjParentTo = src.graphicObjParentTo;
			ret.graphicObjVirtualParentTo = src.graphicObjVirtualParentTo;
			ret.bindPointNameTo = src.bindPointNameTo;
			ret.bindPosOffsetTox = src.bindPosOffsetTox;
			ret.bindPosOffsetToy = src.bindPosOffsetToy;
			ret.bindPosOffsetToz = src.bindPosOffsetToz;
			ret.bindRotOffsetTox = src.bindRotOffsetTox;
			ret.bindRotOffsetToy = src.bindRotOffsetToy;
			ret.bindRotOffsetToz = src.bindRotOffsetToz;
			ret.graphicObjParent = src.graphicObjParent;
			ret.graphicObjVirtualParent = src.graphicObjVirtualParent;
			ret.bindPointName = src.bindPointName;
			ret.bindPosOffsetx = src.bindPosOffsetx;
			ret.bindPosOffsety = src.bindPosOffsety;
			ret.bindPosOffsetz = src.bindPosOffsetz;
			ret.bindRotOffsetx = src.bindRotOffsetx;
			ret.bindRotOffsety = src.bindRotOffsety;
			ret.bindRotOffsetz = src.bindRotOffsetz;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Like the ChainLineFly overload but with a single path: src.mEffectPath is lowercased in
		/// place and repeated GetPreload("mEffectPath") times.
		/// </summary>
		public static string[] FindRes(Moba.Skill.ChainNode src)
		{
			List<string> resList = new List<string>();
			int _mEffectPath = src.GetPreload("mEffectPath");
		// Runs regardless of the count, so src.mEffectPath is lowercase after this call and must
		// not be null when it is made.
		src.mEffectPath = src.mEffectPath.ToLower();
			if(_mEffectPath>0)
			{
				for(int i = 0;i<_mEffectPath;i++)
				{
					resList.Add( src.mEffectPath);
				}
			}
			// Empty when the count is zero or negative; otherwise every entry is the same
			// lowercased path.
			return resList.ToArray();
		}
		/// <summary>
		/// Assigns actor name, mType, mTimeLen, mIsPauseAnim and the three connection fields, then
		/// the shared block.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.ChangeFacadeEx src,SkillFlow flow)
		{
			ChangeFacadeEx ret = flow.GetCacheNode(src) as ChangeFacadeEx;
			if(ret==null)
			{
				ret = new ChangeFacadeEx();
			}
			ret.mActorName = src.mActorName;
			ret.mType = src.mType;
			ret.mTimeLen = src.mTimeLen;
			ret.mIsPauseAnim = src.mIsPauseAnim;
			ret.mInput = src.mInput;
			ret.mOnStart = src.mOnStart;
			ret.mOutput = src.mOutput;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			ret.template = src;
			return ret;
		}
		/// <summary>
		/// Always an empty array.
		/// </summary>
		public static string[] FindRes(Moba.Skill.ChangeFacadeEx src)
		{
			List<string> resList = new List<string>();
			return resList.ToArray();
		}
		/// <summary>
		/// Has the longest field list in this file: scale, color channels, effect settings,
		/// reference-variable fields, outputs and a bind set. mEffectPath is assigned as it stands
		/// on src, with no case change.
		/// </summary>
		public static SkillNode NodeClone(Moba.Skill.ChangeFacadeNode src,SkillFlow flow)
		{
			ChangeFacadeNode ret = flow.GetCacheNode(src) as ChangeFacadeNode;
			if(ret==null)
			{
				ret = new ChangeFacadeNode();
			}
			ret.mScale = src.mScale;
			ret.mColorR = src.mColorR;
			ret.mColorG = src.mColorG;
			ret.mColorB = src.mColorB;
			ret.mColorA = src.mColorA;
			ret.mActorVar = src.mActorVar;
			ret.mEffectPath = src.mEffectPath;
			ret.mEffectTime = src.mEffectTime;
			ret.mFinishEffectOnDie = src.mFinishEffectOnDie;
			ret.mRecycleVar = src.mRecycleVar;
			ret.mFinishMessage = src.mFinishMessage;
			ret.effAtGround = src.effAtGround;
			ret.mbSpeedEffect = src.mbSpeedEffect;
			ret.OnlyPlayForFriend = src.OnlyPlayForFriend;
			ret.mEffectDirVar = src.mEffectDirVar;
			ret.mustShow = src.mustShow;
			ret.bRefVar = src.bRefVar;
			ret.bNotRotateWithRole = src.bNotRotateWithRole;
			ret.mRefVarName = src.mRefVarName;
			ret.mRefVarValue = src.mRefVarValue;
			ret.mScaleX = src.mScaleX;
			ret.mScaleY = src.mScaleY;
			ret.mScaleZ = src.mScaleZ;
			ret.mInput = src.mInput;
			ret.mOutput = src.mOutput;
			ret.mStartOutput = src.mStartOutput;
			ret.mDieOutput = src.mDieOutput;
			ret.graphicObjParent = src.graphicObjParent;
			ret.graphicObjVirtualParent = src.graphicObjVirtualParent;
			ret.bindPointName = src.bindPointName;
			ret.bindPosOffsetx = src.bindPosOffsetx;
			ret.bindPosOffsety = src.bindPosOffsety;
			ret.bindPosOffsetz = src.bindPosOffsetz;
			ret.bindRotOffsetx = src.bindRotOffsetx;
			ret.bindRotOffsety = src.bindRotOffsety;
			ret.bindRotOffsetz = src.bindRotOffsetz;
			ret.iId = src.iId;
			ret.strNodeName = src.strNodeName;
			ret.defaultStep = src.defaultStep;
			ret.template = src.template;
			ret.localDomain = src.localDomain;
			ret.request = src.request;
			ret.hasFristFramTick = src.hasFristFramTick;
			ret.hasFristGraphic = src.hasFristGraphic;
			ret.owner = src.owner;
			ret.bIsEnd = src.bIsEnd;
			// As in every overload here, the clone's template ends as src.
			ret.template = src;
			return ret;
		}
	}
}
