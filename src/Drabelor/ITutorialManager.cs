/*
 * Declares the tutorial controller. It covers master data, phase and progress, end checks and
 * forced ends, saving of chosen names, registration of UI objects by string id, and the ids and
 * params of the horses used.
 */
#pragma warning disable 1591

using System;
using UniRx;

namespace Drabelor
{
    public interface ITutorialManager
    {
        /// <summary> マスターデータ </summary>
        TutorialData TutorialData { get; }

        void Initialize();

        /// <summary> チュートリアルが終了しているか調べます </summary>
        bool Ends();

        void ForceEnd();
        void ForceEnd(bool naming);

        void Next();

        TutorialPhase Phase { get; set; }
        int Progress { get; set; }

        /// <summary>
        /// ApiProgress and ServerProgress are get-only, while Progress is settable.
        /// </summary>
        int ApiProgress { get; }
        int ServerProgress { get; }

        /// <summary>
        /// Resume emits a string rather than Unit.
        /// </summary>
        IObservable<string> Resume();

        void Save();

        void SaveFirstHorseName(string name);

        void SaveBrokerHorseName(string name);

        void SaveBaseName(string baseName, UserData.BaseNameUsage usage);

        void SaveIfNeeded();

        /// <summary>
        /// RegisterObject, UnregisterObject and Ready all key on the same kind of string id.
        /// </summary>
        void RegisterObject(string id, Drabelor.UI.TutorialObject obj);
        void UnregisterObject(string id);
        /// <summary> indexで指定したIDのUIオブジェクトに紐づいたコールバックを実行します </summary>
        void Ready(string id);

        // チュートリアル中を除く、 チュートリアルで使用した牝馬ID
        int GachaHorseId { get; set; }
        int GachaSecondHorseId { get; set; }

        string FirstHorseName { get; set; }
        Turf.RaceHorseParam FirstHorseParam { get; set; }

        string BrokerHorseName { get; set; }
        Turf.RaceHorseParam BrokerHorseParam { get; set; }

        void CloseFocusMask();

        /// <summary>
        /// These two local ids are get-only, unlike the settable horse names and params above.
        /// </summary>
        int BrokerHorseLocalId { get; }
        int FirstHorseLocalId { get; }

        TutorialStep GetCurrentStep();

        /// <summary> チュートリアルが終了した直後などに入る。 指示ではなく結果 </summary>
        bool IsJustEnded { get; }
    }

}
