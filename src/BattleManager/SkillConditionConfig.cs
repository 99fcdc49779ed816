/*
 * Keeps skill-condition rows from Config.PATH.SKILL_CONDITION_CONFIG in a dictionary keyed by id.
 * Init and ReloadData both assign the field from GetConfig, so a reload replaces the whole table.
 * GetAllData returns the result of Utils.DeepCopy, not the stored dictionary.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 技能条件数据
    /// </summary>
    public class SkillConditionConfig : DataBaseConfig<SkillConditionConfig>
    {
        private Dictionary<int, DataSkillCondition> _data = new Dictionary<int, DataSkillCondition>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataSkillCondition>>(Config.PATH.SKILL_CONDITION_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataSkillCondition>>(Config.PATH.SKILL_CONDITION_CONFIG);

        }

        public Dictionary<int, DataSkillCondition> GetAllData()
        {
            return Utils.DeepCopy(this._data);
        }
        /// <summary>
        /// Any exception from the lookup, such as an absent key, is caught; the id is logged and
        /// null is returned.
        /// </summary>
        public DataSkillCondition GetData(int id)
        {
            DataSkillCondition data = null;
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
