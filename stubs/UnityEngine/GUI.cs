// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI. Every DrawTexture and Label is recorded
// with its rect in screen pixels after GUI.matrix, so that the host can print what the player sees.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle { }

    public static class GUI
    {
        /// <summary>One recorded draw: a texture's name or a label's text, where it landed, and its GUI.depth.</summary>
        public class Draw
        {
            public string texture, text;
            public Rect rect;
            public int depth;
            public override string ToString() { return (texture != null ? "texture " + texture : "label \"" + text.Replace("\n", "\\n") + "\"") + " " + rect; }
        }

        public static readonly List<Draw> draws = new List<Draw>();
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static int depth;

        internal static void ResetState() { matrix = Matrix4x4.identity; color = Color.white; depth = 0; }

        /// <summary>
        /// Under a rotating GUI.matrix a draw is recorded as the axis-aligned box of its four
        /// transformed corners; Unity draws it rotated.
        /// </summary>
        static Rect Screen(Rect r)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0));
            Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.x, r.yMax, 0)), d = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.y, 0));
            float x0 = Mathf.Min(Mathf.Min(a.x, b.x), Mathf.Min(c.x, d.x)), x1 = Mathf.Max(Mathf.Max(a.x, b.x), Mathf.Max(c.x, d.x));
            float y0 = Mathf.Min(Mathf.Min(a.y, b.y), Mathf.Min(c.y, d.y)), y1 = Mathf.Max(Mathf.Max(a.y, b.y), Mathf.Max(c.y, d.y));
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image != null) draws.Add(new Draw { texture = image.name, rect = Screen(position), depth = depth });
        }
        public static void Label(Rect position, string text) { Label(position, text, null); }
        /// <summary>
        /// The style argument is ignored here, unlike Unity, which lays the text out with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            draws.Add(new Draw { text = text ?? "", rect = Screen(position), depth = depth });
        }
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
        {
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }
}
