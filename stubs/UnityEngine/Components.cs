// Stand-in for Unity's engine: Camera, Sprite, SpriteRenderer, Animator, ParticleSystem, AudioSource
// and AudioClip. They only keep their state: no drawing, no animation curves, no sound.
namespace UnityEngine
{
    public class Camera : Behaviour { }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public struct AnimatorStateInfo
    {
        internal int m_Hash;
        internal float m_Length;

        public int shortNameHash { get { return m_Hash; } }
        public float length { get { return m_Length; } }
    }

    public class Animator : Behaviour
    {
        /// <summary> Host-settable: the length in seconds that every state reports. </summary>
        public float clipLength = 1f;
        int m_State;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info;
            info.m_Hash = m_State;
            info.m_Length = clipLength;
            return info;
        }

        public void Play(string stateName) { m_State = StringToHash(stateName); }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { m_State = stateNameHash; }

        /// <summary>
        /// Ignored here, while Unity would set the trigger for the controller's transitions.
        /// </summary>
        public void SetTrigger(string name)
        {
        }

        /// <summary>
        /// Uses its own formula, so these ids differ from Unity's StringToHash and match only other
        /// ids made here.
        /// </summary>
        public static int StringToHash(string name)
        {
            int h = 17;
            foreach (char c in name)
                h = h * 31 + c;
            return h;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
        }
    }
}
