// Stand-in for part of the Unity engine: audio (nothing is played; the state is kept, and what would be heard).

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

    public sealed class AudioListener : Behaviour
    {
        // the master volume: at 0 no source is heard
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        private bool _isPlaying;
        private AudioClip _oneShot;

        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        public bool isPlaying
        {
            get { return _isPlaying; }
        }

        // stand-in only: raised with each clip that starts and is heard, for the tests to follow
        public static event System.Action<AudioClip> onHeard;

        public void Play()
        {
            _isPlaying = clip != null;
            if (heard != null && onHeard != null)
            {
                onHeard(clip);
            }
        }

        // stand-in only: what is heard from it: its clip while it plays, else its last one-shot heard;
        // nothing at master volume 0
        public AudioClip heard
        {
            get { return AudioListener.volume > 0f ? (_isPlaying ? clip : _oneShot) : null; }
        }

        public void Stop()
        {
            _isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            _oneShot = AudioListener.volume > 0f && volumeScale > 0f ? clip : null;
            if (_oneShot != null && onHeard != null)
            {
                onHeard(clip);
            }
        }
    }
}
