using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game from the host's build settings with a fresh save, and plays it
/// through the host's commands.</summary>
public abstract class Play : IDisposable
{
    protected readonly string save = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        PlayerPrefs.folder = save;
        UnityEngine.Advertisements.Advertisement.ready = true;
        UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Finished;
        UnityEngine.Random.rng = new System.Random();
    }

    /// <summary>Starts (or restarts) the player at scene 0 and lets it settle.</summary>
    protected void Launch()
    {
        BuildSettings.Start();
        Engine.Run(1);
    }

    /// <summary>Starts the game and goes into the town.</summary>
    protected void Town()
    {
        Launch();
        Do("call StarGmaeUiManager.KaishiGame");
        Do("wait 2");
    }

    protected User U { get { return UserManager.Instance.U; } }
    protected HeroManager Heroes { get { return HeroManager.Instance; } }
    protected string Other(int id) { return YuYanChange.Instanc.Y_Other[id]; }

    /// <summary>Runs game time until the condition holds (at most max seconds).</summary>
    protected void Until(Func<bool> c, float max = 90)
    {
        for (float t = 0; t < max && !c(); t += 0.1f) Do("wait 0.1");
        Assert.True(c());
    }

    protected void Do(string command) { Program.Command(command); }

    protected T Live<T>(int n = 0) { return Engine.Live<T>().ElementAt(n); }

    /// <summary>What the screen command prints.</summary>
    protected string Screen()
    {
        StringWriter w = new StringWriter();
        TextWriter was = Console.Out;
        Console.SetOut(w);
        try { Do("screen"); }
        finally { Console.SetOut(was); }
        return w.ToString();
    }

    protected void NoErrors() { Assert.Empty(Engine.errors); }

    public void Dispose()
    {
        if (Directory.Exists(save)) Directory.Delete(save, true);
    }
}
