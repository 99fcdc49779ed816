/*
 * Serializable skill-condition row holding the trigger type, CD, mana, maximum cast count, check
 * type and chance, target type, range, and three check arrays.
 */
using System;
using UnityEngine;

namespace BattleManager
{
    [Serializable]
    public class DataSkillCondition
    {
        public int Id;
        public int TriggerType;
        public float CD;
        public float Mana;
        public int MaxCastCount;
        public int CheckType;
        public int CheckProble;
        public bool IsNeedDetail;
        public int CheckTargetType;
        public float CheckRange;
        public int[] CheckAttribute;
        public int[] CheckCon;
        public float[] CheckNumber;
    }
}
