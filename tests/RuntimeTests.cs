// The game's start-up runtime: AwakeStatic, DelayedCallHandler, NextFrameCall, Helpers, PauseManager, KeyListener.
using System.Threading;
using OBTAVEL;
using UnityEngine;
using Xunit;

public class RuntimeTests : GameTest
{
	[Fact]
	public void AwakeStaticMethodsRunOnceAtBoot()
	{
		Engine.Run(0.1f);
		Assert.True(AwakeStatic.IsDone(typeof(OBTAVEL.Localization.InitLocalization)));
		Assert.True(AwakeStatic.IsDone(typeof(SoundMusicController)));
		Assert.Single(Engine.Log.FindAll(l => l.StartsWith("Localization:")));
		Assert.Single(Engine.Log.FindAll(l => l.Contains("plays in MUSIC")));
	}

	[Fact]
	public void InvokeFiresAfterItsDelayInGameTimeAndRepeatingRepeats()
	{
		int once = 0, repeated = 0;
		DelayedCallHandler.Invoke(null, () => once++, 1f, false, true);
		DelayedCallHandler.InvokeRepeating(null, () => repeated++, 0.5f, false, true);
		Time.timeScale = 0.5f;
		Engine.Run(1.5f);
		Assert.Equal(0, once);
		Engine.Run(0.6f);
		Assert.Equal(1, once);
		Assert.Equal(2, repeated);
	}

	[Fact]
	public void CallQueuedFromAnotherThreadRunsOnTheNextFrame()
	{
		bool ran = false;
		var t = new Thread(() => NextFrameCall.Add(() => ran = Thread.CurrentThread.ManagedThreadId == mainThread));
		t.Start();
		t.Join();
		Assert.False(ran);
		Engine.Step();
		Assert.True(ran);
	}
	readonly int mainThread = Thread.CurrentThread.ManagedThreadId;

	[Fact]
	public void HelpersFindInactiveObjectsAndPartsOfNames()
	{
		Load("NotifyTest");
		var hidden = new GameObject("Hidden");
		hidden.SetActive(false);
		new GameObject("Level_1");
		new GameObject("Level_2").transform.SetParent(hidden.transform);
		Assert.Null(GameObject.Find("Hidden"));
		Assert.Same(hidden, Helpers.Find("Hidden"));
		Assert.Same(hidden.transform, Helpers.Find("Hidden", typeof(Transform)));
		Assert.Equal(2, Helpers.FindAll("Level_").Length);
	}

	[Fact]
	public void PauseStopsScaledTimeAndResumes()
	{
		PauseManager.SetPause(true);
		Engine.Run(1f);
		Assert.Equal(0f, Time.time);
		Assert.True(PauseManager.IsPaused());
		PauseManager.TogglePause();
		Engine.Run(1f);
		Assert.True(Time.time > 0.99f);
	}

	[Fact]
	public void KeyListenerHandlerRemovedWithMinusEquals()
	{
		int presses = 0;
		System.Action<KeyCode> handler = k => presses++;
		KeyListener.AddKey(KeyCode.Escape, handler);
		Engine.Key(KeyCode.Escape);
		KeyListener.OnKeyPressed -= handler;
		Engine.Key(KeyCode.Escape);
		Assert.Equal(1, presses);
	}
}
