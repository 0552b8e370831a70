#pragma warning disable 1591

using TMPro;
using Turf;

namespace Drabelor
{
    /// <summary>
    /// Combines both info views. Each already brings IGameObject, so one GameObject property serves
    /// all of them.
    /// </summary>
    public interface IUserHorseAndJockeyInfoView : IJockeyInfoView, IHorseInfoView, IGameObject
    {
        int PoppularityRank { set; }
    }

    public interface IHorseInfoView : IGameObject
    {
        RaceHorseParam Horse { set; }
        int HorseNumber { set; }
    }

    public interface IJockeyInfoView : IGameObject
    {
        JockeyParam Jockey { set; }
    }
}
