namespace Drabelor.UI
{
    /// <summary>
    /// Values are spaced 10 apart, leaving unused integers between the layers.
    /// </summary>
    public enum SortOrder
    {
        /// <summary>
        /// SortingGroupの基本レイヤー
        /// 中にSortingGroupがないものはこのレイヤーを使う
        /// </summary>
        Base = 0,

        /// <summary>
        /// 下側のCanvasレイヤー
        /// 配下にTopMenu,最下層のCanvasがあり、カメラの一個下のレイヤー
        /// バトルの演出、ViewやTopMenuのコンテンツなど
        /// 中層に表示するモノ
        /// タップに反応しない為、Touchをブロックすることだけ出来る（タップにより何らかの処理を行うには、下（Top）のCanvasに対して処理を実行する）
        /// </summary>
        Middle = 10,

        /// <summary>
        /// トップメニュー上に表示しつつタップに反応するレイヤー
        /// </summary>
        Top = 20,
    }
}
