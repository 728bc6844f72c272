// Stand-in for part of the Unity engine: audio (nothing is played; the state is kept).

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}

namespace UnityEngine
{
    using UnityEngine.Audio;

    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private bool _isPlaying;

        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool isPlaying
        {
            get { return _isPlaying; }
        }

        public void Play()
        {
            _isPlaying = clip != null;
        }

        public void Stop()
        {
            _isPlaying = false;
        }
    }
}
