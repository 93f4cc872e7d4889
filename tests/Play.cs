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

    // A cast: two taps on the background, `hold` seconds apart. From the Level_Shop start, 1.2 s stops the
    // power bar in the Perfect band (+30 m), 1.1 s gives +15 m, 0.8 s gives 0 and 0.3 s gives -15 m.
    protected void Cast(float hold = 0.8f)
    {
        Do("click TapBackground", "wait " + hold.ToString(System.Globalization.CultureInfo.InvariantCulture), "click TapBackground");
    }

    // A cast from the scene's start, played out through the new-fish pictures to the round's end.
    protected void CastAndContinue(float hold = 0.8f)
    {
        Do("wait 0.5");
        Cast(hold);
        Do("wait 12");
        while (Find("ContinueBtn") != null) Do("click ContinueBtn");
    }

    protected static string Screen() { return Host.Show(); }
    protected static string Text(string name) { return Find(name)?.GetComponent<UnityEngine.UI.Text>().text; }
    protected static GameObject Find(string name) { return Host.Find(name); }

    public void Dispose()
    {
        Engine.Reset();
        if (File.Exists(PrefsFile)) File.Delete(PrefsFile);
    }
}
