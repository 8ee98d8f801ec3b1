// The car-trip game (registered as CarTrip at build index 2, the index the car-trip code loads): a road of three lanes
// (y 1, 0, -1 and z 2, 0, -2; way points at x -12 behind, -3.5 just behind, 14 ahead, 3.5 just ahead; trigger points at
// x 1.5 "_center" and 3.5 "_B"), the player's car "car", thirteen mission cars (stars, smoke, horn), the wheel and
// dashboard UI buttons, the HUD and final panel digits, the 41-s timer, the coin row with its coin prefab, rain, and
// the 3D "menu", "yes" and "no" colliders.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		static void CarTrip()
		{
			MainCamera();
			AddCarTripGlobal();
			var canvas = AddCanvas();
			UI("TextTest2", canvas, typeof(Text));
			foreach (var b in new[] { "ButtonLeftSideRul", "ButtonRightSideRul", "Buttongreenbutton", "Buttonbluebutton", "Buttonredbutton", "Buttonpurplebutton", "Buttonyellow", "Buttonorangebutton" })
				UI(b, canvas, typeof(Image), typeof(Button));

			var second = Obj("second").AddComponent<c_Second>();
			var panel = Obj("panel").AddComponent<c_paenl>();
			var game = Obj("game").AddComponent<c_game>();
			var coins = Obj("coins").AddComponent<c_bonusCoins>();
			var sounds = Obj("sounds").transform;

			// The road: lane positions, the four way points of each lane, the lane trigger points, the idle place.
			string[] lanes = { "top", "center", "down" };
			float[] laneY = { 1f, 0f, -1f }, laneZ = { 2f, 0f, -2f }, pointX = { -12f, -3.5f, 14f, 3.5f };
			var lanePoints = new[] { second.ml_topRoadPoints, second.ml_centerRoadPoints, second.ml_downRoadPoints };
			for (int l = 0; l < 3; l++)
			{
				var pos = Obj("pos_" + lanes[l]);
				pos.transform.position = new Vector3(0f, laneY[l], laneZ[l]);
				Set(second, "pos_" + lanes[l], pos);
				for (int i = 0; i < 4; i++)
				{
					var p = Obj(lanes[l] + i);
					p.transform.position = new Vector3(pointX[i], laneY[l], laneZ[l]);
					lanePoints[l].Add(p.transform);
				}
				foreach (var point in new[] { "_center", "_B" })
				{
					var street = CarTripBox(lanes[l] + point, null, new Vector3(point == "_B" ? 3.5f : 1.5f, laneY[l], laneZ[l]), null, 0.5f, true).AddComponent<c_street>();
					street.poin = street.gameObject;
					street.scnd_scr = second;
				}
			}
			second.pos_idle = Obj("pos_idle", null, -30f);
			second.pos_Mission_car = second.pos_Mission_car2 = second.pos_coints = c_Second.me_positionPlayer.notUse;

			// The player's car with its window, roof and bonnet objects.
			var car = CarTripBox("car", null, Vector3.zero);
			car.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 1f);
			car.AddComponent<Animator>();
			var carScript = car.AddComponent<c_car>();
			carScript.ob_winOld = Obj("winOld", car.transform);
			foreach (var part in new[] { "winNew", "winDOWN", "roof", "kapot" }) Obj(part, car.transform).SetActive(false);
			carScript.ob_winNew = car.transform.Find("winNew").gameObject;
			carScript.ob_winDOWN = car.transform.Find("winDOWN").gameObject;
			carScript.ob_roof = car.transform.Find("roof").gameObject;
			carScript.ob_carOpenKapot = car.transform.Find("kapot").gameObject;
			carScript.aud_fafa = CarTripSource(sounds, "fafa"); carScript.aud_HoodUp = CarTripSource(sounds, "hoodUp"); carScript.aud_HoodDown = CarTripSource(sounds, "hoodDown");
			carScript.panel_scr = panel;
			second.ob_car = car;

			// The mission cars: a body with the animator, smoke, three stars; horn by tag.
			string[] kinds = { "bus", "mail", "police", "traveler", "racing" };
			for (int i = 0; i < 13; i++)
			{
				var m = CarTripBox("missionCar" + i, null, second.pos_idle.transform.position);
				m.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 1f);
				m.tag = kinds[i % 5];
				Obj("body", m.transform, 0f, 0f, typeof(Animator));
				var smoke = Obj("smoke", m.transform, 0f, 0f, typeof(Animator));
				smoke.SetActive(false);
				var signal = m.AddComponent<c_carSignal>();
				signal.audBusFafa = signal.audMailFafa = signal.audPolicFafa = signal.audTravFafa = signal.audRacFafa = CarTripSource(m.transform, "fafa");
				signal.sound_car = CarTripSource(m.transform, "engine");
				signal.ob_car = m; signal.scnd_scr = second;
				var smokeScript = m.AddComponent<c_smokeForCar>();
				smokeScript.ob_car = m; smokeScript.ob_smoke = smoke; smokeScript.scnd_scr = second;
				var stars = m.AddComponent<c_stars>();
				stars.star1 = Obj("star1", m.transform, -1f, 0f, typeof(SpriteRenderer));
				stars.star2 = Obj("star2", m.transform, 0f, 0f, typeof(SpriteRenderer));
				stars.star3 = Obj("star3", m.transform, 1f, 0f, typeof(SpriteRenderer));
				stars.s_star1 = Obj("s_star1", m.transform).transform; stars.s_star2 = Obj("s_star2", m.transform).transform; stars.s_star3 = Obj("s_star3", m.transform).transform;
				stars.sec_scr = second; stars.ob_car = m;
				second.ml_missionCars.Add(m);
			}

			second.animRuder = Obj("ruder", null, 0f, -4f, typeof(Animator)).GetComponent<Animator>();
			second.ob_rain = Obj("rain", null, 0f, 0f, typeof(Animator));
			second.ob_rain.SetActive(false);
			second.panel_scr = panel; second.game_scr = game; second.coinsBounus_scr = coins;
			foreach (var a in new[] { "aud_rain", "aud_starDell", "aud_mis1", "aud_mis2", "aud_mis3", "aud_mis4", "aud_rain1" }) Set(second, a, CarTripSource(sounds, a));

			// The dashboard: the button sprites, their on/off pictures, the sounds.
			foreach (var colour in new[] { "blue", "green", "yellow", "purple", "red", "orange" })
			{
				Set(panel, "ob_bt_" + colour, Obj("bt_" + colour, null, 0f, -4f, typeof(SpriteRenderer)));
				Set(panel, colour + "On", Art(colour + "On"));
				Set(panel, colour + "Off", Art(colour + "Off"));
			}
			panel.ob_car = car;
			panel.ob_roof1 = Obj("roof1", car.transform); panel.ob_roof2 = Obj("roof2", car.transform);
			foreach (var a in new[] { "aud_R", "aud_buttonOther", "aud_RufUp", "aud_RufDown", "aud_WinUp", "aud_WinDown", "aud_WashWindow" }) Set(panel, a, CarTripSource(sounds, a));

			game.second_scr = second; game.pan_scr = panel; game.cooinBonus_scr = coins;

			// The HUD and the final panel (digits), the timer, the menu button.
			var hud = Obj("hud", null, 0f, 4f).AddComponent<resulOfTheGame>();
			hud.mainPanel = hud.gameObject;
			CarTripDigits(hud, hud.transform, sounds);
			var final = Obj("final").AddComponent<resultFinal>();
			final.mainPanel = Obj("finalPanel", null, 0f, 4f);
			CarTripDigits(final, final.mainPanel.transform, sounds);
			CarTripBox("yes", final.mainPanel.transform, new Vector3(-3f, 0f, 0f));
			CarTripBox("no", final.mainPanel.transform, new Vector3(3f, 0f, 0f));
			final.panel_scr = panel; final.game_scr = game; final.sec_scr = second;
			second.res_panel_moov = final;
			CarTripBox("menu", null, new Vector3(7f, 4f, 0f), "buttonMenu");

			var timer = Obj("timer").AddComponent<c_timer>();
			timer.strelka = Obj("strelka", timer.transform);
			timer.startPosStrelka = Obj("startPosStrelka", timer.transform);
			timer.res_scr = final; timer.sec_scr = second;
			final.timer_scr = timer;

			// The coin row: a parent that slides, and the coin prefab (a trigger with c_coinsDell).
			var coin = Engine.NewAsset("coin");
			coin.AddComponent<BoxCollider>().isTrigger = true;
			var dell = coin.AddComponent<c_coinsDell>();
			dell.star = coin;
			dell.star1 = Engine.NewAsset("star1");
			dell.star1.AddComponent<Animator>();
			dell.star1.transform.SetParent(coin.transform, false);
			dell.audStar = coin.AddComponent<AudioSource>();
			dell.sec_scr = second; dell.coinsMain_scr = coins;
			coins.coins = coin;
			coins.cointsParent = Obj("coinsRow", null, -50f);
			coins.mainParent = coins.transform;
			coins.second_scr = second;
		}

		/// An AudioSource on its own object, with a blank clip named after it.
		static AudioSource CarTripSource(Transform parent, string name)
		{
			var source = Obj(name, parent, 0f, 0f, typeof(AudioSource)).GetComponent<AudioSource>();
			source.clip = Clip(name);
			return source;
		}

		/// The score and coin digit renderers, the ten digit pictures, the star animator and its sound of a result panel.
		static void CarTripDigits(MonoBehaviour panel, Transform parent, Transform sounds)
		{
			foreach (var r in new[] { "result", "result_1", "resultCoins", "resultCoins1" }) Set(panel, r, Obj(r, parent, 0f, 0f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
			for (int i = 0; i < 10; i++) Set(panel, "n" + i, Art("n" + i));
			Set(panel, "anim_star", Obj("star", parent, 0f, 0f, typeof(Animator)).GetComponent<Animator>());
			Set(panel, "aud_str", CarTripSource(sounds, panel.GetType().Name + "_str"));
		}
	}
}
