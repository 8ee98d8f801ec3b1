// Sound (issue 3): background music at start-up, the sound and music switches, effects and the voice queue.
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	static SoundTrack[] Tracks() { return Object.FindObjectsOfType<SoundTrack>(); }

	[Fact]
	public void MusicStartsAtBootMutesWithItsSwitchAndChangesAfterTenSeconds()
	{
		Engine.Step();
		SoundTrack music = Tracks().Single();
		Assert.Equal(0.5f, music.AudioSrc.volume);
		StaticParams.isMusic = false;
		Assert.True(music.AudioSrc.mute);
		Engine.Run(12f);
		SoundTrack next = Tracks().Single();
		Assert.False(music);
		Assert.NotEqual(music.AudioSrc.clip.name, next.AudioSrc.clip.name);
		Assert.True(next.AudioSrc.mute);
	}

	[Fact]
	public void MutingEffectsSilencesTheirLoopsAndPlaysNoNewOnes()
	{
		SFX.PlayLoop("loop");
		SoundTrack loop = Tracks().Single();
		StaticParams.isSound = false;
		SFX.Play("effect");
		Assert.False(StaticParams.isSound);
		Assert.True(loop.AudioSrc.mute);
		Assert.Single(Tracks());
	}

	[Fact]
	public void VoiceLineEndsAndItsTrackIsGone()
	{
		int line = SoundEffectsController.Play_By_Name("hp-1");
		SoundTrack track = SoundEffectsController.soundTrackNOW;
		Assert.True(SoundEffectsController.IsThisClipEnded(line));
		Engine.Run(1.2f);
		Assert.False(track);
		Assert.False(SoundEffectsController.IsThisClipEnded(line));
	}

	[Fact]
	public void LineAskedForWhileAnotherPlaysDoesNotStart()
	{
		SoundEffectsController.Play_By_Name("hp-1");
		int second = SoundEffectsController.Play_By_Name("hp-2");
		Assert.NotEqual(0, second);
		Assert.False(SoundEffectsController.IsThisClipEnded(second));
	}

	[Fact]
	public void RandomLineAskedForWhileAnotherPlaysStopsItAndStarts()
	{
		SoundEffectsController.Play_By_Name("hp-1");
		int line = SoundEffectsController.StopAnd_Play_By_Name_Random("hp-2");
		Assert.True(SoundEffectsController.IsThisClipEnded(line));
		Assert.Equal("hp-2", SoundEffectsController.soundTrackNOW.AudioSrc.clip.name);
	}
}
