/*
 * Where a banner sits on the screen. The nine anchors come first (0 to 8), so None, 9, is the
 * callers' "unchanged"; Non and the upper-case names are other spellings of the same values, and
 * the remaining names are the positions some networks know besides the anchors.
 */
namespace OBTAVEL.ADS
{
    public enum AdPosition
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        None,

        Left,
        Center,
        Right,
        Bottom,
        BottomPhone_320x50,
        BottomCenterNormal,
        BottomLoftNormal,
        BottomRightNormal,
        Centered,
        CenterLeft,
        CenterRight,

        Non = None,
        TOP_LEFT = TopLeft,
        TOP_CENTER = TopCenter,
        TOP_RIGHT = TopRight,
        BOTTOM_LEFT = BottomLeft,
        BOTTOM_CENTER = BottomCenter,
        BOTTOM_RIGHT = BottomRight
    }
}
