using Drabelor.UserData;
using UnityEngine;

namespace Drabelor
{
    /// <summary>
    /// Holds the game's state for every scene: the user, the club, the horses, the online races
    /// and what one scene hands to the next. Initialize starts it all afresh.
    /// </summary>
    public class GameController : SingletonMonoBehaviour<GameController>
    {
        public IUser User { get; private set; }
        public IClub Club { get; private set; }
        public IOnlineRace OnlineRace { get; private set; }
        public IOnlineHorses OnlineHorses { get; private set; }
        public IRaceHorses RaceHorses { get; private set; }
        public IOutHorseList<Horse> CurrentHorses { get; set; }
        public Training ForTraining { get; private set; }
        public IInterSceneData InterSceneData { get; private set; }

        void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
            this.Initialize();
        }

        public void Initialize()
        {
            this.User = new User();
            this.Club = new Club();
            this.OnlineRace = new OnlineRace();
            this.OnlineHorses = new OnlineHorses();
            var raceHorses = new RaceHorses();
            this.RaceHorses = raceHorses;
            this.CurrentHorses = raceHorses;
            this.ForTraining = new Training();
            this.InterSceneData = new InterSceneData();
            Debug.Log("GameController: game state initialized.");
        }
    }
}
