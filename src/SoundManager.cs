/*
 * Plays music and sound effects from one persistent instance. The first SoundManager sets the
 * static instance and survives scene loads, while later copies remove their component. Static
 * helpers play a clip through the shared sound source when an instance exists and the sound
 * setting is on. Start launches coMusicThread, which repeats the first track with a pause while
 * musikActive is true. PlayMusik and StopMusik toggle that flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum MusikActionType { play, stop, next, restart, none }
    /// <summary>
    /// Command checked by playTrack and coMusik. playTrack clears next, and coMusik clears restart.
    /// </summary>
    public static MusikActionType musikAction = MusikActionType.none;
    public static SoundManager instance;
    public AudioSource[] music;
    public AudioSource sound;
    public AudioClip _buttonClick;
    public AudioClip _taskDone;
    public AudioClip _dialog;
    public AudioClip _win;
    public AudioClip _starGet;
    public AudioClip _starGetInPlay;
    public AudioClip _blossom;
    public AudioClip _waterDrop;
    public AudioClip _steam;
    public float pauseBetweenTracks = 10;
    public static AudioClip buttonClick => instance._buttonClick;
    int currentTrack;
    bool musikActive;
    bool motorActive;

    public static AudioClip win => instance._win;
    public static AudioClip dialog => instance._dialog;

    public static AudioClip getStar => instance._starGet;
    public static void WaterDrop()
    {
        if (instance != null)
        {
            // Skipped while the sound source reports it is playing.
            if (!instance.sound.isPlaying)
                PlaySound(instance._waterDrop);
        }
    }
    public static void GetStar()
    {
        if (instance != null)
        {
            PlaySound(getStar);
        }
    }
    public static void Dialog()
    {
        if (instance != null)
        {
            PlaySound(dialog);
        }
    }

    public static void TaskDone()
    {
        if (instance != null)
        {
            PlaySound(instance._taskDone);
        }
    }

    public static void Win()
    {
        if (instance != null)
        {
            PlaySound(instance._win);
        }
    }
    public static void Steam()
    {
        if (instance != null)
        {
            if (!instance.sound.isPlaying)
                PlaySound(instance._steam);
        }
    }
    public static void FlowerBlossom()
    {
        if (instance != null)
        {
            PlaySound(instance._blossom);
        }
    }
    public static void Button()
    {
        if (instance != null)
        {
            PlaySound(buttonClick);
        }
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // DontDestroyOnLoad on the component keeps its GameObject across scene loads.
            DontDestroyOnLoad(this);
        }
        else
        {
            // Only the duplicate component is destroyed; its GameObject stays.
            DestroyImmediate(this);
        }
    }

    IEnumerator coMusicThread()
    {
        // The period is measured once, from the first track, so the track repeats every clip
        // length plus pauseBetweenTracks seconds. For example, a 120 s clip with the default 10
        // gives 130 s.
        float period = music[0].clip.length + pauseBetweenTracks;
        while (true)
        {
            // Waits frame by frame until music is switched on.
            while (!musikActive)
                yield return 0;
            float endTime = Time.time + period;
            music[0].Play();
            while (Time.time < endTime)
            {
                yield return 0;
                // Switching music off mid-track stops it and returns to waiting. Switching it on
                // again plays the track from the beginning.
                if (!musikActive)
                {
                    music[0].Stop();
                    break;
                }
            }
        }
    }

    void Start()
    {
        // The initial state follows the saved music setting.
        musikActive = PlayerData.isMusik.val;
        StartCoroutine(coMusicThread());
    }

    void PlayNewMusic()
    {
        if (PlayerData.isMusik.val)
            PlayMusik(true);
    }
    /// <summary>
    /// Plays track i and waits for its length plus pauseBetweenTracks. The wait can be cut short by
    /// the music setting or by a next, stop or restart command, each of which stops the track.
    /// </summary>
    IEnumerator playTrack(int i)
    {
        if (PlayerData.isMusik.val)
        {
            // Computes the time at which the track and its following pause end.
            var delay = Time.time + music[i].clip.length + pauseBetweenTracks;
            music[i].Play();
            while (delay > Time.time)
            {
                yield return 0;
                if (!PlayerData.isMusik.val)
                {
                    music[i].Stop();
                    break;
                }
                if (musikAction == MusikActionType.next)
                {
                    musikAction = MusikActionType.none;
                    music[i].Stop();
                    break;
                }
                if (musikAction == MusikActionType.stop)
                {
                    music[i].Stop();
                    break;
                }
                if (musikAction == MusikActionType.restart)
                {
                    music[i].Stop();
                    break;
                }
            }
        }
    }

    IEnumerator coMusik()
    {
        while (true)
        {
            for (int i = 0; i < music.Length; i++)
            {
                // playTrack runs to its end before the loop continues.
                yield return playTrack(i);
                if (musikAction == MusikActionType.restart)
                {
                    musikAction = MusikActionType.none;
                    // -1 becomes 0 after the loop's increment, so playback starts again from the
                    // first track.
                    i = -1;
                    yield return 0;
                }
                // Waits frame by frame while stop is set.
                while (musikAction == MusikActionType.stop)
                {
                    if (musikAction == MusikActionType.play)
                        musikAction = MusikActionType.none;
                    yield return 0;
                }
                // Waits while the music setting is off.
                while (!PlayerData.isMusik.val)
                {
                    yield return 0;
                }
            }
            yield return 0;
        }
    }

    public void StopMusik()
    {
        musikActive = false;

    }
    public void PlayMusik(bool isPlay)
    {
        // Does nothing while the music setting is off, so music cannot be started then. StopMusik
        // clears the flag unconditionally.
        if (PlayerData.isMusik.val)
            musikActive = isPlay;
    }

    public static void PlaySound(AudioClip clip)
    {
        // The sound setting gates every effect. instance must already exist; the static helpers
        // check this before calling.
        if (PlayerData.isSound.val)
            instance.sound.PlayOneShot(clip);
    }
}
