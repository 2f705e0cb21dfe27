/*
 * Produces per-type copies of skill-graph nodes for a SkillFlow, with one NodeClone overload and
 * one FindRes overload per node type (AllocSerialArrow has only a NodeClone overload). Each
 * NodeClone passes the source node to flow.GetCacheNode. It reuses the result when that result
 * casts to the requested type, and otherwise allocates a fresh node. It then overwrites the
 * type-specific fields and the common SkillNode fields from the source, and finally points
 * template at the source itself. The class holds no state of its own; the flow's cache is the only
 * shared state involved. The compile-time type of the argument picks the overload, and every shown
 * FindRes returns an empty array.
 */
using System.Collections.Generic;
using Moba.Skill;
using UnityEngine;
namespace Moba.Skill;
internal partial class NodeCloneHelper
    {
        /// <summary>
        /// Every member shown is static and the class declares no fields, so an instance carries
        /// nothing that affects cloning.
        /// </summary>
        public NodeCloneHelper(){}
        /// <summary>
        /// Fallback overload for the base type. Overload resolution uses the argument's
        /// compile-time type, so a derived node held in a SkillNode variable reaches this method
        /// and gets null instead of a copy. The flow argument is not read here.
        /// </summary>
        public static SkillNode NodeClone(Moba.Skill.SkillNode src, SkillFlow flow)
        {
            return null;
        }

 /// <summary>
 /// Clones an ActorAutoNormalAttack. Neither argument is checked: a null flow throws
 /// NullReferenceException on the first line, and a null src throws at its first field read if the
 /// cache call returns.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorAutoNormalAttack src, SkillFlow flow)
        {
            // The as cast turns two cases into null: a null from the cache, and a cached node that
            // is not an ActorAutoNormalAttack. In either case a new node is allocated below
            // instead of reusing the cached one.
            ActorAutoNormalAttack nodeSrc = flow.GetCacheNode(src) as ActorAutoNormalAttack;
            if (nodeSrc == null)
            {
                // A new node starts from its constructor defaults. A reused cached node keeps
                // whatever this method does not overwrite, so any field added to the type must be
                // copied here or the value from the node's earlier use remains.
                nodeSrc = new ActorAutoNormalAttack();
            }
            // Type-specific settings are copied first, then the block from iId to bIsEnd that
            // every overload copies in the same order.
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mAutoNomralAttackEnable = src.mAutoNomralAttackEnable;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            // The template = src line below replaces this value. For a src S whose template is T,
            // the clone's template is T after this line and S on return.
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            // This line must stay after the earlier template copy: the last assignment wins, so
            // the returned node's template always refers to the node it was copied from.
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// The list is created and never filled, so the result is a zero-length array and not null;
        /// callers can loop over it without a null check. src is not read.
        /// </summary>
        public static string[] FindRes(ActorAutoNormalAttack src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Follows the same cache-or-allocate steps as the auto-attack overload. The only type-specific
 /// field that differs from it is mAutoSeekTargetEnable; mActorName, mInput and mOnOut are copied
 /// the same way.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorAutoSeekTarget src, SkillFlow flow)
        {
            // Each overload casts to its own type, so a cached node is reused only by the overload
            // whose type it matches.
            ActorAutoSeekTarget nodeSrc = flow.GetCacheNode(src) as ActorAutoSeekTarget;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorAutoSeekTarget();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mAutoSeekTargetEnable = src.mAutoSeekTargetEnable;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            // Overwrites the src.template value copied a few lines earlier, so the clone links
            // back to src.
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns a zero-length array; the ActorAutoSeekTarget argument is not read.
        /// </summary>
        public static string[] FindRes(ActorAutoSeekTarget src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorCopy, which has twelve type-specific fields: two variable names, radius, phase,
 /// two port fields, two actor fields, live time, two damage rates and a target position.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorCopy src, SkillFlow flow)
        {
            ActorCopy nodeSrc = flow.GetCacheNode(src) as ActorCopy;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorCopy();
            }
            // mCallerVarName and mCopyVarName are copied alongside mCallerActor and mCopyActor
            // further down; the names and the actor fields are assigned separately, and no value
            // is derived from another.
            nodeSrc.mCallerVarName = src.mCallerVarName;
            nodeSrc.mCopyVarName = src.mCopyVarName;
            nodeSrc.mDistanceRadius = src.mDistanceRadius;
            nodeSrc.mPhase = src.mPhase;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            // Plain assignment. If these fields are reference types, the clone and src refer to
            // the same objects after this step.
            nodeSrc.mCallerActor = src.mCallerActor;
            nodeSrc.mCopyActor = src.mCopyActor;
            nodeSrc.mLiveTime = src.mLiveTime;
            // mAttackDmgRate and mBehitDmgRate are copied unchanged, with no range check; a zero
            // or negative rate in src carries over as is.
            nodeSrc.mAttackDmgRate = src.mAttackDmgRate;
            nodeSrc.mBehitDmgRate = src.mBehitDmgRate;
            nodeSrc.mTargetPos = src.mTargetPos;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            // The final template assignment again makes the clone point at src rather than at
            // src's own template.
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// No resources are collected for ActorCopy; the result is an empty array.
        /// </summary>
        public static string[] FindRes(ActorCopy src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorFace. It copies three type-specific settings, mActorName, mLookName and the
 /// bBackTo flag, plus the input and output ports, before the common block.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorFace src, SkillFlow flow)
        {
            ActorFace nodeSrc = flow.GetCacheNode(src) as ActorFace;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorFace();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mLookName = src.mLookName;
            nodeSrc.bBackTo = src.bBackTo;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            // The last write to template wins, so the clone refers back to src.
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns zero entries for ActorFace; src is ignored.
        /// </summary>
        public static string[] FindRes(ActorFace src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorIntoGrass uses three port fields, mInput, mOnStart and mOutput, instead of the
 /// mInput/mOnOut pair. All three must be copied or the clone keeps the cached node's ports.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorIntoGrass src, SkillFlow flow)
        {
            ActorIntoGrass nodeSrc = flow.GetCacheNode(src) as ActorIntoGrass;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorIntoGrass();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnStart = src.mOnStart;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            // The template ends up as src, the same as in every overload.
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty result for ActorIntoGrass.
        /// </summary>
        public static string[] FindRes(ActorIntoGrass src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorIsOwner has two outgoing fields, mOnYesOut and mOnNoOut. Both are copied, so the clone
 /// keeps src's branch targets for both outcomes.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorIsOwner src, SkillFlow flow)
        {
            ActorIsOwner nodeSrc = flow.GetCacheNode(src) as ActorIsOwner;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorIsOwner();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnYesOut = src.mOnYesOut;
            nodeSrc.mOnNoOut = src.mOnNoOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// No resources are reported for ActorIsOwner.
        /// </summary>
        public static string[] FindRes(ActorIsOwner src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorLevelUp. mLevel is copied with no clamping, so whatever value src holds,
 /// including zero or a negative number, reaches the clone unchanged.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorLevelUp src, SkillFlow flow)
        {
            ActorLevelUp nodeSrc = flow.GetCacheNode(src) as ActorLevelUp;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorLevelUp();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mLevel = src.mLevel;
            nodeSrc.mInput = src.mInput;
            // Port fields here follow the mInput/mOnStart/mOutput layout shared with
            // ActorIntoGrass and ActorMoveTo.
            nodeSrc.mOnStart = src.mOnStart;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns an empty array for ActorLevelUp.
        /// </summary>
        public static string[] FindRes(ActorLevelUp src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorListCountJudge copies one list name and five outgoing fields, mOnOut0 to mOnOut3 and
 /// mOnOutOther; it has no mActorName field to copy.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorListCountJudge src, SkillFlow flow)
        {
            ActorListCountJudge nodeSrc = flow.GetCacheNode(src) as ActorListCountJudge;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorListCountJudge();
            }
            nodeSrc.mListName = src.mListName;
            nodeSrc.mInput = src.mInput;
            // All five outputs are assigned individually. A field left out would keep the value
            // from a reused cached node.
            nodeSrc.mOnOut0 = src.mOnOut0;
            nodeSrc.mOnOut1 = src.mOnOut1;
            nodeSrc.mOnOut2 = src.mOnOut2;
            nodeSrc.mOnOut3 = src.mOnOut3;
            nodeSrc.mOnOutOther = src.mOnOutOther;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Zero-length result; src is not read.
        /// </summary>
        public static string[] FindRes(ActorListCountJudge src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorListForEach. mExeCount and the two flags bAgainList and bAgainWaitTime are
 /// copied unchanged, next to the single per-item output mOnEachOut.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorListForEach src, SkillFlow flow)
        {
            ActorListForEach nodeSrc = flow.GetCacheNode(src) as ActorListForEach;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorListForEach();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mListName = src.mListName;
            // The count is copied as it stands, with no bounds check; zero or negative counts pass
            // through.
            nodeSrc.mExeCount = src.mExeCount;
            nodeSrc.bAgainList = src.bAgainList;
            nodeSrc.bAgainWaitTime = src.bAgainWaitTime;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnEachOut = src.mOnEachOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty array for ActorListForEach.
        /// </summary>
        public static string[] FindRes(ActorListForEach src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorListProcess numbers its five outputs from mOnOut1 to mOnOut5, unlike ActorListCountJudge,
 /// which starts at mOnOut0. Keep the names straight when copying.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorListProcess src, SkillFlow flow)
        {
            ActorListProcess nodeSrc = flow.GetCacheNode(src) as ActorListProcess;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorListProcess();
            }
            // mTag, mListName and mActorName are the type-specific settings copied before the
            // ports.
            nodeSrc.mTag = src.mTag;
            nodeSrc.mListName = src.mListName;
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut1 = src.mOnOut1;
            nodeSrc.mOnOut2 = src.mOnOut2;
            nodeSrc.mOnOut3 = src.mOnOut3;
            nodeSrc.mOnOut4 = src.mOnOut4;
            nodeSrc.mOnOut5 = src.mOnOut5;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns no resources for ActorListProcess.
        /// </summary>
        public static string[] FindRes(ActorListProcess src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorListRandPick. It copies the input list name, the pick count mRandCount and the
 /// output list name mOutListName, all unchanged.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorListRandPick src, SkillFlow flow)
        {
            ActorListRandPick nodeSrc = flow.GetCacheNode(src) as ActorListRandPick;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorListRandPick();
            }
            nodeSrc.mListName = src.mListName;
            // mRandCount is copied without validation, so any count in src, zero included, reaches
            // the clone.
            nodeSrc.mRandCount = src.mRandCount;
            nodeSrc.mOutListName = src.mOutListName;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty result for ActorListRandPick.
        /// </summary>
        public static string[] FindRes(ActorListRandPick src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorListUniqueFilter copies the input and output list names and mUniqueCount before its two
 /// ports.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorListUniqueFilter src, SkillFlow flow)
        {
            ActorListUniqueFilter nodeSrc = flow.GetCacheNode(src) as ActorListUniqueFilter;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorListUniqueFilter();
            }
            nodeSrc.mInListName = src.mInListName;
            nodeSrc.mOutListName = src.mOutListName;
            nodeSrc.mUniqueCount = src.mUniqueCount;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// No resources for ActorListUniqueFilter; the array is empty.
        /// </summary>
        public static string[] FindRes(ActorListUniqueFilter src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorMoveTo. The only position fields copied are mPosX and mPosZ, each taken from src
 /// unchanged.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorMoveTo src, SkillFlow flow)
        {
            ActorMoveTo nodeSrc = flow.GetCacheNode(src) as ActorMoveTo;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorMoveTo();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mPosX = src.mPosX;
            nodeSrc.mPosZ = src.mPosZ;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnStart = src.mOnStart;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns an empty array; src is not read.
        /// </summary>
        public static string[] FindRes(ActorMoveTo src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorPosMark copies mActorName, mTargetName and mOpType, then its two ports and the common
 /// block.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorPosMark src, SkillFlow flow)
        {
            ActorPosMark nodeSrc = flow.GetCacheNode(src) as ActorPosMark;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorPosMark();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mTargetName = src.mTargetName;
            nodeSrc.mOpType = src.mOpType;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty array for ActorPosMark.
        /// </summary>
        public static string[] FindRes(ActorPosMark src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorSetTarget. mTargetLockTime is copied unchanged next to the actor and target
 /// variable names.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorSetTarget src, SkillFlow flow)
        {
            ActorSetTarget nodeSrc = flow.GetCacheNode(src) as ActorSetTarget;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorSetTarget();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mTargetVarName = src.mTargetVarName;
            nodeSrc.mTargetLockTime = src.mTargetLockTime;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// No resources are reported for ActorSetTarget.
        /// </summary>
        public static string[] FindRes(ActorSetTarget src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorStateNode has thirteen type-specific fields: six b-prefixed flags, VarName, mActorName,
 /// mTotalTime, two ports, mActor and mRefVar. Every flag has to be copied, or a reused cached node
 /// keeps its old flag values.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorStateNode src, SkillFlow flow)
        {
            ActorStateNode nodeSrc = flow.GetCacheNode(src) as ActorStateNode;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorStateNode();
            }
            nodeSrc.bCanNotMove = src.bCanNotMove;
            nodeSrc.bCanNotNormalAttack = src.bCanNotNormalAttack;
            nodeSrc.bCanNotNormalAttackWithUI = src.bCanNotNormalAttackWithUI;
            nodeSrc.bCanNotSkill = src.bCanNotSkill;
            nodeSrc.bCanNotSkillWithUI = src.bCanNotSkillWithUI;
            nodeSrc.bDefaultBlock = src.bDefaultBlock;
            nodeSrc.VarName = src.VarName;
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mTotalTime = src.mTotalTime;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnStart = src.mOnStart;
            // mActor and mRefVar are assigned directly. If they are reference types, the clone
            // shares them with src rather than holding its own copies.
            nodeSrc.mActor = src.mActor;
            nodeSrc.mRefVar = src.mRefVar;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns a zero-length array for ActorStateNode.
        /// </summary>
        public static string[] FindRes(ActorStateNode src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorStoryMode. It copies mActorName and the mIsEnterStory flag, then the three-port
 /// layout of mInput, mOnStart and mOutput.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorStoryMode src, SkillFlow flow)
        {
            ActorStoryMode nodeSrc = flow.GetCacheNode(src) as ActorStoryMode;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorStoryMode();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mIsEnterStory = src.mIsEnterStory;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnStart = src.mOnStart;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty result for ActorStoryMode.
        /// </summary>
        public static string[] FindRes(ActorStoryMode src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorTypeJudge copies mActorName, mActorTypeID and two outgoing fields, mOutput and mOutput2.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorTypeJudge src, SkillFlow flow)
        {
            ActorTypeJudge nodeSrc = flow.GetCacheNode(src) as ActorTypeJudge;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorTypeJudge();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mActorTypeID = src.mActorTypeID;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.mOutput2 = src.mOutput2;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// No resources for ActorTypeJudge.
        /// </summary>
        public static string[] FindRes(ActorTypeJudge src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an ActorUnique. It copies mVarName and two outgoing fields, mOnRepeatOut and
 /// mOnFirstOut; both are needed so the clone routes each case as src does.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorUnique src, SkillFlow flow)
        {
            ActorUnique nodeSrc = flow.GetCacheNode(src) as ActorUnique;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorUnique();
            }
            nodeSrc.mVarName = src.mVarName;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnRepeatOut = src.mOnRepeatOut;
            nodeSrc.mOnFirstOut = src.mOnFirstOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns an empty array; the ActorUnique argument is not read.
        /// </summary>
        public static string[] FindRes(ActorUnique src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// ActorUserDataEvent copies mActorName, the two parameters mParamActorName and mParamInt, and its
 /// two ports.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.ActorUserDataEvent src, SkillFlow flow)
        {
            ActorUserDataEvent nodeSrc = flow.GetCacheNode(src) as ActorUserDataEvent;
            if (nodeSrc == null)
            {
                nodeSrc = new ActorUserDataEvent();
            }
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mParamActorName = src.mParamActorName;
            nodeSrc.mParamInt = src.mParamInt;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnOut = src.mOnOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty array for ActorUserDataEvent.
        /// </summary>
        public static string[] FindRes(ActorUserDataEvent src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// AddActor has the most type-specific fields of any overload here, sixteen in all. They include
 /// ids, name, team, mAI, the three coordinates, level, mIsOffsetPos with mBasePosName, mDir, two
 /// type fields and three ports.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.AddActor src, SkillFlow flow)
        {
            AddActor nodeSrc = flow.GetCacheNode(src) as AddActor;
            if (nodeSrc == null)
            {
                nodeSrc = new AddActor();
            }
            nodeSrc.mActorId = src.mActorId;
            nodeSrc.mActorName = src.mActorName;
            nodeSrc.mTeamId = src.mTeamId;
            nodeSrc.mAI = src.mAI;
            // mPosX, mPosY and mPosZ are copied as stored. The clone keeps src's mIsOffsetPos and
            // mBasePosName too, so the coordinates are read the same way in both.
            nodeSrc.mPosX = src.mPosX;
            nodeSrc.mPosY = src.mPosY;
            nodeSrc.mPosZ = src.mPosZ;
            nodeSrc.level = src.level;
            nodeSrc.mIsOffsetPos = src.mIsOffsetPos;
            nodeSrc.mBasePosName = src.mBasePosName;
            nodeSrc.mDir = src.mDir;
            nodeSrc.mActorType = src.mActorType;
            nodeSrc.mStoryActorType = src.mStoryActorType;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnStart = src.mOnStart;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Returns no resources for AddActor.
        /// </summary>
        public static string[] FindRes(AddActor src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an AddBuffExNode. mMaxWaitNetTime is copied together with three outgoing fields, for
 /// failure, timeout and success, so the clone keeps all three routes.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.AddBuffExNode src, SkillFlow flow)
        {
            AddBuffExNode nodeSrc = flow.GetCacheNode(src) as AddBuffExNode;
            if (nodeSrc == null)
            {
                nodeSrc = new AddBuffExNode();
            }
            nodeSrc.mAttackName = src.mAttackName;
            nodeSrc.mBehitName = src.mBehitName;
            nodeSrc.mPhase = src.mPhase;
            nodeSrc.mMaxWaitNetTime = src.mMaxWaitNetTime;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnFailedOut = src.mOnFailedOut;
            nodeSrc.mOnTimeOutOut = src.mOnTimeOutOut;
            nodeSrc.mOnSuccessOut = src.mOnSuccessOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Empty result for AddBuffExNode.
        /// </summary>
        public static string[] FindRes(AddBuffExNode src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// AddGuiderGroundArrows copies one type-specific setting, mGroundArrowsPath, plus the three-port
 /// layout.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.AddGuiderGroundArrows src, SkillFlow flow)
        {
            AddGuiderGroundArrows nodeSrc = flow.GetCacheNode(src) as AddGuiderGroundArrows;
            if (nodeSrc == null)
            {
                nodeSrc = new AddGuiderGroundArrows();
            }
            nodeSrc.mGroundArrowsPath = src.mGroundArrowsPath;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnStart = src.mOnStart;
            nodeSrc.mOutput = src.mOutput;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// This FindRes does not read mGroundArrowsPath; it returns an empty array like the other
        /// overloads.
        /// </summary>
        public static string[] FindRes(AddGuiderGroundArrows src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// Clones an AllocArrow. It copies the arrow count, iPhase (with an i prefix, where other nodes
 /// use mPhase), mYOffset, the name, the distance, the start position and the mOnArrowOut port.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.AllocArrow src, SkillFlow flow)
        {
            AllocArrow nodeSrc = flow.GetCacheNode(src) as AllocArrow;
            if (nodeSrc == null)
            {
                nodeSrc = new AllocArrow();
            }
            nodeSrc.mArrowCount = src.mArrowCount;
            nodeSrc.iPhase = src.iPhase;
            nodeSrc.mYOffset = src.mYOffset;
            nodeSrc.mArrowName = src.mArrowName;
            nodeSrc.mArrowDistance = src.mArrowDistance;
            nodeSrc.mStartPos = src.mStartPos;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnArrowOut = src.mOnArrowOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            nodeSrc.template = src;
            return nodeSrc;
        }

        /// <summary>
        /// Zero-length result for AllocArrow.
        /// </summary>
        public static string[] FindRes(AllocArrow src)
        {
            List<string> servedResList = new List<string>();
            return servedResList.ToArray();
        }
 /// <summary>
 /// AllocSerialArrow has twelve type-specific fields, including mInterTime, the pair
 /// mUseAttackRange and mUseAttackRangeExtraDis, mTargetPoint and bindPointName. Each is copied
 /// independently.
 /// </summary>
 public static SkillNode NodeClone(Moba.Skill.AllocSerialArrow src, SkillFlow flow)
        {
            AllocSerialArrow nodeSrc = flow.GetCacheNode(src) as AllocSerialArrow;
            if (nodeSrc == null)
            {
                nodeSrc = new AllocSerialArrow();
            }
            nodeSrc.mArrowCount = src.mArrowCount;
            nodeSrc.mInterTime = src.mInterTime;
            nodeSrc.iPhase = src.iPhase;
            nodeSrc.mYOffset = src.mYOffset;
            nodeSrc.mArrowDistance = src.mArrowDistance;
            // The flag and the extra distance are copied separately, so the clone keeps src's
            // combination of the two exactly.
            nodeSrc.mUseAttackRange = src.mUseAttackRange;
            nodeSrc.mUseAttackRangeExtraDis = src.mUseAttackRangeExtraDis;
            nodeSrc.mArrowName = src.mArrowName;
            nodeSrc.mTargetPoint = src.mTargetPoint;
            nodeSrc.bindPointName = src.bindPointName;
            nodeSrc.mInput = src.mInput;
            nodeSrc.mOnArrowOut = src.mOnArrowOut;
            nodeSrc.iId = src.iId;
            nodeSrc.strNodeName = src.strNodeName;
            nodeSrc.defaultStep = src.defaultStep;
            nodeSrc.template = src.template;
            nodeSrc.localDomain = src.localDomain;
            nodeSrc.request = src.request;
            nodeSrc.hasFristFramTick = src.hasFristFramTick;
            nodeSrc.hasFristGraphic = src.hasFristGraphic;
            nodeSrc.owner = src.owner;
            nodeSrc.bIsEnd = src.bIsEnd;
            // As in every overload, this last assignment leaves the clone's template pointing at
            // src.
            nodeSrc.template = src;
            return nodeSrc;
        }
}
