/*
 * Declares the skill system's enumerations: node and flow states, request kinds and stages, skill
 * and variable types, target modes and task stages. Every enum here starts at 0 and runs without
 * gaps, so a zeroed field holds its first member.
 */
namespace Moba.Skill
{
    /// <summary>
    /// Non is 0 and Zero is 1, so each named stage sits one above its number: First is 2 and Third
    /// is 4, unlike TaskState, where First is 1.
    /// </summary>
    public enum CheckState
    {
        Non = 0,
        Zero = 1,
        First = 2,
        Second = 3,
        Third = 4,
    }

    public enum ConnectionType
    {
        Logic = 0,
        Graphic = 1,
    }

    public enum ExportTypeOption
    {
        Default = 0,
        Var = 1,
    }

    /// <summary>
    /// NodeState and SkillFlowState both give Running 0 and Finished 1 but are separate types, and
    /// only NodeState has Dead.
    /// </summary>
    public enum NodeState
    {
        Running = 0,
        Finished = 1,
        Dead = 2,
    }

    public enum NodeType
    {
        LogicAndGraphic = 0,
        GraphicOnly = 1,
    }

    /// <summary>
    /// Stages ascend from 0 to 4 in listed order, so comparing a value &lt; End tells whether a
    /// request has not yet ended.
    /// </summary>
    public enum RequestState
    {
        Init = 0,
        Waiting = 1,
        Executing = 2,
        Finishing = 3,
        End = 4,
    }

    public enum RequestType
    {
        TransferReq = 0,
        HurtReq = 1,
        BreakReq = 2,
        SkillMoveReq = 3,
        SkillMoveEndReq = 4,
        SkillFlashReq = 5,
        SkillWithPos = 6,
        SkillHeroCloneReq = 7,
        SkillCopyActorReq = 8,
        SkillRandomPos = 9,
        SkillWinderTie = 10,
        ClientSync = 11,
        AddBuffEx = 12,
        BatchHit = 13,
    }

    public enum SkillFindTarget
    {
        FindBattleActor = 0,
        FindPosition = 1,
    }

    public enum SkillFlowState
    {
        Running = 0,
        Finished = 1,
    }

    public enum SkillType
    {
        Common = 0,
        Passive = 1,
        Talent = 2,
        Hide = 3,
        Props = 4,
    }

    public enum SkillVarType
    {
        Int = 0,
        Actor = 1,
        ActorGroup = 2,
        SkillObject = 3,
        SkillObjectGroup = 4,
        Transform = 5,
        UnityObject = 6,
        LogicObject = 7,
        UnityPosInfo = 8,
        ArrowActor = 9,
    }

    public enum TaskShowState
    {
        Blue = 0,
        Green = 1,
    }

    public enum TaskState
    {
        Non = 0,
        First = 1,
        Second = 2,
        Third = 3,
        Base = 4,
    }
}
