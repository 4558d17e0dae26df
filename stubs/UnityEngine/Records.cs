// Engine stand-in: renderers, animation and audio as plain records. Nothing is drawn, animated or
// heard; they hold what the scripts set so a caller can read it. See shared/ENGINE.md.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        private List<Vector3> m_Positions = new List<Vector3> { Vector3.zero, Vector3.zero };
        public float startWidth = 1f, endWidth = 1f;
        public int numCapVertices;
        public bool useWorldSpace = true;

        public void SetVertexCount(int count)
        {
            while (m_Positions.Count < count) m_Positions.Add(Vector3.zero);
            m_Positions.RemoveRange(count, m_Positions.Count - count);
        }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float playbackTime;

        /// <summary>The state last asked for with Play.</summary>
        public string PlayedState { get; private set; }

        public void Play(string stateName) { PlayedState = stateName; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }
        public int GetInteger(string name) { return m_Parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public bool GetBool(string name) { return m_Parameters.TryGetValue(name, out object v) && (bool)v; }
    }

    public class Animation : Behaviour { }

    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>The clip last played with PlayClipAtPoint.</summary>
        public static AudioClip LastClipAtPoint { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }

        /// <summary>
        /// Unity plays the clip through a temporary object with its own AudioSource, which is then
        /// destroyed; this stub only records the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { LastClipAtPoint = clip; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
