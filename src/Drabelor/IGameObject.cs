/*
 * Lets a view hand out its Unity GameObject through an interface, as HorseInfoView does.
 */
using UnityEngine;

namespace Drabelor
{
    public interface IGameObject
    {
        GameObject GameObject { get; }
    }
}
