// The channel layer's objects of the first scene (the MainMenu builder calls AddChannelObjects): CytarenSdk with its
// video-loading prefab, the loading overlay, the start-up warning, the consent dialogue, the Escape listener and the
// quit, privacy and more-games buttons.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		internal static void AddChannelObjects()
		{
			AddCytarenSdk();
			Obj("EspaceQuit").AddComponent<EspaceQuit>();

			var canvas = UI("ChannelCanvas", null, typeof(Canvas));

			var loadObj = UI("LoadObj", canvas.transform, typeof(Image));
			var loadImage = UI("LoadImage", loadObj.transform, typeof(Image));
			loadObj.SetActive(false);
			var load = Obj("LoadManager").AddComponent<LoadManager>();
			load.LoadObj = loadObj;
			load.LoadImage = loadImage;

			var warningObj = UI("Warning", canvas.transform);
			var warning = warningObj.AddComponent<Warning>();
			warning.warningLand = UI("warningLand", warningObj.transform, typeof(Image));
			warning.warningPort = UI("warningPort", warningObj.transform, typeof(Image));
			warning.warningLand.SetActive(false);
			warning.warningPort.SetActive(false);

			var protocolObj = UI("ProtocolController", canvas.transform);
			var protocol = protocolObj.AddComponent<ProtocolController>();
			protocol.bg = UI("bg", protocolObj.transform, typeof(Image));
			protocol.Dialog = UI("Dialog", protocolObj.transform, typeof(Image));
			protocol.TextButton = UI("TextButton", protocol.Dialog.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
			protocol.RefuseButton = UI("RefuseButton", protocol.Dialog.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
			protocol.AcceptButton = UI("AcceptButton", protocol.Dialog.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
			protocol.Content = UI("Content", protocolObj.transform, typeof(Image));
			protocol.ReturnButton = UI("ReturnButton", protocol.Content.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
			protocol.bg.SetActive(false);
			protocol.Dialog.SetActive(false);
			protocol.Content.SetActive(false);

			// Wired as the inspector wires them; each hides itself unless the channel is VIVO or OPPO (more games: OPPO).
			var quit = UI("ButtonQuitGame", canvas.transform, typeof(Image), typeof(Button)).AddComponent<ButtonQuitGame>();
			quit.GetComponent<Button>().onClick.AddListener(quit.QuitGame);
			var yinsi = UI("ButtonYinSi", canvas.transform, typeof(Image), typeof(Button)).AddComponent<ButtonYinSi>();
			yinsi.GetComponent<Button>().onClick.AddListener(yinsi.ShowYinsi);
			var more = UI("ButtonMoreGame", canvas.transform, typeof(Image), typeof(Button)).AddComponent<ButtonMoreGame>();
			more.GetComponent<Button>().onClick.AddListener(more.MoreGame);
		}

		/// The CytarenSdk object (it keeps itself across scenes); also for a start in another scene than the first.
		internal static void AddCytarenSdk()
		{
			Obj("CytarenSdk").AddComponent<CytarenSdk>().loadingAdPref = LoadingVideoAdsPrefab();
		}

		/// The prefab CytarenSdk instantiates for the video-loading text: loading_ads (hidden) holding the loading_result Text.
		static LoadingVideoAdsProcess LoadingVideoAdsPrefab()
		{
			var root = Engine.NewAsset("LoadingVideoAdsProcess");
			var ads = Engine.NewAsset("loading_ads");
			ads.transform.SetParent(root.transform, false);
			var result = Engine.NewAsset("loading_result");
			result.transform.SetParent(ads.transform, false);
			result.AddComponent<Text>().text = "The Video is Loading... \n Please Wait !";
			ads.SetActive(false);
			var process = root.AddComponent<LoadingVideoAdsProcess>();
			process.loading_ads = ads;
			process.loading_result = result;
			return process;
		}
	}
}
