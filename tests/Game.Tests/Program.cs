using System;
using System.Diagnostics;
using System.IO;
using GameServer;
using Xunit;

/// <summary>
/// The program as the host joins it: the server stand-in in process on a free port (the shipped data, plus a
/// test's own reply files), and the host (scene table, frame loop from scene "Startup", command runner) run on
/// a script of commands, in a process of its own so each run starts with a fresh engine and session.
/// </summary>
public sealed class Program : IDisposable
{
    public static readonly string Root = FindRoot();
    public readonly GameServerStandIn Server;
    public readonly string ServerData = Directory.CreateTempSubdirectory("server").FullName;
    public readonly string PlayerData = Directory.CreateTempSubdirectory("player").FullName;

    public Program()
    {
        CopyTree(Path.Combine(Root, "stubs", "GameServer", "data"), ServerData);
        Server = new GameServerStandIn(ServerData);
    }

    /// <summary>Adds or replaces the reply file for a request path ("common/userLogin.1.json" answers the first request).</summary>
    public void Reply(string file, string json)
    {
        string path = Path.Combine(ServerData, file);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, json);
    }

    /// <summary>A program whose player has registered and downloaded (host/new-player.txt).</summary>
    public static Program NewPlayer()
    {
        var program = new Program();
        Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
        return program;
    }

    /// <summary>Starts the program on one of the host's scripts (host/*.txt).</summary>
    public string RunScript(string env, string script)
    {
        return Run(env, File.ReadAllLines(Path.Combine(Root, "host", script)));
    }

    /// <summary>Held by in-process tests while they set the project's static fields that tests of other classes (run in parallel) set too.</summary>
    public static readonly object Statics = new object();

    /// <summary>The host's --platform (the device the program runs on).</summary>
    public string Platform = "android";

    /// <summary>Starts the program and runs the host commands; returns what the host printed.</summary>
    public string Run(string env, params string[] commands)
    {
        string script = Path.Combine(PlayerData, "script.txt");
        File.WriteAllLines(script, commands);
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), "--server", Server.BaseUrl,
            "--data", PlayerData, "--env", env, "--platform", Platform, "--script", script })
            start.ArgumentList.Add(arg);
        using (var host = Process.Start(start))
        {
            var errors = host.StandardError.ReadToEndAsync();
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            return output + errors.Result;
        }
    }

    static void CopyTree(string from, string to)
    {
        foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(dir.Replace(from, to));
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            File.Copy(file, file.Replace(from, to), true);
    }

    static string FindRoot([System.Runtime.CompilerServices.CallerFilePath] string source = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>
/// An in-process test on the engine stand-in, set up as the host sets it (scene table, prefab parts); the engine's
/// hooks the setup replaces are put back after each test.
/// </summary>
public abstract class EngineTest : IDisposable
{
    readonly Action<UnityEngine.Component> prefabBuilt = UnityEngine.StandIn.Engine.PrefabBuilt;
    readonly Func<Type, string, bool> livePart = UnityEngine.StandIn.Engine.LivePart;
    readonly Func<UnityEngine.Component, string, bool> ownObjectPart = UnityEngine.StandIn.Engine.OwnObjectPart;
    readonly Func<string, System.Collections.Generic.IEnumerable<UnityEngine.GameObject>> sceneTable = UnityEngine.StandIn.Engine.SceneTable;

    protected void Install(Host.Options options)
    {
        UnityEngine.StandIn.Engine.Reset();
        Host.Scenes.Install(options);
    }

    protected EngineTest(bool install = true)
    {
        if (install) Install(new Host.Options { Data = Directory.CreateTempSubdirectory("player").FullName });
    }

    public virtual void Dispose()
    {
        UnityEngine.StandIn.Engine.Reset();
        (UnityEngine.StandIn.Engine.PrefabBuilt, UnityEngine.StandIn.Engine.LivePart, UnityEngine.StandIn.Engine.OwnObjectPart, UnityEngine.StandIn.Engine.SceneTable) = (prefabBuilt, livePart, ownObjectPart, sceneTable);
    }
}
