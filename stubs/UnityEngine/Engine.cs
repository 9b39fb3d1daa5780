// Stand-in for Unity's engine services the scripts call: time, input, application, prefs, log, audio, sprites, 2D bodies, screenshots, UI text, pointer events and scene loading.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.02 s here, and each Host.Step adds it to Time.time; in Unity deltaTime is a
        /// read-only property that changes from frame to frame.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Host.released.Contains(key);
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static bool isEditor;
        /// <summary>
        /// A folder beside the program here, so saved prefs and screenshots remain between runs;
        /// Unity picks a per-platform user data folder.
        /// </summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistentData");

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>
        /// This stops the Host.Step loops even when isEditor is true, whereas Unity ignores Quit in
        /// the Editor.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.Running = false;
        }
    }

    public static class PlayerPrefs
    {
        static string FileOf(string key) => Path.Combine(Application.persistentDataPath, "PlayerPrefs." + key);

        public static int GetInt(string key, int defaultValue) =>
            File.Exists(FileOf(key)) ? int.Parse(File.ReadAllText(FileOf(key))) : defaultValue;

        public static void SetInt(string key, int value)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FileOf(key), value.ToString());
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class ScreenCapture
    {
        // No renderer here: the screenshot is a blank placeholder file.
        public static void CaptureScreenshot(string filename, int superSize)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), new byte[0]);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class PolygonCollider2D : Collider2D { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Debug.Log("AudioSource plays " + clip.name);
    }

    public class YieldInstruction
    {
        internal Func<bool> ready = () => true;
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            float due = Time.time + seconds;
            ready = () => Time.time >= due;
        }
    }

    public class WaitUntil : YieldInstruction
    {
        public WaitUntil(Func<bool> predicate) => ready = predicate;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
