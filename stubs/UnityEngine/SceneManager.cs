// Stand-in for the Unity engine's scene loading, written only from what the scripts of src/ call.
using System;

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>Builds the scene with that index; the start sets it.</summary>
        public static Action<int> build;
        static int? pendiente;

        /// <summary>At the end of the frame every object goes and the scene is built; static fields keep their values.</summary>
        public static void LoadScene(int sceneBuildIndex) { pendiente = sceneBuildIndex; }

        internal static void EndFrame() {
            if (pendiente is int escena) {
                pendiente = null;
                GameObject.all.Clear();
                build(escena);
            }
        }
    }
}

namespace UnityEngine.UI {
    // The scripts import this namespace and use nothing from it.
    internal class Vacio { }
}
