/*
 * Declares story lookup: the full list, a filter by playback scene, and lookup and removal by
 * string id, along with the scene enum numbered 1 to 8.
 */
using Drabelor.UserData;
using System.Collections.Generic;

namespace Drabelor
{
    public interface IStory
    {
        System.Collections.Generic.List<StoryData> StoryList { get; }

        System.Collections.Generic.List<StoryData> GetStoryList(PlayStoryScene scene);

        StoryData GetStory(string storyId);
        void RemoveStoryData(string storyId);
    }

    /// <summary>ストーリ再生場面</summary>
    public enum PlayStoryScene
    {
        Farm = 1,    //牧場
        Stable,      //厩舎画面
        Paddock,     //パドック
        RaceResult,  //レース結果
        Broker,      //商人
        Facility,    //施設
        FarmStud,    //小牧場
        ForwardWeeks, //週送り
    }
}
