// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIStyle, GUIContent): text is measured, nothing is drawn,
// and no control is ever clicked.
using System;

namespace UnityEngine
{
    public class GUIContent
    {
        public GUIContent(string text) { this.text = text ?? string.Empty; }
        public string text { get; set; }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize { get; set; } = 12;
        public GUIStyleState normal { get; } = new GUIStyleState();

        // a character is 0.6 of the font size wide, a line 1.2 of it high
        public Vector2 CalcSize(GUIContent content)
        {
            int longest = 0;
            string[] lines = content.text.Split('\n');
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            return new Vector2(longest * fontSize * 0.6f, lines.Length * fontSize * 1.2f);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / (fontSize * 0.6f)));
            int lines = 0;
            foreach (string l in content.text.Split('\n')) lines += Math.Max(1, (l.Length + perLine - 1) / perLine);
            return lines * fontSize * 1.2f;
        }
    }

    public static class GUI
    {
        public static bool Toggle(Rect position, bool value, string text) { return value; }
        /// <summary>
        /// The scroll position comes back unchanged, while Unity's scroll view moves it with drags
        /// and the wheel.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void Box(Rect position, string text, GUIStyle style) { }
    }
}
