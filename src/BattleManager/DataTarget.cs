using System;

namespace BattleManager
{
    /// <summary>
    /// How a skill picks its targets: TargetType is an eTargetType number.
    /// </summary>
    [Serializable]
    public class DataTarget
    {
        public int ID;
        public int TargetType;
        public int TargetCount;
        public float CheckRange;
    }
}
