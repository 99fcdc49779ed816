using System;

namespace BattleManager
{
    /// <summary>
    /// 角色属性：原始值加上 buff 与临时(一次攻击内)的改变。
    /// </summary>
    public class AttriComponent : ActorComponent
    {
        private static readonly int _attriCount = Enum.GetValues(typeof(AttriType)).Length;

        private float[] _raw = new float[_attriCount];
        private float[] _buff = new float[_attriCount];
        private float[] _tmp = new float[_attriCount];

        /// <summary>
        /// Raw values from the unit row; hp and attack are scaled by the battle's data when given.
        /// A row with no aliveTime lives through the battle.
        /// </summary>
        public void InitData(int dataID, DataBattle battleData)
        {
            DataUnit unit = DataBaseConfig<UnitConfig>.Instance.GetData(dataID);
            if (unit == null)
            {
                return;
            }
            float hpRate = battleData != null ? battleData.HpRate : 1f;
            float atkRate = battleData != null ? battleData.AtkRate : 1f;
            _raw[(int)AttriType.id] = unit.ID;
            _raw[(int)AttriType.maxHp] = unit.Hp * hpRate;
            _raw[(int)AttriType.curHp] = unit.Hp * hpRate;
            _raw[(int)AttriType.curHPRate] = 100;
            _raw[(int)AttriType.maxMp] = unit.Mp;
            _raw[(int)AttriType.curMp] = unit.Mp;
            _raw[(int)AttriType.minAtk] = unit.MinAtk * atkRate;
            _raw[(int)AttriType.maxAtk] = unit.MaxAtk * atkRate;
            _raw[(int)AttriType.atkSpeed] = unit.AtkSpeed;
            _raw[(int)AttriType.moveSpeed] = unit.MoveSpeed;
            _raw[(int)AttriType.defNum] = unit.DefNum;
            _raw[(int)AttriType.criChance] = unit.CriChance;
            _raw[(int)AttriType.dodgeChance] = unit.DodgeChance;
            _raw[(int)AttriType.aliveTime] = unit.AliveTime > 0 ? unit.AliveTime : float.MaxValue;
            _raw[(int)AttriType.unitSpType] = unit.UnitSpType;
            _raw[(int)AttriType.weaponType] = unit.WeaponType;
            _raw[(int)AttriType.spectre] = unit.Spectre;
            _raw[(int)AttriType.skeletonTimes] = unit.SkeletonTimes;
        }

        public override void Init()
        {
            base.Init();
            DataUnit unit = DataBaseConfig<UnitConfig>.Instance.GetData(_actor.DataID);
            if (unit != null)
            {
                _transform.Radius = unit.Radius;
            }
        }

        public float Get(AttriType type)
        {
            int i = (int)type;
            return _raw[i] + _buff[i] + _tmp[i];
        }

        public float GetRawData(AttriType type)
        {
            return _raw[(int)type];
        }

        public float Set(AttriType type, float value)
        {
            _raw[(int)type] = value;
            return changed(type);
        }

        public float Add(AttriType type, float value)
        {
            _raw[(int)type] += value;
            return changed(type);
        }

        /// <summary>
        /// A buff's share of an attribute; the buff takes it back with the negated value.
        /// </summary>
        public float AddBuffAttri(AttriType type, float value)
        {
            _buff[(int)type] += value;
            return changed(type);
        }

        /// <summary>
        /// Changes that hold until the next swing clears them.
        /// </summary>
        public void AddTmpAttris(int[] ids, float[] values)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                _tmp[ids[i]] += values[i];
                changed((AttriType)ids[i]);
            }
        }

        public void SubTmpAtkAttris()
        {
            for (int i = 0; i < _attriCount; i++)
            {
                if (_tmp[i] != 0)
                {
                    _tmp[i] = 0;
                    changed((AttriType)i);
                }
            }
        }

        /// <summary>
        /// Heals up to maxHp.
        /// </summary>
        public float RecoverHp(float value)
        {
            float hp = Math.Min(Get(AttriType.curHp) + value, Get(AttriType.maxHp));
            return Set(AttriType.curHp, hp - _buff[(int)AttriType.curHp] - _tmp[(int)AttriType.curHp]);
        }

        /// <summary>
        /// Applies a hit: nothing while invincible; Troops damage takes the unit out at once;
        /// otherwise the reduced, possibly critical damage is first absorbed by the mana shield and
        /// the rest taken from curHp, and at curHp 0 the actor dies.
        /// </summary>
        public void TakenDamage(DamageSource damageSource)
        {
            if (_actor.Dead || Get(AttriType.invincible) > 0)
            {
                return;
            }
            Add(AttriType.underAtkCount, 1);
            if (damageSource.Damagetype == eDamageType.Troops)
            {
                _actor.OnActorBuryEvent(damageSource.Atker);
                return;
            }

            float damage = reduce(damageSource.A1_baseAtkValue * damageSource.NormalReduce, eAttackType.Normal)
                + reduce(damageSource.A3_addtionAtkValue, damageSource.A4_addtionAtkType);
            if (damageSource.CritRate > 0 && _actor.Battle.random.Range(0, 100) < damageSource.CritRate)
            {
                damage *= damageSource.CritValue;
            }

            float shield = Get(AttriType.gnomeManaShield);
            if (shield > 0 && damage > 0)
            {
                float absorbed = Math.Min(shield, damage);
                Add(AttriType.gnomeManaShield, -absorbed);
                damage -= absorbed;
            }
            if (damage > 0)
            {
                Add(AttriType.curHp, -damage);
            }
            if (Get(AttriType.curHp) <= 0)
            {
                _actor.OnActorDeadEvent(damageSource.Atker);
            }
        }

        /// <summary>
        /// Normal damage falls with defence (100 defence halves it), Magic misses spell-immune
        /// units, Pure is taken whole.
        /// </summary>
        private float reduce(float value, eAttackType type)
        {
            switch (type)
            {
                case eAttackType.Normal:
                    float def = Math.Max(Get(AttriType.defNum), 0);
                    return value * 100f / (100f + def);
                case eAttackType.Magic:
                    return Get(AttriType.spellImmunity) > 0 ? 0 : value;
                default:
                    return value;
            }
        }

        private float changed(AttriType type)
        {
            if (type == AttriType.curHp || type == AttriType.maxHp)
            {
                float maxHp = Get(AttriType.maxHp);
                _raw[(int)AttriType.curHPRate] = maxHp > 0 ? Get(AttriType.curHp) / maxHp * 100 : 0;
            }
            float value = Get(type);
            if (_actor != null)
            {
                _actor.OnActorAttriChgEvent(type, value);
            }
            return value;
        }
    }
}
