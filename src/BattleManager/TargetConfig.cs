/*
 * Keeps target rows from Config.PATH.TARGET_CONFIG in a dictionary keyed by id, and ReloadData
 * swaps in a newly loaded table. GetAllData returns Utils.DeepCopy of the table, and GetData logs
 * the id and returns null on any lookup exception.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 目标数据
    /// </summary>
    public class TargetConfig : DataBaseConfig<TargetConfig>
    {
        private Dictionary<int, DataTarget> _data = new Dictionary<int, DataTarget>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataTarget>>(Config.PATH.TARGET_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataTarget>>(Config.PATH.TARGET_CONFIG);

        }

        public Dictionary<int, DataTarget> GetAllData()
        {
            return Utils.DeepCopy(this._data);
        }
        public DataTarget GetData(int id)
        {
            DataTarget data = null;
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
