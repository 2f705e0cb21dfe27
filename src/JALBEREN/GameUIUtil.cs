/*
 * Static checks that compare actors, role IDs and team types against the local player's state held
 * in CoreEntry.gameContext. The actor check falls back to comparing actor IDs when no
 * owner-controlled actor exists; the other checks compare directly against the stored team type
 * and player ID.
 */
using UnityEngine;
using Moba;
using ZennoNo;

namespace JALBEREN
{
    public class GameUIUtil
    {
        public static bool isPlayer(ActorInfo actor)
        {
            if (null != actor && null != actor.battleActor)
            {
                // When no owner-controlled actor is found, ownership is decided by matching the
                // actor's ID against the owner object ID in the game context; otherwise
                // BattleUitls decides.
                BattleActor owner = BattleUitls.GetOwnerControlledActor();
                if (null == owner)
                {
                    if(CoreEntry.gameContext.OwnerPlayerObjID == actor.battleActor.ActorId)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return BattleUitls.isPlayer(actor.battleActor);
                }
            }
            else
            {
                return false;
            }
        }

        public static bool isSelfPlayer(int roleID, BattleTeamType battleTeamType)
        {
            // Both the role ID and the team type must match, so an equal role ID on the other team
            // yields false.
            if (roleID == CoreEntry.gameContext.MobaPlayerID && battleTeamType == CoreEntry.gameContext.battleTeamType)
            {
                return true;
            }
            return false;
        }

        public static bool isMyTeam(BattleTeamType battleTeamType)
        {
            return (battleTeamType == CoreEntry.gameContext.battleTeamType);
        }

        public static bool isMyTeam(ActorInfo actor)
        {
            // An actor with no battle actor or no team counts as not on the local team.
            if (null != actor.battleActor && null != actor.battleActor.Team)
            {
                return actor.battleActor.Team.m_TeamType == CoreEntry.gameContext.battleTeamType;
            }
            else
            {
                return false;
            }
        }

        public static bool isMyTeamType(BattleTeamType teamType)
        {
            return teamType == CoreEntry.gameContext.battleTeamType;
        }

        public static bool isDogface(int actorType)
        {
            // True only for the two assistant actor types, one per side; any other actor type
            // value gives false.
            if (actorType == (int)ActorType.BlueSideAssistant
             || actorType == (int)ActorType.RedSideAssistant)
            {
                return true;
            }
            return false;
        }
    }
}
