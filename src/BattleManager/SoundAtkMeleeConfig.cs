/*
 * Holds melee sound rows from Config.PATH.SOUNDATKMELEE_CONFIG, keyed by id and loaded once in
 * Init with no reload method. GetData logs the id and returns null when the lookup throws.
 */
using System.Collections.Generic;

namespace BattleManager
{
    public class SoundAtkMeleeConfig : DataBaseConfig<SoundAtkMeleeConfig>
    {
        private Dictionary<int, DataSoundAtkMelee> _data = new Dictionary<int, DataSoundAtkMelee>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataSoundAtkMelee>>(Config.PATH.SOUNDATKMELEE_CONFIG);
        }

        public DataSoundAtkMelee GetData(int id)
        {
            DataSoundAtkMelee data = null;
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
