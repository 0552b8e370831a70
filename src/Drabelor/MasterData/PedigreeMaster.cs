/*
 * Serves pedigree tables by pedigree id from a PedigreeMasterData that is loaded once from an
 * asset bundle. Load assigns the field when the loader emits. GetPedigree reads the field and
 * returns null, without logging, when the data is unloaded or the id is absent, so callers must
 * handle null themselves.
 */
using Turf;
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class PedigreeMaster : SingletonMonoBehaviour<PedigreeMaster>,IPedigreeMaster
    {
        PedigreeMasterData pedigreeMasterData;

        public PedigreeTable GetPedigree(int pedigreeId)
        {
            // Unlike a logged miss, this returns null silently, so a missing pedigree leaves no
            // trace in the log.
            if (pedigreeMasterData == null || !pedigreeMasterData.pedigrees.ContainsKey(pedigreeId))
            {
                return null;
            }

            return pedigreeMasterData.pedigrees[pedigreeId];
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            if (pedigreeMasterData != null)
            {
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<PedigreeMasterData>(AssetPath.PedigreeMaster())
                .Do(asset =>
                {
                    // Assigned only on success; after an error it remains null and Load can be
                    // called again.
                    pedigreeMasterData = asset;
                    Debug.Log("PedigreeMaster AssetBundle load succeeded.");
                },
                err =>
                {
                    Debug.LogError("PedigreeMaster AssetBundle load error.\n" + err);
                })
                .Share()
                .AsUnitObservable();
        }
    }
}
