using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;

namespace Drabelor.Sound
{
    /// <summary>
    /// SEの状態などを表す
    /// </summary>
    [Flags]
    public enum Status
    {
        /// <summary>
        /// stop状態を表す
        /// </summary>
        Stop = 1 << 0,
        /// <summary>
        /// pause状態を表す
        /// </summary>
        Pause = 1 << 1,
        /// <summary>
        /// playing状態を表す
        /// </summary>
        Playing = 1 << 2
    }

    /// <summary>
    /// SoundHandleを管理する
    /// </summary>
    public interface ISoundHandle : IDisposable
    {
        /// <summary>
        /// SoundHandleを再生される
        /// </summary>
        void Play();
        /// <summary>
        /// SoundHandleを停止される
        /// </summary>
        void Stop();
        /// <summary>
        /// SoundHandleを一時停止する
        /// </summary>
        void Pause();
        /// <summary>
        /// SoundHandleを再開する
        /// </summary>
        void Resume();
        /// <summary>
        /// SoundHandleを準備状態にする
        /// </summary>
        void Prepare();
        /// <summary>
        /// 曲の長さを取得する
        /// </summary>
        float Length { get; }
        /// <summary>
        /// 再生中か
        /// </summary>
        bool IsPlaying { get; }
        /// <summary>
        /// ループするか
        /// </summary>
        bool IsLoop { get; set; }
        /// <summary>
        /// If this voice should be canceled by priority when playing Playback of the voice.
        /// </summary>
        bool IsPrefer { get; set; }
        /// <summary>
        /// SoundHandleの状態などを取得する
        /// </summary>
        IReadOnlyReactiveProperty<Status> Status { get; }
        /// <summary>
        /// 音量を取得するか、音量を設定する
        /// </summary>
        float Volume { get; set; }
    }

    /// <summary>
    /// サウンドのマネージャー
    /// </summary>
    public interface ISoundManager
    {
        /// <summary>
        /// 効果音(SE)を読み込む
        /// </summary>
        /// <param name="path">AudioClipのアセットパス</param>
        /// <returns>読み込んだSE</returns>
        [Obsolete]
        ISoundHandle LoadSE(string path);

        /// <summary>
        /// 音声(voice)を読み込む
        /// </summary>
        /// <param name="path">AudioClipのアセットパス</param>
        /// <returns>読み込んだvoice</returns>
        [Obsolete]
        ISoundHandle LoadVoice(string path);

        /// <summary>
        /// BGMを読み込んで再生する。再生しているSEを全て止める
        /// </summary>
        /// <param name="path">AudioClipのアセットパス</param>
        IDisposable PlayBGM(string path);

        /// <summary>
        /// 効果音(SE)を読み込む
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IObservable<ISoundHandle> LoadSEAsync(string path);

        /// <summary>
        /// 音声(voice)を読み込む
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IObservable<ISoundHandle> LoadVoiceAsync(string path);

        /// <summary>
        /// 音声(voice)を非同期で読み込む(複数)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        IObservable<ISoundHandle[]> LoadVoiceAsync(IEnumerable<string> path);

        /// <summary>
        /// Each Stop method acts on one whole category (SE, voice or BGM), not on a single clip.
        /// Use ISoundHandle.Stop for one clip. PlayBGM is also described as stopping every playing
        /// SE, so calling StopSE before it is not needed.
        /// </summary>
        void StopSE();
        void StopVoice();
        void StopBGM();

        /// <summary>
        /// This is category-wide state to be polled. To watch one clip change, subscribe to
        /// ISoundHandle.Status instead.
        /// </summary>
        bool IsPlayingSE { get; }

        bool IsPlayingVoice { get; }

        bool IsPlayingBGM { get; }
    }
}
