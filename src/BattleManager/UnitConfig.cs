/*
 * Reads the unit table into a dictionary keyed by id, both on Init and on ReloadData. Lookups that
 * fail give null instead of throwing.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 单位数据
    /// </summary>
    public class UnitConfig : DataBaseConfig<UnitConfig>
    {
        private Dictionary<int, DataUnit> _data = new Dictionary<int, DataUnit>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataUnit>>(Config.PATH.UNIT_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataUnit>>(Config.PATH.UNIT_CONFIG);

        }

        public Dictionary<int, DataUnit> GetAllData()
        {
            // Each call builds a full JSON copy, so callers may change the result without touching
            // the table.
            return Utils.DeepCopy(this._data);
        }
        public DataUnit GetData(int id)
        {
            DataUnit data = null;
            try
            {
                // A missing id throws here. The catch logs the id and null is returned, so callers
                // must check for null.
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
