/*
 * Resolves sound names through OBTAVEL.Audio.AudioControllerBase and plays them as SoundTrack objects
 * kept in a static queue, with soundTrackNOW pointing at the newest. Play_By_Name starts nothing
 * while isPlayingAny is set, and a track's destroy_action or StopAll clears that flag. SoundMusicController
 * starts random looping music at static init and rotates tracks by ending each loop after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundEffectsController : MonoBehaviour
{
    static bool isPlayingAny = false;

    public static List<SoundTrack> list_PlayQueue_SoundTrack = new List<SoundTrack>();
    public static SoundTrack soundTrackNOW;

    public static GameObject MusicGO;

    public static int Play_By_Name(string _name)
    {
        AudioClip clip = SelectSingle(_name);
        if (clip)
        {
            if (!isPlayingAny)
            {
                StartNextSound(0, clip);
                isPlayingAny = true;
            }

            // The clip's hash is returned whether or not playback started; 0 is returned when the
            // name finds no clip.
            return clip.GetHashCode();
        }

        return 0;
    }

    public static int Play_By_Name_Delayed(string _name, bool isStrongNameEqual)
    {
        return Play_By_Name(_name);
    }

    public static int StopAnd_Play_By_Name_Once(string _name)
    {
        StopAll();

        AudioClip clip = SelectSingle(_name);
        if (clip)
        {
            StartNextSound(0, clip);
            return clip.GetHashCode();
        }

        return 0;
    }

    public static int StopAnd_Play_By_Name_Once(string _name, bool isStrongNameEqual)
    {
        return StopAnd_Play_By_Name_Once(_name);
    }

    /// <summary>
    /// The chosen name still goes through Play_By_Name and its isPlayingAny check; an empty array
    /// throws.
    /// </summary>
    public static int StopAnd_Play_By_Name_Random(string[] _name, bool isStrongNameEqual)
    {
        StopAll();
        string nameSound = _name[Random.Range(0, _name.Length)];
        return Play_By_Name_Delayed(nameSound, true);
    }

    public static int StopAnd_Play_By_Name_Random(params string[] _name)
    {
        return StopAnd_Play_By_Name_Random(_name, true);
    }

    public static int Play_By_Name_Random(string[] _name, bool isStrongNameEqual)
    {
        string nameSound = _name[Random.Range(0, _name.Length)];
        return Play_By_Name_Delayed(nameSound, true);
    }

    /// <summary>
    /// Clears isPlayingAny as well, so a sound asked for right after is not blocked by the stopped ones.
    /// </summary>
    public static void StopAll()
    {
        foreach (var track in list_PlayQueue_SoundTrack)
        {
            track.AudioSrc.Stop();
        }

        list_PlayQueue_SoundTrack.Clear();
        isPlayingAny = false;
    }


    /// <summary>
    /// When sound is off, the track still starts at volume 0, so it still enters the queue and
    /// soundTrackNOW.
    /// </summary>
    static private void StartNextSound(float timePosition, AudioClip _clip)
    {
        SoundTrack activeTrack = SoundTrack.PlaySound(_clip, StaticParams.isSound ? 1 : 0, 1);
        list_PlayQueue_SoundTrack.Add(activeTrack);
        soundTrackNOW = activeTrack;

        activeTrack.start_action += soundStartEvent;
        activeTrack.complete_action += soundCompleteEvent;
        activeTrack.destroy_action += soundDestroyEvent;

        if (timePosition > 0)
        {
            activeTrack.setTimePosition(timePosition);
        }
    }

    static void soundStartEvent(SoundTrack track)
    {
    }


    static void soundProcessEvent(SoundTrack track)
    {

    }
    static void soundCompleteEvent(SoundTrack track, float offset)
    {
    }

    static void soundDestroyEvent(SoundTrack track,bool atEndOfSound, float offset, AudioClip _clip)
    {
        list_PlayQueue_SoundTrack.Remove(track);
        isPlayingAny = false;
    }

    /// <summary>
    /// Compares the given hash with the clip of the newest track, as returned by the Play methods.
    /// </summary>
    public static bool IsThisClipEnded(int _hashForCheck)
    {
        return soundTrackNOW && soundTrackNOW.AudioSrc.clip.GetHashCode().Equals(_hashForCheck);
    }

    public static AudioClip SelectSingle(string _name)
    {
        return OBTAVEL.Audio.AudioControllerBase.GetSound(_name);
    }

}

public static class SoundMusicController
{
    private static OBTAVEL.Audio.PlayingSound currPlaying;

    [OBTAVEL.AwakeStatic(false)]
    public static void Init()
    {
        OBTAVEL.AwakeStatic.Done(typeof(SoundMusicController));
        OBTAVEL.NextFrameCall.Add(PlayMusic);
    }

    /// <summary>
    /// Starts one of four music names with AllowDuplicate(false), looped at half volume, and
    /// schedules SwitchMusic after 10. Ending the loop lets OnComplete call PlayMusic again, which
    /// picks the next track.
    /// </summary>
    public static void PlayMusic()
    {
        currPlaying = OBTAVEL.AudioHandlerExtensions.SetLoop(
            OBTAVEL.AudioHandlerExtensions.Group(
            OBTAVEL.Audio.AudioControllerBase.PlayRandom("music1", "music2", "music3", "music4"),
        OBTAVEL.StreamGroup.MUSIC).AllowDuplicate(false),true)
            .OnComplete(PlayMusic).Volume(0.5f).Start();

        OBTAVEL.DelayedCallHandler.DelayedCallScaled(() =>
        {
            SwitchMusic();
        }, 10, true);
    }

    public static void SwitchMusic()
    {
        currPlaying.Loop(false);
    }

    /// <summary>
    /// Wraps the string in a Unity rich-text color tag with a fixed hex color.
    /// </summary>
    public static string Color(this string str)
    {
        return "<color=#15AFFF>" + str + "</color>";
    }

}
