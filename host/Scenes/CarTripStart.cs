// The car-trip start page (no Scenes name; registered as CarTripStart): the family and the car with their animators
// (the clips' events come by `send car ...`), the 3D button colliders c_First raycasts (play, flags, quit, star, more,
// sound) and the hidden flag panel; plus the car trip's kept object "Global" (C_Sound with its five languages,
// c_global, c_allive), made by whichever car-trip scene comes first, and the scene's own c_MainScr.
using Assets.Script.Game.Components;
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static void CarTripStart()
		{
			MainCamera();
			AddCarTripGlobal();

			var car = Obj("car", null, 4f, 0f, typeof(Animator));
			Obj("famalyInCar", car.transform).SetActive(false);
			var famaly = Obj("famaly", null, -4f, 0f, typeof(Animator));
			famaly.SetActive(false);
			var members = new GameObject[4];
			string[] names = { "dad", "peppa", "george", "mom" };
			for (int i = 0; i < 4; i++) members[i] = Obj(names[i], famaly.transform, i, 0f, typeof(Animator));
			var buttons = Obj("buttons");
			string[] tags = { "buttonPlay", "flags", null, null, null, "buttonAudOff" };
			string[] buttonNames = { "play", "flags", "quit", "star", "more", "sound" };
			for (int i = 0; i < 6; i++) CarTripBox(buttonNames[i], buttons.transform, new Vector3(-5f + 2f * i, -3f, 0f), tags[i]);
			var flagsPanel = Obj("flagsPanel");
			flagsPanel.transform.position = new Vector3(-30f, 0f, -3f);
			string[] langs = { "langEn", "langFr", "langSp", "langPt", "langRus" };
			for (int i = 0; i < 5; i++) CarTripBox(langs[i], flagsPanel.transform, new Vector3(-4f + 2f * i, 0f, 0f), langs[i]);

			var move = car.AddComponent<C_firstMove>();
			move.ob_dad = members[0]; move.ob_peppa = members[1]; move.ob_gorge = members[2]; move.ob_Mom = members[3];
			move.ob_car = car; move.ob_famaly = famaly; move.ob_buttons = buttons; move.ob_pigs = famaly;
			var carPage = car.AddComponent<c_carFirstPage>();
			carPage.ob_famaly = famaly; carPage.buttons = buttons; carPage.ob_famalyIncar = car.transform.Find("famalyInCar").gameObject;

			var first = Obj("first", null, 0f, 0f, typeof(AudioSource)).AddComponent<c_First>();
			first.anim_famaly = famaly; first.ob_buttonPlay = buttons.transform.Find("play").gameObject; first.ob_flags = flagsPanel;
			first.buttonAud = buttons.transform.Find("sound").gameObject.AddComponent<SpriteRenderer>();
			first.spr_audOn = Art("audOn"); first.spr_audOff = Art("audOff");
			first.aud_first = first.GetComponent<AudioSource>();
		}

		/// The kept "Global" object, made once (C_Sound and c_global first, so c_global's Start finds C_Sound and
		/// precedes c_MainScr's), then this scene's c_MainScr, then c_allive (so c_MainScr clears a leftover endGame first).
		static void AddCarTripGlobal()
		{
			var global = Object.FindObjectOfType<c_global>()?.gameObject;
			if (global == null)
			{
				global = Obj("Global");
				var sound = global.AddComponent<C_Sound>();
				foreach (C_Enums.me_Local l in System.Enum.GetValues(typeof(C_Enums.me_Local)))
				{
					var lang = Obj("Lang" + l, global.transform).AddComponent<C_Lang>();
					lang.m_lang = l;
					for (int i = 0; i < 20; i++) lang.ml_actionMadamGazel.Add(Clip(l + "_madamGazel" + i));
					sound.ml_lang.Add(lang);
				}
				global.AddComponent<c_global>();
			}
			Obj("MainScr").AddComponent<c_MainScr>();
			if (global.GetComponent<c_allive>() == null) global.AddComponent<c_allive>();
		}

		/// A 3D box collider (what c_First, c_Second and resultFinal raycast, and the trigger points and cars).
		static GameObject CarTripBox(string name, Transform parent, Vector3 local, string tag = null, float size = 1f, bool trigger = false)
		{
			var go = Obj(name, parent);
			go.transform.localPosition = local;
			var box = go.AddComponent<BoxCollider>();
			box.size = Vector3.one * size;
			box.isTrigger = trigger;
			if (tag != null) go.tag = tag;
			return go;
		}
	}
}
