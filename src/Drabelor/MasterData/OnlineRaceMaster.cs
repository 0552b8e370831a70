/*
 * Loads race parameters from the online-race asset bundle path into a RaceMasterData and looks
 * them up by race id. It uses the same data type as RaceMaster but keeps its own instance, so the
 * two tables are loaded and queried independently. Load must have delivered the asset before
 * GetRace can find anything.
 */
using Turf;
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class OnlineRaceMaster : SingletonMonoBehaviour<OnlineRaceMaster>, IOnlineRaceMaster
    {
        RaceMasterData raceMasterData;

        public RaceParam GetRace(int raceId)
        {
            // Null comes back, with a log, while unloaded and for an unknown race id.
            if (raceMasterData == null || !raceMasterData.races.ContainsKey(raceId))
            {
                Debug.LogError("RaceId is not found: " + raceId);
                return null;
            }

            return raceMasterData.races[raceId];
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            if (raceMasterData != null)
            {
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<RaceMasterData>(AssetPath.OnlineRaceMaster())
            .Do(asset =>
            {
                // Set only on success; after an error the field stays null, so Load can be
                // retried.
                raceMasterData = asset;
                Debug.Log("OnlineRaceMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("OnlineRaceMaster AssetBundle load error.\n" + err);
            })
            .Share()
            .AsUnitObservable();            
        }
    }
}
