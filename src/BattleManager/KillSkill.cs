/*
 * Casting applies one Troops-type damage hit from the caster to the first target, tagged with the
 * EffectTarget effect.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 一击必杀
    /// </summary>
	public class KillSkill : SkillBase 
	{
        public KillSkill()
        {

        }
        public override void Excute(params object[] args)
        {
            ++_castCount;
            Kill(_owner, _skillTargetList);
        }
        /// <summary>
        /// 一击必杀
        /// </summary>
        private void Kill(Actor owner, List<Actor> targets)
        {
            DYLog.Log("一击必杀");
            // Only targets[0] is considered. A null entry leaves the cast doing nothing beyond
            // counting.
            if (targets[0]!=null)
            {
                //消灭目标
                Actor target = targets[0];
                AttriComponent attr = target.GetComponent<AttriComponent>(ComponentType.AttriComponent);

                // This method computes no damage figure itself. The outcome comes from
                // DamageSource with the caster and the 1f factor, as handled by TakenDamage.
                DamageSource harm = new DamageSource(owner, 1f, eDamageType.Troops);
                harm.EffectID = _data.EffectTarget;
                attr.TakenDamage(harm);
            }
        }
    }
}
