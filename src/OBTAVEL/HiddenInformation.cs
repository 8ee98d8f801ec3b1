/*
 * Provides a hidden debug screen. A component counts pointer clicks on its object; after enough
 * rapid clicks it swaps the current scene for an empty one holding a PIN prompt. When the typed
 * value matches passValue, AccessWindow calls ShowWindow, which builds HiddenWindow with the name
 * of the scene to return to. HiddenWindow builds its UI over several frames in a coroutine,
 * tracking a running vertical offset, then subscribes to ad events and refreshes its ad status
 * rows. Both windows go back to the saved scene through SceneLoaderBase, and CloseWindow
 * unsubscribes the events before doing so.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using OBTAVEL.SceneManagement;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core;
using OBTAVEL.Analytics;
using System.Text;
using OBTAVEL;
using System.Collections.Generic;

#pragma warning disable 414
using OBTAVEL.NativeNotification;
using OBTAVEL.IAP;

namespace OBTAVEL
{
	[DisallowMultipleComponent] [AddComponentMenu("Miscellaneous/Hidden Information", 1000)]
	public class HiddenInformation : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
	{
		[Header("Information will be show after 7 pointer clicks. Password: 1606")]
		public bool active = true;
		/// <summary>
		/// Clicks counted since the current timing window began; reset to zero by ClearCountClicks
		/// or when the prompt opens.
		/// </summary>
		private int clicksInRow = 0;
		/// <summary>
		/// Name of the empty scene created to host the windows; also used as the HiddenWindow
		/// canvas name.
		/// </summary>
		const string sceneName = "HiddenInfo";
		/// <summary>
		/// Value that AccessWindow compares the typed text against, by exact string equality.
		/// </summary>
		const string passValue = "1606";
		
		void UnityEngine.EventSystems.IPointerClickHandler.OnPointerClick (UnityEngine.EventSystems.PointerEventData eventData)
		{
			if (!active) { return;}
			
			// Only the first click of a run schedules the reset, so a run must reach the threshold
			// within 8 seconds of its first click or the count starts over.
			if (clicksInRow == 0) DelayedCallHandler.Invoke (this, ClearCountClicks, 8f, false, false);
			
			clicksInRow ++;
			// Trips on the eighth click: after click 8 the count is 8, which is greater than 7.
			// CancelInvoke runs and the count is zeroed before opening, so the next run starts
			// fresh.
			if (clicksInRow > 7)
			{
				CancelInvoke ();
				clicksInRow = 0;
				ShowAccessWindow ();
			}
		}

		public static void ShowAccessWindow ()
		{
			// The empty scene is created before the current one is unloaded, so a scene is still
			// loaded to hold the window afterwards.
			SceneManager.CreateScene (HiddenInformation.sceneName);
			
			ServiceFade.FadeScreen (1f, 0f, null);
			ServiceFade.ShowLoadingUI ();
			// Read before unloading; this name passes through AccessWindow into HiddenWindow as
			// the scene both windows return to.
			string backScene = SceneLoaderBase.GetCurrentSceneName ();
			SceneManager.UnloadScene (backScene);
			new AccessWindow (passValue, ShowWindow, backScene);
			
			// Banners get false while the prompt is shown; the null checks skip any lifecycle that
			// is null.
			OBTAVEL.ADS.Core.SmallBannerAdLifecycle small = ManagerGoogle.small_banner_lifecycle;
			if (small != null)
				small.OverrideSettings (false, OBTAVEL.ADS.AdPosition.Non, null);
			
			OBTAVEL.ADS.Core.NativeBannerAdLifecycle native = ManagerGoogle.native_banner_lifecycle;
			if (native != null)
				native.OverrideSettings (false, OBTAVEL.ADS.AdPosition.Non, null);
				
			ServiceFade.HideLoadingUI ();
			ServiceFade.FadeScreen (0f, 0.5f);
		}
		
		public static void ShowWindow (string backToSceneName)
		{
			// Passes null rather than false as the first banner setting, unlike ShowAccessWindow.
			new HiddenWindow (backToSceneName);
			
			OBTAVEL.ADS.Core.SmallBannerAdLifecycle small = ManagerGoogle.small_banner_lifecycle;
			if (small != null)
				small.OverrideSettings (null, OBTAVEL.ADS.AdPosition.Non, null);
			
			OBTAVEL.ADS.Core.NativeBannerAdLifecycle native = ManagerGoogle.native_banner_lifecycle;
			if (native != null)
				native.OverrideSettings (null, OBTAVEL.ADS.AdPosition.Non, null);
			
			ServiceFade.FadeScreen (0f, 0.5f);
		}
		
		void ClearCountClicks ()
		{
			// Runs from the delayed call scheduled on the first click of a run.
			clicksInRow = 0;
		}
		
		#region Password Window
		/// <summary>
		/// PIN prompt; on a match it destroys itself if asked to, then hands backToSceneName to the
		/// success callbacks.
		/// </summary>
		public class AccessWindow : CanvasConstructor
		{
			public readonly InputField passwordInput;
			public readonly string targetValue;

			public event System.Action<string> OnSuccses;

			public bool destroyWindowOnSuccses = true;
			public string backToSceneName = "";
			
			public AccessWindow (string password, System.Action<string> OnSuccses, string backToSceneName, bool destroyWindowOnSuccses = true) : base ("AccessWindow", CreateCanvas ())
			{
				this.backToSceneName = backToSceneName;
				
				this.targetValue = password;
				this.OnSuccses += OnSuccses;
				this.destroyWindowOnSuccses = destroyWindowOnSuccses;

				baseObject.AddComponent<Image>().color = new Color32(200, 127, 127, 255);

				VerticalLayoutGroup group;
				group = baseTran.gameObject.AddComponent<VerticalLayoutGroup>();
				group.padding = new RectOffset (50,50,50,50);
				group.spacing = 10f;
				passwordInput = AddInputField (baseTran);
				// Pin content type masks the entry, and integer validation limits it to digits.
				passwordInput.contentType = InputField.ContentType.Pin;
				passwordInput.characterValidation = InputField.CharacterValidation.Integer;
				// Checking both on end of edit and on Enter lets either path succeed; a wrong
				// value does nothing and the window stays open.
				passwordInput.onEndEdit.AddListener (CheckValidPassword);
				AddButton (baseTran, "Enter", CheckValidPassword);
				// Cancel switches back to backToSceneName.
				AddButton (baseTran, "Cancel", LoadFirstScene);
			}
			
			static RectTransform CreateCanvas ()
			{
				RectTransform canvasTran;
				Canvas canvas = CreateCanvas ("AccessWindow", RenderMode.ScreenSpaceOverlay, out canvasTran); 
				// The negative sorting order places this overlay canvas beneath overlay canvases
				// with a higher order.
				canvas.sortingOrder = -500;
				
				return canvasTran;
			}

			void CheckValidPassword ()
			{
				CheckValidPassword (passwordInput.text);
			}

			void CheckValidPassword (string content)
			{
				// Needs at least one subscriber and an exact match; with no subscriber even a
				// correct value is ignored.
				if (OnSuccses != null && content == targetValue)
				{
					// The prompt is destroyed before the callback runs, so the callback builds its
					// UI with the prompt already gone.
					if (destroyWindowOnSuccses)
						DestroyWindow ();
					OnSuccses (backToSceneName);
				}
			}
			
			public void DestroyWindow ()
			{
				// Destroys the parent of baseTran, and with it the whole hierarchy below.
				GameObject.Destroy (baseTran.parent.gameObject);
			}
			
			public void LoadFirstScene ()
			{
				// Resets the interstitial timer before leaving, as CloseWindow does.
				ManagerGoogle.ResetLastInterstitialTime ();
				SceneLoaderBase.SwitchToScene (backToSceneName);
			}
		}
		#endregion
		
		public class HiddenWindow : CanvasConstructor
		{
			/// <summary>
			/// When bannerOrNative is on, the show, hide and move buttons act on the small banner;
			/// when off, on the native banner.
			/// </summary>
			public Toggle bannerOrNative, debugToggle;
			/// <summary>
			/// Status text of each ad status row, in creation order; UpdateAdStatus writes back by
			/// index, so its walk must match CreateAdStatus.
			/// </summary>
			public List<Text> adsToggles = new List<Text>();
			public Text adsEnabledInfo;
			private Text lastAdInfo, lastRewardedInfo;
			public string backToSceneName = "";
			
			public HiddenWindow (string backToSceneName) : base (HiddenInformation.sceneName, CreateCanvas ())
			{
				this.backToSceneName = backToSceneName;
				// The UI is built in a coroutine, so lastAdInfo, adsEnabledInfo and adsToggles
				// stay unset until their step runs.
				CoroutineHandler.Start (CreateGUI (), false);
			}
			
			static RectTransform CreateCanvas ()
			{
				RectTransform canvasTran;
				Canvas canvas = CreateCanvas (HiddenInformation.sceneName, RenderMode.ScreenSpaceOverlay, out canvasTran); 
				canvas.sortingOrder = -500;
				
				return canvasTran;
			}

			IEnumerator CreateGUI ()
			{
				// Running vertical offset from the top of the scroll content: each block is placed
				// at -contentHeight, then its height is added. Starting at 5 leaves a top margin.
				float contentHeight = 5;
				Image background = baseObject.AddComponent<Image>();
				background.color = new Color32 (115, 200, 215, 255);

				RectTransform mainContentViewRect;
				// The scroll view fills the screen above its bottom 17 percent.
				RectTransform mainContentTran = AddRectView (baseTran, 1000, out mainContentViewRect);
				mainContentViewRect.anchorMin = new Vector2(0,0.17f);
				mainContentViewRect.anchorMax = Vector2.one;
				mainContentViewRect.sizeDelta = Vector2.zero;
				
				Text mainInfoText = AddText (mainContentTran, Vector2.up, Vector2.one);
				mainInfoText.alignment = TextAnchor.UpperCenter;
				mainInfoText.resizeTextMaxSize = 30;
				mainInfoText.rectTransform.pivot = new Vector2 (0.5f, 1f);
				mainInfoText.rectTransform.anchoredPosition = new Vector2 (0f, -contentHeight);
				
				System.Text.StringBuilder infoBuilder = new StringBuilder ();
				infoBuilder.Append ("Game v: <b>").Append (Application.version).Append ("</b>").AppendLine ().Append (ConstSettings.GetApplicationAlias());
				infoBuilder.Append ("\nUnity v: <b>").Append (Application.unityVersion).Append ("</b> Prototype v: <b>").Append ("5.2.6").Append ("</b>");
				infoBuilder.AppendLine ();
				infoBuilder.Append (NativeNotifications.CallNative<string>("getAllSavedNotificationsString"));
				mainInfoText.text = infoBuilder.ToString ();
				// Height grows by 30 per text line, so a 5-line text moves the offset from 5 to
				// 155.
				contentHeight += mainInfoText.text.Split('\n').Length * 30;
				mainInfoText.rectTransform.sizeDelta = new Vector2 (0f, contentHeight);

				// The yields spread construction across frames.
				yield return null;
				
				RectTransform secondContentTran = AddVertical (mainContentTran);
				secondContentTran.pivot = Vector2.up;
				// The buttons and toggles block is a fixed 500 high and is added to contentHeight
				// once filled, so 155 becomes 655 for the next block.
				secondContentTran.sizeDelta = new Vector2(0f, 500f);
				secondContentTran.anchorMin = Vector2.up;
				secondContentTran.anchorMax = Vector2.one;
				secondContentTran.anchoredPosition = new Vector2(0f, -contentHeight);
				
				RectTransform buttonsRowTran = AddHorizontal (secondContentTran);
				AddButton (buttonsRowTran, "Rate app", OnRateMe);
				AddButton (buttonsRowTran, "Test Push", CallNotification);
				AddButton (buttonsRowTran, "Close", CloseWindow);

				RectTransform togglesRowTran = AddHorizontal (secondContentTran);
				AddToggle (togglesRowTran, "Enable Music", !AudioController.GetGroup(StreamGroup.MUSIC).IsMuted(), ToggleMusic);
				AddToggle (togglesRowTran, "Unlock progress", OBTAVELSettings.isUnlockedProgress, OnUnlockProgress);
				AddToggle (togglesRowTran, "Experimental mode", OBTAVELSettings.settings.experimental_logic, OnChangeExperimentalMode);
				
				RectTransform togglesAdRowTran = AddHorizontal (secondContentTran);
				AddButton (togglesAdRowTran, "Show Interstitial", OnShowInterstitial);
				AddButton (togglesAdRowTran, "Show Rewarded", OnShowRewarded);
				debugToggle = AddToggle (togglesAdRowTran, "Debug Ads", OBTAVELSettings.settings.ads_manager_debug, ToggleAdsDebug);
				
				RectTransform buttonsAdRowTran = AddHorizontal (secondContentTran);
				AddButton (buttonsAdRowTran, "Show Small", OnShowAdBanner);
				AddButton (buttonsAdRowTran, "Hide Small", OnHideAdBanner);
				bannerOrNative = AddToggle (buttonsAdRowTran, "Banner/Native", true);
				
				RectTransform buttonsAdRow2Tran = AddHorizontal (secondContentTran);
				AddButton (buttonsAdRow2Tran, "Left Small", MoveBannerLeft);
				AddButton (buttonsAdRow2Tran, "Center Small", MoveBannerCenter);
				AddButton (buttonsAdRow2Tran, "Right Small", MoveBannerRight);
				
				RectTransform buttonPurchasesRowTran = AddHorizontal (secondContentTran);
				var products = OBTAVELSettings.settings.products_SKU;
				// One toggle per configured product, labelled with its alias; ToggleIAPProduct
				// later finds the product by that label text.
				for (int t = 0; t < products.Length; t++)
				{
					string alias = products[t].product;
					AddToggle (buttonPurchasesRowTran, alias, BillingManagerBase.IsProductPurchased (alias), ToggleIAPProduct);
				}
				contentHeight += 500f;
				yield return null;
				
				RectTransform lastInterInfoTran;
				// Rows 32 high at the current offset, stretched across the width and pivoted at
				// the top.
				AddObject("Last Ad Info", mainContentTran, out lastInterInfoTran, new Vector4(0f,1f,1f,1f), new Rect(0f,-contentHeight, 0f, 32), 0.5f, 1f);
				
				adsEnabledInfo = AddText (lastInterInfoTran, Vector2.zero, new Vector2(0.25f,1f), 0);
				// Seeds the indicator now; later changes arrive through OnAdsEnabled once
				// SubscribeEvents runs.
				SetEnableADSIndicator (ManagerGoogle.IsAdmobEnabled ());
				
				lastAdInfo = AddText (lastInterInfoTran, new Vector2(0.25f,0f), Vector2.one);
				UpdateLastInterInfo ();

				contentHeight += 32;

				RectTransform lastRewardedInfoTran;
				AddObject("Last rewarded Info", mainContentTran, out lastRewardedInfoTran, new Vector4(0f,1f,1f,1f), new Rect(0f,-contentHeight, 0f, 32), 0.5f, 1f);
				
				lastRewardedInfo = AddText (lastRewardedInfoTran, new Vector2(0.25f,0f), Vector2.one);
				// Shows an Unknown result with whatever last rewarded info the ads manager
				// reports.
				OnRewardedResult("Unknown");
				contentHeight += 32;

				var tempBuilder = new StringBuilder ();
				tempBuilder.Append ("Analytics ID: ").Append (OBTAVELSettings.settings.analytics_id);
				Text onlyAnalyticsId = AddText (mainContentTran, new Vector4(0f,1f,1f,1f), new Rect(0f,-contentHeight, 0f, 30), 0.5f, 1f);
				onlyAnalyticsId.text = tempBuilder.ToString ();
				contentHeight += 30;
				yield return null;

				// CreateAdStatus returns the offset below its rows, so the content size set next
				// covers every block.
				contentHeight = CreateAdStatus (mainContentTran, contentHeight);
				// Besides the event-driven refresh, UpdateAdStatus is scheduled to repeat with a 3
				// second interval argument.
				DelayedCallHandler.InvokeRepeating (this, UpdateAdStatus, 3f, false, false);
				
				mainContentTran.sizeDelta = new Vector2(0, contentHeight);

				// Subscribed last, after adsToggles and adsEnabledInfo exist, since both handlers
				// write to them.
				SubscribeEvents ();
			}
			
			void OnChangeExperimentalMode (ChangeToggle toggle, bool value)
			{
				OBTAVELSettings.settings.experimental_logic = value;
			}
			
			void SubscribeEvents ()
			{
				AdEventsListener.OnAdEvent += OnAdStatusChanged;
				ManagerGoogle.OnAdsEnabled += SetEnableADSIndicator;
			}
			
			void UnsubscribeEvents ()
			{
				AdEventsListener.OnAdEvent -= OnAdStatusChanged;
				ManagerGoogle.OnAdsEnabled -= SetEnableADSIndicator;
			}
			
			void CloseWindow ()
			{
				// Unsubscribes first, so the static events stop calling into this window once the
				// scene changes.
				UnsubscribeEvents ();
				ManagerGoogle.ResetLastInterstitialTime ();
				SceneLoaderBase.SwitchToScene (backToSceneName);
			}

			void ToggleMusic (ChangeToggle toggle, bool isEnabled)
			{
				AudioController.GetGroup(StreamGroup.MUSIC).Mute (!isEnabled);
			}
			
			void CallNotification ()
			{
				// Schedules a local notification with a 10 second delay, then quits, so the
				// notification fires after the app has closed.
				new NativeNotifications.Builder ("Test Title", "Test message")
						.DelaySeconds (10)
							.OpenIntent ("NotificationPushAds")
								.StyleType (OBTAVELSettings.settings.popul_notify_style)
									.Background (OBTAVELSettings.settings.popul_notify_background_res)
										.Build ();
				Application.Quit ();
			}
			
			void OnRateMe ()
			{
				Application.OpenURL (ConstSettings.GetApplicationMarketURL());
			}

			void OnUnlockProgress (ChangeToggle toggle, bool enabled)
			{
				OBTAVELSettings.isUnlockedProgress = enabled;
			}
			
			void SetEnableADSIndicator (bool enabled)
			{
				adsEnabledInfo.text = "ADS: " + enabled.ToString();
			}
			
			void OnShowAdBanner ()
			{
				// On shows the small banner, off the native one; hiding follows the same choice.
				if (bannerOrNative.isOn)
					ManagerGoogle.ShowSmallBanner (false, OBTAVEL.ADS.AdPosition.Non);
				else
					ManagerGoogle.ShowNativeBanner (false);
			}
			
			void OnHideAdBanner ()
			{
				if (bannerOrNative.isOn)
					ManagerGoogle.HideSmallBanner (true);
				else
					ManagerGoogle.HideNativeBanner (true);
			}
			
			void OnShowRewarded ()
			{
				// Only when the ad is actually shown is the panel hidden and ShowPanelAgain hooked
				// to the close event.
				if (ManagerGoogle.TryShowRewardedVideoAd (OnRewardedSuccses, OnRewardedFail, false, true))
				{
					ManagerGoogle.OnRewardedClosed += ShowPanelAgain;
					baseObject.SetActive (false);
				}
			}

			void ToggleAdsDebug (ChangeToggle toggle, bool isEnabled)
			{
				// One toggle drives both debug flags.
				OBTAVELSettings.settings.ads_manager_debug 	= isEnabled;
				OBTAVELSettings.settings.manager_google_debug = isEnabled;
			}

			void OnRewardedSuccses ()
			{
				OnRewardedResult ("Success");
			}

			void OnRewardedFail ()
			{
				OnRewardedResult ("Fail");
			}

			void OnRewardedResult (string result)
			{
				StringBuilder stringBuilder = new StringBuilder ("Last Rewarded: ");
				stringBuilder.Append (result);

				string adUnitID = null, mediationName = null;
				// Without an ads manager both values stay null, giving text such as "Last
				// Rewarded: Fail()".
				if (AdsInterop.manager != null)
					AdsInterop.manager.GetLastInfo (AdType.REWARDED_VIDEO, out adUnitID, out mediationName);
				mediationName = GetClassNameOnly (mediationName);

				// The unit id is added only when present; the mediation name always follows in
				// parentheses, even if empty.
				if (!string.IsNullOrEmpty (adUnitID))
					stringBuilder.Append (' ').Append(adUnitID);

				stringBuilder.Append ('(').Append(mediationName).Append (')');
				lastRewardedInfo.text = stringBuilder.ToString ();
			}
			
			void ShowPanelAgain ()
			{
				baseObject.SetActive (true);
				// Removes itself from both close events, whichever was used, so repeated shows do
				// not stack handlers.
				ManagerGoogle.OnRewardedClosed -= ShowPanelAgain;
				ManagerGoogle.OnInterstitialClosed -= ShowPanelAgain;
				UpdateLastInterInfo ();
			}
			
			void OnShowInterstitial ()
			{
				if (ManagerGoogle.ShowInterstitial (false, true))
				{
					baseObject.SetActive (false);
					ManagerGoogle.OnInterstitialClosed += ShowPanelAgain;
				}
			}

			
			void MoveBannerRight ()
			{
				MoveBannerTo (OBTAVEL.ADS.AdPosition.Right);
			}
			
			void MoveBannerCenter ()
			{
				MoveBannerTo (OBTAVEL.ADS.AdPosition.Center);
			}
			
			void MoveBannerLeft ()
			{
				MoveBannerTo (OBTAVEL.ADS.AdPosition.Left);
			}
			
			void MoveBannerTo (OBTAVEL.ADS.AdPosition pos)
			{
				if (bannerOrNative.isOn)
					ManagerGoogle.RefreshSmallBanner (pos, OBTAVEL.ADS.AdSize.Standard_banner_320x50);
				else
					ManagerGoogle.RefreshNativeBanner (pos, OBTAVEL.ADS.AdSize.Native_banner_minimal_320x80);
			}

			/// <summary>
			/// Adds a title line for each ad type that has statuses, then one clickable 60-high row
			/// per status, and returns the new offset. With two types holding 3 and 1 statuses, 749
			/// grows by 2*30 + 4*64 = 316 to 1065.
			/// </summary>
			float CreateAdStatus (RectTransform parent, float position)
			{
				if (AdsInterop.manager == null)
					return position;
				
				var allMediation = AdsSettings.settings.providers;

				System.Type enumType = typeof(AdType);
				// Enum.GetValues lists aliased members more than once; Distinct keeps one entry
				// per value, so each type appears once.
				System.Array adTypes = System.Linq.Enumerable.ToArray (System.Linq.Enumerable.Distinct ((AdType[])System.Enum.GetValues (enumType)));
				foreach (var type in adTypes)
				{
					int type_value = (int)type;
					var statuses = AdsInterop.manager.GetStatus ((AdType)type_value);
					if (statuses == null || statuses.Length == 0)
						continue;
					Text title = AddText (parent, new Vector2 (0, 1), Vector2.one, 30);
					Text typeText = AddText (parent, new Vector4(0f,1f,1f,1f), new Rect(0f,-position, 0f, 30), 0.5f, 1f);
					
					typeText.text = "--- " + enumType.GetEnumName (type_value) + " ---";
					position += 30;
					
					for (int t = 0; t < statuses.Length; t ++)
					{
						IAdStatus tempStatus = statuses[t];
						// A null status gets the id "empty", which is matched against provider
						// identifiers like any other id.
						string tempID = tempStatus != null ? tempStatus.GetIdentifier() : "empty";
						
						RectTransform tempTran;
						GameObject tempObject = AddObject ("NetworkOne", parent, out tempTran, new Vector4(0f,1f,1f,1f), new Rect(0f,-position, 0f, 60), 0.5f, 1f);
						// Clicking a row toggles ignore mode for its status; the next refresh
						// redraws its colour.
						tempObject.gameObject.AddComponent <PointerClickHandler> ().OnClick ((pointer) => {
							if (tempStatus != null) tempStatus.ToggleIgnoreMode ();
						});
						tempObject.AddComponent<RawImage> ().color = new Color(0.8f, 1f, 1f, 1f);
						Text statusInfo = AddText (tempTran, new Vector4(0f,0.5f,1,1), new Rect(0f, 0f, 0f, 0), 0.5f, 0.5f);
						statusInfo.text = GetStatusInfo (tempStatus);
						// Added in the same order that UpdateAdStatus walks the statuses.
						adsToggles.Add (statusInfo);
						
						Text settings = AddText (tempTran, new Vector4(0f,0f,1f,0.5f), new Rect(0f, 0f, 0f, 0), 0.5f, 0.5f);
						settings.resizeTextMinSize = 7;
						settings.resizeTextMaxSize = 20;
						// Settings text comes from the first provider whose identifier equals the
						// status id; with no match it stays as AddText left it.
						for (int f = 0; f < allMediation.Length; f ++)
						{
							if (allMediation[f].identifier == tempID)
							{
								settings.text = allMediation[f].settings;
								break;
							}
						}
						// Rows are 60 high but the offset moves by 64, leaving a 4-unit gap.
						position += 64;
					}
				}

				return position;
				
			}

			string GetStatusInfo (IAdStatus status)
			{
				// A null status shows Pending.
				if (status == null) return "Pending";

				StringBuilder info = new StringBuilder ();
				
				// Grey when ignored, green when ready, red otherwise; only the identifier is
				// coloured.
				if (status.status == AdStatus.Ignored)
				{
					info.Append ("<color=#646464ff>");
				}
				else if (status.IsReady())
				{
					info.Append ("<color=#008000ff>");
				}
				else
				{
					info.Append ("<color=#ff0000ff>");
				}
				info.Append (status.GetIdentifier ());
				
				info.Append ("</color>");
				
				// The status name is shown for every state except OnQueue, followed by the short
				// mediation name and any error in brackets.
				if (status.status != AdStatus.OnQueue)
					info.Append (':').Append (status.status.ToString ());
				
				info.Append ('(').Append (GetClassNameOnly(status.GetMediationName ())).Append (')');
				
				if (!string.IsNullOrEmpty (status.GetError ()))
					info.Append ('[').Append (status.GetError ()).Append (']');
				
				return info.ToString ();
			}
			
			
			void UpdateAdStatus ()
			{
				if (AdsInterop.manager == null)
					return;

				// Index into adsToggles; walking types and statuses in the same order as
				// CreateAdStatus makes each index hit the row built for that status.
				int current_index = 0;
				System.Type enumType = typeof(AdType);
				System.Array adTypes = System.Linq.Enumerable.ToArray (System.Linq.Enumerable.Distinct ((AdType[])System.Enum.GetValues (enumType)));
				foreach (var type in adTypes)
				{
					int type_value = (int) type;
					var statuses = AdsInterop.manager.GetStatus ((AdType)type_value);
						
					if (statuses == null || statuses.Length == 0)
						continue;
					for (int t = 0; t < statuses.Length; t ++)
					{
						IAdStatus tempStatus = statuses[t];
						adsToggles[current_index].text = GetStatusInfo (tempStatus);
						current_index += 1;
					}
				}
			}
			
			/// <summary>
			/// Any ad event refreshes every row; the event arguments are not used.
			/// </summary>
			void OnAdStatusChanged (string net, AdType src, bool state)
			{
				UpdateAdStatus ();
			}
			
			string GetLastAdInfo (AdType type)
			{
				string adUnitId = null, mediationName = null;
				if (AdsInterop.manager != null)
					AdsInterop.manager.GetLastInfo(type, out adUnitId, out mediationName);
				mediationName = GetClassNameOnly (mediationName);
				string header = "Last " + type.ToString ();
				// No unit id means no info is shown, even if a mediation name exists.
				if (string.IsNullOrEmpty (adUnitId))
					return header + " information not found";
				
				return header + ": " + adUnitId + "(" + mediationName + ")";
			}
			
			void UpdateLastInterInfo ()
			{
				lastAdInfo.text = GetLastAdInfo (AdType.INTERSTITIAL);
			}
			
			string GetClassNameOnly (string fullName)
			{
				if (string.IsNullOrEmpty (fullName))
					return string.Empty;
				// Names over 12 characters are cut to the part after the last dot, so
				// "Some.Namespace.Adapter" becomes "Adapter". With no dot, LastIndexOf gives -1
				// and the whole name is kept; shorter names are kept as they are.
				if (fullName.Length > 12)
					return (fullName.Substring (fullName.LastIndexOf('.') + 1));
				else return fullName;
			}
			
			void ToggleIAPProduct (ChangeToggle toggle, bool isEnabled)
			{
				// The toggle label holds the product alias set in CreateGUI, so it names the
				// product to look up.
				var properties = BillingManagerBase.GetPropertyByName(toggle.label.text);
				if (isEnabled)
					typeof(BillingManagerBase).GetMethod("PurchaseSucceded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke (null, new object [] {properties.sku});
				else
					typeof(BillingManagerBase).GetMethod("PurchaseCancelled", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke (null, new object [] {properties.sku});
			}
		}
		
	}
}
