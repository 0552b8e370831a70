/*
 * Declares the training service: a training run, a feeding call, food recommendation getters, a
 * lookup of pending effects, a recommended training triple and ClearEffects. The run and feed
 * calls emit typed response bodies rather than a CommandBase.
 */
#pragma warning disable 1591

using VELBEVEX.Network;
using UniRx;
using Turf.Training;
using System;
using UnityEngine;

namespace Drabelor
{
    public interface ITraining
    {
        // 通常トレーニング
        IObservable<TrainingExecute.ResponseBody.BasicData> DoTraining(Turf.RaceHorseParam param, Turf.Training.Course course, Turf.Training.Run run, Turf.Training.Strength strength);

        // おやつあげ
        IObservable<TrainingFeed.ResponseBody.BasicData> Feed(int horseId, int foodId, bool isBuy, Food.FoodData food);
        // おやつのコメントID
        string RecommendedFoodComment { get; }
        // おやつのおすすめID
        int RecommendedFoodId { get; }

        // 保留中の効果クラスを取得
        IObservable<ITrainingEffectCalculator> GetEffects(Horse horse);

        /// <summary>
        /// 最高戦闘力のトレーニング
        /// 全て0の場合はnull
        /// </summary>
        IObservable<UniRx.Tuple<Course, Run, Strength>?> RecommendedTraining(Turf.RaceHorseParam horse);

        /// <summary>
        /// おすすめのおやつ
        /// </summary>
        Item GetRecommendedFood(Turf.RaceHorseParam horsem, Drabelor.UserData.IUser user);

        /// <summary>
        /// The only synchronous void member. GetEffects works per horse, but this takes no horse.
        /// </summary>
        void ClearEffects();
    }
}
