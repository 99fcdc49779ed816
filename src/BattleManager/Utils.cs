using System.Collections.Generic;
using Newtonsoft.Json;

namespace BattleManager
{
    public delegate void OnTime();

    public static class Utils
    {
        /// <summary>
        /// Copies through JSON, so the copy shares no object with the source.
        /// </summary>
        public static T DeepCopy<T>(T source)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }

        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue fallback)
        {
            TValue value;
            return dict.TryGetValue(key, out value) ? value : fallback;
        }
    }
}
