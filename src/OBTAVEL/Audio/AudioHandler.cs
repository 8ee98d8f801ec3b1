using System;
using System.Linq;
using UnityEngine;

namespace OBTAVEL.Audio
{
	/// <summary>
	/// A sound to start, set up fluently (group, volume, loop, duplicates, a call on completion) and
	/// started by Start. Its clips play one after another, or one of them at random; OnComplete's
	/// call runs when the last one runs out, not when the sound is stopped.
	/// </summary>
	public class AudioHandler
	{
		readonly AudioClip[] clips;
		readonly bool random;
		internal StreamGroup group = StreamGroup.FX;
		bool allowDuplicate = true;
		bool loop;
		float volume = 1f;
		Action onComplete;
		AudioClip[] queue;
		int index;
		SoundTrack track;

		internal AudioHandler(AudioClip[] clips, bool random)
		{
			this.clips = clips;
			this.random = random;
		}

		public AudioHandler AllowDuplicate(bool allow)
		{
			allowDuplicate = allow;
			return this;
		}

		public AudioHandler OnComplete(Action action)
		{
			onComplete = action;
			return this;
		}

		public AudioHandler Volume(float value)
		{
			volume = value;
			return this;
		}

		/// <summary>
		/// Looping repeats the whole list; turned off while playing, the sound ends after the current pass.
		/// </summary>
		public AudioHandler Loop(bool value)
		{
			loop = value;
			if (track)
				track.loops = loop && queue.Length == 1 ? int.MaxValue : 0;
			return this;
		}

		/// <summary>
		/// Without duplicates a clip that still has a track (until the track is gone) is left out;
		/// with nothing left to play the result is PlayingSound.Empty.
		/// </summary>
		public PlayingSound Start()
		{
			queue = clips.Where(c => c && (allowDuplicate || !SoundTrack.live.Exists(t => t.AudioSrc.clip == c))).ToArray();
			if (random && queue.Length > 0)
				queue = new AudioClip[] { queue[UnityEngine.Random.Range(0, queue.Length)] };
			if (queue.Length == 0)
				return PlayingSound.Empty;
			index = 0;
			PlayCurrent();
			return new PlayingSound(this);
		}

		internal void Stop()
		{
			if (track)
				track.AudioSrc.Stop();
		}

		void PlayCurrent()
		{
			track = SoundTrack.PlaySound(queue[index], volume, 1);
			track.SetGroup(group);
			Loop(loop);
			track.destroy_action += Ended;
			Debug.Log("Sound " + queue[index].name + " plays in " + group + (loop ? ", looped" : ""));
		}

		void Ended(SoundTrack ended, bool atEndOfSound, float offset, AudioClip clip)
		{
			if (!atEndOfSound)
				return;
			index++;
			if (index < queue.Length || loop)
			{
				index %= queue.Length;
				PlayCurrent();
			}
			else if (onComplete != null)
			{
				onComplete();
			}
		}
	}
}
