using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of the example as the game would load it, and keeps what the game prints.
static class Play
{
    public static StringWriter Output;

    /// <summary>
    /// Runs once, before any member is first used.
    /// </summary>
    static Play() => Scenes.Register();

    // Loads the scene, starts its scripts, and runs one frame.
    public static void Begin(string scene)
    {
        // A new writer each time, so Printed counts only this scene's output.
        Console.SetOut(Output = new StringWriter());
        Host.Running = true;
        SceneManager.LoadScene(scene);
        Scenes.Step(2);
    }

    public static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);

    /// <summary>
    /// TrimEnd drops a trailing '\r' left by Windows line endings, so whole lines still match.
    /// </summary>
    public static int Printed(string line) => Output.ToString().Split('\n').Count(l => l.TrimEnd() == line);

    // Moves the camera and the ball with it, so that the ball stays in sight.
    public static void Climb(float y)
    {
        Tagged("MainCamera").transform.position = new Vector3(0, y, 0);
        Tagged("ball").transform.position = new Vector3(0, y, 0);
    }
}
