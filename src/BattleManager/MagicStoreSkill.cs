/*
 * Casting summons SummonCount[0] units of SummonType and SummonID[0] at the first target's
 * position, unless that target is dead. Each summon may get the configured skills and an effect.
 * Each also has its aliveTime set from SummonPosition[0].
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 魔力风暴
    /// </summary>
    public class MagicStoreSkill : SkillBase
    {
        public MagicStoreSkill()
        {

        }
        public override void Excute(params object[] args)
        {
            ++_castCount;
            MagicStore(_owner, _skillTargetList);
        }
        /// <summary>
        /// 魔力风暴
        /// </summary>
        private void MagicStore(Actor owner, List<Actor> targets) 
        {
            DYLog.Log("魔力风暴");
            //判断目标是否死亡
            if (targets[0].Dead) return;
            //召唤怪物
            for (int i = 0; i< _data.SummonCount[0]; i++) 
            {
                //召唤单位
               Actor summon = owner.Battle.AddActor((ActorType)_data.SummonType, targets[0].Transform.Position, owner.Player, _data.SummonID[0],
                 owner.MyBattleLine, CreateActorType.Normal);

                // If the battle returns no actor, all remaining iterations are abandoned. Summons
                // created earlier in this loop stay in place.
                if (summon == null)
                {
                    return;
                }

                //添加主动技能
                if (_data.SummonSkill[0] != 0)
                {
                    // The whole SummonSkill array is added, but only its first element is checked
                    // against zero.
                    summon.GetComponent<SkillComponent>(ComponentType.SkillComponent).AddSkills(_data.SummonSkill);
                }

                //更改存活时间
                summon.GetComponent<AttriComponent>(ComponentType.AttriComponent).Set(AttriType.aliveTime, _data.SummonPosition[0]);

                //添加光环
                if ((int)_data.SpecialValue != 0)
                {
                    // SpecialValue is truncated to int both for the zero check and as the effect
                    // id.
                    summon.OnActorCreateEffectEvent(summon.ActorID, (int)_data.SpecialValue, summon.Transform.Position, 0f);
                }
            }
        }
    }
}
