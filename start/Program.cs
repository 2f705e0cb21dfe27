using UnityEngine;

// The engine's part: the root object with the game's root class, then the player loop.
public static class Program
{
    public static int Main(string[] args)
    {
        int frames = 0;
        if (args.Length > 0 && !int.TryParse(args[0], out frames))
        {
            System.Console.Error.WriteLine("usage: start [frames]   (no frame count: run until Application.Quit)");
            return 2;
        }
        GameObject root = new GameObject("CoreRoot");
        root.AddComponent<JALBEREN.CoreEntry>();
        int ran = PlayerLoop.Run(frames);
        Debug.Log("Player loop ended after " + ran + " frames.");
        return 0;
    }
}
