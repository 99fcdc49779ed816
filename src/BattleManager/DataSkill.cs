/*
 * Holds one skill row as loaded from configuration. SkillBase.Init follows ConditionID and
 * TargetID to fetch the skill's condition row and target row.
 */
using System;

namespace BattleManager
{
    /// <summary>
    /// 技能数据模型; ClassName names the skill class that casts it.
    /// </summary>
    [Serializable]
    public class DataSkill
    {
        public int ID;
        public string Name;
        /// <summary>
        /// Create prefixes this with the BattleManager namespace and builds it by reflection, so it
        /// must name a concrete SkillBase subclass with a parameterless constructor.
        /// </summary>
        public string ClassName;
        public int ConditionID;
        public int TargetID;
        public float FrontSwing;
        public float TotalSwing;
        public int[] BuffId;
        public int BulletID;
        public int BulletType;
        public int SwingAni;
        public int EffectMe;
        public int EffectTarget;
        public float AHarmValue;
        public int AHarmType;
        public float AHarmRange;
        public float SpecialValue;
        public int[] ChangeAttriId;
        public float[] ChangeAttriNum;
        public int[] SummonID;
        public int[] SummonCount;
        public int[] SummonSkill;
        public int SummonType;
        public float[] SummonPosition;
        public int CastLumber;
        public float TargetRange;
        //裂地波的伤害范围(距离的平方)与系数
        public float Fareal;
        public float Harea;
        public float Qarea;
        public float Hfact;
        public float Qfact;
    }
}
