/*
 * Declares the horse-list contracts. A covariant interface covers navigating, counting and
 * removing the current horse, and an invariant one extends it to add, clear and expose the list.
 */
namespace Drabelor
{
    using System;
    using System.Collections.Generic;

    /// <summary> 馬のリストの [決められたメソッド] </summary>
    public interface IOutHorseList<out H> where H : Horse
    {
        /// <summary>
        /// Subscribers receive the horse typed as the base Horse, not as H.
        /// </summary>
        event Action<Horse> OnPreRemoveHorse;

        void RemoveCurrent();

        int Count { get; }

        int CurrentIndex { get; set; }

        H CurrentHorse { get; }

        Turf.RaceHorseParam CurrentHorseParam { get; set; }
    }

    /// <summary> 馬リスト基底クラスインタフェース </summary>
    public interface IHorseList<H>
        : IOutHorseList<H>
        where H : Horse
    {
        /// <summary> 馬リストに新たな馬データを追加 </summary>
        void Add(H horse);

        /// <summary> 馬リストをクリア </summary>
        void Clear();

        List<H> Horses { get; }

        void SetCurrentHorse(H horse);

        void NextWeek();
    }
}
