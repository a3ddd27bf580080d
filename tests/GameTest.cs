using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean home scene, with no PlayerPrefs, and plays by the host's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        FailScript.failcount = 0;
        PauseScript.retrycount = 0;
        Advertisement.result = ShowResult.Finished;
        Host.Start();
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    protected static string Scene => Engine.activeScene;

    protected static bool Logged(string text) => Engine.log.Any(line => line.Contains(text));

    protected static int Shown(string ad) => Engine.log.Count(line => line == ad + " interstitial shown");

    /// <summary>From home through the garage and mode select into challenge level n.</summary>
    protected static void ToLevel(int n, int bus = 1)
    {
        Play("tap HomeUI PLAY", "tap Garage Select " + bus, "tap Mode ChallangeMode", "tap Levels level" + n, "wait 0.5");
    }

    /// <summary>Drives every wheel into the finish; returns the stars that the complete panel shows.</summary>
    protected static int Finish()
    {
        Play("enter Finish WheelFL", "enter Finish WheelFR", "enter Finish WheelRL", "enter Finish WheelRR", "wait 0.1");
        return new[] { "Star1", "Star2", "Star3" }.Count(star => Obj(star).activeSelf);
    }
}
