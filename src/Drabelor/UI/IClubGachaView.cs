using System;
using System.Collections.Generic;
using UniRx;
using static VELBEVEX.Network.UserAssets.ResponseBody.BasicData;

namespace Drabelor.UI
{
    /// <summary>
    /// クラブガチャのビューのインターフェイスです
    /// </summary>
    interface IClubGachaView
    {
        /// <summary>
        /// 現在の自分のダイヤ
        /// </summary>
        string NowDiamondText { set; }

        /// <summary>
        /// ベースView初期化
        /// </summary>
        void Initialize();

        /// <summary>
        /// クラブガチャのviewの更新処理
        /// </summary>
        void ClubGachaViewUpdate(bool isExec, bool isReset, bool isEmpty, int mainTicket, int subTicket, 
            int resetCost, int startDate, int endDate, int nowDiamond);

        /// <summary>
        /// 演出のスタートメソッドです
        /// </summary>
        /// <param name="rankNumber">自身が引いた番号</param>
        /// <param name="itemName">アイテムの名前</param>
        /// <param name="callBack">finished Game のイベント設定</param>
        /// <param name="isReceived">もらえたかもらえてないか</param>
        void SetEffect(int rankNumber, string itemName,  Action callBack, bool isReceived);

        /// <summary>
        /// クラブガチャのリスト作成
        /// </summary>
        /// <param name="clubGachaList"></param>
        /// <returns></returns>
        IObservable<Unit> CreateList(List<ClubGachaParam> clubGachaList);
    }
}
