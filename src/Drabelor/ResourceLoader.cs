using System;
using System.Collections.Generic;
using UniRx;

namespace Drabelor
{
    /// <summary>
    /// out T lets a resource of a derived type stand in for a resource of its base type. Holders
    /// own the result and must Dispose it.
    /// </summary>
    public interface IDisposableResource<out T>
        : IDisposable
    {
        T Value { get; }
    }

    /// <summary> 同期リソースロード用のインターフェース定義 </summary>
    public interface ISyncResourceLoader<out T>
    {
        /// <summary> 指定した名前のアセットを同期ロードします </summary>
        IDisposableResource<T> Load(string name);
    }

    /// <summary> 非同期リソースロード用のインターフェース定義 </summary>
    public interface IResourceLoader<T>
        : ISyncResourceLoader<T>
    {
        /// <summary> 指定した名前のアセットを非同期ロードします </summary>
        IObservable<IDisposableResource<T>> LoadAsync(string name);
    }

    /// <summary> 非同期リソースロード用のインターフェース定義 </summary>
    public interface IOptimizedResourceLoader<T>
        : IResourceLoader<T>
        , ISyncResourceLoader<T>
    {
        /// <summary> 指定した列挙型で与えられる名前のアセットに対応するローダを非同期ロードします </summary>
        IObservable<IDisposableResource<T>[]> LoadAsync(IEnumerable<string> name);
    }
}
