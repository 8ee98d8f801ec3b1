/*
 * A banner size in density-independent pixels. The sizes are shared instances, so callers compare
 * them by reference; the smart banner takes the screen's width (w = -1) and a height that depends
 * on the screen's height (h = -2).
 */
using System;

namespace OBTAVEL.ADS
{
    [Serializable]
    public class AdSize
    {
        public const int full_width = -1;
        public const int auto_height = -2;

        public static readonly AdSize Standard_banner_320x50 = new AdSize(320, 50);
        public static readonly AdSize Smart_banner = new AdSize(full_width, auto_height);
        public static readonly AdSize Native_banner_minimal_320x80 = new AdSize(320, 80);
        public static readonly AdSize IAB_medium_rectangle_300x250 = new AdSize(300, 250);
        public static readonly AdSize IAB_leaderboard_728x90 = new AdSize(728, 90);

        public int w;
        public int h;

        public AdSize(int w, int h)
        {
            this.w = w;
            this.h = h;
        }
    }
}
