/*
 * Banner geometry on the screen: a banner size in screen pixels (160 dpi is one pixel per unit;
 * the smart banner's height follows the screen's height as the ad networks size it), and the
 * editor's drawing of a banner as a labelled box at its position.
 */
using UnityEngine;

namespace OBTAVEL.ADS
{
    public static class AdUtils
    {
        public static Vector2 GetSizeInPX(AdSize size)
        {
            float scale = Screen.dpi / 160f;
            float width = size.w == AdSize.full_width ? Screen.width : size.w * scale;
            float height = size.h * scale;
            if (size.h == AdSize.auto_height)
            {
                float screen_height = Screen.height / scale;
                height = (screen_height <= 400 ? 32 : (screen_height <= 720 ? 50 : 90)) * scale;
            }
            return new Vector2(width, height);
        }

        /// <summary>
        /// The nine anchors place the box by column and row; any other position is drawn at the
        /// bottom centre. margin keeps the box that many pixels from the screen's edges; a colour
        /// with no alpha leaves the GUI colour as it is.
        /// </summary>
        public static void DrawBannerRectGUI(AdSize size, AdPosition position, float margin, Color color, string label)
        {
            Vector2 px = GetSizeInPX(size);
            int anchor = (int)position < (int)AdPosition.None ? (int)position : (int)AdPosition.BottomCenter;
            float x = margin + (Screen.width - px.x - margin * 2) * (anchor % 3) * 0.5f;
            float y = margin + (Screen.height - px.y - margin * 2) * (anchor / 3) * 0.5f;
            if (color.a > 0)
            {
                GUI.color = color;
            }
            GUI.Box(new Rect(x, y, px.x, px.y), label);
        }
    }
}
