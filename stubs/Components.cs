// Stand-in for the engine's built-in components, input, log, attributes and yield instructions.
// Nothing is drawn: renderers, sprites and textures only hold what the scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>An orthographic camera over a fixed screen of 1920 x 1080 pixels.</summary>
    public class Camera : Behaviour
    {
        const float Width = 1920f, Height = 1080f;
        public float orthographicSize { get; set; } = 5f;
        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize;
            return new Vector3(c.x + (p.x / Width - 0.5f) * 2f * h * Width / Height, c.y + (p.y / Height - 0.5f) * 2f * h, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            float h = orthographicSize;
            return new Vector3(((w.x - c.x) * Height / (2f * h * Width) + 0.5f) * Width, ((w.y - c.y) / (2f * h) + 0.5f) * Height, w.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] _positions = new Vector3[2];
        public int positionCount { get => _positions.Length; set => Array.Resize(ref _positions, value); }
        public Vector3 GetPosition(int index) => _positions[index];
        public void SetPosition(int index, Vector3 position) => _positions[index] = position;
        public void SetPositions(Vector3[] positions) => Array.Copy(positions, _positions, Math.Min(positions.Length, _positions.Length));
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
        public Vector2 offset { get; set; }
    }

    public class Canvas : Behaviour { }

    /// <summary>Art is a blank placeholder that has only a name.</summary>
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public enum KeyCode { A, D, E, F, Q, S, W, LeftControl }

    /// <summary>The host sets the input for the next frame; a button's "down" lasts until the end
    /// of that frame, as does the scroll wheel.</summary>
    public static class Input
    {
        static readonly HashSet<int> _held = new(), _down = new();
        static readonly HashSet<KeyCode> _keys = new();
        static readonly Dictionary<string, float> _axes = new();

        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) => _held.Contains(button);
        public static bool GetMouseButtonDown(int button) => _down.Contains(button);
        public static bool GetKey(KeyCode key) => _keys.Contains(key);
        public static float GetAxis(string axisName) => _axes.GetValueOrDefault(axisName);

        public static void SetMouseButton(int button, bool held)
        {
            if (!held) _held.Remove(button);
            else if (_held.Add(button)) _down.Add(button);
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) _keys.Add(key); else _keys.Remove(key);
        }

        public static void SetAxis(string axisName, float value) => _axes[axisName] = value;

        internal static void EndFrame()
        {
            _down.Clear();
            _axes.Clear();
        }
    }

    /// <summary>The log goes to standard error, so that it stays apart from a host's own output.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) => _seconds = seconds;
    }

    /// <summary>Reads what a file URL names; a coroutine that yields it goes on in the next frame.
    /// A file that cannot be read leaves it empty, as a failed download would.</summary>
    public sealed class WWW
    {
        readonly byte[] _bytes;

        public WWW(string url)
        {
            try { _bytes = File.ReadAllBytes(new Uri(url).LocalPath); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { _bytes = Array.Empty<byte>(); }
        }
    }
}
