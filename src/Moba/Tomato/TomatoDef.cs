/*
 * Lists eighteen effect kinds numbered 0 to 17 without gaps; None is 0, so an unset field reads as
 * None.
 */
namespace Moba.Tomato
{
    public enum TomatoDef
    {
        None = 0,
        Charm = 1,
        Taunt = 2,
        Silence = 3,
        Sleep = 4,
        Vertigo = 5,
        Blind = 6,
        Inprison = 7,
        Beatup = 8,
        Float = 9,
        XSpace = 10,
        Fear = 11,
        Escape = 12,
        Suppress = 13,
        BeFrog = 14,
        Pull = 15,
        SelfBlock = 16,
        Stone = 17,
    }
}
