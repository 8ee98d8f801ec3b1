/*
 * Plays one-shot effects and named loops through SoundTrack only when StaticParams.isSound is set,
 * finding clips by name through SoundEffectsController.SelectSingle. Loops are tracked by name in
 * a static list, so PlayLoop and StopLoop pair up by that name. Disabling any SFX component stops
 * and destroys every tracked loop. Both kinds raise OnSFXStarted on start and OnSFXFinished when
 * the track's destroy_action fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFX : MonoBehaviour 
{
	public delegate	void	SFXPlay		( SoundTrack	track );
	public static event SFXPlay OnSFXStarted;
	public static event SFXPlay OnSFXFinished;

	public static void	Play (string _clipName, float _volume = 1.0f)
	{
		AudioClip	clip = SoundEffectsController.SelectSingle(_clipName);
		if( StaticParams.isSound && clip )
		{
			SoundTrack track = SoundTrack.PlaySound( clip, _volume, 1, 0, 0 );
			track.destroy_action += soundDestroyEvent;
			if (OnSFXStarted != null )
			{
				OnSFXStarted(track);
			}
		}
	}
	
	public static void	PlayLoop (string _clipName, float _volume = 1.0f)
	{
		AudioClip	clip = SoundEffectsController.SelectSingle(_clipName);
		// Each name loops at most once, and nothing is recorded when sound is off or the clip is
		// missing.
		foreach (LoopParams tr in list_loops )
		{
			if (tr.targetName == _clipName)
			{
				return;
			}
		}
		if( StaticParams.isSound && clip )
		{
			LoopParams loop = new LoopParams();
			loop.targetName = _clipName;
			SoundTrack track = SoundTrack.PlaySound( clip, _volume, 1, int.MaxValue, 0 );
			loop.track      = track;
			list_loops.Add (loop);
			track.destroy_action += soundDestroyEvent;
			if (OnSFXStarted != null )
			{
				OnSFXStarted(track);
			}
		}
	}


	public static void	StopLoop (string _clipName)
	{
		// Iterates a copy so the entry can be removed; only the first match is stopped.
		foreach (LoopParams tr in list_loops.ToArray() )
		{
			if (tr.targetName == _clipName)
			{
				if (tr.track)
				{
					tr.track.AudioSrc.Stop();
                    GameObject.Destroy(tr.track.AudioSrc.gameObject);
				}
				list_loops.Remove(tr);
				break;
			}
		}
	}
    

	
	static void	soundDestroyEvent( SoundTrack track, bool atEndOfSound, float offset, AudioClip _clip)
	{
		if (OnSFXFinished != null )
		{
			OnSFXFinished(track);
		}
	}

    void OnDisable()
    {
        foreach (LoopParams tr in list_loops.ToArray())
        {
            if (tr.track)
            {
                tr.track.AudioSrc.Stop();
                GameObject.Destroy(tr.track.AudioSrc.gameObject);
            }
        }
        list_loops.Clear();
    }

	static List<LoopParams> list_loops = new List<LoopParams>();
	public class LoopParams
	{
		public string targetName;
		public SoundTrack track;
	}
}
