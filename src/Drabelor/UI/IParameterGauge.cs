namespace Drabelor.UI
{
    /// <summary>
    /// パラメータゲージの視覚化をささえます
    /// </summary>
    public interface IParameterGauge
    {
        /// <summary>
        /// 通常の値 
        /// </summary>
        float Parameter { set; }
        
        /// <summary>
        /// 加算値
        /// </summary>
        float AddParameter { set; }

        /// <summary>
        /// ゲージのスピード
        /// </summary>
        float Speed { set; }

        /// <summary>
        /// パラメータの初期
        /// </summary>
        /// <param name="parameter">paramer</param>
        /// <param name="max">最大値</param>
        /// <param name="addPrameter">足す数</param>
        void Initialize(float parameter, float max, float addPrameter);
    }
}
