/*
 * Declares an observable Load and a lookup that returns commentary text for a tuple.
 */
using System;
using UniRx;

namespace Drabelor.MasterData
{
    public interface ICommentaryMaster
    {
        IObservable<Unit> Load();
        string GetCommentary(CommentaryTuple tuple);
    }
}
