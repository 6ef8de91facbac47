/*
 * Checks analytics by capturing what GAManager writes to the console, and checks the camera and
 * knife components by running half a second of simulated mouse input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AnalyticsAndCameraTests : SceneTest
{
    /// <summary>
    /// Runs the action with Console.Out swapped for a StringWriter and returns the captured text;
    /// the finally puts the old writer back even when the action throws, so later output is not
    /// swallowed.
    /// </summary>
    static string Log(Action action)
    {
        TextWriter old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    [Fact]
    public void AnalyticsLogsSplashStartAtStartAndSurvivesALevelLoad()
    {
        string log = Log(() => { GAManager.Instance.name = "GA"; Host.Step(); });
        Assert.Contains("design event: SplashStart", log);
        Host.Reset(true);
        Assert.NotNull(GameObject.Find("GA"));
    }

    [Fact]
    public void ErrorEventSeverityFollowsItsExactName()
    {
        Assert.Contains("severity=Warning message=warning", Log(() => GAManager.Instance.LogErrorEvent("warning")));
        Assert.Contains("severity=Critical", Log(() => GAManager.Instance.LogErrorEvent("critical")));
        // Only the exact lower-case names map to a severity; "Warning" logs nothing at all.
        Assert.Equal("", Log(() => GAManager.Instance.LogErrorEvent("Warning")));
    }

    [Fact]
    public void CameraRigTurnsZoomsAndFollowsUnderInput()
    {
        var target = new GameObject("target");
        target.transform.position = new Vector3(10, 0, 0);
        var rig = new GameObject("rig");
        rig.AddComponent<FancyMouseLook>();
        var follower = new GameObject("follower");
        var follow = follower.AddComponent<FancyFollow>();
        follow.target = target.transform;
        var cam = new GameObject("cam");
        cam.transform.SetParent(rig.transform);
        var zoom = cam.AddComponent<FancyZoom>();
        zoom.zoomIn = new Vector3(0, 0, 5);
        var knife = new GameObject("knife").AddComponent<RotateKnike>();
        knife.rotateSpeed = 1f;

        Input.SetAxis("Mouse X", 1f);
        Input.SetAxis("Mouse ScrollWheel", 1f);
        Host.Run(0.5f);

        // Euler angles wrap into 0 to 360, so 300 is the same heading as -60 degrees after the 0.5
        // seconds.
        Assert.Equal(300f, rig.transform.eulerAngles.y, 1);
        Assert.Equal(new Vector3(0, 0, 5), cam.transform.localPosition);
        // The follower started at the origin and has moved toward the target at x = 10 without
        // reaching it.
        Assert.InRange(follower.transform.position.x, 1f, 9.9f);
        Assert.Equal(30f, Vector3.Angle(Vector3.up, knife.transform.up), 1);
    }
}
