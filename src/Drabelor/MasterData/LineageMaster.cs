/*
 * Maps lineage ids to lineage name strings, loaded once from an asset bundle into a
 * LineageMasterData. Load fills the field; GetLineage reads it and returns null when the field is
 * unloaded or the id is absent.
 */
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class LineageMaster : SingletonMonoBehaviour<LineageMaster>, ILineageMaster
    {
        LineageMasterData lineageMasterData;

        public string GetLineage(int lineageId)
        {
            // A miss is silent here: null is returned without a log entry.
            if (lineageMasterData == null || !lineageMasterData.lineages.ContainsKey(lineageId))
            {
                return null;
            }
            return lineageMasterData.lineages[lineageId];
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            if (lineageMasterData != null)
            {
                // Already loaded, so no second bundle request is made.
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<LineageMasterData>(AssetPath.LineageMaster())
            .Do(asset =>
            {
                // Stays null if the loader reports an error, so a later Load call tries again.
                lineageMasterData = asset;
                Debug.Log("LineageMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("LineageMaster AssetBundle load error.\n" + err);
            })
            .Share()
            .AsUnitObservable();
        }
    }
}
