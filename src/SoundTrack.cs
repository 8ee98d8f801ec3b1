using System.Collections.Generic;
using OBTAVEL;
using UnityEngine;

/// <summary>
/// Plays one clip on its own object (kept across scenes) in a stream group, FX unless told
/// otherwise. start_action fires on its first frame, complete_action each time the clip runs out,
/// and destroy_action when the object goes, after which the track tests false.
/// </summary>
public class SoundTrack : MonoBehaviour
{
	public AudioSource AudioSrc;
	public event ProcessingSound start_action;
	public event CompleteSound complete_action;
	public event DestroySound destroy_action;

	/// <summary>
	/// The tracks not yet gone: a group mutes the ones in it, and a handle that allows no duplicate
	/// skips their clips.
	/// </summary>
	internal static readonly List<SoundTrack> live = new List<SoundTrack>();
	internal StreamGroup group;
	internal int loops;
	bool atEnd;
	float position;

	public static SoundTrack PlaySound(AudioClip clip, float volume, float pitch, int loops = 0, float offset = 0)
	{
		GameObject go = new GameObject("SoundTrack " + clip.name);
		DontDestroyOnLoad(go);
		AudioSource source = go.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		SoundTrack track = go.AddComponent<SoundTrack>();
		track.AudioSrc = source;
		track.loops = loops;
		track.SetGroup(StreamGroup.FX);
		live.Add(track);
		source.Play();
		source.time = offset;
		Debug.Log("Sound " + clip.name);
		return track;
	}

	internal void SetGroup(StreamGroup value)
	{
		group = value;
		AudioSrc.mute = AudioController.GetGroup(value).IsMuted();
	}

	public void setTimePosition(float time)
	{
		AudioSrc.time = time;
	}

	void Start()
	{
		if (start_action != null)
			start_action(this);
	}

	void Update()
	{
		if (AudioSrc.isPlaying)
		{
			position = AudioSrc.time;
			return;
		}
		// Stop() rewinds the source to 0; a clip that ran out keeps its position.
		atEnd = AudioSrc.time > 0f;
		if (atEnd)
		{
			position = AudioSrc.time;
			if (complete_action != null)
				complete_action(this, position);
			if (loops > 0)
			{
				loops--;
				AudioSrc.Play();
				return;
			}
		}
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		if (destroy_action != null)
			destroy_action(this, atEnd, position, AudioSrc.clip);
		live.Remove(this);
	}
}
