/*
 * Enums for online horse outcomes and for normal versus tutorial play.
 */
using UniRx;
using UnityEngine;
using Drabelor.UserData;

namespace Drabelor.UI
{
    public enum OnlineHorseAction
    {
        Restore,
        Unregister,
        Error,
    }

    public enum PlayMode
    {
        Normal,
        Tutorial,
    }
}
