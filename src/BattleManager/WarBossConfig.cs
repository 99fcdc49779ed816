/*
 * Loads boss rows from Config.PATH.WARBOSS_CONFIG into a dictionary keyed by ID. GetData logs the
 * id with an error note and returns null when the lookup throws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    /// <summary>
    /// 检索神只数据
    /// </summary>
    public class WarBossConfig : DataBaseConfig<WarBossConfig>
    {
        private Dictionary<int, DataWarBoss> _data = new Dictionary<int, DataWarBoss>();
        /// <summary>
        /// Returns the stored dictionary itself rather than a copy, so any change a caller makes to
        /// it changes what GetData later returns.
        /// </summary>
        public Dictionary<int, DataWarBoss> AllData
        {
            get { return _data; }
        }

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataWarBoss>>(Config.PATH.WARBOSS_CONFIG);
        }

        /// <summary>
        /// 根据ID检索神只数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataWarBoss GetData(int id)
        {
            DataWarBoss data = null;
            try
            {
                data = _data[id];
            }
            catch (System.Exception)
            {
                DYLog.Log(id.ToString() + " ID错误!");
            }
            return data;
        }
    }
}
