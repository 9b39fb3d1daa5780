/*
 * Tests scene_start and scene_over by driving button clicks and Escape releases through Host.
 * Results are checked through the current scene, saved prefs, the screenshot file and exact log
 * lines. View and Shared build those lines as AndroidJavaObject prints an intent: the class name
 * followed by its calls in order.
 */
using System.IO;
using UnityEngine;
using Xunit;

// scene_start and scene_over: the menus, then the branches they rest on.
public class MenuTests
{
    /// <summary>
    /// The line for an ACTION_VIEW intent on a Play Store page; page is the path after apps/.
    /// </summary>
    static string View(string page) =>
        "startActivity android.content.Intent {setAction(android.content.Intent.ACTION_VIEW), setData(android.net.Uri.parse(https://play.google.com/store/apps/" + page + "))}";

    /// <summary>
    /// A chooser titled Balanzer around a send intent that carries the screenshot under
    /// persistentDataPath and the text Balanzer, with the extras listed in the order they were put.
    /// </summary>
    static string Shared() =>
        "startActivity android.content.Intent.createChooser(android.content.Intent {setAction(android.content.Intent.ACTION_SEND), " +
        "putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + Path.Combine(Application.persistentDataPath, "screenshot.png") + ")), " +
        "putExtra(android.content.Intent.EXTRA_TEXT, Balanzer), setType(image/jpeg)}, Balanzer)";

    static void Escape()
    {
        // One step is enough: GetKeyUp sees the key during that step, and Host clears it at the
        // end.
        Host.Release(KeyCode.Escape);
        Host.Step();
    }

    [Fact]
    public void StartScreenMakesTheMusicOnceAndStartOpensTheGameWithAClick()
    {
        Play.Begin("scene_start");
        // The scene is built twice, yet only one MusicBk object is left.
        Play.Begin("scene_start");
        Scenes.Find<UIStartManager>().OnStartButtonClick();
        Host.Step();
        Assert.Equal("scene_main", Host.Scene);
        Assert.Single(Host.Objects, g => g.name == "MusicBk");
        Assert.Equal(1, Play.Printed("AudioSource plays click"));
    }

    [Fact]
    public void GameOverShowsScoreAndBestKeptInPrefsAndBothRestartsReset()
    {
        Play.Begin("scene_main");
        GameScore game = GameScore.instance();
        // The score equals the best, so the heart's point makes a new best of maxScore + 1; the
        // ball at x 4 is out of sight, and two steps reach a built scene_over.
        game.score = game.maxScore;
        int best = game.maxScore + 1;
        Scenes.Meet(Play.Tagged("ball"), Play.Tagged("heart"));
        Play.Tagged("ball").transform.position = new Vector3(4, 0, 0);
        Scenes.Step(2);
        UIGameOverManager over = Scenes.Find<UIGameOverManager>();
        Assert.Equal(best.ToString(), over.txt_currentScore.text);
        Assert.Equal(best.ToString(), over.txt_bestScore.text);
        Assert.Equal(best, PlayerPrefs.GetInt("score", 0));
        over.OnStartButtonClick();
        Host.Step();
        Assert.Equal(0, game.score);
        Play.Begin("scene_over");
        // AddScore before the AD restart makes that button's reset visible as a score of 0.
        game.AddScore();
        Scenes.Find<UIGameOverManager>().OnADStartButtonClick();
        Host.Step();
        Assert.Equal(0, game.score);
        Assert.Equal("scene_main", Host.Scene);
        Assert.Equal(1, Play.Printed("AudioSource plays click"));
    }

    [Fact]
    public void EscapeReleasedTwiceQuicklyQuits()
    {
        Play.Begin("scene_over");
        Scenes.Step(30);
        // Releases 11 steps apart, 0.22 s, quit; the 31 steps, 0.62 s, of
        // EscapeOnceOrTwiceSlowlyDoesNotQuit do not, so the window lies between.
        Escape();
        Scenes.Step(10);
        Escape();
        Assert.False(Host.Running);
    }

    [Fact]
    public void MoreOtherAndRateOpenTheirStorePages()
    {
        Play.Begin("scene_over");
        ShareRateCS share = Scenes.Find<ShareRateCS>();
        Application.platform = RuntimePlatform.Android;
        share.OnMoreButtonClick();
        share.OnOtherButtonClick();
        share.OnRateButtonClick();
        Application.platform = RuntimePlatform.IPhonePlayer;
        share.OnMoreButtonClick();
        share.OnOtherButtonClick();
        share.OnRateButtonClick();
        Assert.Equal(1, Play.Printed(View("dev?id=YOUR_DEVELOPER_ID")));
        Assert.Equal(1, Play.Printed(View("details?id=YOUR_OTHER_ANDROID_PACKAGE_NAME")));
        Assert.Equal(1, Play.Printed(View("details?id=YOUR_ANDROID_PACKAGE_NAME")));
        // Two of the three iPhone clicks print this App Store line.
        Assert.Equal(2, Play.Printed("OpenURL itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID"));
    }

    [Fact]
    public void ShareSendsAScreenshotWithTheText()
    {
        string screenshot = Path.Combine(Application.persistentDataPath, "screenshot.png");
        // Deleted first so that the existence check proves this share wrote the file.
        File.Delete(screenshot);
        Play.Begin("scene_over");
        Scenes.Find<ShareRateCS>().OnShareButtonClick();
        // 70 steps, 1.4 s, give the share time to capture the screen and send.
        Scenes.Step(70);
        Assert.True(File.Exists(screenshot));
        Assert.Equal(1, Play.Printed(Shared()));
    }

    [Fact]
    public void EscapeOnceOrTwiceSlowlyDoesNotQuit()
    {
        Play.Begin("scene_start");
        Scenes.Step(30);
        Escape();
        Assert.True(Host.Running);
        Scenes.Step(30);
        Escape();
        Assert.True(Host.Running);
    }

    [Fact]
    public void SecondShareStartsNothingUntilFocusIsBack()
    {
        Play.Begin("scene_over");
        ShareRateCS share = Scenes.Find<ShareRateCS>();
        share.OnShareButtonClick();
        Scenes.Step(30);
        Scenes.Focus(false);
        Scenes.Step(60);
        // With focus gone, this second click starts no intent even after 70 steps; after focus
        // returns and one step passes, a click shares again.
        share.OnShareButtonClick();
        Scenes.Step(70);
        Assert.Equal(1, Play.Printed(Shared()));
        Scenes.Focus(true);
        Host.Step();
        share.OnShareButtonClick();
        Scenes.Step(70);
        Assert.Equal(2, Play.Printed(Shared()));
    }

    [Fact]
    public void ScoreBelowTheBestLeavesTheBest()
    {
        Play.Begin("scene_main");
        GameScore game = GameScore.instance();
        game.score = game.maxScore + 1;
        game.AddScore();
        // The best is read after AddScore on a score above it. Then the score is reset, so the
        // game ends at 1, below that best, which the over screen and prefs keep.
        int best = game.maxScore;
        game.resetScore();
        Scenes.Meet(Play.Tagged("ball"), Play.Tagged("heart"));
        Play.Begin("scene_over");
        UIGameOverManager over = Scenes.Find<UIGameOverManager>();
        Assert.Equal("1", over.txt_currentScore.text);
        Assert.Equal(best.ToString(), over.txt_bestScore.text);
        Assert.Equal(best, PlayerPrefs.GetInt("score", 0));
    }
}
