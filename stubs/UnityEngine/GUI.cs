// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUISkin): nothing is rendered; each call
// records what it draws (kind, caption without rich-text tags, rectangle on screen, enabled) in the
// frame's draw list, and the host's one pending click or typed text goes to the first control under it.
// Written for this project from what its scripts call.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter }
    public enum ScaleMode { StretchToFill, ScaleToFit }
    public enum EventType { Repaint }

    /// <summary>The GUI event being handled: the stand-in runs one GUI pass a frame, the repaint.</summary>
    public sealed class Event
    {
        public static Event current { get; } = new Event();
        public EventType type => EventType.Repaint;
    }

    public sealed class GUIControl
    {
        public string kind, caption;
        public Rect rect;
        public bool enabled;
        public override string ToString() => $"{kind} \"{caption}\" {rect}{(enabled ? "" : " disabled")}";
    }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static Color color;
        public static bool enabled;
        public static GUISkin skin;
        public static int depth;
        /// <summary>The controls drawn in the current (or last) frame, in drawing order.</summary>
        public static readonly List<GUIControl> drawn = new List<GUIControl>();
        internal static Vector2? click;
        internal static string typed;
        /// <summary>Whether a field took a typed character this frame: one key a frame.</summary>
        internal static bool typing;
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static readonly Regex richText = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

        internal static void ResetState()
        {
            matrix = Matrix4x4.identity;
            color = Color.white;
            enabled = true;
            skin = null;
            groups.Clear();
        }

        static GUIControl Record(string kind, string caption, Rect r)
        {
            foreach (var g in groups) { r.x += g.x; r.y += g.y; }
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height));
            var control = new GUIControl
            {
                kind = kind,
                caption = caption == null ? null : richText.Replace(caption, ""),
                rect = new Rect(System.Math.Min(a.x, b.x), System.Math.Min(a.y, b.y), System.Math.Abs(b.x - a.x), System.Math.Abs(b.y - a.y)),
                enabled = enabled,
            };
            drawn.Add(control);
            return control;
        }

        /// <summary>Takes the pending click when it falls on this enabled control.</summary>
        static bool Hit(GUIControl c, out Vector2 point)
        {
            point = click ?? default;
            if (!c.enabled || click == null || !c.rect.Contains(point)) return false;
            click = null;
            return true;
        }

        public static bool Button(Rect position, string text) => Hit(Record("Button", text, position), out _);
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
        public static bool Button(Rect position, Texture image) => Hit(Record("Button", null, position), out _);
        public static bool Toggle(Rect position, bool value, string text) => Hit(Record("Toggle", text, position), out _) ? !value : value;
        public static void Label(Rect position, string text) => Record("Label", text, position);
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
        public static void Label(Rect position, Texture image) => Record("Label", null, position);
        public static void Box(Rect position, string text) => Record("Box", text, position);
        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", null, position);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image);

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            if (Record("TextField", text, position).enabled && !string.IsNullOrEmpty(typed) && !typing)
            {
                text += typed[0];
                typed = typed.Substring(1);
                typing = true;
            }
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>A click on the bar takes the value under it, from leftValue to rightValue - size.</summary>
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
        {
            var c = Record("Scrollbar", null, position);
            return Hit(c, out var p) ? leftValue + (p.x - c.rect.x) / c.rect.width * (rightValue - size - leftValue) : value;
        }

        public static void BeginGroup(Rect position) => groups.Push(new Vector2(position.x, position.y));
        public static void EndGroup() => groups.Pop();
    }

    [System.Serializable]
    public class GUIStyleState
    {
        public Color textColor;
    }

    [System.Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public int fontSize;
        public bool wordWrap;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
    }
}
