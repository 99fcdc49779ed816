/*
 * Loads skill rows from Config.PATH.SKILL_CONFIG into a dictionary keyed by id, and ReloadData
 * replaces it with a new load. AttackState reads a row through GetData to choose how a cast is
 * timed. GetData returns null after logging the id when the lookup throws, and GetAllData returns
 * the result of Utils.DeepCopy.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 技能数据
    /// </summary>
    public class SkillConfig : DataBaseConfig<SkillConfig>
    {
        private Dictionary<int, DataSkill> _data = new Dictionary<int, DataSkill>();

        protected override void Init()
        {
            _data = this.GetConfig<Dictionary<int, DataSkill>>(Config.PATH.SKILL_CONFIG);
        }

        public void ReloadData()
        {
            _data = this.GetConfig<Dictionary<int, DataSkill>>(Config.PATH.SKILL_CONFIG);

        }

        public Dictionary<int, DataSkill> GetAllData()
        {
            return Utils.DeepCopy(this._data);
        }
        public DataSkill GetData(int id)
        {
            DataSkill data = null;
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
