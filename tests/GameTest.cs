using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own save folder and a fresh start of the game through the host, with the game's printed
/// output (Debug.Log) captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Directory.CreateDirectory(saveFolder);
        Environment.SetEnvironmentVariable("GAME_SAVE_PATH", saveFolder);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", null);
        try { Directory.Delete(saveFolder, true); } catch (IOException) { }
    }

    /// <summary>A launch of the game; with consent, the consent screen is answered and the map is reached.</summary>
    protected void Launch(bool consent = true)
    {
        Host.Start();
        if (consent) Run("click Yes", "click Continue", "wait 1");
    }

    /// <summary>Runs host commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        var output = new StringWriter();
        int start = log.GetStringBuilder().Length;
        foreach (var command in commands) Host.Execute(command, output);
        return output + log.ToString().Substring(start);
    }

    protected string Screen() => Run("show");

    /// <summary>Enters group 1 from a first start and closes the story onto level 1.</summary>
    protected void EnterFirstLevel()
    {
        Launch();
        Run("click LevelButton", "wait 1", "tap 16 15", "wait 3");
    }
}
