using DG.Tweening;
using System;
using UnityEngine;
using UniRx;
using Drabelor.UnityUtil;
using VELBEVEX.Network;
using static VELBEVEX.Network.Common;

namespace Drabelor.Sound
{
    /// <summary>
    /// 競走馬の音声(民謡、声援など)を扱うためのインターフェースです
    /// </summary>
    public interface IDownloadableSoundManager : ISoundManager
    {
        /// <summary>
        /// URIを指定して、自馬の音声を読み込む
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        IObservable<ISoundHandle> LoadMyHorseVoiceAsync(string uri);

        /// <summary>
        /// URIを指定して、敵の音声を読み込む
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        IObservable<ISoundHandle> LoadEnemyHorseVoiceAsync(string uri);
    }
}
