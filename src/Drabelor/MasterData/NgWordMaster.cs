/*
 * Loads a table of word entries from an asset bundle and expands the bracket patterns in those
 * entries into plain words, which are appended to the same table. During Load, a scratch
 * dictionary in tempNgWordMasterData is created first. changeStr then fills it, recursively, for
 * each loaded entry. Finally its contents are added to ngWordMasterData.ngWords, which
 * GetNgWordAll returns whole. The expansion changes the loaded asset's dictionary in memory.
 */
using System;
using UniRx;
using UnityEngine;
using System.Collections.Generic;

namespace Drabelor.MasterData
{
    public class NgWordMaster : SingletonMonoBehaviour<NgWordMaster>, INgWordMaster
    {
        NgWordMasterData ngWordMasterData;

        /// <summary>
        /// Scratch store that collects changeStr results during Load; changeStr writes to it and
        /// needs it to exist.
        /// </summary>
        NgWordMasterData tempNgWordMasterData;

        public NgWordMasterData.NgWordMasterDictionary GetNgWordAll()
        {
            // Null comes back, with a log, until Load has delivered the asset.
            if (ngWordMasterData == null || ngWordMasterData.ngWords == null)
            {
                Debug.LogError("NgWordMaster.GetNgWordAll not found.");
                return null;
            }
            return ngWordMasterData.ngWords;
        }

        public UniRx.IObservable<UniRx.Unit> Load()
        {
            if (ngWordMasterData != null)
            {
                return UniRx.Observable.ReturnUnit();
            }
            return VELBEVEX.AssetBundle.AssetLoader.OnLoadAsObservable<NgWordMasterData>(AssetPath.NGWordMaster())
            .Do(asset =>
            {
                ngWordMasterData = asset;
                // The scratch table is recreated before any changeStr call, since changeStr adds
                // into it.
                tempNgWordMasterData = ScriptableObject.CreateInstance<NgWordMasterData>();
                tempNgWordMasterData.ngWords = new NgWordMasterData.NgWordMasterDictionary();

                foreach (var s in ngWordMasterData.ngWords.Values)
                {
                    changeStr(s);
                }

                // Expanded words are appended only after the loop over ngWords.Values has
                // finished, so that loop never sees the table change. Each new key is the current
                // Count, which relies on the existing keys being 0 through Count-1. The original
                // bracketed entries stay in the table next to their expansions.
                foreach (var s in tempNgWordMasterData.ngWords.Values)
                {
                    ngWordMasterData.ngWords.Add(ngWordMasterData.ngWords.Count, s);
                }

                Debug.Log("NgWordMaster AssetBundle load succeeded.");
            }, err =>
            {
                Debug.LogError("NgWordMaster AssetBundle load error.");
            })
            .Share()
            .AsUnitObservable();
        }
        /// <summary>
        /// Expands the first [...] group in str into one string per character between the brackets
        /// and adds each result to tempNgWordMasterData. For example, "a[bc]d" gives "abd" and
        /// "acd". A result that still contains "[" is expanded again by recursion, so "[ab]x[cd]"
        /// yields "axc", "axd", "bxc" and "bxd". A string with no "[" adds nothing.
        /// </summary>
        public void changeStr(string str)
        {
            List<string> subStrs = new List<string>();
            string startStr = string.Empty;
            string endStr = string.Empty;

            // Only the first "[" and the first "]" are found here; any later groups are handled by
            // the recursion below.
            int openIndex = str.IndexOf("[");
            int closeIndex = str.IndexOf("]");

            if (0 <= openIndex)
            {
                for (int i = 0; i < openIndex; i++)
                {
                    startStr = startStr + str[i].ToString();
                }

                // Each single character between the brackets becomes one alternative.
                for (int i = openIndex + 1; i < closeIndex; i++)
                {
                    subStrs.Add(str[i].ToString());
                }

                for (int i = closeIndex + 1; i < str.Length; i++)
                {
                    endStr = endStr + str[i].ToString();
                }

                foreach (var s in subStrs)
                {
                    var addStr = startStr + s + endStr;
                    if (0 <= addStr.IndexOf("["))
                    {
                        changeStr(addStr);
                    }
                    else
                    {
                        tempNgWordMasterData.ngWords.Add(tempNgWordMasterData.ngWords.Count, addStr);
                    }
                }
            }
        }
    }
}
