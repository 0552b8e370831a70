using System.Collections.Generic;
using Drabelor.UserData;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// Present list screen with tab Toggles. SetBadges sets a count on the badge at the given
    /// index.
    /// </summary>
    public interface IPresentBoxView
    {
        /// <summary>
        /// ビューの初期化
        /// </summary>
        void Initialize();

        /// <summary>
        /// プレゼントのリスト作成
        /// </summary>
        /// <param name="presents"></param>
        void CreateList(List<PresentBoxData> presents);

        /// <summary>
        /// トグルの取得
        /// </summary>
        Toggle[] Toggles { get; }

        /// <summary>
        /// バッジのセット用
        /// </summary>
        void SetBadges(int index, int num);
    }
}
