/*
 * Declares the club request list view: tab toggles, an initialize step and a list built from club
 * info.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using static VELBEVEX.Network.Common;

namespace Drabelor.UI
{
    /// <summary>
    /// クラブの申請一覧のviewのインターフェイスです
    /// </summary>
    public interface IClubRequestListView
    {

        UnityEngine.UI.Toggle[] Toggles { get; }

        void Initialize();

        /// <summary>
        /// Builds one entry per club info item given.
        /// </summary>
        void CreateList(List<ClubInfoData> clubs);
        
    }
}
