/*
 * Serves owner parameters by owner id from an OwnerMasterData loaded once from an asset bundle.
 * Load fills the singleton's field; GetOwner reads it and logs and returns null when the data is
 * unloaded or the id is unknown.
 */
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class OwnerMaster : SingletonMonoBehaviour<OwnerMaster>, IOwnerMaster
    {
        OwnerMasterData ownerMasterData;

        public Turf.OwnerParam GetOwner(int ownerId)
        {
            if (ownerMasterData == null || !ownerMasterData.owners.ContainsKey(ownerId))
            {
                Debug.LogError("Owner not found: " + ownerId);
                return null;
            }
            return ownerMasterData.owners[ownerId];
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            if (ownerMasterData != null)
            {
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<OwnerMasterData>(AssetPath.OwnerMaster())
            .Do(asset =>
            {
                // Stays null if the loader errors, so a later Load tries again.
                ownerMasterData = asset;
                Debug.Log("OwnerMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("OwnerMaster AssetBundle load error.\n" + err);
            })
            .Share()
            .AsUnitObservable();
        }
    }
}
