using Sim;

namespace Turf.Announcer
{
    /// <summary>
    /// 実況条件クラス
    /// </summary>
    public class Conditions
    {
        /// <summary>
        /// レースクラス
        /// </summary>
        public IRacing RacingClass { get; set; }
        /// <summary>
        /// 馬距離配列
        /// </summary>
        public Horse[] Horses { get; set; }

        /// <summary>
        /// 先頭馬の距離
        /// </summary>
        public float Distance { get; set; }

        /// <summary>
        /// レース経過時間
        /// </summary>
        public float Time { get; set; }

        /// <summary>
        /// シーケンス
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// コメント
        /// </summary>
        public int Comment { get; set; }

        /// <summary>
        /// テーブル化実況データの現在インデックス
        /// </summary>
        public int TableIndex { get; set; }

        /// <summary>
        /// 音声枝番
        /// </summary>
        public int TargetOrder { get; set; }
    }
}
