/*
 * Holds shared UI constants: tip and mode ids, hero type codes, loading texture paths, hex colour
 * strings, rank and role limits, and daily active-task award thresholds. Two pairs of static
 * dictionaries are filled by the private constructor, which runs once when the static s_instance
 * field is set. The guide dictionaries map a guide type to its first loading texture, and a
 * texture to the one after it. The award dictionaries translate between an award threshold and its
 * index.
 */
using System.Collections.Generic;

namespace Moba
{
    public class UIGlobalConstant
    {
        public const int V11 = 20142;
        public const int V33 = 20143;
        public const int V55 = 20144;
        public const int PVE = 20145;
        public const int Challenge = 20146;
        public const int PStone = 20147;
        public const int Chat = 20148;
        public const int TipID_NotInsertWX = 20150;
        public const int TipID_SupportApiWX = 20151;
        public const int TipID_SupportApiQQ = 20152;
        /// <summary>
        /// Evaluates to 28800.
        /// </summary>
        public const int payTokeMinOverTime = 3600 * 8;

        /// <summary>
        /// Codes 1 to 6 name the hero roles, while MIN and MAX bound the range. MAX takes the
        /// implicit value 7, so a valid role satisfies MIN &lt; value &lt; MAX.
        /// </summary>
        public enum UIHeroType
        {
            eHERO_TYPE_MIN = 0,
            eHERO_TYPE_SOLDIER = 1,
            eHERO_TYPE_WIZARD = 2,
            eHERO_TYPE_HUMAN_SHIELD = 3,
            eHERO_TYPE_SHOOTER = 4,
            eHERO_TYPE_ASSASSIN = 5,
            eHERO_TYPE_AUXILIARY = 6,
            eHERO_TYPE_MAX,     //max
        };

        public const string UI_XinShouLoading01 = "UITexture/xinshou_loading01";
        public const string UI_XinShouLoading02 = "UITexture/xinshou_loading02";
        public const float g_XinShouNextLoadingTime = 3;

        //最大显示名次
        public const int g_MyMaxShowRank = 10000;

        //最大的ID
        public const ulong g_MaxFakeRoleID = 100000;

        //一次性读取的最大个数
        public const uint g_MaxAsynOfflineRankNum = 100000;

        /// <summary>
        /// Six-digit RGB hex strings with no leading #, in red, green, blue order.
        /// </summary>
        public const string UI_COLOR_MAROON     = "800000";
        public const string UI_COLOR_RED        = "FF0000";
        public const string UI_COLOR_ORANGE     = "FFA500";
        public const string UI_COLOR_YELLOW     = "FFFF00";
        public const string UI_COLOR_OLIVE      = "808000";
        public const string UI_COLOR_PURPLE     = "800080";
        public const string UI_COLOR_FUCHSIA    = "FF00FF";
        public const string UI_COLOR_WHITE      = "FFFFFF";
        public const string UI_COLOR_LIME       = "00FF00";
        public const string UI_COLOR_GREEN      = "008000";
        public const string UI_COLOR_NAVY       = "000080";
        public const string UI_COLOR_BLUE       = "0000FF";
        public const string UI_COLOR_AQUA       = "00FFFF";
        public const string UI_COLOR_TEAL       = "008080";
        public const string UI_COLOR_BLACK      = "000000";
        public const string UI_COLOR_SILVER     = "C0C0C0";
        public const string UI_COLOR_GRAY       = "808080";

        public const string UI_WHITE_COLOR_NAME  = "00ff00";
        public const string UI_GREEN_COLOR_NAME  = "00ff00";
        public const string UI_BLUE_COLOR_NAME   = "007FFF";
        public const string UI_PURPLE_COLOR_NAME = "FF00FF";
        public const string UI_ORANGE_COLOR_NAME = "ff6100";

        /// <summary>
        /// A guide type with no entry has no key here, and the dictionary indexer throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        public static Dictionary<BattleGuideMgr.GuideType, string> s_GuideTypeToLoadingPngDict = new Dictionary<BattleGuideMgr.GuideType, string>();
        /// <summary>
        /// Chains textures: xinshou_loading01 leads to xinshou_loading02, which has no entry of its
        /// own, so the chain ends there.
        /// </summary>
        public static Dictionary<string, string> s_NextLoadingPngDict = new Dictionary<string, string>();
        private UIGlobalConstant()
        {
            s_GuideTypeToLoadingPngDict[BattleGuideMgr.GuideType.NewPlayer] = UI_XinShouLoading01;
            s_GuideTypeToLoadingPngDict[BattleGuideMgr.GuideType.Pvp5v5BattleGuide] = UI_XinShouLoading01;
            s_GuideTypeToLoadingPngDict[BattleGuideMgr.GuideType.OperationGuide] = UI_XinShouLoading01;
            // Three guide types start on the first loading texture; the field-operations guide
            // starts on the second.
            s_GuideTypeToLoadingPngDict[BattleGuideMgr.GuideType.FieldOperations5V5Guide] = UI_XinShouLoading02;

            s_NextLoadingPngDict[UI_XinShouLoading01] = UI_XinShouLoading02;


            // The five thresholds map to the indices 0 to 4 in order. The From dictionary below is
            // the exact inverse, so 90 maps to 2 and 2 maps back to 90.
            s_ActiveTaskDailyAwardToIndexDict[g_ActiveTaskDailyAward_30] =  0;
            s_ActiveTaskDailyAwardToIndexDict[g_ActiveTaskDailyAward_60] =  1;
            s_ActiveTaskDailyAwardToIndexDict[g_ActiveTaskDailyAward_90] =  2;
            s_ActiveTaskDailyAwardToIndexDict[g_ActiveTaskDailyAward_120] = 3;
            s_ActiveTaskDailyAwardToIndexDict[g_ActiveTaskDailyAward_150] = 4;

            s_ActiveTaskDailyAwardFromIndexDict[0] = g_ActiveTaskDailyAward_30;
            s_ActiveTaskDailyAwardFromIndexDict[1] = g_ActiveTaskDailyAward_60;
            s_ActiveTaskDailyAwardFromIndexDict[2] = g_ActiveTaskDailyAward_90;
            s_ActiveTaskDailyAwardFromIndexDict[3] = g_ActiveTaskDailyAward_120;
            s_ActiveTaskDailyAwardFromIndexDict[4] = g_ActiveTaskDailyAward_150;
        }

        /// <summary>
        /// The award thresholds rise in steps of 30, from 30 to 150.
        /// </summary>
        public const int g_ActiveTaskDailyAward_30  = 30;

        public const int g_ActiveTaskDailyAward_60  = 60;

        public const int g_ActiveTaskDailyAward_90  = 90;

        public const int g_ActiveTaskDailyAward_120 = 120;

        public const int g_ActiveTaskDailyAward_150 = 150;

        /// <summary>
        /// A value that is not one of the five thresholds, such as 45, has no entry; it is not
        /// rounded to a neighbour.
        /// </summary>
        public static Dictionary<int, int> s_ActiveTaskDailyAwardToIndexDict    = new Dictionary<int, int>();
        public static Dictionary<int, int> s_ActiveTaskDailyAwardFromIndexDict  = new Dictionary<int, int>();

        /// <summary>
        /// Must come after the dictionary initialisers above it, which the constructor fills.
        /// </summary>
        static UIGlobalConstant s_instance = new UIGlobalConstant();

        /// <summary>
        /// All 24 low bits set, which is 16777215.
        /// </summary>
        public const ulong ROLE_INFO_QUERY_AI_MIN_VAL = (1UL << 24) - 1;
    }
}
