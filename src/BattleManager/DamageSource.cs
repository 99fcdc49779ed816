/*
 * Builds the damage of one hit from its attacker when constructed. The base attack is rolled in
 * the attacker's minAtk to maxAtk range and scaled by atkRate, and the crit chance and multiplier
 * are copied, so later attribute changes do not alter it.
 */
namespace BattleManager
{
    /// <summary>
    /// 一次伤害：攻击者的基础攻击(乘以 NormalReduce)加上附加伤害，可暴击。
    /// </summary>
    public class DamageSource
    {
        public Actor Atker;
        /// <summary>
        /// Rolled between the attacker's minAtk and maxAtk and raised by its atkRate percent.
        /// </summary>
        public float A1_baseAtkValue;
        public float A3_addtionAtkValue;
        public eAttackType A4_addtionAtkType;
        public float NormalReduce;
        /// <summary>
        /// Percent chance that the hit does CritValue times the damage.
        /// </summary>
        public float CritRate;
        public float CritValue;
        public int EffectID;
        public eDamageType Damagetype;

        /// <summary>
        /// Carries no additional damage: the value is 0 and the type is 0.
        /// </summary>
        public DamageSource(Actor atker, float normalReduce, eDamageType damageType)
            : this(atker, normalReduce, 0, 0, damageType)
        {
        }

        public DamageSource(Actor atker, float normalReduce, float addtionValue, int addtionType, eDamageType damageType)
        {
            Atker = atker;
            NormalReduce = normalReduce;
            A3_addtionAtkValue = addtionValue;
            A4_addtionAtkType = (eAttackType)addtionType;
            Damagetype = damageType;
            // Without an attacker, its attribute component or its battle, A1_baseAtkValue,
            // CritRate and CritValue stay 0.
            AttriComponent attri = atker != null ? atker.GetComponent<AttriComponent>(ComponentType.AttriComponent) : null;
            if (attri != null && atker.Battle != null)
            {
                float minAtk = attri.Get(AttriType.minAtk);
                float maxAtk = attri.Get(AttriType.maxAtk);
                // For example, minAtk 10, maxAtk 20 and a roll of 50 give 10 + 10 * 50 / 100 = 15.
                float roll = minAtk + (maxAtk - minAtk) * atker.Battle.random.Range(0, 101) / 100f;
                // atkRate is cut to a whole percent first, so a roll of 15 with atkRate 20.7 gives
                // 15 * 1.2 = 18.
                A1_baseAtkValue = roll * (1 + (int)attri.Get(AttriType.atkRate) * 0.01f);
                CritRate = attri.Get(AttriType.criChance);
                DataUnit unit = DataBaseConfig<UnitConfig>.Instance.GetData(atker.DataID);
                // An attacker with no unit row gets a multiplier of 1.
                CritValue = unit != null ? unit.CriValue : 1;
            }
        }
    }
}
