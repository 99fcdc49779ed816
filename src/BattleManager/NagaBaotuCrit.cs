using UnityEngine;

namespace BattleManager
{
    public class NagaBaotuCrit : SkillBase
    {
        public NagaBaotuCrit() : base()
        {
			
        }	

        public override void Excute(params object[] args)
        {
            var attackComponent = _owner.GetComponent<AttackComponent>(ComponentType.AttackComponent);
            var target = attackComponent.Target;
            if (target == null)
            {
                return;
            }
            _castCount++;
            // CritRate 100 makes this hit a guaranteed crit at 1.5 times damage.
            var damageSource = new DamageSource(_owner,1.0f,eDamageType.Normal);
            damageSource.CritRate = 100;
            damageSource.CritValue = 1.5f;
            // The roll is compared against dodgeChance: a roll above it hits and applies the first
            // buff, otherwise a dodge text is shown above the target at its CosY height.
            if (target.Battle.random.Range(1, 99) > target.GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.dodgeChance)){
                target.OnActorUnderAttackEvent(damageSource);
                target.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(_owner, _data.BuffId[0]);
            }
            else
            {
                DataUnit unitData = DataBaseConfig<UnitConfig>.Instance.GetData(target.DataID);
                var uipos = target.Transform.Position + new Vector3(0, unitData.CosY, 0);
                target.OnActorShowDodgeFontEvent(uipos);
            }
        }
    }
}
