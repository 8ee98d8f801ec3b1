// The RateMeScene scene, the rate-me offer shown after Scene5 and Scene8: a canvas holding the dialogue's panel
// (PanelScript's background, TextScript's line, five StarScript stars of which the last two are positive, the Rate
// and Close buttons), and the simple RateMePanel (its "table" of star1..star5, "true", "false"), which no code shows, so it
// stands open beside the dialogue.
using RateMePlugin;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		static void RateMeScene()
		{
			MainCamera();
			var canvas = UI("RateMeCanvas", null, typeof(Canvas)).transform;

			var panel = UI("Panel", canvas, typeof(Image));
			panel.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
			panel.AddComponent<PanelScript>();
			UI("Text", panel.transform, typeof(Text), typeof(TextScript));
			for (int i = 1; i <= 5; i++)
			{
				var star = UI("Star" + i, panel.transform, typeof(Image), typeof(StarScript));
				star.transform.localPosition = new Vector3(i - 3f, 0f, 0f);
				star.GetComponent<StarScript>().positive = i >= 4;
			}
			UI("RateButton", panel.transform, typeof(Image), typeof(Button), typeof(RateButtonScript));
			UI("CloseButton", panel.transform, typeof(Image), typeof(CloseButton));

			var simple = UI("RateMePanel", canvas);
			var rate_me = simple.AddComponent<RateMePanel>();
			rate_me.imageStarTrue = Art("star_true");
			rate_me.imageStarFalse = Art("star_false");
			var table = UI("table", simple.transform);
			for (int i = 1; i <= 5; i++)
				UI("star" + i, table.transform, typeof(Image), typeof(Button));
			UI("true", simple.transform, typeof(Image), typeof(Button));
			UI("false", simple.transform, typeof(Image), typeof(Button));
		}
	}
}
