/*
 * Casting strikes every living target except the caster with one skill damage source credited to
 * TrueOwner. Its base attack value is zeroed, and the configured additional harm value and attack
 * type are set on it.
 */
using UnityEngine;

namespace BattleManager
{
    public class BlackBombSkill : SkillBase
    {
        public BlackBombSkill()
        {
            
        }

        public override void GetTarget(params object[] args)
        {
            base.GetTarget(args);
        }

        public override void Excute(params object[] args)
        {
            //移除自己
            for (int i = 0; i < _skillTargetList.Count; i++)
            {
                // Only the first entry matching the caster's ActorID is removed, and the removal
                // edits the shared target list in place.
                if (_skillTargetList[i].ActorID == _owner.ActorID)
                {
                    _skillTargetList.RemoveAt(i);
                    break;
                }
            }
            _castCount++;
            DamageSource damageSource = new DamageSource(TrueOwner, 1,eDamageType.Skill);
            damageSource.A3_addtionAtkValue = _data.AHarmValue;
            damageSource.A4_addtionAtkType = (eAttackType)_data.AHarmType;
            damageSource.A1_baseAtkValue = 0;
            damageSource.EffectID = _data.EffectTarget;
            for (int i = 0; i < _skillTargetList.Count; i++)
            {
                // Targets already dead are skipped rather than hit again.
                if(!_skillTargetList[i].Dead)
                {
                    _skillTargetList[i].OnActorUnderAttackEvent(damageSource);
                }
            }
        }
    }
}
