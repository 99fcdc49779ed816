/*
 * Applies the skill's buffs to each target and starts a per-target timer with interval 1. The
 * timer repeatedly drains AHarmValue hit points without letting current HP fall below 1, and keeps
 * curHPRate in step with the new value. An optional effect is played on each target.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{

    public class UnholyFrenzySkill : GeneralSkill
    {
        public UnholyFrenzySkill()
            : base()
        { }

        public override void Excute(params object[] args)
        {
            _castCount++;
            UnholyFrenzy(_owner, _skillTargetList, _data);
        }

        private void UnholyFrenzy(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("就为了爽几秒。。。。");
            for (int i = 0; i < targets.Count;i++)
            {
                Actor aTarget = targets[i];
                for (int j = 0; j < skillData.BuffId.Length; j++)
                {
                    aTarget.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, skillData.BuffId[j], 0f);
                }
                // AHarmRange is truncated to an int and used as the timer's repeat count. aTarget
                // is declared inside the loop, so each timer drains its own actor.
                aTarget.AddTimer(1, (int)skillData.AHarmRange, () =>
                    {
                        AttriComponent comp = aTarget.GetComponent<AttriComponent>(ComponentType.AttriComponent);
                        float value = comp.Get(AttriType.curHp);
                        // HP is drained only when it exceeds AHarmValue, otherwise it is pinned to
                        // 1: 100 HP with 40 gives 60, while 30 HP, or exactly 40, gives 1.
                        if (value > skillData.AHarmValue)
                        {
                            value = comp.Add(AttriType.curHp, (-1)*skillData.AHarmValue);
                        }
                        else
                        {
                            value = comp.Set(AttriType.curHp, 1);
                        }
                        float max = comp.Get(AttriType.maxHp);
                        // The rate is a percentage: 60 HP of a 200 maximum gives 30.
                        float rate = value / max * 100;
                        comp.Set(AttriType.curHPRate, rate);
                    });
                if (skillData.EffectTarget != 0)
                {
                    aTarget.OnActorCreateEffectEvent(aTarget.ActorID, skillData.EffectTarget, aTarget.Transform.Position, 0);
                }
            }
        }
    }
}
