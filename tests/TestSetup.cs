using Xunit;

// The engine stand-in is one process-wide player loop, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestRun
{
    // Each test run starts from no saved settings, as a fresh install does.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void ClearSavedSettings()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
    }
}
