using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs typed commands through the example, as a user would, from a fresh start with no coins.</summary>
public abstract class GameTest
{
    protected const string Level1 = "click LevelMenu GotoScene Level1";

    protected static string Play(params string[] commands)
    {
        MainGameController.TotalCoinScore = 0;
        var output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        return output.ToString();
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
}
