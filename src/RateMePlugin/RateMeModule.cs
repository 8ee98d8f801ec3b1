/*
 * Keeps the rate prompt's saved counters, its localised text and voice clip, and its show/hide
 * state in one static class. The static constructor loads texts and then sounds from Resources
 * into one dictionary keyed by language. It then reads the three counters from PlayerPrefs and
 * subscribes to the star, rate and close events, so the first access to any member does all of
 * this. A star click sets the shared positive flag. A later close or rate bumps and saves a
 * counter, hides the dialog through ShowDialogue and raises OnCloseDialogue. The panel prefab is
 * instantiated only when a non-scene show or hide first needs it.
 */
using System.Collections;
using System.Collections.Generic;
using OBTAVEL;
using OBTAVEL.Audio;
using UnityEngine;
using UnityEngine.UI;
using System;

using Languages = OBTAVEL.Languages;

namespace RateMePlugin
{
	public static class RateMeModule
	{
		//PlayerPref vars
		private const string closed_var = "RateMeModule:closed";
		private const string negative_var = "RateMeModule:negative";
		private const string positive_var = "RateMeModule:positive";

		//limits for rate me dialogue
		private const int negative_limit = 2;
		/// <summary>
		/// Read only by IsValidEvaluation: eligibility ends after 2 negative rates, 3 closes or any
		/// positive rate.
		/// </summary>
		private const int closed_limit = 3;	

		//flags
		private static int closed_val;//user push x window
		private static int negative_val;//user push evalute: bad
		private static int positive_val;//user push evalute: good

		/// <summary>
		/// Raised after every close or rate, carrying the positive flag as it stood at that moment.
		/// </summary>
		public static event System.Action<bool> OnCloseDialogue;

		//console parametrs
		private static float time_interval = 60;
		/// <summary>
		/// last_time is moved to Time.time plus time_interval whenever ShowDialogue acts while the
		/// dialog is visible.
		/// </summary>
		private static float last_time = 0;
		public enum DialogState
		{
			Hided = 0,
			ShowOnScene = 1,
			ShowPrefab = 2
		}
		/// <summary>
		/// Remembers whether the dialog was shown as a scene or as the prefab panel, so a later
		/// hide can undo it the same way.
		/// </summary>
		private static DialogState is_shown = DialogState.Hided;

		/// <summary>
		/// Set by the last star click and reset to false on every show; it decides whether a close
		/// or rate counts as positive.
		/// </summary>
		public static bool positive = false;
		//playing sound
		private static PlayingSound playing_sound = PlayingSound.Empty;

		//localisation data
		private const string clip_prefix = "rateme";
		public struct LocalisedData
		{
            public LocalisedData(AudioClip a, string t)
            {
                audio = a;
                txt = t;
            }
			public AudioClip audio;
			public string txt;
			public override string ToString()
			{
				return "[audio = " + (audio != null ? audio.name : "null") + "], [txt = " + txt + "]";
			}
		}
		private static Dictionary<Languages.Language, LocalisedData> localised_data;

		//scene objects
		public static GameObject rate_me_panel = null;

		//temp values
		private static Coroutine d_rate = null;
		/// <summary>
		/// The counters must be loaded here, before any click handler increments and saves them;
		/// otherwise the saved values would be overwritten from zero.
		/// </summary>
		static RateMeModule()
		{
			InitializeAudio();
			LoadResources();
			GetVariables();
			Subscribe();
		}

		private static void InitializeAudio()
		{

		}

		private static void LoadResources()
		{
			localised_data = new Dictionary<Languages.Language, LocalisedData>();

			LoadTexts();
			LoadSounds();
		}

		private static void LoadSounds()
		{
			// Only clips whose name splits on '_' into the prefix and a language name are used;
			// for example, rateme_El fills the El entry's audio.
			AudioClip[] clips = Resources.LoadAll<AudioClip>("RateMeModuleRes/");
			if (clips != null)
			{
				Languages.Language lang;

				foreach(AudioClip clip in clips)
				{
					string[] part_names = clip.name.Split('_');
					if (part_names.Length > 1 && part_names[0].Equals(clip_prefix))
					{
						// Enum.Parse throws on a part that names no language member. A numeric
						// part parses to any value, which IsDefined then rejects.
						lang = (Languages.Language)Enum.Parse(typeof(Languages.Language),
						                                       part_names[1]);
						if (Enum.IsDefined(typeof(Languages.Language), lang))
						{
							// LocalisedData is a struct, so the entry is copied out, changed and
							// written back; a field of a dictionary value cannot be edited in
							// place.
							if (localised_data.ContainsKey(lang))
							{
								LocalisedData data_temp = localised_data[lang];
								data_temp.audio = clip;
								localised_data[lang] = data_temp;
							}
							else
								localised_data.Add(lang, new LocalisedData(clip, String.Empty));
						}
					}
				}
			}
		}

