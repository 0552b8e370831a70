using System;
using Turf;
using Turf.Training;
using UniRx;
using VELBEVEX.Network;

namespace Drabelor
{
    /// <summary>
    /// The training being run: what was chosen, what the trainer said and what it did to the horse,
    /// for the training and result screens. Members that no screen here uses throw
    /// NotSupportedException.
    /// </summary>
    public class Training : ITraining
    {
        public string TrainersComment { get; set; }

        public Turf.Training.Course Course { get; set; }

        public Run Run { get; set; }

        public DifferenceHorseParameters TrainingEffect { get; set; }

        // ITraining
        public IObservable<TrainingExecute.ResponseBody.BasicData> DoTraining(Turf.RaceHorseParam param, Turf.Training.Course course, Turf.Training.Run run, Turf.Training.Strength strength)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<TrainingFeed.ResponseBody.BasicData> Feed(int horseId, int foodId, bool isBuy, Food.FoodData food)
        {
            throw new System.NotSupportedException();
        }

        public string RecommendedFoodComment { get; set; }
        public int RecommendedFoodId { get; set; }
        public IObservable<ITrainingEffectCalculator> GetEffects(Horse horse)
        {
            throw new System.NotSupportedException();
        }

        public IObservable<UniRx.Tuple<Turf.Training.Course, Run, Strength>?> RecommendedTraining(Turf.RaceHorseParam horse)
        {
            throw new System.NotSupportedException();
        }

        public Item GetRecommendedFood(Turf.RaceHorseParam horsem, Drabelor.UserData.IUser user)
        {
            throw new System.NotSupportedException();
        }

        public void ClearEffects()
        {
            throw new System.NotSupportedException();
        }
    }
}
