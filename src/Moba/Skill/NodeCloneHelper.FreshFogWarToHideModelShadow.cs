/*
 * Builds per-flow copies of skill nodes, with one NodeClone overload for each concrete node class,
 * chosen at compile time from the static type of src. Each overload first asks the SkillFlow for a
 * node it already holds for src. It reuses that node when it has the same class and otherwise
 * constructs a new one. It then assigns the node's own settings and its input and output fields,
 * then the fields every overload here copies (iId, strNodeName, defaultStep, template,
 * localDomain, request, hasFristFramTick, hasFristGraphic, owner, bIsEnd), and last sets template
 * to src. Every FindRes overload returns a zero-length array.
 */
using System.Collections.Generic;
using Moba.Skill;
using UnityEngine;
namespace Moba.Skill;
internal partial class NodeCloneHelper
{
    /// <summary>
    /// Fills a FreshFogWarNode for flow from src and returns it typed as SkillNode; src is only
    /// read. Fields not assigned below keep whatever a reused instance already held, or the
    /// constructor defaults on a new one. A field added to FreshFogWarNode therefore reaches the
    /// clone only if it is also assigned here. Every assignment reads src and none reads the
    /// target, so their order does not change the result.
    /// </summary>
    public static SkillNode NodeClone(FreshFogWarNode src, SkillFlow flow)
    {
        // The as cast yields null when GetCacheNode returns nothing usable as a FreshFogWarNode,
        // so a cached node of another class is skipped instead of raising InvalidCastException.
        FreshFogWarNode freshFogWarNode = flow.GetCacheNode(src) as FreshFogWarNode;
        // Null covers both an empty cache and a mismatched entry; either way a new instance is
        // built and filled below.
        if (freshFogWarNode == null)
        {
            freshFogWarNode = new FreshFogWarNode();
        }
        // Each line is a single field store with no cloning call. Any object src refers to is
        // therefore referred to by the clone too, and a change made through such a shared object
        // shows on both.
        freshFogWarNode.mActorName = src.mActorName;
        freshFogWarNode.mInput = src.mInput;
        freshFogWarNode.mOnOut = src.mOnOut;
        // iId and strNodeName are taken from src unchanged, so the clone has the same id and name
        // as its source; nothing here makes them unique per flow.
        freshFogWarNode.iId = src.iId;
        freshFogWarNode.strNodeName = src.strNodeName;
        freshFogWarNode.defaultStep = src.defaultStep;
        freshFogWarNode.template = src.template;
        freshFogWarNode.localDomain = src.localDomain;
        freshFogWarNode.request = src.request;
        // Both first-frame fields are copied from src rather than reset, so the clone starts with
        // whatever values src holds in them at the moment of the call.
        freshFogWarNode.hasFristFramTick = src.hasFristFramTick;
        freshFogWarNode.hasFristGraphic = src.hasFristGraphic;
        // owner comes from src, not from flow; in every overload here the flow argument is used
        // only for the cache lookup.
        freshFogWarNode.owner = src.owner;
        // bIsEnd is copied as well, so a src already marked ended yields a clone marked the same
        // way.
        freshFogWarNode.bIsEnd = src.bIsEnd;
        // The last store to template wins. If src.template is node A, the field holds A briefly
        // and then src, so the returned clone has template pointing at the node it was copied
        // from.
        freshFogWarNode.template = src;
        return freshFogWarNode;
    }

