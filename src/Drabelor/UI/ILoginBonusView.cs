using System.Collections.Generic;
using static VELBEVEX.Network.Common;
using UnityEngine.UI;
using UnityEngine;

namespace Drabelor.UI
{
    /// <summary>
    /// ログインボーナスのビューインターフェイスです
    /// </summary>
    public interface ILoginBonusView
    {
        /// <summary>
        /// viewの初期化関数
        /// </summary>
        void Initialize();

        /// <summary>
        /// ログインボーナスのリスト作成
        /// </summary>
        /// <param name="loginBonuses"></param>
        void CreateList(List<BonusItemData> loginBonuses);

        /// <summary>
        /// ログインボーナスの情報設定
        /// </summary>
        /// <param name="loginBonusData">ログインボーナスの情報</param>
        /// <param name="loginBonusTitleSprite">タイトル画像</param>
        void SetLoginBonusView(LoginBonusData loginBonusData, Sprite loginBonusTitleSprite);
    }
}
