/*
 * Groups three constant texture icon names used by common UI icons.
 */
using UnityEngine;

public class TextureCommonIconStr
{
    public const string COMMON_DIAMOND = "Common_Diamond";

    public const string COMMON_JINBI = "Common_Jinbi";

    public const string COMMON_ENERGY = "Common_Energy";

}
