/*
 * Names two replay sources; default(ReplayType) is ReplayByNet.
 */
namespace Moba.OB
{
    public enum ReplayType
    {
        ReplayByNet = 0,
        ReplayByFile = 1,
    }
}
