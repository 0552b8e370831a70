/*
 * Training selection view: Initialize takes the starting course, run and strength, and reactive
 * properties carry each selection.
 */
using UniRx;
using Turf;
using Turf.Training;
using Course = Turf.Training.Course;

namespace Drabelor.UI
{
    public interface ITrainingSelectView
    {
        IReactiveProperty<Course> CourseSelect { get; }

        IReactiveProperty<Run> RunSelect { get; }

        IReactiveProperty<Strength> StrengthSelect { get; }

        void Initialize(Course course, Run run, Strength strength);
    }
}
