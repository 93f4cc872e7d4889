using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example host, as a player would, on a fresh PlayerPrefs file.
public abstract class Play : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "fish-prefs-" + Guid.NewGuid().ToString("N") + ".json");

    protected void Start(string scene, Action<Host.Settings> change = null)
    {
        var s = new Host.Settings { FirstScene = scene, PrefsFile = PrefsFile };
        change?.Invoke(s);
        Host.Start(s);
    }

    // Runs the player's commands; an answer from the host (a missed click, say) fails the test.
    protected void Do(params string[] commands)
    {
        foreach (string c in commands)
        {
            string answer = Host.Command(c);
            if (c != "show" && c != "prefs") Assert.Null(answer);
        }
    }

    protected static string Screen() { return Host.Show(); }
    protected static GameObject Find(string name) { return Host.Find(name); }

    public void Dispose()
    {
        Engine.Reset();
        if (File.Exists(PrefsFile)) File.Delete(PrefsFile);
    }
}
