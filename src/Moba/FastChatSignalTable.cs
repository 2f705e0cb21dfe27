/*
 * Looks up the BattleSignalDesc row for a signal id and returns one of its database strings: the
 * sprite name, the description or the audio path. Each query returns null when the id has no row,
 * and FastChatBubble passes that null straight to the icon's sprite name.
 */
using JALBEREN;
using MobaResDBMeta;

namespace Moba
{
    public class FastChatSignalTable
    {
        public static string QuerySignalSpriteName(int id)
        {
            MobaResDBMeta.BattleSignalDesc bsdMsg = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BattleSignalDesc>(id);
            if (bsdMsg != null)
            {
                return GameDataMgr.GetDBString(bsdMsg.szPicPath, false);
            }
            return null;
        }

        public static string QuerySignalString(int id)
        {
            MobaResDBMeta.BattleSignalDesc bsdMsg = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BattleSignalDesc>(id);
            if (bsdMsg != null)
            {
                return GameDataMgr.GetDBString(bsdMsg.szSignalDesc, false);
            }
            return null;
        }

        public static string QuerySignalSoundPath(int id)
        {
            MobaResDBMeta.BattleSignalDesc bsdMsg = CoreEntry.dataMgr.GetGameData<MobaResDBMeta.BattleSignalDesc>(id);
            if (bsdMsg != null)
            {
                return GameDataMgr.GetDBString(bsdMsg.szAudioPath, false);
            }
            return null;
        }
    }
}
