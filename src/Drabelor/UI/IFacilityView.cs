using System;
using static VELBEVEX.Network.Common;
using UniRx;


namespace Drabelor.UI
{
    /// <summary>
    /// 設備データのインターフェイスです
    /// </summary>
    public interface IFacilityView
    {
        
        /// <summary>
        /// ポップオープン処理
        /// </summary>
        void Open();

        /// <summary>
        /// ポップアップクローズ処理
        /// </summary>
        void Close();
        
        /// <summary>
        /// ポップがアクティブされているか
        /// </summary>
        bool IsActive { get; }
        
        /// <summary>
        /// ポップアップタイプの設定
        /// </summary>
        /// <param name="type">ポップアップのタイプ</param>
        /// <param name="level">レベル</param>
        void SetFacilityType(FacilityPopType type, int level);

        /// <summary>
        /// 完了ポップの作成
        /// </summary>
        /// <param name="nowHorseNum">今の競走馬数</param>
        /// <param name="nowStrageNum">今の繁殖牝馬の馬数</param>
        void CompletePop(int nowHorseNum, int nowStrageNum);

        /// <summary>
        /// エラー処理
        /// </summary>
        /// <param name="errorType">エラータイプ</param>
        /// <param name="nowHorseNum">今の競走馬数</param>
        /// <param name="nowStrageNum">今の繁殖牝馬の馬数</param>
        void Error(FacilityErrorType errorType, int nowHorseNum, int nowStrageNum);

        /// <summary>
        /// 現在しているポップアップのタイプ
        /// </summary>
        FacilityPopType NowType { get; }
        
        /// <summary>
        /// 選択したレベルの取得イベント
        /// </summary>
        IObservable<int> SelectLevel { get; }

        /// <summary>
        /// 設置できる  収容数を設置する最大値が書いてある
        /// </summary>
        int Capacity { get; set; }

        /// <summary>
        /// 容量を拡大する値段
        /// </summary>
        int Price { get; set; }

        /// <summary>
        /// 所持金
        /// </summary>
        double HaveMoney { get; set; }

        /// <summary>
        /// ダイヤー
        /// </summary>
        int HaveDiamond { get; set; }

        /// <summary>
        /// データをセットする
        /// </summary>
        FacilityLevelData FacilityAllData { get; set; }
    }
}
