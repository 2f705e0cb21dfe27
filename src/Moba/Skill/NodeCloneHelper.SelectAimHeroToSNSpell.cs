  /*
   * Builds per-flow copies of skill graph nodes and reports which resource paths each node type
   * wants preloaded. Every NodeClone overload asks the SkillFlow for a cached node of the same
   * concrete type and constructs one only when none comes back. It then assigns the type's own
   * fields, its ports and the shared node fields from the source, and ends by setting template to
   * the source, so the copy points at the node it was made from. Every FindRes overload returns an
   * empty array except the SNSpell one, which lowercases effPath on the source node and repeats it
   * GetPreload("effPath") times. Because of that rewrite, calling FindRes on an SNSpell before
   * cloning it gives the clone the lowercased path. Overloads are chosen at compile time from the
   * static type of the argument.
   */
  using System;
using System.Collections.Generic;

namespace Moba.Skill
{
    partial class NodeCloneHelper
    {
        /// <summary>
        /// Returns a new zero-length array on each call, so a caller merging results queues nothing
        /// for a SearchTeamActor. src is never read, so a null src does not fail here.
        /// </summary>
        public static string[] FindRes(SearchTeamActor src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Produces the SelectAimHero the given flow should run, filling either the flow's cached
        /// instance or a new one with src's operation settings, title layout values, timeout
        /// values, ports and shared node fields.
        /// </summary>
        public static SkillNode NodeClone(SelectAimHero src,SkillFlow flow)
        {
            // The as cast turns both a null result and a cached node of another type into null,
            // and either case falls through to a new SelectAimHero. A null flow throws on this
            // line, and a null src throws no later than the first src field read below.
            SelectAimHero ret = flow.GetCacheNode(src) as SelectAimHero;
            if (ret == null)
                ret = new SelectAimHero();
            // On a cache hit the reused node still holds values from its previous use, and each
            // assignment overwrites one of them. Any field left out of this list keeps whatever
            // the cached node last had, so a field added to SelectAimHero must also be added here.
            ret.mOpName = src.mOpName;
            ret.mParam = src.mParam;
            ret.mParam2 = src.mParam2;
            ret.mParam3 = src.mParam3;
            ret.mInterType = src.mInterType;
            ret.mVoice = src.mVoice;
            ret.mTitle = src.mTitle;
            ret.mTimeout = src.mTimeout;
            ret.mMinIntractTime = src.mMinIntractTime;
            ret.isAutoAdd = src.isAutoAdd;
            ret.opTitleHType = src.opTitleHType;
            ret.opTitleVType = src.opTitleVType;
            ret.opTitleOffsetX = src.opTitleOffsetX;
            ret.opTitleOffsetY = src.opTitleOffsetY;
            // The four port fields are taken from src unchanged; nothing in this method remaps
            // them to other nodes of the flow.
            ret.mInput = src.mInput;
            ret.mOnStart = src.mOnStart;
            ret.mOutput = src.mOutput;
            ret.mOutput1 = src.mOutput1;
            // This run from iId to bIsEnd recurs in every NodeClone overload and covers the id,
            // node name, default step, local domain, request, the two hasFrist flags, owner and
            // end flag.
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
            // This overwrites the template assigned a few lines above, so the clone's template is
            // src itself and not src's own template. For example, if src was cloned from node T,
            // src.template is T, yet ret.template becomes src.
            ret.template = src;
            return ret;
        }
        /// <summary>
        /// src is not read, so the result is an empty array for any SelectAimHero.
        /// </summary>
        public static string[] FindRes(SelectAimHero src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Same cache-or-create sequence for SetActorAI. This type names its ports input and output
        /// rather than the m-prefixed form, so edits that span several overloads must keep each
        /// type's own field names.
        /// </summary>
        public static SkillNode NodeClone(SetActorAI src,SkillFlow flow)
        {
            // If GetCacheNode returns a SetActorAI, that same object is returned after mActorName,
            // mIsOpen and the rest are overwritten from src; otherwise a new one is filled.
            SetActorAI ret = flow.GetCacheNode(src) as SetActorAI;
            if (ret == null)
                ret = new SetActorAI();
            ret.mActorName = src.mActorName;
            ret.mIsOpen = src.mIsOpen;
            ret.input = src.input;
            ret.output = src.output;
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
            // Last write wins here as well, so template ends as the source node.
            ret.template = src;
            return ret;
        }
        /// <summary>
        /// Empty result, independent of the actor name or flag held by src.
        /// </summary>
        public static string[] FindRes(SetActorAI src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Assigns the id, name, team and list values together with the three ports. None of them
        /// is checked, so zero, negative or null values in src reach the clone unchanged.
        /// </summary>
        public static SkillNode NodeClone(SetActorNameByResIDNode src,SkillFlow flow)
        {
            // A cached node of a different type becomes null through the cast, which leads to a
            // fresh SetActorNameByResIDNode.
            SetActorNameByResIDNode ret = flow.GetCacheNode(src) as SetActorNameByResIDNode;
            if (ret == null)
                ret = new SetActorNameByResIDNode();
            ret.mActorId = src.mActorId;
            ret.mActorName = src.mActorName;
            ret.mTeamId = src.mTeamId;
            ret.mActorListId = src.mActorListId;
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
        /// No resource paths come from this node type, so the array is empty.
        /// </summary>
        public static string[] FindRes(SetActorNameByResIDNode src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the actor name, variable name and value. This type's outgoing port is named
        /// mOnOut, unlike the mOutput used by several neighbours.
        /// </summary>
        public static SkillNode NodeClone(SetActorVarIntNode src,SkillFlow flow)
        {
            // Reuse requires the cached node to be exactly castable to SetActorVarIntNode;
            // anything else produces a new instance.
            SetActorVarIntNode ret = flow.GetCacheNode(src) as SetActorVarIntNode;
            if (ret == null)
                ret = new SetActorVarIntNode();
            ret.mActorName = src.mActorName;
            ret.mVarName = src.mVarName;
            ret.mValue = src.mValue;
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
        /// Returns an empty array; mValue and the names are not consulted.
        /// </summary>
        public static string[] FindRes(SetActorVarIntNode src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Assigns team id, type id, actor id and actor name before the three ports, and validates
        /// none of them.
        /// </summary>
        public static SkillNode NodeClone(SetActorVarName src,SkillFlow flow)
        {
            // The cast result decides between reusing the flow's node and constructing a new
            // SetActorVarName.
            SetActorVarName ret = flow.GetCacheNode(src) as SetActorVarName;
            if (ret == null)
                ret = new SetActorVarName();
            ret.mTeamId = src.mTeamId;
            ret.mTypeId = src.mTypeId;
            ret.mActorId = src.mActorId;
            ret.mActorName = src.mActorName;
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
        /// Empty preload list for SetActorVarName.
        /// </summary>
        public static string[] FindRes(SetActorVarName src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Carries only the mIsOpen flag and two ports besides the shared fields, so the clone's
        /// behaviour depends on that one flag copied from src.
        /// </summary>
        public static SkillNode NodeClone(SetBattleAllActorAI src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetBattleAllActorAI ret = flow.GetCacheNode(src) as SetBattleAllActorAI;
            if (ret == null)
                ret = new SetBattleAllActorAI();
            ret.mIsOpen = src.mIsOpen;
            ret.mInput = src.mInput;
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
        /// Returns an empty array for SetBattleAllActorAI.
        /// </summary>
        public static string[] FindRes(SetBattleAllActorAI src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the start point, face-to point, offset and setTo values as src holds them,
        /// without any recomputation at clone time.
        /// </summary>
        public static SkillNode NodeClone(SetDirTransform src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetDirTransform ret = flow.GetCacheNode(src) as SetDirTransform;
            if (ret == null)
                ret = new SetDirTransform();
            ret.startPoint = src.startPoint;
            ret.faceToPoint = src.faceToPoint;
            ret.mOffset = src.mOffset;
            ret.setTo = src.setTo;
            ret.input = src.input;
            ret.output = src.output;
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
        /// No resources for SetDirTransform; the result is empty.
        /// </summary>
        public static string[] FindRes(SetDirTransform src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Apart from the shared node fields, mInput is the only field assigned for
        /// SetDynamicQianYao, and no output port is copied here.
        /// </summary>
        public static SkillNode NodeClone(SetDynamicQianYao src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetDynamicQianYao ret = flow.GetCacheNode(src) as SetDynamicQianYao;
            if (ret == null)
                ret = new SetDynamicQianYao();
            ret.mInput = src.mInput;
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
        /// Empty result for SetDynamicQianYao.
        /// </summary>
        public static string[] FindRes(SetDynamicQianYao src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the mIsClose flag and both ports. Other overloads use mIsOpen, so mIsClose is
        /// passed on exactly as stored, with no inversion.
        /// </summary>
        public static SkillNode NodeClone(SetGroupBattleActor src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetGroupBattleActor ret = flow.GetCacheNode(src) as SetGroupBattleActor;
            if (ret == null)
                ret = new SetGroupBattleActor();
            ret.mIsClose = src.mIsClose;
            ret.mInput = src.mInput;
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
        /// Returns an empty array.
        /// </summary>
        public static string[] FindRes(SetGroupBattleActor src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Passes on the two joystick flags, mIsForbidJoystick and mIsStopMove, with the input and
        /// output ports.
        /// </summary>
        public static SkillNode NodeClone(SetJoystickParamNode src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetJoystickParamNode ret = flow.GetCacheNode(src) as SetJoystickParamNode;
            if (ret == null)
                ret = new SetJoystickParamNode();
            ret.mIsForbidJoystick = src.mIsForbidJoystick;
            ret.mIsStopMove = src.mIsStopMove;
            ret.input = src.input;
            ret.output = src.output;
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
        /// Empty preload list for SetJoystickParamNode.
        /// </summary>
        public static string[] FindRes(SetJoystickParamNode src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Besides mName and the ports, copies the parent references, the bind point name and six
        /// separate float-style offsets (position x/y/z and rotation x/y/z). SNSpell carries the
        /// same binding group, so changes to one list usually apply to both.
        /// </summary>
        public static SkillNode NodeClone(SetPosRot src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetPosRot ret = flow.GetCacheNode(src) as SetPosRot;
            if (ret == null)
                ret = new SetPosRot();
            ret.mName = src.mName;
            ret.input = src.input;
            ret.output = src.output;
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
        /// Returns an empty array; bindPointName is not treated as a resource.
        /// </summary>
        public static string[] FindRes(SetPosRot src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the two ports and mTotalTime, and does not range-check mTotalTime.
        /// </summary>
        public static SkillNode NodeClone(SetSkillCantBreakNode src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetSkillCantBreakNode ret = flow.GetCacheNode(src) as SetSkillCantBreakNode;
            if (ret == null)
                ret = new SetSkillCantBreakNode();
            ret.mInput = src.mInput;
            ret.mOnOut = src.mOnOut;
            ret.mTotalTime = src.mTotalTime;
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
        /// Empty result for SetSkillCantBreakNode.
        /// </summary>
        public static string[] FindRes(SetSkillCantBreakNode src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies mDelayTime and three ports (input, onStart, output); the delay value is copied as
        /// is, including zero.
        /// </summary>
        public static SkillNode NodeClone(SetStepFinish src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetStepFinish ret = flow.GetCacheNode(src) as SetStepFinish;
            if (ret == null)
                ret = new SetStepFinish();
            ret.mDelayTime = src.mDelayTime;
            ret.input = src.input;
            ret.onStart = src.onStart;
            ret.output = src.output;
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
        /// Returns an empty array.
        /// </summary>
        public static string[] FindRes(SetStepFinish src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the mIsShowTopHP flag and the mInput, mOnStart and mOutput ports.
        /// </summary>
        public static SkillNode NodeClone(SetTopHPShowNode src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SetTopHPShowNode ret = flow.GetCacheNode(src) as SetTopHPShowNode;
            if (ret == null)
                ret = new SetTopHPShowNode();
            ret.mIsShowTopHP = src.mIsShowTopHP;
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
        /// No resources for SetTopHPShowNode.
        /// </summary>
        public static string[] FindRes(SetTopHPShowNode src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies amplitude, time, the two scales, prefabPath, the three boolean switches and
        /// behitName. The ports are input and onStart only; this overload assigns no output port.
        /// </summary>
        public static SkillNode NodeClone(ShakeCamera src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            ShakeCamera ret = flow.GetCacheNode(src) as ShakeCamera;
            if (ret == null)
                ret = new ShakeCamera();
            ret.amplitude = src.amplitude;
            ret.time = src.time;
            ret.xScale = src.xScale;
            ret.yScale = src.yScale;
            ret.prefabPath = src.prefabPath;
            ret.isNotToSelf = src.isNotToSelf;
            ret.isNotToDamageArm = src.isNotToDamageArm;
            ret.m_isUseWorldSpace = src.m_isUseWorldSpace;
            ret.behitName = src.behitName;
            ret.input = src.input;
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
        /// Returns an empty array even though ShakeCamera carries a prefabPath, so that path is not
        /// part of this node's preload list.
        /// </summary>
        public static string[] FindRes(ShakeCamera src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the audio path, timing values, volume, the loop and stopWhenTimeOver switches,
        /// the bound object with its bFlowBind flag, and the two ports.
        /// </summary>
        public static SkillNode NodeClone(ShoutNode src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            ShoutNode ret = flow.GetCacheNode(src) as ShoutNode;
            if (ret == null)
                ret = new ShoutNode();
            ret.AudioPath = src.AudioPath;
            ret.PlayTime = src.PlayTime;
            ret.DelayTime = src.DelayTime;
            ret.Volumn = src.Volumn;
            ret.loop = src.loop;
            ret.stopWhenTimeOver = src.stopWhenTimeOver;
            ret.BindObject = src.BindObject;
            ret.bFlowBind = src.bFlowBind;
            ret.input = src.input;
            ret.output = src.output;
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
        /// Returns an empty array; AudioPath is not read, so it adds nothing to the preload list.
        /// </summary>
        public static string[] FindRes(ShoutNode src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies phase, the actor, position and direction names, and the ports input and
        /// OutOnStart.
        /// </summary>
        public static SkillNode NodeClone(SkillEffectWithPos src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SkillEffectWithPos ret = flow.GetCacheNode(src) as SkillEffectWithPos;
            if (ret == null)
                ret = new SkillEffectWithPos();
            ret.phase = src.phase;
            ret.mActorName = src.mActorName;
            ret.mPosName = src.mPosName;
            ret.mDirName = src.mDirName;
            ret.input = src.input;
            ret.OutOnStart = src.OutOnStart;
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
        /// Empty result for SkillEffectWithPos.
        /// </summary>
        public static string[] FindRes(SkillEffectWithPos src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies mName, isFinishedSpell and the mIn1, mOut1, mInt and mInSide fields. SN_Test1
        /// uses the same names plus two more, so its overload below follows this one.
        /// </summary>
        public static SkillNode NodeClone(SkillFinished src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SkillFinished ret = flow.GetCacheNode(src) as SkillFinished;
            if (ret == null)
                ret = new SkillFinished();
            ret.mName = src.mName;
            ret.isFinishedSpell = src.isFinishedSpell;
            ret.mIn1 = src.mIn1;
            ret.mOut1 = src.mOut1;
            ret.mInt = src.mInt;
            ret.mInSide = src.mInSide;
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
        /// Returns an empty array.
        /// </summary>
        public static string[] FindRes(SkillFinished src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the actor variable, message name, mMaxTime and bOnlyRecvOne, plus one input and
        /// two outgoing ports, one for timeout and one for receipt.
        /// </summary>
        public static SkillNode NodeClone(SkillMessage src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SkillMessage ret = flow.GetCacheNode(src) as SkillMessage;
            if (ret == null)
                ret = new SkillMessage();
            ret.mActorVar = src.mActorVar;
            ret.mMsgName = src.mMsgName;
            ret.mMaxTime = src.mMaxTime;
            ret.bOnlyRecvOne = src.bOnlyRecvOne;
            ret.mInput = src.mInput;
            ret.mOnTimeOut = src.mOnTimeOut;
            ret.mOnRecvMsgOut = src.mOnRecvMsgOut;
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
        /// Empty preload list for SkillMessage.
        /// </summary>
        public static string[] FindRes(SkillMessage src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the message name, receiver variable and the two message parameters. mInput is the
        /// only port assigned for SkillMsgSend.
        /// </summary>
        public static SkillNode NodeClone(SkillMsgSend src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SkillMsgSend ret = flow.GetCacheNode(src) as SkillMsgSend;
            if (ret == null)
                ret = new SkillMsgSend();
            ret.mMsgName = src.mMsgName;
            ret.mRecvActorVar = src.mRecvActorVar;
            ret.mMsgParamActorName = src.mMsgParamActorName;
            ret.mMsgParamStr1 = src.mMsgParamStr1;
            ret.mInput = src.mInput;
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
        /// Returns an empty array.
        /// </summary>
        public static string[] FindRes(SkillMsgSend src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies eight independent enable flags, mSkill0Enable through mSkill5Enable and the two
        /// summoner flags, then the three ports.
        /// </summary>
        public static SkillNode NodeClone(SkillUIVisiable src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SkillUIVisiable ret = flow.GetCacheNode(src) as SkillUIVisiable;
            if (ret == null)
                ret = new SkillUIVisiable();
            ret.mSkill0Enable = src.mSkill0Enable;
            ret.mSkill1Enable = src.mSkill1Enable;
            ret.mSkill2Enable = src.mSkill2Enable;
            ret.mSkill3Enable = src.mSkill3Enable;
            ret.mSkill4Enable = src.mSkill4Enable;
            ret.mSkill5Enable = src.mSkill5Enable;
            ret.mSummonerSkill1Enable = src.mSummonerSkill1Enable;
            ret.mSummonerSkill2Enable = src.mSummonerSkill2Enable;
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
        /// Empty result for SkillUIVisiable.
        /// </summary>
        public static string[] FindRes(SkillUIVisiable src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Holds no data of its own; only the input, onYes and onNo ports and the shared fields are
        /// assigned.
        /// </summary>
        public static SkillNode NodeClone(SNIf5v5 src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SNIf5v5 ret = flow.GetCacheNode(src) as SNIf5v5;
            if (ret == null)
                ret = new SNIf5v5();
            ret.input = src.input;
            ret.onYes = src.onYes;
            ret.onNo = src.onNo;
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
        /// Returns an empty array.
        /// </summary>
        public static string[] FindRes(SNIf5v5 src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
        /// <summary>
        /// Copies the spell's target, timing, animation, effect and message settings, the three
        /// ports and the same binding group SetPosRot uses. effPath is taken as src holds it now,
        /// which is lowercase whenever FindRes(SNSpell) has already run on src.
        /// </summary>
        public static SkillNode NodeClone(SNSpell src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SNSpell ret = flow.GetCacheNode(src) as SNSpell;
            if (ret == null)
                ret = new SNSpell();
            ret.targetName = src.targetName;
            ret.timeLen = src.timeLen;
            ret.animName = src.animName;
            ret.mCrossFade = src.mCrossFade;
            ret.effPath = src.effPath;
            ret.CanBreakBehit = src.CanBreakBehit;
            ret.effDelay = src.effDelay;
            ret.mActorVar = src.mActorVar;
            ret.mFinishMessage = src.mFinishMessage;
            ret.input = src.input;
            ret.onStart = src.onStart;
            ret.output = src.output;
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
        /// The only FindRes overload here that yields entries. Its result is effPath repeated once
        /// per preload count, and it also rewrites src.effPath in place.
        /// </summary>
        public static string[] FindRes(SNSpell src)
        {
            List<string> resList = new List<string>();
            // The integer GetPreload returns for the field name "effPath" serves only as the
            // repeat count for the loop below.
            int number = src.GetPreload("effPath");

            // This runs before the count is checked, so src.effPath is lowercased on the source
            // node even when nothing is added. A null effPath throws NullReferenceException here
            // whatever number is.
            src.effPath = src.effPath.ToLower();
            // A count of zero or less yields an empty array. For example, number 3 with effPath
            // "Fx/Hit" gives { "fx/hit", "fx/hit", "fx/hit" }.
            if (number > 0)
            {
                for (int i = 0; i < number; i++)
                {
                    // The same string is added on each pass, so the array holds duplicates, and a
                    // caller counting entries sees number copies.
                    resList.Add(src.effPath);

                }
            }
            return resList.ToArray();
        }
        /// <summary>
        /// Copies mNum, bTT and the five fields it shares by name with SkillFinished, then the
        /// shared node fields.
        /// </summary>
        public static SkillNode NodeClone(SN_Test1 src,SkillFlow flow)
        {
            // The cast result decides between reuse and construction.
            SN_Test1 ret = flow.GetCacheNode(src) as SN_Test1;
            if (ret == null)
                ret = new SN_Test1();
            ret.mNum = src.mNum;
            ret.bTT = src.bTT;
            ret.mName = src.mName;
            ret.mIn1 = src.mIn1;
            ret.mOut1 = src.mOut1;
            ret.mInt = src.mInt;
            ret.mInSide = src.mInSide;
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
        /// Returns an empty array for SN_Test1.
        /// </summary>
        public static string[] FindRes(SN_Test1 src)
        {
            List<string> resList = new List<string>();
            return resList.ToArray();
        }
    }
}
