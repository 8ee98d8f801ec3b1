// The Scene11ValleyBall scene: the volleyball match, the family (left of the net) against the dolphins
// (right), first to five. The controllers, the ball and its shadow, the intro clouds and text, the score
// UI and skill buttons, the pause, win and exit panels, the menu's links, the crab, the fireworks, the
// tutorial hand and the end photo. The match's internal classes are added by name.
using System;
using System.Collections.Generic;
using Assets._Scripts.Game;
using Assets._Scripts.Game.MiniGames.RemoteValleyBall;
using Assets._Scripts.Game.Panels;
using Assets._Scripts.Game.Ui;
using Assets.Script.Game.Components;
using UnityEngine;
using UnityEngine.UI;
using Abstract = Assets._Scripts.All.Abstract;

namespace Host
{
	public static partial class SceneTable
	{
		/// The match's players by name, as the tests tap them.
		public static readonly string[] VolleyFamily = { "Pepa", "George", "Mama", "Papa" };
		public static readonly string[] VolleyDolphins = { "Dolphin1", "Dolphin2", "Dolphin3" };

		static Type VolleyType(string name) { return typeof(Ball).Assembly.GetType(name, true); }

		/// A 2D button whose click calls the named method of the target.
		static Abstract.Button VolleyButton(string name, float x, float y, object target, string method)
		{
			var b = Sprite(name, null, x, y).AddComponent<Abstract.Button>();
			var m = target.GetType().GetMethod(method, Type.EmptyTypes);
			b.OnClick.AddListener(() => m.Invoke(target, null));
			return b;
		}

		/// A team member: the body (child 0, its Animator), the effect, the hit effect, where it catches and where a missed ball falls.
		static T VolleyMember<T>(string name, float x, float y, bool effectShown) where T : Assets._Scripts.Game.Player
		{
			var root = Obj(name, null, x, y);
			root.AddComponent<BoxCollider>().size = new Vector3(1f, 1.5f, 1f);
			var body = Obj("Body", root.transform, 0f, 0f, typeof(SpriteRenderer), typeof(Animator));
			var effect = Obj("Effect", root.transform, 0f, 0f, typeof(Animator));
			effect.SetActive(effectShown);
			var member = root.AddComponent<T>();
			Set(member, "_animator", body.GetComponent<Animator>());
			member._effect = effect.GetComponent<Animator>();
			Set(member, "schelk_effect", Obj("Schelk", root.transform, 0f, 0f, typeof(Animator)).GetComponent<Animator>());
			member.TargetPos = Obj("Target", root.transform, 0.4f, 1f).transform;
			member.TargetPos.localPosition = new Vector3(0.4f, 1f, 1f);
			member.FallPos = Obj("Fall", root.transform, 1.2f, -0.8f).transform;
			return member;
		}