		private static void LoadTexts()
		{
			TextAsset txtAsset = (TextAsset)Resources.Load("RateMeModuleRes/RateMeText", 
			                                                                    typeof(TextAsset));
            if (txtAsset != null)
            {
                // Splits on any newline style. Each line is language, colon, text, cut at the
                // first colon so the text may itself contain colons. Lines with no colon, or with
                // a colon first, are skipped.
                string[] lines = System.Text.RegularExpressions.Regex.Split(txtAsset.text, "\r\n|\r|\n");
                for (int i = 0; i < lines.Length; i++)
                {
                    int index_of_split = lines[i].IndexOf(":");
                    if (index_of_split > 0)
                    {
                        string lang_name = lines[i].Substring(0, index_of_split);
						string text = lines[i].Substring(index_of_split + 1);

                        Languages.Language lang = 
							(Languages.Language)Enum.Parse(typeof(Languages.Language), lang_name);
						if (Enum.IsDefined(typeof(Languages.Language), lang))
						{
							if (localised_data.ContainsKey(lang))
							{
								LocalisedData data_temp = localised_data[lang];
								data_temp.txt = text;
								localised_data[lang] = data_temp;
							}
							else
								localised_data.Add(lang, new LocalisedData(null, text));
						}
                    }
                }
            }
		}

		private static void LoadPrefab()
		{
			if (rate_me_panel == null)
			{
				GameObject dialog_prefab = Resources.Load<GameObject>("RateMeModuleRes/RateMeCanvas");
				if (dialog_prefab)
				{
					// The prefab is deactivated before cloning, so the instance starts hidden
					// until ActivatePanel shows it.
					dialog_prefab.SetActive(false);
					rate_me_panel = GameObject.Instantiate(dialog_prefab);
					// The one instance survives scene loads, so the null check above loads it only
					// once.
					GameObject.DontDestroyOnLoad(rate_me_panel);
				}
				else
					Debug.LogError("RateMeModuleRes contains no RateMeCanvas prefab");
			}
		}

		private static bool IsLangAvailable(Languages.Language lang)
		{
			return localised_data != null && localised_data.ContainsKey(lang);
		}

		private static Languages.Language GetLang()
		{
			return Languages.Language.El;
		}

		public static string GetLocalisedText()
		{
			// The indexer throws KeyNotFoundException if neither loader created an entry for the
			// language.
			return localised_data[GetLang()].txt;
		}
		
		public static AudioClip GetLocalisedAudio()
		{
			AudioClip clip = localised_data[GetLang()].audio;
			// Falls back to the El clip when the entry has text but no audio.
			if (clip == null)
				clip = localised_data[Languages.Language.El].audio;

			return clip;
		}

		private static void GetVariables()
		{
			closed_val = GetVal(closed_var);
			negative_val = GetVal(negative_var);
			positive_val = GetVal(positive_var);
		}

		private static int GetVal(string var)
		{
			return PlayerPrefs.GetInt(var, 0);
		}

		private static void SetVal(string var, int val)
		{
			PlayerPrefs.SetInt(var, val);
			// Writes the prefs to disk through NextFrameCall, so the counters survive an app
			// restart.
			OBTAVEL.NextFrameCall.SavePrefs();
		}

		private static void Unsubscribe()
		{
			RateButtonScript.OnRateClicked -= OnRateClicked;
			CloseButton.OnClose -= OnClosed;
			StarScript.OnStarClicked -= OnStarClicked;
		}

		private static void Subscribe()
		{
			RateButtonScript.OnRateClicked += OnRateClicked;
			CloseButton.OnClose += OnClosed;
			StarScript.OnStarClicked += OnStarClicked;
		}

		private static IEnumerator DelayedRateClicked()
		{
			yield return new WaitForSeconds(1);
			OnRateClicked();
		}

		/// <summary>
		/// Every star click records its answer and stops the pending timer, so fast repeated clicks
		/// rate only once and a later negative click waits for rate or close. A positive click
		/// starts a one-second timer that then acts as pressing rate.
		/// </summary>
		private static void OnStarClicked(bool _positive, float x)
		{
			positive = _positive;
			CoroutineHandler.Stop(d_rate);
			if (positive)
			{
				d_rate = CoroutineHandler.Start(DelayedRateClicked(), false);
			}
		}

