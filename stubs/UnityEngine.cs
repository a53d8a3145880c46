// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Only deactivates the object here; Unity removes it.
    /// </summary>
    public class MonoBehaviour { public static void Destroy(GameObject obj) => obj.SetActive(false); }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
        public static Color green => new(0, 1, 0, 1);
    }

    /// <summary>
    /// Settable here; in Unity it is read-only.
    /// </summary>
    public static class Time { public static float unscaledDeltaTime { get; set; } }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Debug { public static void LogError(object message) => Console.Error.WriteLine(message); }
}

namespace UnityEngine.UI
{
    public class Text { public string text = ""; }
    public class Image { public Color color; }
}
