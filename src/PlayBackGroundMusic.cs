/*
 * Keeps one background-music player alive across scenes and offers a music toggle and a button tap
 * sound. The first instance stores itself in the static field and survives scene loads, and any
 * later copy destroys itself in Awake.
 */
using UnityEngine;

public class PlayBackGroundMusic : MonoBehaviour
{
    public static PlayBackGroundMusic _playBackGroundMusic;
    public AudioSource _audioSource;
    public AudioSource _buttonTapSource;
    void Awake()
    {
        _audioSource = GetComponent<AudioSource>();

        if (_playBackGroundMusic)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            _playBackGroundMusic = this;
        }
       
    }

    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void playMusic()
    {
        // Toggles playback: starts or resumes the music when it is stopped, otherwise pauses it.
        if(! _audioSource.isPlaying)
        {
            _audioSource.Play();
        }else
        if (_audioSource.isPlaying)
        {
            _audioSource.Pause();
        }
    }

    public void buttonTapSound()
    {
        // A tap is skipped while the previous tap sound is still playing.
        if (!_buttonTapSource.isPlaying)
        {
            _buttonTapSource.Play();
        }
    }
}
