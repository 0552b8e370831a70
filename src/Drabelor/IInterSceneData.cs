/*
 * A string-keyed store of untyped objects shared across scenes. Get returns object, so callers
 * must cast the result.
 */
namespace Drabelor
{
    using LH.GameSystem.IO;
    using RSG;

    /// <summary> シーン間で情報を共有するデータのインタフェース </summary>
    public interface IInterSceneData
    {
        void Set(string key, object data);

        object Get(string key);

        void Clear(string key);
    }
}
