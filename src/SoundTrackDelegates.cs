/*
 * Declares callback types that receive a SoundTrack, for completion, destruction and processing.
 */
using UnityEngine;
using UnityEngine.Events;

public delegate void CompleteSound(SoundTrack track, float time_offset);
public delegate void DestroySound(SoundTrack track, bool atEndOfSound, float time_offset, AudioClip _clip);
public delegate void ProcessingSound(SoundTrack track);
