// Stand-in for Unity's audio components: state only, no audio output.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public sealed class AudioListener : Behaviour { }

    public sealed class AudioSource : Behaviour
    {
        private bool mPlaying;
        public AudioClip clip { get; set; }
        public bool isPlaying => mPlaying;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public float volume { get; set; } = 1f;

        // No output, so nothing ever ends: a started source stays playing until Stop.
        public void Play() { mPlaying = clip != null; }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { mPlaying = false; time = 0f; }
    }
}
