/*
 * Casting summons a creature at the first target's position, on the caster's side and battle line,
 * then plays an effect on the caster if one is configured. Excute counts the cast and then
 * forwards the inherited owner and target list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 黑暗之矢
    /// </summary>
    public class DarkArrowSkill : SkillBase
    {
        public DarkArrowSkill()
        {

        }
        public override void Excute(params object[] args)
        {
            ++_castCount;
            DarkArrow(_owner, _skillTargetList);
        }

        /// <summary>
        /// 黑暗之箭
        /// </summary>
        private void DarkArrow(Actor owner, List<Actor> targets)
        {
            DYLog.Log("黑暗之箭");
            // Only targets[0] is used. A null entry skips both the summon and the caster effect.
            if (targets[0] != null)
            {
                //目标点
                Vector3 pos = targets[0].Transform.Position;

                //召唤单位
                owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, _data.SummonID[0], owner.MyBattleLine, CreateActorType.Normal);


                //自身添加光环
                if (_data.EffectMe != 0)
                {
                    // An EffectMe of zero means no effect, so this runs only for a nonzero id. The
                    // effect is placed at the caster's current position.
                    owner.OnActorCreateEffectEvent(owner.ActorID, _data.EffectMe, owner.Transform.Position, 0f);
                }
            }
        }

    }
}
