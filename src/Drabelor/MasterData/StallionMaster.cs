/*
 * Serves race horse parameters by horse master id from the StallionMaster asset bundle path. It
 * shares the IHorseMaster interface and the HorseMasterData type with SmallHorseMaster but holds
 * its own data. Load fills the field once from the bundle, and GetHorseParam reads it.
 */
using System;
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class StallionMaster : SingletonMonoBehaviour<StallionMaster>, IHorseMaster
    {
        HorseMasterData horseMasterData;

        /// <summary>
        /// Load must have delivered the asset first, because horseMasterData is dereferenced before
        /// the check. A null horses table or an unknown id is logged and yields null.
        /// </summary>
        public Turf.RaceHorseParam GetHorseParam(int horseMasterId)
        {
            if (horseMasterData.horses == null || !horseMasterData.horses.ContainsKey(horseMasterId))
            {
                Debug.LogError("StallionMaster.GetHorseParam: horse id " + horseMasterId + " not found.");
                return null;
            }
            return horseMasterData.horses[horseMasterId];
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            if (horseMasterData != null)
            {
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<HorseMasterData>(AssetPath.StallionMaster())
            .Do(asset =>
            {
                // Set only on success; after an error it stays null and Load can be retried.
                horseMasterData = asset;
                Debug.Log("StallionMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("StallionMaster AssetBundle load error.\n" + err);
            })
            .Share()
            .AsUnitObservable();
        }
    }
}
