using System.Collections.Generic;

namespace Drabelor
{
    /// <summary>
    /// What one scene leaves for another, by key.
    /// </summary>
    public class InterSceneData : IInterSceneData
    {
        private readonly Dictionary<string, object> data = new Dictionary<string, object>();

        public void Set(string key, object data)
        {
            this.data[key] = data;
        }

        /// <summary>
        /// The value under the key, or null.
        /// </summary>
        public object Get(string key)
        {
            object value;
            return this.data.TryGetValue(key, out value) ? value : null;
        }

        public void Clear(string key)
        {
            this.data.Remove(key);
        }
    }
}
