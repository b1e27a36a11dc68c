// Stand-in for the Unity engine's player: time, screen, touch input and the frame loop, written
// only from what the scripts of src/ call. The start (example/) drives it a frame at a time.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime;
    }

    public static class Screen {
        public static int width, height;
    }

    public static class Application {
        /// <summary>Set by Quit: the start stops.</summary>
        public static bool quit;
        public static void Quit() { quit = true; }
    }

    public enum TouchPhase { Began, Stationary, Ended }

    public struct Touch {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input {
        /// <summary>The touches of the current frame, as the start gives them.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Engine {
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();

        /// <summary>
        /// One frame: pending Starts, the contacts (as physics, before Update), every Update, every
        /// OnGUI; then destroyed objects go and a pending scene load happens.
        /// </summary>
        public static void Step(float deltaTime, Action contacts = null) {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) scripts.Add(mb);
            foreach (MonoBehaviour mb in scripts)
                if (!mb.started) { mb.started = true; mb.Call("Start"); }
            contacts?.Invoke();
            foreach (MonoBehaviour mb in scripts) mb.Call("Update");
            GUI.drawn.Clear();
            foreach (MonoBehaviour mb in scripts) mb.Call("OnGUI");
            GUI.click = null;
            GameObject.all.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            SceneManagement.SceneManager.EndFrame();
        }
    }
}
