/*
 * Loads the buff table from BUFF_CONFIG into a dictionary keyed by buff id. Init and ReloadData
 * load it the same way, and GetData serves rows to BuffComponent.AddBuff.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// Buff数据
    /// </summary>
    public class BuffConfig : DataBaseConfig<BuffConfig>
    {
        private Dictionary<int, DataBuff> _data = new Dictionary<int, DataBuff>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataBuff>>(Config.PATH.BUFF_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataBuff>>(Config.PATH.BUFF_CONFIG);

        }

        public Dictionary<int, DataBuff> GetAllData()
        {
            return Utils.DeepCopy(this._data);
        }
        public DataBuff GetData(int id)
        {
            DataBuff data = null;
            try
            {
                // A missing id throws here; the exception is caught, the id is logged and null is
                // returned, which AddBuff treats as no buff.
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
