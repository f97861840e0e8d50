// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. It draws nothing; it keeps
// what OnGUI drew this frame for the host to read, and a Button answers the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        // The host's mouse click for this frame, in pixels from the top left.
        public static Vector2? click;
        public static readonly List<(Rect rect, string text)> drawn = new List<(Rect rect, string text)>();

        public static bool Button(Rect position, string text) => Button(position, text, null);

        // True when the click falls inside; the click is then used up.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add((position, text));
            if (click == null || !position.Contains(click.Value))
            {
                return false;
            }
            click = null;
            return true;
        }

        public static void Box(Rect position, string text, GUIStyle style) => drawn.Add((position, text));
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add((position, text));
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUISkin
    {
    }
}
