using System;
using JALBEREN;
using UnityEngine;
using Xunit;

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

    // Signs in to the game-server stand-in, with no dialog or tip left over.
    public static void Online()
    {
        Start();
        GameServer.Instance.Online = true;
        if (CoreEntry.NetConnect.GetNetWorkStatus() != NETSTATE.ns_Connected)
        {
            CoreEntry.NetConnect.ReLoginSuccess();
        }
        Assert.True(RunUntil(() => CoreEntry.NetConnect.GetNetWorkStatus() == NETSTATE.ns_Connected));
        Frames(2);
        if (MessageBox.IsShowing) MessageBox.Press(false);
        TipsMgr.CurrentSysTips = null;
    }

    // Enters an async arena match: the battle link connects and the match start comes back.
    public static void EnterArenaMatch()
    {
        bool started = false;
        Callback<ulong> onStart = time => started = true;
        Messenger.AddListener("Event_CSMatchStartNotify", onStart);
        NetSyncMessage.Inst.AsyncArenaEnterRequest(20002);
        Assert.True(RunUntil(() => started, 10));
        Messenger.RemoveListener("Event_CSMatchStartNotify", onStart);
    }

    // Downloads finish in real time, so frames are run with a short sleep between them.
    public static bool WaitReal(Func<bool> condition)
    {
        DateTime until = DateTime.UtcNow.AddSeconds(10);
        while (!condition())
        {
            if (DateTime.UtcNow > until) return false;
            Frames(1);
            System.Threading.Thread.Sleep(2);
        }
        return true;
    }
}
