// Stands in for the Unity engine: a plain replacement with only what the game's scripts and its start call.
using System.Collections.Generic;

namespace UnityEngine.UI {

    public class Graphic : Component {
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
        public RectTransform rectTransform => (RectTransform)transform;
        float from, to, duration;
        double start;

        /// <summary>Moves the alpha linearly over the duration; at once when it is 0 or the object is inactive.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
            from = canvasRenderer.alpha;
            to = alpha;
            this.duration = gameObject.activeInHierarchy ? duration : 0f;
            start = Engine.now;
            if (this.duration <= 0f) canvasRenderer.alpha = alpha;
        }

        internal void Fade() {
            if (duration > 0f) canvasRenderer.alpha = Mathf.Lerp(from, to, (float)((Engine.now - start + 1e-6) / duration));
        }
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Text : Graphic {
        public string text = "";
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement {

    public struct Scene {
        public int buildIndex;
    }

    public static class SceneManager {
        static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
        static int pending = -1, active = -1;

        /// <summary>The start makes each scene in code and registers it under its build index.</summary>
        public static void Register(int buildIndex, System.Action make) => scenes[buildIndex] = make;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Destroys every root not kept on load, then makes the scene whole before waking it, in the order made.</summary>
        internal static void LoadPending() {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            foreach (GameObject g in Engine.objects.ToArray()) {
                if (g.transform.parent == null && !g.keep) g.Remove();
            }
            Engine.loading = true;
            scenes[active]();
            Engine.loading = false;
            foreach (GameObject g in Engine.objects.ToArray()) Engine.Awake(g);
        }
    }
}
