/*
 * Picks living neighbours of the caster near a point passed in args[1]. On cast, it deals each one
 * a damage source of value 1 and type Troops, then reports the target count to the owning player.
 * checkCouldCast always returns true, so the base check never blocks casting.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{
    public class TroopsSkill : GeneralSkill
    {
        public TroopsSkill()
            : base()
        { }
        protected override bool checkCouldCast()
        {
            base.checkCouldCast();
            return true;
        }
        public override void GetTarget(params object[] args)
        {
            // The list is rebuilt on each call, so targets from an earlier call do not remain.
            _skillTargetList.Clear();
            NeighbourComponent comp = _owner.GetComponent<NeighbourComponent>(ComponentType.NeighbourComponent);
            List<Actor> list = comp.Targets;
            for (int i = 0; i < list.Count; i++)
            {
                Actor target = list[i];
                if (target.Dead == false)
                {
                    // Distance is measured to the target's edge, then squared, so CheckRange is
                    // compared as a squared distance. A unit overlapping the point counts as 0.
                    float len = (target.Transform.Position - (Vector3)args[1]).Length() - target.Transform.Radius;
                    // Example: a centre 5 away with radius 2 gives 3, squared to 9. Radius 6 gives
                    // -1, which is clamped to 0 and passes any non-negative CheckRange.
                    len = len > 0 ? len * len : 0;
                    if (len <= _targetCfg.CheckRange)
                    {
                        _skillTargetList.Add(target);
                    }
                }
            }
        }
        public override void Excute(params object[] args)
        {
            _castCount++;
            Troops(_owner, _skillTargetList, _data);
        }
        private void Troops(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("驻守!!!!");
            for (int i = 0; i < targets.Count; i++)
            {
                Actor target = targets[i];
                AttriComponent comp = target.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                DamageSource damageSource = new DamageSource(owner, 1, eDamageType.Troops);
                damageSource.EffectID = skillData.EffectTarget;
                comp.TakenDamage(damageSource);
            }
            // Three targets add 3 via AddTroopskill; an empty list adds 0.
            owner.Player.AddTroopskill(targets.Count);
        }
    }
}
