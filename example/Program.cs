// The start: registers the scenes and plays Balanzer through as a player would, printing what happens.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
// Set before any button, so More, Other, Rate and Share go out as Android intents; the iPhone
// switch further down affects only the last Rate.
Application.platform = RuntimePlatform.Android;
Console.WriteLine("best score kept from the run before: " + PlayerPrefs.GetInt("score", 0));
SceneManager.LoadScene("scene_start");
// One frame builds the loaded scene and the next runs Start on its scripts, so two are needed
// before its objects can be used.
Scenes.Step(2);
Console.WriteLine("background music objects: " + Host.Objects.Count(g => g.name == "MusicBk"));
Scenes.Find<UIStartManager>().OnStartButtonClick();
Scenes.Step(2);

// First game: steer the bar, catch a heart, then leave the ball until the camera leaves it behind.
Scenes.Drag(0, 120);
// A 120-unit drag turns the bar by 20 degrees, at 6 units a degree.
Console.WriteLine("bar angle: " + Scenes.Find<DragStickBar>().transform.rotation.eulerAngles.z);
Scenes.Meet(GameObject.FindGameObjectWithTag("ball"), GameObject.FindGameObjectWithTag("heart"));
Scenes.Step(1);
Console.WriteLine("score text: " + Scenes.Find<PlayerController>().txt_score.text);
Scenes.Until("scene_over");
ShowOver();
Scenes.Find<UIGameOverManager>().OnStartButtonClick();

// Second game: the ball meets a brick.
Crash();

// The menu buttons, on Android, then Rate on iPhone.
ShareRateCS share = Scenes.Find<ShareRateCS>();
share.OnMoreButtonClick();
share.OnOtherButtonClick();
share.OnRateButtonClick();
share.OnShareButtonClick();
Scenes.Step(30);
// Another share starts nothing until focus has gone and come back.
Scenes.Focus(false);
Scenes.Step(60);
Scenes.Focus(true);
Scenes.Step(1);
share.OnShareButtonClick();
Scenes.Step(30);
Application.platform = RuntimePlatform.IPhonePlayer;
share.OnRateButtonClick();

// Third game, from the AD restart button, ends in a crash too; then Escape twice quickly quits.
Scenes.Find<UIGameOverManager>().OnADStartButtonClick();
Crash();
// A release is seen for one frame only, so two releases one frame apart count as a quick double
// press.
Host.Release(KeyCode.Escape);
Scenes.Step(1);
Host.Release(KeyCode.Escape);
Scenes.Step(1);

static void Crash()
{
    Scenes.Step(2);
    Scenes.Meet(GameObject.FindGameObjectWithTag("ball"), GameObject.FindGameObjectWithTag("brick"));
    Scenes.Step(1);
    Console.WriteLine("burst particles: " + Scenes.All<FeatureAnimation>().Length);
    Scenes.Until("scene_over");
    ShowOver();
}

static void ShowOver()
{
    Scenes.Step(1);
    UIGameOverManager over = Scenes.Find<UIGameOverManager>();
    Console.WriteLine("score: " + over.txt_currentScore.text + ", best: " + over.txt_bestScore.text);
}