		static void Scene11ValleyBall()
		{
			var cam = MainCamera();

			var family = new PepasFamilyMember[VolleyFamily.Length];
			for (int i = 0; i < family.Length; i++)
				family[i] = VolleyMember<PepasFamilyMember>(VolleyFamily[i], -1.5f - 1.5f * i, i % 2 == 0 ? -2.5f : -1f, false);
			var dolphins = new DolphinsFamilyMember[VolleyDolphins.Length];
			for (int i = 0; i < dolphins.Length; i++)
				dolphins[i] = VolleyMember<DolphinsFamilyMember>(VolleyDolphins[i], 2f + 2f * i, i % 2 == 0 ? -1f : 0.5f, true);

			var ball = Obj("Ball", null, 0f, 7f, typeof(Animator)).AddComponent<Ball>();
			ball.transform.localPosition = new Vector3(0f, 7f, 1f);
			Obj("BallSprite", ball.transform, 0f, 0f, typeof(SpriteRenderer));
			Set(ball, "_animator", ball.GetComponent<Animator>());
			ball.Speed = 2f;
			ball.DatSprite = Art("dot");
			ball._shadow = Obj("BallShadow", null, 0f, 6f).AddComponent<SpriteRenderer>();

			var clouds = Obj("Clouds").AddComponent<C_CloudEffect>();
			for (int i = 0; i < 4; i++) Obj("Cloud" + (i + 1), clouds.transform, -3f + 2f * i, 1f, typeof(SpriteRenderer));
			var text = Obj("IntroText", null, 0f, 1f, typeof(TextMesh), typeof(MeshRenderer)).AddComponent<C_TextEffect>();
			text._phrazes = new List<string> { "3", "2", "1" };

			var krab = Obj("Krab", Obj("KrabPath", null, -4f, -3f).transform, 0f, 0f, typeof(SpriteRenderer), typeof(Animator)).AddComponent<C_Krab>();
			var effects = Obj("Effects");
			for (int i = 0; i < 3; i++) Obj("Firework" + (i + 1), effects.transform, -4f + 4f * i, 3f, typeof(ParticleSystem));
			var tutor = Obj("Tutorial").AddComponent<C_Tuturial>();
			Set(tutor, "_hand", Obj("Hand", tutor.transform, 0f, 0f, typeof(SpriteRenderer)));
			tutor.gameObject.SetActive(false);
			AddFoto();

			// The in-game HUD: the score, the ball rows and the skill buttons (the dolphins' only in two-player mode).
			var canvas = UI("Canvas", null, typeof(Canvas));
			var hud = UI("PanelInGame", canvas.transform);
			var scoreText = UI("ScoreText", hud.transform, typeof(Text)).GetComponent<Text>();
			UI("ScoreBalls", hud.transform, typeof(VolleyBallScoreController));
			for (int i = 1; i <= 5; i++)
			{
				UI("BallHippo (" + i + ")", hud.transform, typeof(Image));
				UI("BallDolphin (" + i + ")", hud.transform, typeof(Image));
			}
			var dolphinSkills = UI("DolphinSkills", hud.transform);
			VolleySkill("SkillFreze", hud.transform, 1, Ball.Efects.Freze);
			VolleySkill("SkillTracker", hud.transform, 1, Ball.Efects.Tracker);
			VolleySkill("SkillPower2", dolphinSkills.transform, 2, Ball.Efects.Power);
			VolleySkill("SkillHide2", dolphinSkills.transform, 2, Ball.Efects.Hide);
			VolleySkill("SkillTracker2", dolphinSkills.transform, 2, Ball.Efects.Tracker);
			var win = UI("WinPanel", canvas.transform, typeof(Text));
			var winPanel = win.AddComponent(VolleyType("Assets._Scripts.Game.Panels.WinPanel"));
			Set(winPanel, "Text", win.GetComponent<Text>());

			// The pause area: the pause button and the pause panel (its score, resume-or-restart and menu buttons).
			var pauseArea = Obj("PausePanel");
			var pauseButton = Sprite("PauseButton", pauseArea.transform, 8f, 4.2f).AddComponent<Abstract.Button>();
			var pause = UI("Pause", UI("PauseCanvas", pauseArea.transform, typeof(Canvas)).transform).AddComponent<PausePanel>();
			pause.ScoreText = UI("PauseScore", pause.transform, typeof(Text)).GetComponent<Text>();
			pause.PlayRestartButton = UI("PlayRestart", pause.transform, typeof(Image), typeof(Button)).GetComponent<Image>();
			pause.PlayRestartButton.GetComponent<Button>().onClick.AddListener(pause.OnPlayRestart_ButtonClick);
			UI("Menu", pause.transform, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(pause.OnMenu_ButtonClick);
			pause.ButtonSprites = new[] { Art("restart"), Art("play") };
			var pauseCollider = pauseButton.GetComponent<Collider2D>();
			pauseButton.OnClick.AddListener(() => pause.ShowPanel(pauseCollider));
			pause.gameObject.SetActive(false);

			var ui = Obj("Ui").AddComponent(VolleyType("Assets._Scripts.Game.Ui.Ui"));
			Set(ui, "DolphinSkisl", dolphinSkills);

			var game = Obj("Interface");
			var gameInterface = game.AddComponent(VolleyType("Assets._Scripts.Game.Interface"));
			Set(gameInterface, "Dolphins", dolphins);
			Set(gameInterface, "PepasFamily", family);
			Set(gameInterface, "Ball", ball);
			Set(gameInterface, "PauseButton", pauseButton);
			Set(gameInterface, "PausePanel", pause);
			Set(gameInterface, "WinPanel", winPanel);
			Set(gameInterface, "UiScoreText", scoreText);
			Set(gameInterface, "MainCamera", cam);

			var volley = Obj("VolleyballController").AddComponent(VolleyType("Assets._Scripts.Game.VolleyballController"));
			Set(volley, "_Interface", game);
			Set(volley, "_krab", krab);
			Set(volley, "_effects", effects);
			Set(volley, "_tutor", tutor);
			Set(volley, "isFirsHit", true);

			// The story's controller and the match's menu controller: its links, the exit button and the exit panel.
			var sceneObject = Obj("SceneValleyController");
			var menu = sceneObject.AddComponent(VolleyType("Assets._Scripts.Menu.MenuController"));
			var scene = sceneObject.AddComponent<SceneValleyController>();
			scene._clouds = clouds;
			scene._text = text;
			Set(menu, "_clouds", clouds);
			Set(menu, "_text", text);
			var exit = UI("ExitPanel", canvas.transform, typeof(Text));
			var exitPanel = (Abstract.Panel)exit.AddComponent(VolleyType("Assets._Scripts.Menu.ExitPanel"));
			Set(exitPanel, "Text", exit.GetComponent<Text>());
			UI("ExitYes", exit.transform, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(() => menu.GetType().GetMethod("f_Exit").Invoke(menu, null));
			UI("ExitNo", exit.transform, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(exitPanel.HidePanel);
			exit.SetActive(false);
			var menuInterface = Obj("MenuInterface").AddComponent(VolleyType("Assets._Scripts.Menu.Interface"));
			Set(menuInterface, "Buttons", new[] {
				VolleyButton("SiteButton", -8f, 4.2f, menu, "f_Site"),
				VolleyButton("RateButton", -6.8f, 4.2f, menu, "f_Rate"),
				VolleyButton("MoreGamesButton", -5.6f, 4.2f, menu, "SiteButton_Click"),
				VolleyButton("ExitButton", 6.8f, 4.2f, menu, "ExitButton_Click") });
			Set(menuInterface, "ExitPanel", exitPanel);
			Set(menu, "Interface", menuInterface);
		}

		/// A skill button: its fill image and UI button, the particle that circles it, its team and effect, five seconds to refill.
		static void VolleySkill(string name, Transform parent, int player, Ball.Efects efect)
		{
			var skill = UI(name, parent, typeof(Image), typeof(Button)).AddComponent<UiSkillButton>();
			skill.SkillImage = skill.GetComponent<Image>();
			skill.SkillButton = skill.GetComponent<Button>();
			skill.ParticleSystem = UI("Particle", skill.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			skill.Player = player;
			skill.Efect = efect;
			Set(skill, "_time", 5f);
			skill.SkillButton.onClick.AddListener(skill.Enable);
		}
	}
}
