/*
 * Two-state mode; by declaration order Expand is 0 and Confirm is 1.
 */
using UniRx;

namespace Drabelor.UI
{
    public enum Mode
    {
        Expand,
        Confirm,
    }
}
