/*
 * Serves jockey parameters by integer id from one JockeyMasterData held by this singleton. Load
 * fills that field from an asset bundle, GetJockey reads it, and Add writes entries into it. Add
 * creates an empty in-memory data object when nothing is loaded yet, so the order of Load and Add
 * decides whether bundle entries are present.
 */
using UniRx;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class JockeyMaster : SingletonMonoBehaviour<JockeyMaster>, IJockeyMaster
    {
        JockeyMasterData jockeyMasterData;

        public Turf.JockeyParam GetJockey(int jockeyId)
        {
            // Null comes back, with a log, both before Load has delivered the asset and for an id
            // that is not in the table.
            if (jockeyMasterData == null || !jockeyMasterData.jockeys.ContainsKey(jockeyId))
            {
                Debug.LogError("Jockey not found: " + jockeyId);
                return null;
            }
            return jockeyMasterData.jockeys[jockeyId];
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            // A non-null field means the data is already there, whether from the bundle or from
            // Add, so this completes at once. After an earlier Add, the bundle is therefore never
            // read.
            if (jockeyMasterData != null)
            {
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<JockeyMasterData>(AssetPath.JockeyMaster())
            .Do(asset =>
            {
                // The field is set only when the loader emits an asset. After an error it stays
                // null, so a later Load call tries again.
                jockeyMasterData = asset;
                Debug.Log("JockeyMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("JockeyMaster AssetBundle load error.\n" + err);
            })
            .Share()
            .AsUnitObservable();
        }

        /// <summary>
        /// Overwrites any entry already stored under the same id.
        /// </summary>
        public void Add(int jockeyId, Turf.JockeyParam jockey)
        {
            if (jockeyMasterData == null)
            {
                jockeyMasterData = ScriptableObject.CreateInstance<JockeyMasterData>();
                jockeyMasterData.jockeys = new JockeyMasterData.JockeyMasterDictionary();
            }
            jockeyMasterData.jockeys[jockeyId] = jockey;
        }
    }
}
