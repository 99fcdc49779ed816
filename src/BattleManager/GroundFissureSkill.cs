using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{
    public class GroundFissureSkill : GeneralSkill
    {
        public GroundFissureSkill()
            : base()
        { }

        public override void Excute(params object[] args)
        {
            _castCount++;
            GroundFissure(_owner, _skillTargetList, _data,args);
        }

        /// <summary>
        /// Damage falls off in squared-distance rings from args[1]. Inside Fareal it is full
        /// damage, up to Harea it is scaled by Hfact, and up to Qarea by Qfact. Beyond Qarea there
        /// is no damage.
        /// </summary>
        private void GroundFissure(Actor owner, List<Actor> targets, DataSkill skillData, params object[] args)
        {
            DYLog.Log("裂地波8道!!!!");
            for (int i = 0; i < targets.Count; i++)
            {
                Actor target = targets[i];
                // Squared length, so Fareal, Harea and Qarea are squared radii.
                float len = ((Vector3)args[1] - target.Transform.Position).LengthSquared();
                DamageSource damageSource = new DamageSource(owner, 0, skillData.AHarmValue, skillData.AHarmType, eDamageType.Skill);
                if (len <= skillData.Fareal)
                {
                }
                else if (skillData.Fareal< len && len <= skillData.Harea)
                {
                    damageSource.A3_addtionAtkValue *= skillData.Hfact;
                }
                else if (len <= skillData.Qarea)
                {
                    damageSource.A3_addtionAtkValue *= skillData.Qfact;
                }
                else
                {
                    continue;
                }
                target.OnActorUnderAttackEvent(damageSource);
            }
        }
    }
}
