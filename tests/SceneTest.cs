/*
 * Base for the scene tests: the constructor restarts the game, Run feeds Program command lines in
 * order, and the lookups take the first object with that name.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, with fresh prefs; "tutorial" picks the first scene.
public abstract class SceneTest
{
    protected SceneTest(int tutorial)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("tutorial", tutorial);
        Time.timeScale = 1;
        Program.Start();
    }

    protected static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);
    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static Vector3 Position(string name) => Host.Find(name).transform.position;

    /// <summary>
    /// Runs frames until done holds, failing after 6000 frames so that a condition never met cannot
    /// hang the run.
    /// </summary>
    protected static void Until(Func<bool> done)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 6000, "timed out");
            Host.Frame();
        }
    }
}
