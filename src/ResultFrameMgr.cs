using System.Collections.Generic;
using MOBAProtocol;

/// <summary>
/// What the result screen shows after a battle: the likes players gave.
/// </summary>
public class ResultFrameMgr
{
	public static List<CSLikePlayerRes> likePlayerCache = new List<CSLikePlayerRes>();
}
