/*
 * Casting removes every dispellable buff on the first target and deals 300 pure skill damage if
 * the target's unitSpType is 1. It then plays the configured effect and applies buff slot 0 from
 * the caster.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class PurifySkill : SkillBase
    {
        public PurifySkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            Purify(_owner, _skillTargetList, _data);
        }

        void Purify(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("净化吧！！！");
			Actor target = targets [0];
            BuffComponent buffComponent = target.GetComponent<BuffComponent>(ComponentType.BuffComponent);
            List <BuffBase> buffList = buffComponent.BuffList;
            for (int i = 0; i < buffList.Count; i++)
            {
                // Each buff's config is looked up by its ID; only buffs marked CanDispel get
                // OnBuffVanish, and the others stay.
                DataBuff databuff = DataBaseConfig<BuffConfig>.Instance.GetData(buffList[i].ID);
                if (databuff.CanDispel)
                {
                    buffList[i].OnBuffVanish();
                }
            }
            AttriComponent attri = target.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            float spType = attri.Get(AttriType.unitSpType);
            // The float attribute is truncated before the comparison, so a value such as 1.5 also
            // matches.
            if ((int)spType == 1)
            {
                DamageSource damageSource = new DamageSource(owner, 0, 300, (int)eAttackType.Pure, eDamageType.Skill);
                attri.TakenDamage(damageSource);
            }
            if (skillData.EffectTarget!=0)
            {
                target.OnActorCreateEffectEvent(target.ActorID,skillData.EffectTarget, target.Transform.Position,0);
            }
            // The new buff is added after the dispel loop, so this cast cannot dispel it.
            target.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[0],0);
        }
    }
}
