/*
 * Loads the head table from Config.PATH.Head_CONFIG into a dictionary keyed by id and answers
 * lookups from it. Init replaces the empty starting dictionary. GetData catches any lookup
 * exception, such as a missing key, logs the id and returns null, so callers must check for null.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// Maps ids to DataHead rows.
    /// </summary>
    public class HeadConfig : DataBaseConfig<HeadConfig>
    {
        private Dictionary<int, DataHead> _data = new Dictionary<int, DataHead>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataHead>>(Config.PATH.Head_CONFIG);
        }

        /// <summary>
        /// 根据ID获取头像数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataHead GetData(int id)
        {
            DataHead data = null;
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
