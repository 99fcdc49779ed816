/*
 * Summons two units of SummonID[0] next to the owner. It then adds one more beside each nearby
 * ally whose id attribute is 1453 and that still has skeletonTimes left, using up one of those
 * uses. Only the first SummonID entry is used, and the target list is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 大死灵法师召唤技能
    /// 在自身附近召唤两个单位，范围内仍有寄生次数的友方骷髅各再召唤一个
    /// </summary>
    public class SkeletonSummonSkill : SkillBase
    {
        public SkeletonSummonSkill()
            : base()
        {
			
        }	

        public override void Excute(params object[] args)
        {
            _castCount++;
            SkeletonSummon(_owner, _skillTargetList, _data);
        }

        private void SkeletonSummon(Actor owner, List<Actor> targets, DataSkill skillData)
        {
			DYLog.Log("施放大死灵法师召唤技能 " + skillData.Name);      
            var pos = owner.Transform.Position + new Vector3(owner.Battle.random.Range(-1, 1), 0,
                           owner.Battle.random.Range(-1, 1));
            // Both summons share the same random base position, and the second is placed one unit
            // further along Z.
            var clone = owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, skillData.SummonID[0], owner.MyBattleLine, CreateActorType.Normal);
            var clone2 = owner.Battle.AddActor(ActorType.Creature, pos + new Vector3(0, 0, 1), owner.Player, skillData.SummonID[0], owner.MyBattleLine, CreateActorType.Normal);
            NeighbourComponent neighbourComponent = owner.GetComponent<NeighbourComponent>(ComponentType.NeighbourComponent);
            List<Actor> allies = neighbourComponent.Allies;//其他队友
            for (int index = 0; index < allies.Count; ++index)
            {
                var ally = allies[index];
                // Allies are considered only when CheckRange is positive, so with 0 no ally-based
                // summon happens.
                if (_triggerCondition.CheckRange > 0 && CheckInRange(ally))
                {
                    AttriComponent attriCmp = ally.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                    if ((int) attriCmp.Get(AttriType.id) == 1453)
                    {
                        // Example: an ally with skeletonTimes 2 drops to 1 and adds one summon,
                        // and at 0 it is skipped, so each such ally adds at most skeletonTimes
                        // summons over repeated casts.
                        int skeletonTimes = (int)attriCmp.Get(AttriType.skeletonTimes);
                        if (skeletonTimes > 0)//骷髅使用了一次寄生
                        {
                            attriCmp.Set(AttriType.skeletonTimes,skeletonTimes-1);
                            // The extra unit belongs to the owner's player and line but is placed
                            // within a Range(-2, 2) offset around the ally, not around the owner.
                            var allyPos = ally.Transform.Position + new Vector3(owner.Battle.random.Range(-2, 2), 0,
                                            owner.Battle.random.Range(-2, 2));
                            var allyClone = owner.Battle.AddActor(ActorType.Creature, allyPos, owner.Player, skillData.SummonID[0], owner.MyBattleLine, CreateActorType.Normal);
                        }
                    }
                }
            }
        }
    }
}
