namespace Drabelor.UI
{
    /// <summary>
    /// イベントルールの注意書きインターフェイス
    /// </summary>
    public interface IEventRuleSpecialEffectView
    {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="value">特効の値</param>
        void Initialize(float value);
    }
}
