using static VELBEVEX.Network.MartListSmallHorse.ResponseBody.BasicData;
using static VELBEVEX.Network.Common;
using System;
using System.Collections.Generic;
using UniRx;
using Drabelor.MasterData;

namespace Drabelor.UI
{
    /// <summary>
    /// Provides logic to display conversations and animations
    /// </summary>
    public interface IConversationController
    {
        /// <summary>
        /// The entire dialogue message
        /// </summary>
        List<ConversationData> Datas { get; }

        /// <summary>
        /// Save the conversation state
        /// </summary>
        void Save();

        /// <summary>
        /// Load the conversation state
        /// </summary>
        void Load();

        /// <summary>
        /// The buyBackHorse
        /// </summary>
        List<Horse> BrokerHorses { get; set; }

        /// <summary>
        /// Event Id
        /// </summary>
        int EventId { get; set; }

        /// <summary>
        /// Message Id
        /// </summary>
        int MessageId { get; set; }

        /// <summary>
        /// The log data of the displayed dialogue
        /// </summary>
        List<ConversationData> Logs { get; set; }

        /// <summary>
        /// Action executed when the call is completed
        /// </summary>
        Action EndAction { get; set; }

        /// <summary>
        /// Whether the dialogue is over?
        /// </summary>
        bool IsEnd { get; set; }

        /// <summary>
        /// Whether the story is playing?
        /// </summary>
        bool IsPlayStory { get; set; }

        /// <summary>
        /// Option selection action (acquires the id of the selected option)
        /// </summary>
        Action<int> SelectAction { get; set; }

        /// <summary>
        /// Next timer
        /// </summary>
        IDisposable AutoNext { get; set; }

        /// <summary>
        /// Buyback price type
        /// </summary>
        ItemTypeNum BrokerPriceType { get; }

        /// <summary>
        /// Id acquires a conversation
        /// </summary>
        /// <param name="eventId">An event ID</param>
        /// <param name="messageId">The ID of the message</param>
        /// <returns>A dialog the corresponding ID</returns>
        ConversationData GetConversationData(int eventId, int messageId);

        /// <summary>
        /// Setting up a buyback horse
        /// </summary>
        /// <param name="horses">Horse</param>
        /// <param name="priceType">Buyback price type</param>
        /// <param name="price">Buyback Price</param>
        /// <param name="brokerId">Broker ID</param>
        void SetBrokerHorse(HorseData[] horses, int priceType, int price, int brokerId);

        /// <summary>
        /// Set the dialogue event ID
        /// Call once to play
        /// </summary>
        /// <param name="id">The ID of the event</param>
        void AddEvent(int id);

        /// <summary>
        /// Set the dialogue event by tag
        /// Call once to play
        /// </summary>
        /// <param name="tag">Tag of event</param>
        void AddEvent(string tag);

        /// <summary>
        /// Delete all the event ID of the dialogue
        /// </summary>
        /// <param name="id">Event ID</param>
        void RemoveEvent(int id);

        /// <summary>
        /// Conversation event ID checks whether the stack
        /// </summary>
        /// <returns>True if any are stacked</returns>
        bool ContainsPlayableEvent();

        /// <summary>
        /// Conversation event ID checks whether the stack
        /// </summary>
        /// <param name="id">Event Id of conversation</param>
        /// <returns>True if any are stacked</returns>
        bool ContainsPlayable(int id);

        /// <summary>
        /// Reproduction history determines whether to play from the beginning or start from the beginning?
        /// </summary>
        /// <returns>True, if you play from the beginning</returns>
        bool IsRestart();

        /// <summary>
        /// Restart the conversation
        /// Restart the conversation from the beginning with reference to the beginning
        /// </summary>
        void Restart();

        /// <summary>
        /// Conversation start
        /// </summary>
        void LoadConversation();

        /// <summary>
        /// Set the layer for performing rendering order
        /// </summary>
        /// <param name="value">Layer</param>
        void SetSortingOrder(int value);

        /// <summary>
        /// Initialize the view
        /// </summary>
        void Initialize();

        /// <summary>
        /// Set whether the view can be operated
        /// </summary>
        /// <param name="value">Size Of The Valid State To true Then Valid</param>
        void EnableInteraction(bool value);

        /// <summary>
        /// Event start
        /// Starts the dialogue by the event ID you set earlier
        /// IObservable.Subscribe when called, the call execution completion is performed
        /// It will be executed when the termination of the presentation's call to ContainsPlayableEvent and the conversation is complete, Restart is called
        /// </summary>
        /// <param name="id">The event ID of speech</param>
        /// <returns>The call completion notification provide</returns>
        IObservable<Unit> PlayEvent(int id);

        /// <summary>
        /// Event start
        /// Starts the dialogue by the event ID you set earlier
        /// IObservable.Subscribe when called, the call execution completion is performed
        /// It will be executed when the termination of the presentation's call to ContainsPlayableEvent and the conversation is complete, Restart is called
        /// </summary>
        /// <param name="tag">The tag of the event of speech</param>
        /// <param name="isLog">字幕ログを表示するかどうか</param>
        /// <param name="isSkip">字幕ログのスキップボタンを表示するかどうか</param>
        /// <returns>The call completion notification provide</returns>
        IObservable<Unit> PlayEvent(string tag, bool isLog = true, bool isSkip = true);

        /// <summary>
        /// Event start
        /// Starts the dialogue by the event ID you set earlier
        /// IObservable.Subscribe when called, the call execution completion is performed
        /// It will be executed when the termination of the presentation's call to ContainsPlayableEvent and the conversation is complete, Restart is called
        /// </summary>
        /// <param name="isLog">字幕ログを表示するかどうか</param>
        /// <param name="isSkip">字幕ログのスキップボタンを表示するかどうか</param>
        void PlayStackEvent(bool isLog = true, bool isSkip = true);

        /// <summary>
        /// View the next conversation message
        /// </summary>
        void OnNext();

        /// <summary>
        /// View the next conversation message
        /// Continuation of the display when selecting a choice
        /// This selection ID method corresponds to.
        /// And add the history, start the TelopPresenter auto next
        /// </summary>
        void OnSelect(int selectId);

        /// <summary>
        /// The message being displayed is added to the log
        /// </summary>
        void AddLog(ConversationData data);

        /// <summary>
        /// Stacked overall execution of the conversation event
        /// </summary>
        void AllPlayStackEvent();
    }
}
