// Stand-in for Unity's VideoPlayer: state only, no decoding or video output.
namespace UnityEngine.Video
{
    public enum VideoSource { Url = 1 }

    public sealed class VideoPlayer : Behaviour
    {
        private bool mPlaying;
        public bool isLooping { get; set; }
        public bool playOnAwake { get; set; } = true;
        public RenderTexture targetTexture { get; set; }
        public string url { get; set; }
        public VideoSource source { get; set; }
        public bool isPlaying => mPlaying;

        public void Play() { mPlaying = true; }
    }
}
