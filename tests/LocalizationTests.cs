// Languages and localised text (issue 4): the string tables, the labels that show them, the voiced phrase.
using System;
using OBTAVEL.Localization;
using OBTAVEL.PurchaseDialogue;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : GameTest
{
	/// The boot resets the device language, so a test sets it afterwards and runs the start-up again.
	static void StartWith(SystemLanguage language)
	{
		Engine.SystemLanguage = language;
		InitLocalization.Init();
	}

	[Fact]
	public void LabelShowsThePlayTextOfTheDeviceLanguageAndFollowsANewOne()
	{
		Assert.True(Logged("EN strings loaded"));
		var label = new GameObject("Label").AddComponent<LanguageText>();
		Assert.Equal("Play", label.GetComponent<Text>().text);
		StartWith(SystemLanguage.Russian);
		Assert.Equal("Играть", label.GetComponent<Text>().text);
	}

	[Fact]
	public void UnknownDeviceLanguageAndMissingKeyFallBack()
	{
		StartWith(SystemLanguage.Japanese);
		Assert.True(Logged("EN strings loaded (device language Japanese)"));
		Assert.Equal("Play", LocalizationManager.GetString("play_btn"));
		Assert.Equal("no_such_key", LocalizationManager.GetString("no_such_key"));
	}

	[Fact]
	public void PurchasePhraseFallsBackToEnglish()
	{
		var data = ScriptableObject.CreateInstance<DataManager>();
		data.buy_full_en = AudioClip.Create("buy_full_en", 44100, 1, 44100, false);
		Engine.SystemLanguage = SystemLanguage.German;
		Assert.Same(data.buy_full_en, data.GetPhrase());
	}

	[Fact]
	public void ExitLabelFollowsTheLanguage()
	{
		var go = new GameObject("ExitPanel");
		go.SetActive(false);
		var text = go.AddComponent<Text>();
		var panel = go.AddComponent(Type.GetType("Assets._Scripts.Menu.ExitPanel, Game"));
		panel.GetType().GetField("Text").SetValue(panel, text);
		go.SetActive(true);
		Assert.Equal("Exit?", text.text);
		StartWith(SystemLanguage.Spanish);
		Assert.Equal("Salida?", text.text);
	}
}
