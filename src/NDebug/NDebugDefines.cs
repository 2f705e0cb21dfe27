/*
 * Declares a get/set rectangle contract and delegates for a gesture, a string command and a
 * string-list source.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NDebug
{
    public delegate void GestureAchievedDelegate();

    public interface IRectangle
    {
        void setRect(Rect rect);
        Rect rect();
    }

    public delegate void OnGMCmd(string cmd);

    public delegate List<string> OnGameInfo();
}
