/*
 * Drives Scene.Frame with input lines and matches pieces of the state text it returns. xUnit
 * builds a new SceneTests, and so a new Scene, for each test case. Run feeds its lines in order
 * and keeps only the last frame's output, so each assertion sees the state after the final line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the stand-in's state is static.
public class SceneTests
{
    Scene scene = new();

    /// <summary>
    /// The accumulator is ignored, so the result is the last frame's text, or "" when no lines are
    /// given.
    /// </summary>
    string Run(params string[] lines) => lines.Aggregate("", (last, line) => scene.Frame(line));

    [Fact]
    public void WalkingAndStrafingFollowWhereThePlayerFaces()
    {
        Assert.StartsWith("position 0.6 0 1.2 ", Run("Vertical=1", "Mouse_X=9", "Vertical=1", "Horizontal=-1"));
    }

    [Fact]
    public void JumpingWorksOnlyFromTheFloor()
    {
        Assert.StartsWith("position 0 0.8 0 ", Run("", "Space"));
        // This Run continues the same scene, so Space is pressed while the player is still above
        // the floor.
        Assert.StartsWith("position 0 1.44 0 ", Run("Space"));
    }

    [Fact]
    public void CrouchingLastsFromLeftShiftUntilItsReleaseOnTheFloor()
    {
        Assert.Contains(" height 1 ", Run("", "LeftShift", ""));
        Assert.Contains(" height 2 ", Run("-LeftShift"));
        Assert.Contains(" height 1 ", Run("LeftShift", "Space", "-LeftShift"));
    }

    [Fact]
    public void MouseLookHoldsThePitchWithin80AndLocksTheCursor()
    {
        // Cursor state is static and outlives a Scene, so it is reset before a new Scene is built;
        // the Locked checked below must then come from that scene's Start.
        Cursor.lockState = CursorLockMode.None;
        scene = new();
        Assert.Contains(" yaw 90 pitch 30 height 2 cursor Locked ", Run("Mouse_X=9 Mouse_Y=-3"));
        Assert.Contains(" pitch -80 ", Run("Mouse_Y=20"));
    }

    [Fact]
    public void DoorOpensOnEOnlyWhileThePlayerIsInsideItsTrigger()
    {
        Assert.EndsWith(" open False", Run(Enumerable.Repeat("Vertical=1", 7).Prepend("E").Append("E").ToArray()));
        Assert.EndsWith(" open True", Run("Vertical=-1", "E"));
    }

    // From the start the left door is 1.4 away, the right one 3.9.
    [Theory]
    [InlineData("left", -1, 2)]
    [InlineData("right", 1, 6)]
    public void SwingingDoorTogglesOnEOnlyWhenAimedAtWithinTwoUnits(string door, int side, int steps)
    {
        // Mouse_X of 9 times side gives a yaw of 90 times side, as the mouse test shows, facing
        // the door on that side; after the two backward steps the first swing must leave that door
        // at 0.
        Run("Mouse_X=" + 9 * side, "Vertical=-1", "Vertical=-1");
        Assert.Contains($" {door} 0 ", Swing());
        Run(Enumerable.Repeat("Vertical=1", steps).ToArray());
        Assert.Contains($" {door} {90 * side} ", Swing());
        Assert.Contains($" {door} 0 ", Swing());
    }

    /// <summary>
    /// Presses E once, then runs 40 idle frames, 4 s at 0.1 s each, before the angle is read.
    /// </summary>
    string Swing() => Run(Enumerable.Repeat("", 40).Prepend("E").ToArray());
}
