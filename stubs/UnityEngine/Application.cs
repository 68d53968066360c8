// Stand-in for Unity's UnityEngine, not Unity: input, time, screen, GUI and the application,
// with the frame that the host runs and the scenes that it registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape }
    public enum ScaleMode { StretchToFill, ScaleAndCrop }
    public enum RuntimePlatform { WindowsPlayer, WindowsWebPlayer }

    public class Texture : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>(); // set by the host, kept until changed
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(); // pressed by the host, for one frame

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis the host never set reads 0 here, whereas Unity throws for an axis that is
            // not set up.
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        public static int frameCount;

        /// <summary>
        /// This is fixed at 0.02 seconds scaled by timeScale, unlike Unity, which measures the real
        /// time since the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f * timeScale; } }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, writable values here, unlike Unity, which reports the actual screen
        /// size read-only.
        /// </summary>
        public static int width = 800, height = 600;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static Dictionary<Texture, Rect> drawn = new Dictionary<Texture, Rect>(); // what the last OnGUI drew
        public static List<string> buttons = new List<string>();
        public static string click; // the button text the host clicks this frame

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
        {
            // This only records the position and ignores scaleMode, while Unity draws the texture.
            drawn[image] = position;
        }

        public static bool Button(Rect position, string text)
        {
            buttons.Add(text);
            return text == click;
        }
    }

    public static class Application
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>(); // the host's scene builders
        public static string loadedLevelName = "";
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static bool quit;
        private static string levelToLoad;

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        public static void Quit()
        {
            // This only sets a flag, whereas Unity closes the running application.
            quit = true;
        }

        // the host's: destroys every object and builds the named scene now
        public static void Load(string name)
        {
            GameObject.scene.Clear();
            MonoBehaviour.coroutines.Clear();
            levelToLoad = null;
            loadedLevelName = name;
            if (scenes.ContainsKey(name)) scenes[name]();
        }

        // the host's: one frame of every enabled behaviour, then a pending LoadLevel
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Call(behaviours, "Start");
            if (Time.timeScale > 0) Call(behaviours, "FixedUpdate");
            Call(behaviours, "Update");
            foreach (var coroutine in MonoBehaviour.coroutines.ToList())
            {
                if (coroutine.frame < Time.frameCount && (!GameObject.scene.Contains(coroutine.owner.gameObject) || !coroutine.routine.MoveNext()))
                    MonoBehaviour.coroutines.Remove(coroutine);
            }
            Call(behaviours, "LateUpdate");
            GUI.drawn.Clear();
            GUI.buttons.Clear();
            Call(behaviours, "OnGUI");
            GUI.click = null;
            Input.keysDown.Clear();
            if (levelToLoad != null) Load(levelToLoad);
        }

        private static void Call(List<MonoBehaviour> behaviours, string methodName)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.enabled || !GameObject.scene.Contains(behaviour.gameObject)) continue;
                if (methodName != "Start") behaviour.Call(methodName, null);
                else if (!behaviour.started) { behaviour.started = true; behaviour.Call("Start", null); }
            }
        }
    }
}
