/*
 * Keeps the projectile table from Config.PATH.PROJECTILE_CONFIG in a dictionary keyed by id.
 * ReloadData repeats Init's load and swaps a newly loaded table into the field. GetData logs the
 * id and returns null on any lookup exception.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace BattleManager
{
    public class ProjectileConfig : DataBaseConfig<ProjectileConfig>
    {
        private Dictionary<int, DataProjectile> _data = new Dictionary<int, DataProjectile>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataProjectile>>(Config.PATH.PROJECTILE_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataProjectile>>(Config.PATH.PROJECTILE_CONFIG);
            
        }
        public Dictionary<int, DataProjectile> GetAllData()
        {
            // Returns the result of Utils.DeepCopy on the table, not the stored field itself.
            return Utils.DeepCopy(this._data);
        }
        public DataProjectile GetData(int id)
        {
            DataProjectile data = null;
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
