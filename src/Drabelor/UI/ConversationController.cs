/*
 * ConversationData is one line of a story, read by JsonUtility from the Conversation text asset.
 * PlayEvent filters and orders the lines for a tag, shows the first line and returns a Subject.
 * Each OnNext then advances through the lines, and past the last line end hides the view and
 * completes that Subject. The lines, the index and the Subject are shared fields. A new PlayEvent
 * therefore replaces the running event, and the earlier Subject never emits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using static VELBEVEX.Network.Common;

namespace Drabelor.UI
{
    /// <summary>
    /// One line of a story event. An event is the lines with its Tag, in MessageId order.
    /// </summary>
    [Serializable]
    public class ConversationData
    {
        /// <summary>
        /// The key PlayEvent matches exactly; every line with the same Tag belongs to one event.
        /// </summary>
        public string Tag;
        public int EventId;
        public int MessageId;
        public string CharaName;
        /// <summary>
        /// The character at each of the four places; 0 is nobody.
        /// </summary>
        public int[] CharaIds = new int[0];
        /// <summary>
        /// ConversationView.CharaEffectType per place.
        /// </summary>
        public int[] CharaEffects = new int[0];
        /// <summary>
        /// Which places are speaking.
        /// </summary>
        public bool[] MessagePos = new bool[4];
        public int MessageEffect;
        public string Message;
        public string SelectMessage;
        public string[] ButtonMessage = new string[0];
        public string Background;
        /// <summary>
        /// Milliseconds a character; 0 shows the line at once.
        /// </summary>
        public int Speed;
        public string Se;
        public string Bgm;
    }

    /// <summary>
    /// Plays story events through the conversation view: PlayEvent shows an event's first line,
    /// OnNext finishes the typing or moves to the next line, and past the last line ends the
    /// event. The lines are the Resources/Conversation asset.
    /// </summary>
    public class ConversationController : SingletonMonoBehaviour<ConversationController>, IConversationController
    {
        [Serializable]
        private class ConversationTable
        {
            /// <summary>
            /// JsonUtility maps by field name, so this field must be called datas to match the
            /// asset's key.
            /// </summary>
            public List<ConversationData> datas = new List<ConversationData>();
        }

        [SerializeField]
        private ConversationView view;

        /// <summary>
        /// Set by PlayEvent; show reads lines[current].
        /// </summary>
        private List<ConversationData> lines = new List<ConversationData>();
        private int current;
        /// <summary>
        /// Stays null until the first PlayEvent, which end relies on.
        /// </summary>
        private Subject<Unit> playing;
        private IDisposable autoNext;

        void Awake()
        {
            // Initializes the view before any PlayEvent can send it lines.
            this.view.Initialize();
        }

        public List<ConversationData> Datas
        {
            // Every read loads and parses the whole asset again and returns a fresh list. A
            // missing asset makes Resources.Load return null, and the read throws.
            get { return JsonUtility.FromJson<ConversationTable>(Resources.Load<TextAsset>("Conversation").text).datas; }
        }

        /// <summary>
        /// Grows by one entry each time a line is shown and is never cleared here, so a replayed
        /// line is logged again.
        /// </summary>
        public List<ConversationData> Logs { get; set; } = new List<ConversationData>();

        /// <summary>
        /// The step that will move on by itself; setting a new one drops the one before.
        /// </summary>
        public IDisposable AutoNext
        {
            get { return this.autoNext; }
            set
            {
                // Disposing the old step cancels it; assigning null, as end does, cancels it
                // without a replacement.
                if (this.autoNext != null)
                {
                    this.autoNext.Dispose();
                }
                this.autoNext = value;
            }
        }

        /// <summary>
        /// Set by end and cleared by PlayEvent; while it is true, OnNext ignores taps.
        /// </summary>
        public bool IsEnd { get; set; }

        public int EventId { get; set; }

        public int MessageId { get; set; }

        /// <summary>
        /// Plays the event with the tag; emits and completes when it ends.
        /// </summary>
        public IObservable<Unit> PlayEvent(string tag, bool isLog = true, bool isSkip = true)
        {
            // OrderBy is stable, so lines with equal MessageIds keep their asset order. For
            // example, lines tagged a with MessageIds 3, 1 and 2 play as 1, 2, 3. With no line for
            // the tag the list is empty, and show below throws ArgumentOutOfRangeException.
            this.lines = this.Datas.Where(d => d.Tag == tag).OrderBy(d => d.MessageId).ToList();
            this.current = 0;
            this.IsEnd = false;
            // A new Subject for each event. It is returned before anything is emitted, so a caller
            // that subscribes right away receives the end.
            this.playing = new Subject<Unit>();
            this.view.SetOption(isLog, isSkip);
            this.view.Reset();
            // The first line is shown before the Subject is returned, so it is logged at once.
            this.show();
            return this.playing;
        }

        public void OnNext()
        {
            if (this.IsEnd)
            {
                return;
            }
            // While the view is not ready for the next line, the tap goes to the view and the
            // index stays where it is.
            if (!this.view.IsNext)
            {
                this.view.OnNextWait();
                return;
            }
            this.current++;
            // With three lines, ready taps move current from 0 to 1 and then 2. The next ready tap
            // makes it 3, equal to Count, so end runs instead of show.
            if (this.current >= this.lines.Count)
            {
                this.end();
                return;
            }
            this.show();
        }

        public void AddLog(ConversationData data)
        {
            this.Logs.Add(data);
        }

        private void show()
        {
            var line = this.lines[this.current];
            // EventId and MessageId always match the line last shown.
            this.EventId = line.EventId;
            this.MessageId = line.MessageId;
            this.AddLog(line);
            // The view gets the whole line and its Message text.
            this.view.SetData(line, line.Message);
        }

        private void end()
        {
            this.IsEnd = true;
            // Cancels any pending auto step so it cannot advance after the event ends.
            this.AutoNext = null;
            this.view.Hide();
            // Emits once and then completes; a subscriber added after this gets only the
            // completion.
            this.playing.OnNext(Unit.Default);
            this.playing.OnCompleted();
        }
        public void Save()
        {
            throw new System.NotSupportedException();
        }

        public void Load()
        {
            throw new System.NotSupportedException();
        }

        public List<Horse> BrokerHorses { get; set; }
        /// <summary>
        /// EndAction and the values after it are plain values that callers store and read.
        /// </summary>
        public Action EndAction { get; set; }
        public bool IsPlayStory { get; set; }
        public Action<int> SelectAction { get; set; }
        public ItemTypeNum BrokerPriceType { get; set; }
        public ConversationData GetConversationData(int eventId, int messageId)
        {
            throw new System.NotSupportedException();
        }

        public void SetBrokerHorse(HorseData[] horses, int priceType, int price, int brokerId)
        {
            throw new System.NotSupportedException();
        }

        public void AddEvent(int id)
        {
            throw new System.NotSupportedException();
        }

        public void AddEvent(string tag)
        {
            throw new System.NotSupportedException();
        }

        public void RemoveEvent(int id)
        {
            throw new System.NotSupportedException();
        }

        public bool ContainsPlayableEvent()
        {
            throw new System.NotSupportedException();
        }

        public bool ContainsPlayable(int id)
        {
            throw new System.NotSupportedException();
        }

        public bool IsRestart()
        {
            throw new System.NotSupportedException();
        }

        public void Restart()
        {
            throw new System.NotSupportedException();
        }

        public void LoadConversation()
        {
            throw new System.NotSupportedException();
        }

        public void SetSortingOrder(int value)
        {
            throw new System.NotSupportedException();
        }

        public void Initialize()
        {
            throw new System.NotSupportedException();
        }

        public void EnableInteraction(bool value)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<Unit> PlayEvent(int id)
        {
            throw new System.NotSupportedException();
        }

        public void PlayStackEvent(bool isLog, bool isSkip)
        {
            throw new System.NotSupportedException();
        }

        public void OnSelect(int selectId)
        {
            throw new System.NotSupportedException();
        }

        public void AllPlayStackEvent()
        {
            throw new System.NotSupportedException();
        }
    }
}