    /// <summary>
    /// Nothing is added to res, so ToArray gives a zero-length array. Callers get an array, never
    /// null, and a loop over it does no work.
    /// </summary>
    public static string[] FindRes(FreshFogWarNode src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Copies the move and target variable names, the two bUse...Radius fields, mDistance and
    /// mPosVarName ahead of the shared fields. If the flow hands back the same cached object on two
    /// calls, the second call overwrites the first; e.g. src.mDistance changed from 1 to 3 between
    /// calls leaves 3 on that object.
    /// </summary>
    public static SkillNode NodeClone(GetActorFrontPos src, SkillFlow flow)
    {
        GetActorFrontPos getActorFrontPos = flow.GetCacheNode(src) as GetActorFrontPos;
        if (getActorFrontPos == null)
        {
            getActorFrontPos = new GetActorFrontPos();
        }
        getActorFrontPos.mMoveVarName = src.mMoveVarName;
        getActorFrontPos.mTargetVarName = src.mTargetVarName;
        getActorFrontPos.bUseMoveActorRadius = src.bUseMoveActorRadius;
        getActorFrontPos.bUseTargetActorRadius = src.bUseTargetActorRadius;
        getActorFrontPos.mDistance = src.mDistance;
        getActorFrontPos.mPosVarName = src.mPosVarName;
        getActorFrontPos.mInput = src.mInput;
        getActorFrontPos.mOnOut = src.mOnOut;
        getActorFrontPos.iId = src.iId;
        getActorFrontPos.strNodeName = src.strNodeName;
        getActorFrontPos.defaultStep = src.defaultStep;
        getActorFrontPos.template = src.template;
        getActorFrontPos.localDomain = src.localDomain;
        getActorFrontPos.request = src.request;
        getActorFrontPos.hasFristFramTick = src.hasFristFramTick;
        getActorFrontPos.hasFristGraphic = src.hasFristGraphic;
        getActorFrontPos.owner = src.owner;
        getActorFrontPos.bIsEnd = src.bIsEnd;
        getActorFrontPos.template = src;
        return getActorFrontPos;
    }

    public static string[] FindRes(GetActorFrontPos src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Copies mVarPosName, mSrcPosName, iPhase, maxDisLen and posType with no range checks, so the
    /// clone holds exactly src's values at call time; e.g. maxDisLen 4.5 and iPhase 2 in src give
    /// 4.5 and 2 in the clone.
    /// </summary>
    public static SkillNode NodeClone(GetAroundPosNode src, SkillFlow flow)
    {
        GetAroundPosNode getAroundPosNode = flow.GetCacheNode(src) as GetAroundPosNode;
        if (getAroundPosNode == null)
        {
            getAroundPosNode = new GetAroundPosNode();
        }
        getAroundPosNode.mVarPosName = src.mVarPosName;
        getAroundPosNode.mSrcPosName = src.mSrcPosName;
        getAroundPosNode.iPhase = src.iPhase;
        getAroundPosNode.maxDisLen = src.maxDisLen;
        getAroundPosNode.posType = src.posType;
        getAroundPosNode.mInput = src.mInput;
        getAroundPosNode.mOnOut = src.mOnOut;
        getAroundPosNode.request = src.request;
        getAroundPosNode.iId = src.iId;
        getAroundPosNode.strNodeName = src.strNodeName;
        getAroundPosNode.defaultStep = src.defaultStep;
        getAroundPosNode.template = src.template;
        getAroundPosNode.localDomain = src.localDomain;
        getAroundPosNode.request = src.request;
        getAroundPosNode.hasFristFramTick = src.hasFristFramTick;
        getAroundPosNode.hasFristGraphic = src.hasFristGraphic;
        getAroundPosNode.owner = src.owner;
        getAroundPosNode.bIsEnd = src.bIsEnd;
        getAroundPosNode.template = src;
        return getAroundPosNode;
    }

    public static string[] FindRes(GetAroundPosNode src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Carries mActorName and mCallerVarName over. The result is typed as SkillNode, so code that
    /// needs these two fields must cast it back to GetCallerActor.
    /// </summary>
    public static SkillNode NodeClone(GetCallerActor src, SkillFlow flow)
    {
        GetCallerActor getCallerActor = flow.GetCacheNode(src) as GetCallerActor;
        if (getCallerActor == null)
        {
            getCallerActor = new GetCallerActor();
        }
        getCallerActor.mActorName = src.mActorName;
        getCallerActor.mCallerVarName = src.mCallerVarName;
        getCallerActor.mInput = src.mInput;
        getCallerActor.mOnOut = src.mOnOut;
        getCallerActor.iId = src.iId;
        getCallerActor.strNodeName = src.strNodeName;
        getCallerActor.defaultStep = src.defaultStep;
        getCallerActor.template = src.template;
        getCallerActor.localDomain = src.localDomain;
        getCallerActor.request = src.request;
        getCallerActor.hasFristFramTick = src.hasFristFramTick;
        getCallerActor.hasFristGraphic = src.hasFristGraphic;
        getCallerActor.owner = src.owner;
        getCallerActor.bIsEnd = src.bIsEnd;
        getCallerActor.template = src;
        return getCallerActor;
    }

    public static string[] FindRes(GetCallerActor src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// mMinDistance and mMaxDistance are copied independently, with no check that one is below the
    /// other. A src with 2 and 5 gives a clone with 2 and 5, and one with 5 and 2 gives 5 and 2
    /// unchanged.
    /// </summary>
    public static SkillNode NodeClone(GetNearPos src, SkillFlow flow)
    {
        GetNearPos getNearPos = flow.GetCacheNode(src) as GetNearPos;
        if (getNearPos == null)
        {
            getNearPos = new GetNearPos();
        }
        getNearPos.mVarName = src.mVarName;
        getNearPos.mOutPosVarName = src.mOutPosVarName;
        getNearPos.mMinDistance = src.mMinDistance;
        getNearPos.mMaxDistance = src.mMaxDistance;
        getNearPos.mInput = src.mInput;
        getNearPos.mOnOut = src.mOnOut;
        getNearPos.iId = src.iId;
        getNearPos.strNodeName = src.strNodeName;
        getNearPos.defaultStep = src.defaultStep;
        getNearPos.template = src.template;
        getNearPos.localDomain = src.localDomain;
        getNearPos.request = src.request;
        getNearPos.hasFristFramTick = src.hasFristFramTick;
        getNearPos.hasFristGraphic = src.hasFristGraphic;
        getNearPos.owner = src.owner;
        getNearPos.bIsEnd = src.bIsEnd;
        getNearPos.template = src;
        return getNearPos;
    }

    public static string[] FindRes(GetNearPos src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// This type keeps its entry and exit values in fields named input and output rather than
    /// mInput and mOnOut, so its copy list cannot be taken as is from neighbouring overloads.
    /// mStartPoint, mDir, mOffset and mOutPoint are carried over without change.
    /// </summary>
    public static SkillNode NodeClone(GetPositionForDirAndPoint src, SkillFlow flow)
    {
        // When a cached GetPositionForDirAndPoint comes back, its earlier mOutPoint value is
        // overwritten with src's, so nothing from its previous use survives in that field.
        GetPositionForDirAndPoint getPositionForDirAndPoint = flow.GetCacheNode(src) as GetPositionForDirAndPoint;
        if (getPositionForDirAndPoint == null)
        {
            getPositionForDirAndPoint = new GetPositionForDirAndPoint();
        }
        getPositionForDirAndPoint.mStartPoint = src.mStartPoint;
        getPositionForDirAndPoint.mDir = src.mDir;
        getPositionForDirAndPoint.mOffset = src.mOffset;
        getPositionForDirAndPoint.mOutPoint = src.mOutPoint;
        getPositionForDirAndPoint.input = src.input;
        getPositionForDirAndPoint.output = src.output;
        getPositionForDirAndPoint.iId = src.iId;
        getPositionForDirAndPoint.strNodeName = src.strNodeName;
        getPositionForDirAndPoint.defaultStep = src.defaultStep;
        getPositionForDirAndPoint.template = src.template;
        getPositionForDirAndPoint.localDomain = src.localDomain;
        getPositionForDirAndPoint.request = src.request;
        getPositionForDirAndPoint.hasFristFramTick = src.hasFristFramTick;
        getPositionForDirAndPoint.hasFristGraphic = src.hasFristGraphic;
        getPositionForDirAndPoint.owner = src.owner;
        getPositionForDirAndPoint.bIsEnd = src.bIsEnd;
        getPositionForDirAndPoint.template = src;
        return getPositionForDirAndPoint;
    }

    public static string[] FindRes(GetPositionForDirAndPoint src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Copies target, deltaDist and posName, the frontOfHit, backOfHit and rotToHit fields, and
    /// input, onStart and setSucc. Nothing is checked, so a zero or negative deltaDist in src
    /// reaches the clone unchanged.
    /// </summary>
    public static SkillNode NodeClone(GetPositionRoleToward src, SkillFlow flow)
    {
        GetPositionRoleToward getPositionRoleToward = flow.GetCacheNode(src) as GetPositionRoleToward;
        if (getPositionRoleToward == null)
        {
            getPositionRoleToward = new GetPositionRoleToward();
        }
        getPositionRoleToward.target = src.target;
        getPositionRoleToward.deltaDist = src.deltaDist;
        getPositionRoleToward.posName = src.posName;
        getPositionRoleToward.frontOfHit = src.frontOfHit;
        getPositionRoleToward.backOfHit = src.backOfHit;
        getPositionRoleToward.rotToHit = src.rotToHit;
        getPositionRoleToward.input = src.input;
        getPositionRoleToward.onStart = src.onStart;
        getPositionRoleToward.setSucc = src.setSucc;
        getPositionRoleToward.iId = src.iId;
        getPositionRoleToward.strNodeName = src.strNodeName;
        getPositionRoleToward.defaultStep = src.defaultStep;
        getPositionRoleToward.template = src.template;
        getPositionRoleToward.localDomain = src.localDomain;
        getPositionRoleToward.request = src.request;
        getPositionRoleToward.hasFristFramTick = src.hasFristFramTick;
        getPositionRoleToward.hasFristGraphic = src.hasFristGraphic;
        getPositionRoleToward.owner = src.owner;
        getPositionRoleToward.bIsEnd = src.bIsEnd;
        getPositionRoleToward.template = src;
        return getPositionRoleToward;
    }

    public static string[] FindRes(GetPositionRoleToward src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// The node-specific values here are player, target and backDist, together with input, onStart
    /// and backSucc; they are assigned before the shared fields.
    /// </summary>
    public static SkillNode NodeClone(GoToBack src, SkillFlow flow)
    {
        GoToBack goToBack = flow.GetCacheNode(src) as GoToBack;
        if (goToBack == null)
        {
            goToBack = new GoToBack();
        }
        goToBack.player = src.player;
        goToBack.target = src.target;
        goToBack.backDist = src.backDist;
        goToBack.input = src.input;
        goToBack.onStart = src.onStart;
        goToBack.backSucc = src.backSucc;
        goToBack.iId = src.iId;
        goToBack.strNodeName = src.strNodeName;
        goToBack.defaultStep = src.defaultStep;
        goToBack.template = src.template;
        goToBack.localDomain = src.localDomain;
        goToBack.request = src.request;
        goToBack.hasFristFramTick = src.hasFristFramTick;
        goToBack.hasFristGraphic = src.hasFristGraphic;
        goToBack.owner = src.owner;
        goToBack.bIsEnd = src.bIsEnd;
        goToBack.template = src;
        return goToBack;
    }

    public static string[] FindRes(GoToBack src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Assigns exactly the same field names as the GoToBack overload, backDist and backSucc
    /// included; the two differ only in the class they look up, construct and return.
    /// </summary>
    public static SkillNode NodeClone(GoToFront src, SkillFlow flow)
    {
        GoToFront goToFront = flow.GetCacheNode(src) as GoToFront;
        if (goToFront == null)
        {
            goToFront = new GoToFront();
        }
        goToFront.player = src.player;
        goToFront.target = src.target;
        goToFront.backDist = src.backDist;
        goToFront.input = src.input;
        goToFront.onStart = src.onStart;
        goToFront.backSucc = src.backSucc;
        goToFront.iId = src.iId;
        goToFront.strNodeName = src.strNodeName;
        goToFront.defaultStep = src.defaultStep;
        goToFront.template = src.template;
        goToFront.localDomain = src.localDomain;
        goToFront.request = src.request;
        goToFront.hasFristFramTick = src.hasFristFramTick;
        goToFront.hasFristGraphic = src.hasFristGraphic;
        goToFront.owner = src.owner;
        goToFront.bIsEnd = src.bIsEnd;
        goToFront.template = src;
        return goToFront;
    }

    public static string[] FindRes(GoToFront src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Carries mObjectName, mPrefabName and mIsShow, then mInput, mOnStart and mOutput. A cached
    /// GuideAddArrow keeps any field not named here from its earlier use.
    /// </summary>
    public static SkillNode NodeClone(GuideAddArrow src, SkillFlow flow)
    {
        GuideAddArrow guideAddArrow = flow.GetCacheNode(src) as GuideAddArrow;
        if (guideAddArrow == null)
        {
            guideAddArrow = new GuideAddArrow();
        }
        guideAddArrow.mObjectName = src.mObjectName;
        guideAddArrow.mPrefabName = src.mPrefabName;
        guideAddArrow.mIsShow = src.mIsShow;
        guideAddArrow.mInput = src.mInput;
        guideAddArrow.mOnStart = src.mOnStart;
        guideAddArrow.mOutput = src.mOutput;
        guideAddArrow.iId = src.iId;
        guideAddArrow.strNodeName = src.strNodeName;
        guideAddArrow.defaultStep = src.defaultStep;
        guideAddArrow.template = src.template;
        guideAddArrow.localDomain = src.localDomain;
        guideAddArrow.request = src.request;
        guideAddArrow.hasFristFramTick = src.hasFristFramTick;
        guideAddArrow.hasFristGraphic = src.hasFristGraphic;
        guideAddArrow.owner = src.owner;
        guideAddArrow.bIsEnd = src.bIsEnd;
        guideAddArrow.template = src;
        return guideAddArrow;
    }

    public static string[] FindRes(GuideAddArrow src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Position comes across as three values, mPosX, mPosY and mPosZ, scale as mScaleX and mScaleY,
    /// and rotation as mRotateY alone. For example, src at (1, 0, -3) with mRotateY 90 gives a
    /// clone at (1, 0, -3) with 90. The name, prefab and active flag follow.
    /// </summary>
    public static SkillNode NodeClone(GuideAddNavMeshObstacle src, SkillFlow flow)
    {
        GuideAddNavMeshObstacle guideAddNavMeshObstacle = flow.GetCacheNode(src) as GuideAddNavMeshObstacle;
        if (guideAddNavMeshObstacle == null)
        {
            guideAddNavMeshObstacle = new GuideAddNavMeshObstacle();
        }
        guideAddNavMeshObstacle.mPosX = src.mPosX;
        guideAddNavMeshObstacle.mPosY = src.mPosY;
        guideAddNavMeshObstacle.mPosZ = src.mPosZ;
        guideAddNavMeshObstacle.mScaleX = src.mScaleX;
        guideAddNavMeshObstacle.mScaleY = src.mScaleY;
        guideAddNavMeshObstacle.mRotateY = src.mRotateY;
        guideAddNavMeshObstacle.mName = src.mName;
        guideAddNavMeshObstacle.mPrefab = src.mPrefab;
        guideAddNavMeshObstacle.mIsActive = src.mIsActive;
        guideAddNavMeshObstacle.mInput = src.mInput;
        guideAddNavMeshObstacle.mOutput = src.mOutput;
        guideAddNavMeshObstacle.iId = src.iId;
        guideAddNavMeshObstacle.strNodeName = src.strNodeName;
        guideAddNavMeshObstacle.defaultStep = src.defaultStep;
        guideAddNavMeshObstacle.template = src.template;
        guideAddNavMeshObstacle.localDomain = src.localDomain;
        guideAddNavMeshObstacle.request = src.request;
        guideAddNavMeshObstacle.hasFristFramTick = src.hasFristFramTick;
        guideAddNavMeshObstacle.hasFristGraphic = src.hasFristGraphic;
        guideAddNavMeshObstacle.owner = src.owner;
        guideAddNavMeshObstacle.bIsEnd = src.bIsEnd;
        guideAddNavMeshObstacle.template = src;
        return guideAddNavMeshObstacle;
    }

    /// <summary>
    /// src is never read, so the result is the same empty array for any input, and a null src does
    /// not throw here.
    /// </summary>
    public static string[] FindRes(GuideAddNavMeshObstacle src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Only mAttackerName, mInput, mOnStart and mOutput are specific to this node; everything else
    /// is the shared set.
    /// </summary>
    public static SkillNode NodeClone(GuideFilterActorAttack src, SkillFlow flow)
    {
        GuideFilterActorAttack guideFilterActorAttack = flow.GetCacheNode(src) as GuideFilterActorAttack;
        if (guideFilterActorAttack == null)
        {
            guideFilterActorAttack = new GuideFilterActorAttack();
        }
        guideFilterActorAttack.mAttackerName = src.mAttackerName;
        guideFilterActorAttack.mInput = src.mInput;
        guideFilterActorAttack.mOnStart = src.mOnStart;
        guideFilterActorAttack.mOutput = src.mOutput;
        guideFilterActorAttack.iId = src.iId;
        guideFilterActorAttack.strNodeName = src.strNodeName;
        guideFilterActorAttack.defaultStep = src.defaultStep;
        guideFilterActorAttack.template = src.template;
        guideFilterActorAttack.localDomain = src.localDomain;
        guideFilterActorAttack.request = src.request;
        guideFilterActorAttack.hasFristFramTick = src.hasFristFramTick;
        guideFilterActorAttack.hasFristGraphic = src.hasFristGraphic;
        guideFilterActorAttack.owner = src.owner;
        guideFilterActorAttack.bIsEnd = src.bIsEnd;
        guideFilterActorAttack.template = src;
        return guideFilterActorAttack;
    }

    public static string[] FindRes(GuideFilterActorAttack src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// mFar is copied with no range check, so whatever src holds, 0 or a negative value included,
    /// is what the clone gets.
    /// </summary>
    public static SkillNode NodeClone(GuideFogHideNode src, SkillFlow flow)
    {
        GuideFogHideNode guideFogHideNode = flow.GetCacheNode(src) as GuideFogHideNode;
        if (guideFogHideNode == null)
        {
            guideFogHideNode = new GuideFogHideNode();
        }
        guideFogHideNode.mFar = src.mFar;
        guideFogHideNode.mInput = src.mInput;
        guideFogHideNode.mOnStart = src.mOnStart;
        guideFogHideNode.mOnOut = src.mOnOut;
        guideFogHideNode.iId = src.iId;
        guideFogHideNode.strNodeName = src.strNodeName;
        guideFogHideNode.defaultStep = src.defaultStep;
        guideFogHideNode.template = src.template;
        guideFogHideNode.localDomain = src.localDomain;
        guideFogHideNode.request = src.request;
        guideFogHideNode.hasFristFramTick = src.hasFristFramTick;
        guideFogHideNode.hasFristGraphic = src.hasFristGraphic;
        guideFogHideNode.owner = src.owner;
        guideFogHideNode.bIsEnd = src.bIsEnd;
        guideFogHideNode.template = src;
        return guideFogHideNode;
    }

    public static string[] FindRes(GuideFogHideNode src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// There are no settings of its own beyond mInput, mOnStart and mOutput; after these and the
    /// shared fields, nothing else on the node is assigned.
    /// </summary>
    public static SkillNode NodeClone(GuideInterruptSpell src, SkillFlow flow)
    {
        GuideInterruptSpell guideInterruptSpell = flow.GetCacheNode(src) as GuideInterruptSpell;
        if (guideInterruptSpell == null)
        {
            guideInterruptSpell = new GuideInterruptSpell();
        }
        guideInterruptSpell.mInput = src.mInput;
        guideInterruptSpell.mOnStart = src.mOnStart;
        guideInterruptSpell.mOutput = src.mOutput;
        guideInterruptSpell.iId = src.iId;
        guideInterruptSpell.strNodeName = src.strNodeName;
        guideInterruptSpell.defaultStep = src.defaultStep;
        guideInterruptSpell.template = src.template;
        guideInterruptSpell.localDomain = src.localDomain;
        guideInterruptSpell.request = src.request;
        guideInterruptSpell.hasFristFramTick = src.hasFristFramTick;
        guideInterruptSpell.hasFristGraphic = src.hasFristGraphic;
        guideInterruptSpell.owner = src.owner;
        guideInterruptSpell.bIsEnd = src.bIsEnd;
        guideInterruptSpell.template = src;
        return guideInterruptSpell;
    }

    public static string[] FindRes(GuideInterruptSpell src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// mIsLeaveBattle and mIsJoinBattle are copied independently, with no check that they agree.
    /// Both mOnOut1 and mOnOut2 are carried, so each out field of src is present on the clone.
    /// </summary>
    public static SkillNode NodeClone(GuideIsActorInBattle src, SkillFlow flow)
    {
        GuideIsActorInBattle guideIsActorInBattle = flow.GetCacheNode(src) as GuideIsActorInBattle;
        if (guideIsActorInBattle == null)
        {
            guideIsActorInBattle = new GuideIsActorInBattle();
        }
        guideIsActorInBattle.mActorName = src.mActorName;
        guideIsActorInBattle.mIsLeaveBattle = src.mIsLeaveBattle;
        guideIsActorInBattle.mIsJoinBattle = src.mIsJoinBattle;
        guideIsActorInBattle.mInput = src.mInput;
        guideIsActorInBattle.mOnStart = src.mOnStart;
        guideIsActorInBattle.mOnOut1 = src.mOnOut1;
        guideIsActorInBattle.mOnOut2 = src.mOnOut2;
        guideIsActorInBattle.iId = src.iId;
        guideIsActorInBattle.strNodeName = src.strNodeName;
        guideIsActorInBattle.defaultStep = src.defaultStep;
        guideIsActorInBattle.template = src.template;
        guideIsActorInBattle.localDomain = src.localDomain;
        guideIsActorInBattle.request = src.request;
        guideIsActorInBattle.hasFristFramTick = src.hasFristFramTick;
        guideIsActorInBattle.hasFristGraphic = src.hasFristGraphic;
        guideIsActorInBattle.owner = src.owner;
        guideIsActorInBattle.bIsEnd = src.bIsEnd;
        guideIsActorInBattle.template = src;
        return guideIsActorInBattle;
    }

    public static string[] FindRes(GuideIsActorInBattle src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// mDelayTime and mRefreshInterval are copied as is, with no check against zero. mResId and
    /// mResIdList are both carried; the list field is a single store, so if it holds a list object,
    /// src and the clone share that same object.
    /// </summary>
    public static SkillNode NodeClone(GuideModifyGroupTime src, SkillFlow flow)
    {
        GuideModifyGroupTime guideModifyGroupTime = flow.GetCacheNode(src) as GuideModifyGroupTime;
        if (guideModifyGroupTime == null)
        {
            guideModifyGroupTime = new GuideModifyGroupTime();
        }
        guideModifyGroupTime.mObjType = src.mObjType;
        guideModifyGroupTime.mDelayTime = src.mDelayTime;
        guideModifyGroupTime.mRefreshInterval = src.mRefreshInterval;
        guideModifyGroupTime.mResId = src.mResId;
        guideModifyGroupTime.mResIdList = src.mResIdList;
        guideModifyGroupTime.mInput = src.mInput;
        guideModifyGroupTime.mOutput = src.mOutput;
        guideModifyGroupTime.iId = src.iId;
        guideModifyGroupTime.strNodeName = src.strNodeName;
        guideModifyGroupTime.defaultStep = src.defaultStep;
        guideModifyGroupTime.template = src.template;
        guideModifyGroupTime.localDomain = src.localDomain;
        guideModifyGroupTime.request = src.request;
        guideModifyGroupTime.hasFristFramTick = src.hasFristFramTick;
        guideModifyGroupTime.hasFristGraphic = src.hasFristGraphic;
        guideModifyGroupTime.owner = src.owner;
        guideModifyGroupTime.bIsEnd = src.bIsEnd;
        guideModifyGroupTime.template = src;
        return guideModifyGroupTime;
    }

    public static string[] FindRes(GuideModifyGroupTime src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Besides the shared fields, only mInput and mOutput are assigned.
    /// </summary>
    public static SkillNode NodeClone(GuidePVCBattleCreate src, SkillFlow flow)
    {
        GuidePVCBattleCreate guidePVCBattleCreate = flow.GetCacheNode(src) as GuidePVCBattleCreate;
        if (guidePVCBattleCreate == null)
        {
            guidePVCBattleCreate = new GuidePVCBattleCreate();
        }
        guidePVCBattleCreate.mInput = src.mInput;
        guidePVCBattleCreate.mOutput = src.mOutput;
        guidePVCBattleCreate.iId = src.iId;
        guidePVCBattleCreate.strNodeName = src.strNodeName;
        guidePVCBattleCreate.defaultStep = src.defaultStep;
        guidePVCBattleCreate.template = src.template;
        guidePVCBattleCreate.localDomain = src.localDomain;
        guidePVCBattleCreate.request = src.request;
        guidePVCBattleCreate.hasFristFramTick = src.hasFristFramTick;
        guidePVCBattleCreate.hasFristGraphic = src.hasFristGraphic;
        guidePVCBattleCreate.owner = src.owner;
        guidePVCBattleCreate.bIsEnd = src.bIsEnd;
        guidePVCBattleCreate.template = src;
        return guidePVCBattleCreate;
    }

    public static string[] FindRes(GuidePVCBattleCreate src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Only input and onStart are node-specific; no output field is assigned for this type.
    /// </summary>
    public static SkillNode NodeClone(GuideTargetEffect src, SkillFlow flow)
    {
        GuideTargetEffect guideTargetEffect = flow.GetCacheNode(src) as GuideTargetEffect;
        if (guideTargetEffect == null)
        {
            guideTargetEffect = new GuideTargetEffect();
        }
        guideTargetEffect.input = src.input;
        guideTargetEffect.onStart = src.onStart;
        guideTargetEffect.iId = src.iId;
        guideTargetEffect.strNodeName = src.strNodeName;
        guideTargetEffect.defaultStep = src.defaultStep;
        guideTargetEffect.template = src.template;
        guideTargetEffect.localDomain = src.localDomain;
        guideTargetEffect.request = src.request;
        guideTargetEffect.hasFristFramTick = src.hasFristFramTick;
        guideTargetEffect.hasFristGraphic = src.hasFristGraphic;
        guideTargetEffect.owner = src.owner;
        guideTargetEffect.bIsEnd = src.bIsEnd;
        guideTargetEffect.template = src;
        return guideTargetEffect;
    }

    public static string[] FindRes(GuideTargetEffect src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// The longest copy list in the set. It covers the two variable names, mCloneRadius, mPhase,
    /// the two wait times, and mInput with six out fields from mOnOut to mFailedOnOut. The values
    /// that follow are copied too, so a reused instance takes every one of them from src.
    /// </summary>
    public static SkillNode NodeClone(HeroClone src, SkillFlow flow)
    {
        HeroClone heroClone = flow.GetCacheNode(src) as HeroClone;
        if (heroClone == null)
        {
            heroClone = new HeroClone();
        }
        heroClone.mVarActorName = src.mVarActorName;
        heroClone.mVarPosName = src.mVarPosName;
        heroClone.mCloneRadius = src.mCloneRadius;
        heroClone.mPhase = src.mPhase;
        heroClone.mVarWaitTime = src.mVarWaitTime;
        heroClone.mVarNetWaitTime = src.mVarNetWaitTime;
        heroClone.mInput = src.mInput;
        heroClone.mOnOut = src.mOnOut;
        heroClone.mDisappearOnOut = src.mDisappearOnOut;
        heroClone.mBeforeSendOut = src.mBeforeSendOut;
        heroClone.mAfterSendOut = src.mAfterSendOut;
        heroClone.mAppearOnOut = src.mAppearOnOut;
        heroClone.mFailedOnOut = src.mFailedOnOut;
        // mState and mActor are copied from src like the configured values, so whatever src holds
        // in them at call time, not a reset value, is what the clone starts with.
        heroClone.mState = src.mState;
        heroClone.mActor = src.mActor;
        heroClone.mPostion = src.mPostion;
        heroClone.mMosterId = src.mMosterId;
        heroClone.mLiveTime = src.mLiveTime;
        heroClone.mCloneNum = src.mCloneNum;
        // The two damage rates are copied without a range check; e.g. src with mAttackDmgRate 0.5
        // and mCloneNum 2 yields a clone with 0.5 and 2.
        heroClone.mAttackDmgRate = src.mAttackDmgRate;
        heroClone.mBehitDmgRate = src.mBehitDmgRate;
        heroClone.mCloneCalc = src.mCloneCalc;
        heroClone.iId = src.iId;
        heroClone.strNodeName = src.strNodeName;
        heroClone.defaultStep = src.defaultStep;
        heroClone.template = src.template;
        heroClone.localDomain = src.localDomain;
        heroClone.request = src.request;
        heroClone.hasFristFramTick = src.hasFristFramTick;
        heroClone.hasFristGraphic = src.hasFristGraphic;
        heroClone.owner = src.owner;
        heroClone.bIsEnd = src.bIsEnd;
        heroClone.template = src;
        return heroClone;
    }

    public static string[] FindRes(HeroClone src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// mIsSpeedMove, mIsUserAttriSpeed, mSpeed and movingTimeLen are all copied side by side, and
    /// none is derived from another here, so the clone holds the same combination src does.
    /// mWaitEndTime, mMaxWaitNetTime and isJudgeObstruct come across the same way.
    /// </summary>
    public static SkillNode NodeClone(HeroTimeMove src, SkillFlow flow)
    {
        HeroTimeMove heroTimeMove = flow.GetCacheNode(src) as HeroTimeMove;
        if (heroTimeMove == null)
        {
            heroTimeMove = new HeroTimeMove();
        }
        heroTimeMove.mActorName = src.mActorName;
        heroTimeMove.posToVar = src.posToVar;
        heroTimeMove.mEndPostionVar = src.mEndPostionVar;
        heroTimeMove.targetLogic = src.targetLogic;
        heroTimeMove.targetGraphic = src.targetGraphic;
        heroTimeMove.isJudgeObstruct = src.isJudgeObstruct;
        heroTimeMove.mWaitEndTime = src.mWaitEndTime;
        heroTimeMove.mMaxWaitNetTime = src.mMaxWaitNetTime;
        heroTimeMove.movingTimeLen = src.movingTimeLen;
        heroTimeMove.mIsSpeedMove = src.mIsSpeedMove;
        heroTimeMove.mIsUserAttriSpeed = src.mIsUserAttriSpeed;
        heroTimeMove.mSpeed = src.mSpeed;
        heroTimeMove.input = src.input;
        heroTimeMove.mStartFlyOut = src.mStartFlyOut;
        heroTimeMove.output = src.output;
        heroTimeMove.iId = src.iId;
        heroTimeMove.strNodeName = src.strNodeName;
        heroTimeMove.defaultStep = src.defaultStep;
        heroTimeMove.template = src.template;
        heroTimeMove.localDomain = src.localDomain;
        heroTimeMove.request = src.request;
        heroTimeMove.hasFristFramTick = src.hasFristFramTick;
        heroTimeMove.hasFristGraphic = src.hasFristGraphic;
        heroTimeMove.owner = src.owner;
        heroTimeMove.bIsEnd = src.bIsEnd;
        heroTimeMove.template = src;
        return heroTimeMove;
    }

    public static string[] FindRes(HeroTimeMove src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// bHide and mActorName, then mInput, mOnStart and mOnOut, are assigned before the shared
    /// fields.
    /// </summary>
    public static SkillNode NodeClone(HideBloodProgress src, SkillFlow flow)
    {
        HideBloodProgress hideBloodProgress = flow.GetCacheNode(src) as HideBloodProgress;
        if (hideBloodProgress == null)
        {
            hideBloodProgress = new HideBloodProgress();
        }
        hideBloodProgress.bHide = src.bHide;
        hideBloodProgress.mActorName = src.mActorName;
        hideBloodProgress.mInput = src.mInput;
        hideBloodProgress.mOnStart = src.mOnStart;
        hideBloodProgress.mOnOut = src.mOnOut;
        hideBloodProgress.iId = src.iId;
        hideBloodProgress.strNodeName = src.strNodeName;
        hideBloodProgress.defaultStep = src.defaultStep;
        hideBloodProgress.template = src.template;
        hideBloodProgress.localDomain = src.localDomain;
        hideBloodProgress.request = src.request;
        hideBloodProgress.hasFristFramTick = src.hasFristFramTick;
        hideBloodProgress.hasFristGraphic = src.hasFristGraphic;
        hideBloodProgress.owner = src.owner;
        hideBloodProgress.bIsEnd = src.bIsEnd;
        hideBloodProgress.template = src;
        return hideBloodProgress;
    }

    public static string[] FindRes(HideBloodProgress src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Copies timeLen and targetName with input, output and outOnStart. timeLen is not checked, so
    /// a zero value passes to the clone unchanged.
    /// </summary>
    public static SkillNode NodeClone(HideModel src, SkillFlow flow)
    {
        HideModel hideModel = flow.GetCacheNode(src) as HideModel;
        if (hideModel == null)
        {
            hideModel = new HideModel();
        }
        hideModel.timeLen = src.timeLen;
        hideModel.targetName = src.targetName;
        hideModel.input = src.input;
        hideModel.output = src.output;
        hideModel.outOnStart = src.outOnStart;
        hideModel.iId = src.iId;
        hideModel.strNodeName = src.strNodeName;
        hideModel.defaultStep = src.defaultStep;
        hideModel.template = src.template;
        hideModel.localDomain = src.localDomain;
        hideModel.request = src.request;
        hideModel.hasFristFramTick = src.hasFristFramTick;
        hideModel.hasFristGraphic = src.hasFristGraphic;
        hideModel.owner = src.owner;
        hideModel.bIsEnd = src.bIsEnd;
        hideModel.template = src;
        return hideModel;
    }

    public static string[] FindRes(HideModel src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// Besides hide and targetName, three identifiers are copied, mActorId, mTeamId and
    /// mActorListId, each without a check, along with input, output and outOnStart.
    /// </summary>
    public static SkillNode NodeClone(HideModelRealTime src, SkillFlow flow)
    {
        HideModelRealTime hideModelRealTime = flow.GetCacheNode(src) as HideModelRealTime;
        if (hideModelRealTime == null)
        {
            hideModelRealTime = new HideModelRealTime();
        }
        hideModelRealTime.hide = src.hide;
        hideModelRealTime.targetName = src.targetName;
        hideModelRealTime.mActorId = src.mActorId;
        hideModelRealTime.mTeamId = src.mTeamId;
        hideModelRealTime.mActorListId = src.mActorListId;
        hideModelRealTime.input = src.input;
        hideModelRealTime.output = src.output;
        hideModelRealTime.outOnStart = src.outOnStart;
        hideModelRealTime.iId = src.iId;
        hideModelRealTime.strNodeName = src.strNodeName;
        hideModelRealTime.defaultStep = src.defaultStep;
        hideModelRealTime.template = src.template;
        hideModelRealTime.localDomain = src.localDomain;
        hideModelRealTime.request = src.request;
        hideModelRealTime.hasFristFramTick = src.hasFristFramTick;
        hideModelRealTime.hasFristGraphic = src.hasFristGraphic;
        hideModelRealTime.owner = src.owner;
        hideModelRealTime.bIsEnd = src.bIsEnd;
        hideModelRealTime.template = src;
        return hideModelRealTime;
    }

    public static string[] FindRes(HideModelRealTime src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }

    /// <summary>
    /// hide and targetName come across with input, output and onStart; unlike the HideModelRealTime
    /// overload, no actor, team or list identifiers are assigned.
    /// </summary>
    public static SkillNode NodeClone(HideModelShadow src, SkillFlow flow)
    {
        HideModelShadow hideModelShadow = flow.GetCacheNode(src) as HideModelShadow;
        if (hideModelShadow == null)
        {
            hideModelShadow = new HideModelShadow();
        }
        hideModelShadow.hide = src.hide;
        hideModelShadow.targetName = src.targetName;
        hideModelShadow.input = src.input;
        hideModelShadow.output = src.output;
        hideModelShadow.onStart = src.onStart;
        hideModelShadow.iId = src.iId;
        hideModelShadow.strNodeName = src.strNodeName;
        hideModelShadow.defaultStep = src.defaultStep;
        hideModelShadow.template = src.template;
        hideModelShadow.localDomain = src.localDomain;
        hideModelShadow.request = src.request;
        hideModelShadow.hasFristFramTick = src.hasFristFramTick;
        hideModelShadow.hasFristGraphic = src.hasFristGraphic;
        hideModelShadow.owner = src.owner;
        hideModelShadow.bIsEnd = src.bIsEnd;
        hideModelShadow.template = src;
        return hideModelShadow;
    }

    /// <summary>
    /// Each call builds its own list and array, so nothing is cached between calls and the returned
    /// array never grows.
    /// </summary>
    public static string[] FindRes(HideModelShadow src)
    {
        List<string> res = new List<string>();
        return res.ToArray();
    }
}
