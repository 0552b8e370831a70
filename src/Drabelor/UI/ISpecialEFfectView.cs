/*
 * A view takes an optional special-effect value through a write-only nullable float.
 */
namespace Drabelor.UI
{
    public interface ISpecialEFfectView
    {
        float? SpecialEffect { set; }
    }
}
