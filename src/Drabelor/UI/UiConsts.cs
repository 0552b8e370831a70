/*
 * Holds one small float constant for UI code.
 */
namespace Drabelor.UI
{
    public static class UiConsts
    {
        public const float FloatDelta = 0.000004768372f;
    }
}
