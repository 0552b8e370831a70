/*
 * Tracks the user's place in the tutorial through one TutorialManagerState shared behind a static
 * facade. Ends reports whether Phase is None, and Ready only logs the id that a screen reports.
 * The other values are plain settable properties that callers fill and read.
 */
using System;
using UniRx;
using UnityEngine;

namespace Drabelor
{
    /// <summary>
    /// The tutorial, called as TutorialManager.Ends() or TutorialManager.Instance.Ends().
    /// </summary>
    public static class TutorialManager
    {
        /// <summary>
        /// Created once, when the class is first used; Instance always returns this same object, so
        /// every caller sees the same phase.
        /// </summary>
        private static readonly ITutorialManager instance = new TutorialManagerState();

        public static ITutorialManager Instance
        {
            get { return instance; }
        }

        public static bool Ends()
        {
            // Same result as TutorialManager.Instance.Ends(); Ready below forwards in the same
            // way.
            return Instance.Ends();
        }

        public static void Ready(string id)
        {
            Instance.Ready(id);
        }
    }

    /// <summary>
    /// Where the user is in the tutorial. A screen tells it, through Ready, that the object a
    /// tutorial step points at is on screen and still.
    /// </summary>
    public class TutorialManagerState : ITutorialManager
    {
        /// <summary>
        /// The phase being played; None once the tutorial is over.
        /// </summary>
        public TutorialPhase Phase { get; set; }

        public bool Ends()
        {
            // Ends reflects whatever Phase a caller last set; nothing in this class moves Phase
            // on.
            return this.Phase == TutorialPhase.None;
        }

        public void Ready(string id)
        {
            // The id goes only to Unity's log; no state changes.
            Debug.Log("Tutorial ready: " + id);
        }
        public TutorialData TutorialData { get; set; }
        public void Initialize()
        {
            throw new System.NotSupportedException();
        }

        public void ForceEnd()
        {
            throw new System.NotSupportedException();
        }

        public void ForceEnd(bool naming)
        {
            throw new System.NotSupportedException();
        }

        public void Next()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Progress, ApiProgress and ServerProgress are separate plain values; setting one never
        /// updates the others.
        /// </summary>
        public int Progress { get; set; }
        public int ApiProgress { get; set; }
        public int ServerProgress { get; set; }
        public IObservable<string> Resume()
        {
            throw new System.NotSupportedException();
        }

        public void Save()
        {
            throw new System.NotSupportedException();
        }

        public void SaveFirstHorseName(string name)
        {
            throw new System.NotSupportedException();
        }

        public void SaveBrokerHorseName(string name)
        {
            throw new System.NotSupportedException();
        }

        public void SaveBaseName(string baseName, UserData.BaseNameUsage usage)
        {
            throw new System.NotSupportedException();
        }

        public void SaveIfNeeded()
        {
            throw new System.NotSupportedException();
        }

        public void RegisterObject(string id, Drabelor.UI.TutorialObject obj)
        {
            throw new System.NotSupportedException();
        }

        public void UnregisterObject(string id)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// GachaHorseId and the horse values below are plain values that callers store and read.
        /// </summary>
        public int GachaHorseId { get; set; }
        public int GachaSecondHorseId { get; set; }
        public string FirstHorseName { get; set; }
        public Turf.RaceHorseParam FirstHorseParam { get; set; }
        public string BrokerHorseName { get; set; }
        public Turf.RaceHorseParam BrokerHorseParam { get; set; }
        public void CloseFocusMask()
        {
            throw new System.NotSupportedException();
        }

        public int BrokerHorseLocalId { get; set; }
        public int FirstHorseLocalId { get; set; }
        public TutorialStep GetCurrentStep()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// A plain value; Ends does not read it.
        /// </summary>
        public bool IsJustEnded { get; set; }
    }
}
