/*
 * Declares the friend list view. It is initialized with a user and builds either a normal list or
 * a search result list. It also exposes toggles and the current search type, search conditions and
 * ID text for a caller to read.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using Drabelor.UserData;
using static VELBEVEX.Network.Common;

namespace Drabelor.UI
{
    /// <summary>
    /// フレンドのリストのインターフェイスです
    /// </summary>
    public interface IFriendListView
    {
        void Initialize(IUser user);

        void CreateList(List<Friend> friends, string userId, int post);

        /// <summary>
        /// Takes the same friends, user ID and post arguments as CreateList.
        /// </summary>
        void CreateSearchList(List<Friend> friends, string userId, int post);

        void SetActiveBadge(IUser user);

        /// <summary>
        /// The button text follows the presenter's tab type.
        /// </summary>
        void SetButtonText(FriendListPresenter.TabType type);

        FriendSearchConditions SearchConditions { get; }

        string SearchId { get; }

        Toggle[] Toggles { get; }

        FriendSearchType SearchType { get; }
    }
}
