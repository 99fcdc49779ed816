using System;

namespace BattleManager
{
    /// <summary>
    /// 关卡数据; HpRate and AtkRate scale the units of the battle.
    /// </summary>
    [Serializable]
    public class DataBattle
    {
        public int ID;
        public string Name;
        public float HpRate;
        public float AtkRate;
    }
}
