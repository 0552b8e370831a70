/*
 * Loads race parameters from the race asset bundle path into a RaceMasterData and looks them up by
 * race id. OnlineRaceMaster uses the same data type from a different path, and each keeps its own
 * copy. GetRace returns null, with a log, until Load has delivered the asset.
 */
using System;
using Turf;
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class RaceMaster : SingletonMonoBehaviour<RaceMaster>, IRaceMaster
    {
        RaceMasterData raceMasterData;

        public RaceParam GetRace(int raceId)
        {
            if (raceMasterData == null || !raceMasterData.races.ContainsKey(raceId))
            {
                // Covers both a table that is not yet loaded and a race id that is absent.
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
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<RaceMasterData>(AssetPath.RaceMaster())
            .Do(asset =>
            {
                // Set only when the loader emits, so after an error Load can be retried.
                raceMasterData = asset;
                Debug.Log("RaceMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("RaceMaster AssetBundle load error.\n" + err);
            })
            .Share()
            .AsUnitObservable();
        }
    }
}
