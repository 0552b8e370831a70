#pragma warning disable 1591

namespace Drabelor
{
    /// <summary> 初回ナビゲーションのインターフェース定義 </summary>
    public interface IFirstNavi
    {
        /// <summary> 指定したナビゲーションを再生 </summary>
        void Play(FirstNaviId id);

        /// <summary>
        /// Delete takes no id, unlike Play.
        /// </summary>
        void Delete();
    }
}
