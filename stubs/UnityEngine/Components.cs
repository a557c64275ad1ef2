// Stand-in for the Unity engine: sound, particles, renderers, the camera, UI and scene loading.
// Nothing is drawn or heard: renderers keep what they are given, and a sound or puff only plays
// for its length of time, writing one line as it starts.
using System;

namespace UnityEngine
{
    public class Playable : Behaviour
    {
        // Set by whoever builds the board: what the sound or puff is, and how many seconds it plays.
        public string clip;
        public float length;
        float endTime;

        public bool isPlaying => Time.time < endTime;
        public void Play()
        {
            endTime = Time.time + length;
            Console.WriteLine($"[{GetType().Name}] {name}: {clip}");
        }
        public void Stop() => endTime = 0;
    }

    public class AudioSource : Playable { }

    public class ParticleSystem : Playable { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index src/ asked for, for the host to load after the frame; null when none.
        public static int? requested;
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
    }
}
