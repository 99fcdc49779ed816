/*
 * Caches battle records keyed by id, loaded from the battle config at construction and reloadable
 * on demand. GetAllData returns Utils.DeepCopy of the cache; GetData logs and returns null for an
 * unknown id.
 */
using System.Collections.Generic;

namespace BattleManager
{
    public class BattleDataConfig : DataBaseConfig<BattleDataConfig>
    {
        /// <summary>
        /// Field initializers run before the base constructor, so Init replaces this empty
        /// dictionary.
        /// </summary>
        private Dictionary<int, DataBattle> _data = new Dictionary<int, DataBattle>();
        public BattleDataConfig() { }

        protected override void Init()
        {
            _data = GetConfig<Dictionary<int, DataBattle>>(Config.PATH.BATTLE_CONFIG);

        }

        public void ReloadData()
        {
            _data = GetConfig<Dictionary<int, DataBattle>>(Config.PATH.BATTLE_CONFIG);
        }
        public Dictionary<int, DataBattle> GetAllData()
        {
            return Utils.DeepCopy<Dictionary<int, DataBattle>>(_data);
        }

        public DataBattle GetData(int id)
        {
            DataBattle data = null;
            try
            {
                data = _data[id];
            }
            catch (System.Exception)
            {
                DYLog.Log(id.ToString());
                return data;
            }
            return data;
        }

    }

}
