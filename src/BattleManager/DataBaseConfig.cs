/*
 * Base for lazily created config singletons: Instance builds T once, and the base constructor
 * calls the overridable Init, where subclasses load data through GetConfig. That reads the config
 * named by the path's last '/' segment via GameConfig.ReadConfig and deserializes it with
 * Json.NET.
 */
using Newtonsoft.Json;

namespace BattleManager
{
    public abstract class DataBaseConfig<T> where T : class, new()
    {
        protected DataBaseConfig()
        {
            Init();
        }

        protected static T _instance = null;
        public static T Instance
        {
            get
            {
                if(_instance == null)
                    _instance = new T();
                return _instance;
            }
        }

        public virtual void Start()
        {
        }

        protected virtual void Init()
        {

        }

        static string Read(string path)
        {
            var segments = path.Split('/');
            if(segments.Length >= 1)
            {
                // Only the last segment is used, so "a/b/battle" reads the config named "battle".
                var name = segments[segments.Length - 1];
                return GameConfig.ReadConfig(name);
            }
            return null;
        }

        protected TConfig GetConfig<TConfig>(string path)
        {
            string json = Read(path);

            return JsonConvert.DeserializeObject<TConfig>(json); 
        }
    }
}
