/*
 * Plays looping background music for menus, deck and encounter screens, crossfading between two
 * AudioSource components that share one child GameObject. Each Play method passes its clip to
 * CreateMusic, which picks the source to start and sets per-source fade rates; Update then applies
 * those rates every frame through FadeMusic. Fades advance only while the MX entry in PlayerPrefs
 * reads as true. ToggleMusic stops both sources or restarts a stopped one.
 */
using Lorrorio.Core;
using UnityEngine;

public class GameMusicFactory : SingletonBehaviour<GameMusicFactory>
{
    [SerializeField]
    private AudioClip _musicMenus;

    [SerializeField]
    private AudioClip _musicDeck;

    [SerializeField]
    private AudioClip _musicEncounter;

    /// <summary>
    /// Ceiling for fade-ins: FadeMusic clamps a rising volume to this value.
    /// </summary>
    [Range(0f, 1f)]
    [SerializeField]
    private float _musicVolume = 1.0f;

    private GameObject _audioSourceGO;
    private AudioSource _audioSource;
    private AudioSource _audioSource2;

    /// <summary>
    /// Fade rates in volume per second for _audioSource and _audioSource2: positive fades in,
    /// negative fades out, zero means idle.
    /// </summary>
    private float _musicFadeValue;
    private float _secondMusicFadeValue;

    protected override void OnSingletonAwake()
    {
        // Keeps the music object and its sources alive across scene loads so playback is not cut
        // off.
        DontDestroyOnLoad(gameObject);
    }

    public void PlayMenuMusic()
    {
        CreateMusic(_musicMenus);
    }

    public void PlayDeckMusic()
    {
        CreateMusic(_musicDeck);
    }

    public void PlayEncounterMusic()
    {
        CreateMusic(_musicEncounter);
    }

    /// <summary>
    /// Enabling restarts only the first source that still holds a clip and is stopped, from silence
    /// with a fade-in; disabling stops both but keeps their clips for a later restart.
    /// </summary>
    public void ToggleMusic(bool enabled)
    {
        if (_audioSource != null && _audioSource2 != null)
        {
            if (enabled)
            {
                if (_audioSource.clip != null && !_audioSource.isPlaying)
                {
                    _audioSource.volume = 0.0f;
                    _audioSource.Play();
                    _musicFadeValue = 0.5f;
                }
                else if (_audioSource2.clip != null && !_audioSource2.isPlaying)
                {
                    _audioSource2.volume = 0.0f;
                    _audioSource2.Play();
                    _secondMusicFadeValue = 0.5f;
                }
            }
            else
            {
                _audioSource.Stop();
                _audioSource2.Stop();
            }
        }
    }

    public void Update()
    {
        if (_audioSource != null && _audioSource2 != null)
        {
            // A missing key defaults to "True", so music fades unless the preference was saved as
            // something else.
            if (PlayerPrefs.GetString(AudioController.AudioTypes.MX.ToString(), true.ToString()) == true.ToString())
            {
                if (_musicFadeValue != 0.0f && _audioSource.isPlaying)
                {
                    FadeMusic(ref _musicFadeValue, _audioSource);
                }

                if (_secondMusicFadeValue != 0.0f && _audioSource2.isPlaying)
                {
                    FadeMusic(ref _secondMusicFadeValue, _audioSource2);
                }
            }
        }
    }

    private void CreateMusic(AudioClip clip)
    {
        // Both sources are created lazily on the first request and reused afterwards.
        if (_audioSourceGO == null)
        {
            _audioSourceGO = new GameObject("audioSource_MX");
            _audioSourceGO.transform.SetParent(transform);
            _audioSource = _audioSourceGO.AddComponent<AudioSource>();
            _audioSource2 = _audioSourceGO.AddComponent<AudioSource>();
        }

        // If the first source is playing a different clip, or the second already holds this clip
        // but is stopped, the new clip goes to the second source, which fades in while the first
        // fades out.
        if ((_audioSource.isPlaying && clip != _audioSource.clip) || (clip == _audioSource2.clip && !_audioSource2.isPlaying))
        {
            _audioSource2.clip = clip;
            // With music turned off the clip is assigned but not played, so ToggleMusic(true) can
            // start it later.
            if (PlayerPrefs.GetString(AudioController.AudioTypes.MX.ToString(), true.ToString()) == true.ToString())
            {
                _audioSource2.volume = 0.0f;
                _audioSource2.loop = true;
                _audioSource2.Play();
                _musicFadeValue = -0.5f;
                _secondMusicFadeValue = 0.5f;
            }
        }
        else if ((_audioSource2.isPlaying && clip != _audioSource2.clip) || 
                 (clip == _audioSource.clip && !_audioSource.isPlaying || (!_audioSource.isPlaying && !_audioSource2.isPlaying)))
        {
            // This branch also covers a start with both sources silent; if neither branch matches,
            // playback is left unchanged.
            _audioSource.clip = clip;
            if (PlayerPrefs.GetString(AudioController.AudioTypes.MX.ToString(), true.ToString()) == true.ToString())
            {
                _audioSource.volume = 0.0f;
                _audioSource.loop = true;
                _audioSource.Play();
                _musicFadeValue = 0.5f;
                if (_audioSource2.isPlaying)
                {
                    _secondMusicFadeValue = -0.5f;
                }
            }
        }
    }

    private void FadeMusic(ref float fadeValue, AudioSource audioSource)
    {
        // At rate 0.5 a fade-in from 0 to volume 1.0 takes 2 seconds; a fade-out from 1.0 stops
        // once below 0.1, after about 1.8 seconds.
        audioSource.volume += fadeValue * Time.deltaTime;
        if (fadeValue < 0 && audioSource.volume < 0.1f)
        {
            audioSource.Stop();
            // Clearing the clip and zeroing the rate mark this source as free for the next
            // crossfade.
            audioSource.clip = null;
            fadeValue = 0;
        }
        else if (fadeValue > 0 && audioSource.volume > _musicVolume)
        {
            audioSource.volume = _musicVolume;
            fadeValue = 0;
        }
    }
}
