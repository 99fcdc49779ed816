/*
 * Holds the magic table loaded from Config.PATH.Magic_CONFIG, keyed by ID. When the lookup throws,
 * for example on a missing key, GetData logs the id and returns null.
 */
using System.Collections.Generic;

namespace BattleManager
{
    public class MagicConfig : DataBaseConfig<MagicConfig>
    {
        private Dictionary<int, DataMagic> _data = new Dictionary<int, DataMagic>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataMagic>>(Config.PATH.Magic_CONFIG);
        }

        public DataMagic GetData(int id)
        {
            DataMagic data = null;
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
