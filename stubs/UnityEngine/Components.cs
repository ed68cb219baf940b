// Stand-in for the engine (UnityEngine): sound, camera, renderer and particle components. Not the
// engine: they keep their settings and make no sound or picture.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>How often it was asked to play.</summary>
        public int plays;

        public void Play() { plays++; }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { plays++; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float farClipPlane = 1000;
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
        public bool enableEmission;
    }
}