		/// <summary>
		/// A close after a positive star counts as a rate. Otherwise it counts as a close, is
		/// saved, and the dialog is hidden.
		/// </summary>
		private static void OnClosed()
		{
			CoroutineHandler.Stop(d_rate);
			if (positive)
			{
				OnRateClicked();
				return;
			}
			else
			{
				closed_val++;
				SetVal(closed_var, closed_val);

				ShowDialogue(false, false, true);
			}
			
			if (OnCloseDialogue != null)
				OnCloseDialogue(positive);
		}

		/// <summary>
		/// A positive rate is counted and opens the store page; a negative one is only counted.
		/// Both then hide the dialog, and on a hide the stored state overrides the load_scene
		/// argument.
		/// </summary>
		private static void OnRateClicked()
		{
			CoroutineHandler.Stop(d_rate);
			if (positive)
			{
				positive_val++;
				SetVal(positive_var, positive_val);

				RateApplication();
			}
			else
			{
				negative_val++;
				SetVal(negative_var, negative_val);
			}

			ShowDialogue(false, false, true);

			if (OnCloseDialogue != null)
				OnCloseDialogue(positive);
		}
		
		[Obsolete("Deprecated! For set Offer show interval use override Interval() in offer. Or SetIntervalNotScene() for not offer logic." )]
		public static void SetInterval(float delay)
		{
			RateMeModule.time_interval = delay;
		}
		
		public static void SetIntervalNotScene(float delay)
		{
			RateMeModule.time_interval = delay;
		}

		/// <summary>
		/// Shows the dialogue.
		/// </summary>
		/// <returns><c>true</c>, if dialogue was created, <c>false</c> otherwise.</returns>
		/// <param name="forse">If set to <c>true</c> ignored delay check.</param>
		public static bool ShowDialogue(bool show, bool forse, bool load_scene)
		{
            // Outside the editor and Android this returns false without touching any state.
            if (!Application.isEditor && Application.platform != RuntimePlatform.Android)
                return false;

			bool ret = false;
			// Hiding is never blocked; showing needs forse or CanShow to pass.
			if (forse || !show || CanShow(Time.time))
			{
				if (show)
					RateMeModule.positive = false;

				// Checked before is_shown changes, so it acts on a hide of a visible dialog or on
				// a repeated show.
				if (IsVisible())
					RateMeModule.last_time = Time.time + RateMeModule.time_interval;

				if (show)
					RateMeModule.is_shown = ((load_scene == false) ? DialogState.ShowPrefab : DialogState.ShowOnScene);
				else
				{
					// On hide, the stored state wins: a scene-shown dialog is left to the scene,
					// and a prefab one is deactivated. Hiding while already hidden keeps the
					// caller's load_scene.
					if (RateMeModule.is_shown == DialogState.ShowOnScene)
						load_scene = true;
					else if (RateMeModule.is_shown == DialogState.ShowPrefab)
						load_scene = false;
					RateMeModule.is_shown = DialogState.Hided;
				}

				// Scene mode only reports success here; no panel is touched.
				if (load_scene == true)
				{
					ret = true;					
				}
				else
				{
					ActivatePanel(show);
					ret = true;
				}

				// Hiding always stops the voice; showing does not start it, so callers use
				// PlaySound(true) separately.
				if (!show)
					RateMeModule.PlaySound(false);
			}
			return ret;
		}

		public static void PlaySound(bool play)
		{
			if(play)
				playing_sound = AudioControllerBase.Play(new AudioClip[] { RateMeModule.GetLocalisedAudio() }).Group(StreamGroup.VOICE).Start();
			else
				playing_sound.Stop();
		}

        private static void ActivatePanel (bool show)
		{	
			if (show)
            {
                // Showing the prompt resets the interstitial timer in ManagerGoogle.
                ManagerGoogle.ResetLastInterstitialTime();
            }

			// Creates the panel on first use, so SetActive below has a target.
			LoadPrefab();
            rate_me_panel.SetActive(show);
		}

		private static bool CanShow(float t)
		{
			return false;
		}

		public static bool IsValidEvaluation()
		{
			// Example: counters positive 0, negative 1, closed 2 give true. One more negative (2),
			// one more close (3) or any positive makes it false.
			return positive_val < 1 && negative_val < (negative_limit) && closed_val < (closed_limit);
		}

		private static bool IsOnline()
		{
			return !(Application.internetReachability == NetworkReachability.NotReachable);
		}

		public static bool IsVisible() 
		{
            return is_shown != DialogState.Hided;
		}

		public static void RateApplication()
		{
            string path = ConstSettings.GetApplicationMarketURL();
			// A URL with fewer than two characters is treated as missing, and no URL is opened.
			if(path.Length > 1)
			{
				Debug.Log("RateMeDialogue: open URL=" + path);
				Application.OpenURL(path);
			}
			else
				Debug.LogError("RateMeDialogue: package_name is empty");
		}
	}
}
