/*
 * Casting hits the caster's current attack target with a forced critical normal hit, unless a
 * dodge roll against the target's dodgeChance fails it. On a dodge, dodge text is shown above the
 * target instead.
 */
namespace BattleManager
{
    public class SpacialCrit : SkillBase
    {
        public SpacialCrit()
        {

        }

        public override void Excute(params object[] args)
        {
            Actor target = _owner.GetComponent<AttackComponent>(ComponentType.AttackComponent).Target;
            // Without an attack target nothing happens, and the cast count is not raised.
            if (target == null)
            {
                return;
            }
            _castCount++;
            DamageSource damageSource = new DamageSource(_owner, 1,eDamageType.Normal);
            damageSource.CritRate = 100;
            // ChangeAttriNum[1] is read as a percentage: 250 gives a CritValue of 2.5.
            damageSource.CritValue = _data.ChangeAttriNum[1] / 100f;
            //随机不中
            if (target.Battle.random.Range(1, 99) > target.GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.dodgeChance))
            {
                target.OnActorUnderAttackEvent(damageSource);
            }
            else
            {
                DataUnit config = DataBaseConfig<UnitConfig>.Instance.GetData(target.DataID);
                // CosY from the target's unit config lifts the dodge text above the unit's origin.
                Vector3 pos = target.Transform.Position + new Vector3(0, config.CosY, 0);
                target.OnActorShowDodgeFontEvent(pos);
            }
        }
    }
}
