/*
 * Plays the music and the sound effects on two AudioSources of its own, kept across scene loads.
 * The mute switch is saved under PrefsDef.MUTE and sent as SoundEvent.MUTE_UPDATE; while muted,
 * nothing plays: the master volume (AudioListener.volume) and FairyGUI's one-shot volume
 * (Stage.soundVolume) are 0, which silences every source, the runner's and the UI's included.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.Audio;

public sealed class SoundTool : ModelBase
{
    private static readonly SoundTool _inst = new SoundTool();

    public AudioMixerGroup musicMixer;
    public AudioMixerGroup sfxMixer;

    private bool _mute;
    private AudioSource _bgmSource;
    private AudioSource _sfxSource;

    private SoundTool()
    {
        _mute = PlayerPrefs.GetInt(PrefsDef.MUTE, 0) == 1;
        AudioListener.volume = _mute ? 0f : 1f;
        Stage.inst.soundVolume = AudioListener.volume;
        GameObject go = new GameObject("SoundTool");
        Object.DontDestroyOnLoad(go);
        _bgmSource = go.AddComponent<AudioSource>();
        _sfxSource = go.AddComponent<AudioSource>();
    }

    public static SoundTool inst
    {
        get { return _inst; }
    }

    public bool IsMute()
    {
        return _mute;
    }

    public void SwitchMute()
    {
        _mute = !_mute;
        PlayerPrefs.SetInt(PrefsDef.MUTE, _mute ? 1 : 0);
        AudioListener.volume = _mute ? 0f : 1f;
        Stage.inst.soundVolume = AudioListener.volume;
        if (_mute)
        {
            _bgmSource.Stop();
            _sfxSource.Stop();
        }
        else if (_bgmSource.clip != null)
        {
            _bgmSource.Play();
        }
        SendEvent(SoundEvent.MUTE_UPDATE, _mute);
    }

    public void PlayBGM(string resourcesPath)
    {
        _bgmSource.clip = Resources.Load<AudioClip>(resourcesPath);
        _bgmSource.outputAudioMixerGroup = musicMixer;
        if (!_mute && _bgmSource.clip != null)
        {
            _bgmSource.Play();
        }
    }

    public void StopBGM()
    {
        _bgmSource.Stop();
        _bgmSource.clip = null;
    }

    public void PlaySoundEffect(AudioClip clip)
    {
        if (_mute || clip == null)
        {
            return;
        }
        _sfxSource.outputAudioMixerGroup = sfxMixer;
        _sfxSource.clip = clip;
        _sfxSource.Play();
    }
}
