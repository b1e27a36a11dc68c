// Stand-in for the Unity engine's immediate-mode GUI, written only from what the scripts of src/
// call. Nothing is rendered: each box is recorded where it shows, clipped by its groups.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Texture2D : Object { }

    public class GUIStyle { }

    public static class GUI {
        public static Color contentColor;
        /// <summary>What this frame drew, in screen pixels, as it shows after clipping.</summary>
        public static readonly List<(Texture2D texture, Rect rect)> drawn = new List<(Texture2D, Rect)>();
        /// <summary>The start's click for this frame, in screen pixels.</summary>
        public static Vector2? click;
        static readonly Stack<(float x, float y, Rect clip)> grupos = new Stack<(float, float, Rect)>();
        static float x, y;
        static Rect clip = new Rect(0, 0, float.MaxValue, float.MaxValue);

        public static void BeginGroup(Rect position) {
            grupos.Push((x, y, clip));
            x += position.x;
            y += position.y;
            clip = Recorta(new Rect(x, y, position.width, position.height));
        }

        public static void EndGroup() {
            (x, y, clip) = grupos.Pop();
        }

        public static void Box(Rect position, Texture2D image, GUIStyle style) {
            drawn.Add((image, Recorta(new Rect(x + position.x, y + position.y, position.width, position.height))));
        }

        public static bool Button(Rect position, string text) {
            Rect r = Recorta(new Rect(x + position.x, y + position.y, position.width, position.height));
            return click is Vector2 c && c.x >= r.x && c.x < r.x + r.width && c.y >= r.y && c.y < r.y + r.height;
        }

        static Rect Recorta(Rect r) {
            float izq = Math.Max(r.x, clip.x), arriba = Math.Max(r.y, clip.y);
            float der = Math.Min(r.x + r.width, clip.x + clip.width), abajo = Math.Min(r.y + r.height, clip.y + clip.height);
            return new Rect(izq, arriba, Math.Max(0, der - izq), Math.Max(0, abajo - arriba));
        }
    }
}
