/*
 * Casting applies a Troops-type hit to the first target. It then credits the caster's original
 * player with that target's KillGold through the battle and raises OnActorRobGoldEvent. It
 * combines the damage step of KillSkill with the gold step of PandaTriSkill in one cast.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 点石成金
    /// </summary>
	public class PandaForSkill : SkillBase 
	{
        public PandaForSkill()
        {

        }
        public override void Excute(params object[] args)
        {
            ++_castCount;
            PandaFor(_owner, _skillTargetList);
        }
        /// <summary>
        /// 点石成金 消灭目标，生财有道
        /// </summary>
        private void PandaFor(Actor owner, List<Actor> targets)
        {
            DYLog.Log("点石成金");
            if (targets[0]!=null)
            {
                //消灭目标
                Actor target = targets[0];
                AttriComponent attr = target.GetComponent<AttriComponent>(ComponentType.AttriComponent);
      
                // Damage is applied before KillGold is read. The gold grant still uses the same
                // target reference after the hit.
                DamageSource harm = new DamageSource(owner, 1f, eDamageType.Troops);
                harm.EffectID = _data.EffectTarget;
                attr.TakenDamage(harm);

                // The player id is stored as a float attribute. It is cast to int for both the
                // battle call and the event.
                AttriComponent ownerAttri = owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                //获得玩家当前Player
                float playerId = ownerAttri.Get(AttriType.originalPlayer);
                //获得目标当前单位金币
                int gold = targets[0].GetComponent<DataComponent>(ComponentType.DataComponent).GetData().KillGold;
                //增加GOLD
                owner.Battle.PandaTriSkill((int)playerId, gold, owner, targets[0]);

                // Raised after the battle has credited the gold, with the same amount and the same
                // constant 2 as PandaTriSkill.
                owner.OnActorRobGoldEvent(gold, 2, (int)playerId);
            }
        }
    }
}
