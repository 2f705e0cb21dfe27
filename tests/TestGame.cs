using System;
using JALBEREN;
using UnityEngine;

// Starts the program once per test run as start/Program.cs does (root object with CoreEntry),
// and runs the engine stand-in's player loop for the tests.
public static class TestGame
{
    private static GameObject s_root;

    public static GameObject Root
    {
        get
        {
            if (s_root == null)
            {
                s_root = new GameObject("CoreRoot");
                s_root.AddComponent<CoreEntry>();
                PlayerLoop.Step();
            }
            return s_root;
        }
    }

    public static void Start()
    {
        GameObject root = Root;
    }

    public static void Frames(int count)
    {
        Start();
        for (int i = 0; i < count; i++) PlayerLoop.Step();
    }

    public static bool RunUntil(Func<bool> condition, int maxFrames = 300)
    {
        Start();
        return PlayerLoop.RunUntil(condition, maxFrames);
    }
}
