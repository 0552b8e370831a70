using System.Collections;
using System.Collections.Generic;
using UniRx;


namespace Drabelor.UI
{
    /// <summary>
    /// パラメーターのゲージのインターフェイスです
    /// </summary>
    public interface IHorseParameterLevelGauge : IParameterGauge
    {
        /// <summary>
        /// レベルゲージの数値 
        /// </summary>
        IReadOnlyReactiveProperty<int> Level { get; }

        /// <summary>
        /// ゲージの分布  ex　horsedegree :{0, 50, 70, 80, 99, 100} 
        /// </summary>
        IList<FloatRange> LevelRanges { get; set; }

        /// <summary>
        /// ゲージの追加レベル
        /// </summary>
        int AddParameterLevel { set; }

        /// <summary>
        /// Streach値
        /// Awake関数で設定したBarのFill.MinとFill.Maxを使って、Strechすされるため
        /// Parameterの1ポイントあたりの実値比がわからなくなる。
        /// 100以上の騎手スキルによる増加を表示する場合に必要になる
        /// </summary>
        float Attenuation { set; }
    }
}
