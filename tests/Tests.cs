/*
 * Drives the game through Program.Scene and Program.Frame, and checks spawning, tapping, scoring
 * and the console loop. The stub's list of created objects is static and never cleared, so blocks
 * from earlier tests remain. Play records how many exist before it builds its scene, so Blocks
 * returns only the current test's blocks. GameManager.instance is replaced by each new scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
    private int first;

    private void Play(float left, float right)
    {
        first = Component.FindObjectsOfType<CubeMoving>().Length;
        Program.Scene(left, right);
        GameManager.instance.play = true;
        // The first block exists after this frame of just over three seconds.
        Program.Frame(3.01f);
    }

    private CubeMoving[] Blocks() => Component.FindObjectsOfType<CubeMoving>()[first..];

    [Fact]
    public void StartRunsFramesTapsAndHints()
    {
        StringWriter output = new StringWriter();
        // Feeds three lines: one frame of 4 seconds, a tap on the newest block, and a bad line
        // that must print the hint.
        Console.SetIn(new StringReader("4\ntap\nx\n"));
        Console.SetOut(output);
        Program.Main();
        // The pattern allows blocks left over from earlier tests, because Main builds another
        // scene on the shared list.
        Assert.Matches(@"^score 0, blocks:.* \(-?1, 0\)\nscore 0.*\nExpected", output.ToString());
    }

    [Fact]
    public void SpawnsOneBlockPerIntervalEachLevelHigher()
    {
        Play(-1, 1);
        // With play off, even a 10-second frame adds no block.
        GameManager.instance.play = false;
        Program.Frame(10);
        GameManager.instance.play = true;
        Program.Frame(0.99f);
        Assert.Single(Blocks());
        GameManager.instance.scorePlus(20);
        Program.Frame(2.61f);
        Program.Frame(2.01f);
        Assert.Equal(3, Blocks().Length);
        Assert.Equal(1, Mathf.Abs(Blocks()[2].transform.position.x));
        // The third argument compares to 3 decimal places, so float rounding in 1.2 is tolerated.
        Assert.Equal(1.2f, Blocks()[2].transform.position.y, 3);
    }

    [Fact]
    public void TappedBlockInLineScoresOnceSnapsAndShines()
    {
        Play(0, 0);
        Program.Frame(3.6f);
        CubeMoving top = Blocks()[1];
        top.transform.position.x = 0.05f;
        Program.Frame(0.01f);
        // A block 0.05 off the line is not made to shine until it is tapped.
        Assert.False(top.shine);
        top.SendMessage("OnMouseDown");
        Program.Frame(0.01f);
        Program.Frame(0.01f);
        Assert.Equal(2, GameManager.instance.getScore());
        Assert.Equal(0, top.transform.position.x);
        Assert.True(top.shine);
        Program.Frame(3.6f);
        top = Blocks()[2];
        top.transform.position.x = 0.5f;
        top.SendMessage("OnMouseDown");
        Program.Frame(0.01f);
        // A tap on a block 0.5 off the line adds nothing, so the score stays at 2.
        Assert.Equal(2, GameManager.instance.getScore());
    }

    [Fact]
    public void IsPosEqualOnceTheBlockInLineIsTapped()
    {
        Play(0, 0);
        Program.Frame(3.6f);
        Assert.False(Spawner.spawner.isPosEqual());
        Blocks()[1].SendMessage("OnMouseDown");
        // No frame is needed: the tap alone makes isPosEqual true.
        Assert.True(Spawner.spawner.isPosEqual());
    }

    [Fact]
    public void SetTimeToFourSpawnsThreeSecondsLater()
    {
        Play(-1, 1);
        Spawner.spawner.setTimeToFour();
        Program.Frame(2.9f);
        Assert.Single(Blocks());
        Program.Frame(0.2f);
        Assert.Equal(2, Blocks().Length);
    }

    [Fact]
    public void DestroyLastStairMovesItAsideAndFreesItsLevel()
    {
        Play(0, 0);
        Program.Frame(3.6f);
        Spawner.spawner.destroyLastStair();
        // The block is moved aside to x 20 rather than removed, and the next block is then placed
        // at height 0.6.
        Assert.Equal(20, Blocks()[1].transform.position.x);
        Program.Frame(3.6f);
        Assert.Equal(0.6f, Blocks()[2].transform.position.y, 3);
    }
}
