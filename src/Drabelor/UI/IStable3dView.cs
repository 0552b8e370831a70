/*
 * 3D stable view: scrolls by a float offset, builds horses in a coroutine that reports to the
 * given observer, and exposes a removal callback.
 */
using System;
using System.Collections;
using Turf;
using UniRx;

namespace Drabelor.UI
{
    public interface IStable3dView
    {
        void Scroll(float x);
        IEnumerator CreateHorses(IObserver<Unit> observer, RaceHorseParam[] horses);
        Action<Horse> OnRemoveHorse { get; }

        /// <summary>
        /// 厩務員の休憩中マークを再設定
        /// </summary>
        void RestHorseActiveChange(int index, bool resting);
    }
}
