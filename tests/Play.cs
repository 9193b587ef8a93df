using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game in-process: the start's own scene, built anew, driven by the same
/// typed commands, with what it prints captured.</summary>
public class Play
{
    readonly StringWriter output = new StringWriter();
    int mark;

    public Play()
    {
        Engine.Out = output;
        SceneBuilder.Build();
    }

    /// <summary>Runs the commands and returns what was printed since the last call, which holds no
    /// [exception] line.</summary>
    public string Do(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
        string printed = output.ToString().Substring(mark).Replace("\r", "");
        mark += printed.Length;
        Assert.DoesNotContain("[exception]", printed);
        return printed;
    }

    public GameObject Find(string path)
    {
        return Program.Find(path);
    }
}
