namespace Drabelor
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Enumeration yields id and horse pairs, and Get and ContainKey look up by that id.
    /// </summary>
    public interface IOnlineHorses : IEnumerable<KeyValuePair<int, OnlineHorse>>
    {
        /// <summary> 登録できる馬の数 </summary>
        int Capacity { get; set; }

        /// <summary> 指定したIDのオンライン競争用の馬情報を返す </summary>
        OnlineHorse Get(int onlineHorseId);

        /// <summary> 指定したIDのオンライン競争馬に、指定した馬情報を追加する </summary>
        void Add(int onlineHorseId, OnlineHorse h);

        void Remove(int onlineHorseId);

        void Clear();

        int DecrimentRemainderRaceCount(int onlineHorseId);

        /// <summary> 指定したオンライン競争馬IDを保持しているかどうかを示す値を取得します </summary>
        /// <param name="key">ID</param>
        /// <returns>オンライン競争馬IDを保持している場合は true。それ以外の場合は false。</returns>
        bool ContainKey(int key);

        void Renumber();

        /// <summary>
        /// The indexer's int is named index, not an id like Get's parameter.
        /// </summary>
        OnlineHorse this[int index] { get; set; }
    }
}
