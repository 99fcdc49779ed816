/*
 * Loads rune rows from Config.PATH.RUNE_CONFIG into a dictionary keyed by id. ReloadData swaps the
 * field for a newly loaded dictionary, and GetAllData returns the result of Utils.DeepCopy rather
 * than the field.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 符文属性数据
    /// </summary>
    public class RuneConfig : DataBaseConfig<RuneConfig>
    {
        private Dictionary<int, DataRune> _data = new Dictionary<int, DataRune>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataRune>>(Config.PATH.RUNE_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataRune>>(Config.PATH.RUNE_CONFIG);
        }

        public Dictionary<int, DataRune> GetAllData()
        {
            return Utils.DeepCopy(this._data);
        }

        /// <summary>
        /// A missing id makes the indexer throw; the exception is caught, the id is logged and null
        /// is returned.
        /// </summary>
        public DataRune GetData(int id)
        {
            DataRune data = null;
            try
            {
                data = _data[id];
            }
            catch (System.Exception)
            {
                DYLog.Log(id.ToString());
            }
            return data;
        }
    }
}
