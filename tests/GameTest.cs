using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with a clear engine and its own empty preferences file.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    protected GameTest()
    {
        Engine.Quiet = true;
        Engine.Reset();
        PlayerPrefs.Open(PrefsFile);
    }

    public void Dispose()
    {
        PlayerPrefs.Open(null);
        if (File.Exists(PrefsFile)) File.Delete(PrefsFile);
    }
}
