// Stands in for the Unity engine: the immediate-mode GUI (OnGUI). Nothing is drawn headless: controls keep their state and
// report no clicks; the Player's typed commands reach the game through NGUI instead.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            font = other.font; fontSize = other.fontSize; alignment = other.alignment;
            normal = new GUIStyleState { textColor = other.normal.textColor };
        }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUIContent
    {
        public GUIContent(string text) { this.text = text; }
        public string text { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle horizontalSlider { get; set; } = new GUIStyle();
        public GUIStyle verticalSlider { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return text; }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static void DragWindow() { }
    }

    // the text editor behind a text field, used for its copy to the clipboard
    public class TextEditor
    {
        public GUIContent content { get; set; } = new GUIContent("");
        public void OnFocus() { }
        public void Copy() { GUIUtility.systemCopyBuffer = content.text ?? ""; }
    }

    // the clipboard of this process
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12 }

    // the event of the current OnGUI call; the frame loop sends one repaint a frame
    public sealed class Event
    {
        public static Event current { get; internal set; } = new Event();
        public EventType type { get; set; } = EventType.Repaint;
        public KeyCode keyCode { get; set; }
    }
}
