/*
 * Exercises scene_main through the Host loop, where one Step is 0.02 s and 50 steps make a second.
 * Each test starts the scene with Play.Begin and moves it by steps. It injects drags and meetings
 * through Scenes, then checks positions, alphas, texts, the current scene and how often a line was
 * printed. After each Play.Climb, one Host.Step lets the scripts run before the checks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// scene_main: the play, then the rules it rests on.
public class GameTests
{
    [Fact]
    public void CameraClimbsHalfAUnitASecondThenAtANewSpeedEveryTenSecondsUntilDisabled()
    {
        Play.Begin("scene_main");
        // Host.Run skips disabled scripts, so the ball's script runs no Start or Update during the
        // 21 s measured.
        Scenes.Find<PlayerController>().enabled = false;
        Transform camera = Play.Tagged("MainCamera").transform;
        // Steps the given number of frames, then returns how far the camera rose over the next 50
        // frames, one second.
        float Climbed(int after)
        {
            Scenes.Step(after);
            float from = camera.position.y;
            Scenes.Step(50);
            return camera.position.y - from;
        }
        Assert.Equal(0.5, Climbed(0), 3);
        // Climbed(0) covers 0 to 1 s; 460 frames later the first window runs 10.2 to 11.2 s and
        // 450 after that the second runs 20.2 to 21.2 s, each just past a ten-second mark.
        float first = Climbed(460), second = Climbed(450);
        Assert.InRange(first, 0.5f, 0.8f);
        Assert.InRange(second, 0.5f, 0.8f);
        Assert.NotEqual(first, second);
        camera.GetComponent<MoveCamera>().enabled = false;
        Assert.Equal(0, Climbed(0));
    }

    [Fact]
    public void BackgroundTileElevenBelowTheCameraMovesAboveIt()
    {
        Play.Begin("scene_main");
        MoveBG[] tiles = Scenes.All<MoveBG>();
        Play.Climb(11);
        Host.Step();
        // Tile 0 starts at 0, and the camera at 11 leaves it 11 below, so it moves up to 12.28,
        // the gap between the two tiles, above the camera; tile 1 at 12.28 is not that far behind
        // and stays.
        Assert.Equal(Play.Tagged("MainCamera").transform.position.y + 12.28f, tiles[0].transform.position.y, 3);
        Assert.Equal(12.28f, tiles[1].transform.position.y);
    }

    [Fact]
    public void BrickGroupsSpawnAheadAtRandomMirroredAndGoBehind()
    {
        Play.Begin("scene_main");
        // The two groups present at the start sit at heights 6 and 15.5.
        Assert.Equal(new[] { 6f, 15.5f }, Scenes.All<StructModel>().Select(g => g.transform.position.y));
        var seen = new HashSet<string>();
        // Camera heights run 7, 14, up to 294; at each, every group lies between 12 below and 30
        // above it, and one is at least 12 ahead.
        for (float camera = 7; camera < 300; camera += 7)
        {
            Play.Climb(camera);
            Host.Step();
            StructModel[] groups = Scenes.All<StructModel>();
            Assert.All(groups, g => Assert.InRange(g.transform.position.y - camera, -12, 30));
            Assert.True(groups.Max(g => g.transform.position.y) - camera >= 12);
            // Name plus x scale, for example BrickGroup1-1 for group 1 with a scale of -1; all
            // four pairs must turn up.
            seen.UnionWith(groups.Select(g => g.gameObject.name + g.transform.localScale.x));
        }
        Assert.Equal(new[] { "BrickGroup1-1", "BrickGroup11", "BrickGroup2-1", "BrickGroup21" }, seen.OrderBy(n => n));
    }

    [Fact]
    public void DraggingTurnsTheBarFromItsAngleAndTheBarFollowsTheCamera()
    {
        Play.Begin("scene_main");
        Transform bar = Scenes.Find<DragStickBar>().transform;
        // 120 units of drag give 20 degrees, one per 6 units; the next drag of 30 adds 5 to the 20
        // already held, giving 25.
        Scenes.Drag(100, 220);
        Assert.Equal(20, bar.rotation.eulerAngles.z, 3);
        Scenes.Drag(0, 30);
        Assert.Equal(25, bar.rotation.eulerAngles.z, 3);
        Play.Climb(5);
        Host.Step();
        Assert.Equal(Play.Tagged("MainCamera").transform.position.y - 1.8f, bar.position.y, 3);
    }

    [Fact]
    public void DragHintFollowsTheCameraThenFadesOutAfterADrag()
    {
        Play.Begin("scene_main");
        DragBarAnimation hint = Scenes.Find<DragBarAnimation>();
        Play.Climb(5);
        Host.Step();
        Assert.Equal(Play.Tagged("MainCamera").transform.position.y - 2.8f, hint.transform.position.y, 3);
        Scenes.Drag(0, 60);
        // The hint stays opaque for 70 frames after the drag and has begun fading 10 frames later;
        // by 180 frames it is destroyed, so its implicit bool is false.
        Scenes.Step(70);
        Assert.Equal(1, hint.GetComponent<SpriteRenderer>().color.a);
        Scenes.Step(10);
        Assert.InRange(hint.GetComponent<SpriteRenderer>().color.a, 0.8f, 0.99f);
        Scenes.Step(100);
        Assert.False(hint);
    }

    [Fact]
    public void HeartScoresOneWithItsSoundThenGrowsFadesAndGoes()
    {
        Play.Begin("scene_main");
        // Reset first so the expected 1 does not depend on a score set earlier.
        GameScore.instance().resetScore();
        GameObject heart = Play.Tagged("heart");
        Scenes.Meet(Play.Tagged("ball"), heart);
        Scenes.Step(10);
        Assert.Equal("1", Scenes.Find<PlayerController>().txt_score.text);
        Assert.Equal(1, Play.Printed("AudioSource plays heart"));
        // Within 10 frames the heart has grown past 1.2 and faded below 0.9, and 60 frames later
        // it is gone.
        Assert.True(heart.transform.localScale.x > 1.2f && heart.GetComponent<SpriteRenderer>().color.a < 0.9f);
        Scenes.Step(60);
        Assert.False(heart);
    }

    [Fact]
    public void BrickCrashStopsTheCameraBurstsTheBallAndEndsTheGameASecondLater()
    {
        Play.Begin("scene_main");
        GameObject ball = Play.Tagged("ball");
        Transform camera = Play.Tagged("MainCamera").transform;
        Scenes.Meet(ball, Play.Tagged("brick"));
        Host.Step();
        Assert.Equal(1, Play.Printed("AudioSource plays crash"));
        Assert.Equal(0, ball.GetComponent<SpriteRenderer>().color.a);
        FeatureAnimation[] burst = Scenes.All<FeatureAnimation>();
        float[] sizes = burst.Select(p => p.transform.localScale.x).ToArray();
        // All 19 burst pieces differ both in size and in horizontal speed.
        Assert.Equal(19, sizes.Distinct().Count());
        Assert.Equal(19, burst.Select(p => p.GetComponent<Rigidbody2D>().velocity.x).Distinct().Count());
        Host.Step();
        Assert.Equal(sizes.Select(size => size * 0.96f), burst.Select(p => p.transform.localScale.x));
        // A piece set to 0.01 is expected to be destroyed within the next 44 frames.
        burst[0].transform.localScale = Vector3.one * 0.01f;
        float height = camera.position.y;
        Scenes.Step(44);
        Assert.False(burst[0]);
        // The camera holds still after the crash; 46 steps after the meeting the scene is still
        // scene_main, and after 52 it is scene_over, about a second later.
        Assert.Equal(height, camera.position.y);
        Assert.Equal("scene_main", Host.Scene);
        Scenes.Step(6);
        Assert.Equal("scene_over", Host.Scene);
    }

    [Fact]
    public void BallOutOfSightEndsTheGameWithAnAdOneTimeInThree()
    {
        Play.Begin("scene_main");
        float camera = Play.Tagged("MainCamera").transform.position.y;
        // At x 3.7 and 6.3 below the camera the ball is still in play; at 6.41 below, or at x
        // -3.71, the game ends in that same step, so the limits lie between these values.
        Play.Tagged("ball").transform.position = new Vector3(3.7f, camera - 6.3f, 0);
        Host.Step();
        Assert.Equal("scene_main", Host.Scene);
        int ads = 0;
        for (int game = 0; game < 300; game++)
        {
            Play.Tagged("ball").transform.position = game == 0 ? new Vector3(0, camera - 6.41f, 0) : new Vector3(-3.71f, 0, 0);
            Host.Step();
            Assert.Equal("scene_over", Host.Scene);
            ads += Play.Printed("Advertisement shown");
            Play.Begin("scene_main");
        }
        // 300 endings at one in three expect about 100 ads; the range 60 to 140 leaves room for
        // chance.
        Assert.InRange(ads, 60, 140);
    }

    [Fact]
    public void BarTurnsOnlyWithinSeventyFiveDegreesAndAnAngleOver300CountsAsNegative()
    {
        Play.Begin("scene_main");
        Transform bar = Scenes.Find<DragStickBar>().transform;
        // A drag of 480 asks for 80 degrees, beyond 75, so the bar stays at 0. Then -180 gives
        // -30, stored as 330. Then 60 adds 10 to 330 read as -30, giving -20, stored as 340.
        Scenes.Drag(0, 480);
        Assert.Equal(0, bar.rotation.eulerAngles.z);
        Scenes.Drag(0, -180);
        Assert.Equal(330, bar.rotation.eulerAngles.z, 3);
        Scenes.Drag(0, 60);
        Assert.Equal(340, bar.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void HeartLosesItsColliderSoItScoresOnce()
    {
        Play.Begin("scene_main");
        GameScore.instance().resetScore();
        for (int meeting = 0; meeting < 2; meeting++)
        {
            // Scenes.Meet sends nothing when either side lacks a live collider, so once the
            // heart's collider is gone the second meeting scores nothing.
            Scenes.Meet(Play.Tagged("ball"), Play.Tagged("heart"));
            Host.Step();
        }
        Assert.Equal(1, GameScore.instance().score);
    }
}
