/*
 * Casting shows an egg effect just behind the caster. A one-shot 4.1-second timer on the player's
 * GeneralSkillActor then spawns one or two creatures of the first summon ID. Position and battle
 * line are captured at cast time, so later movement of the caster does not change the spawn point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class HatchSkill : SkillBase
    {
        public HatchSkill()
        {
            
        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            Hatch(_owner, _skillTargetList, _data);
        }

        void Hatch(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            MelreNo.Log("孩儿们,上！！！");
            // A nonzero unitSpType on the first target stops the cast after it has been counted,
            // so nothing hatches.
            float spType = _skillTargetList[0].GetComponent<AttriComponent>(ComponentType.AttriComponent).Get(AttriType.unitSpType);
            if (spType != 0)
            {
                return;
            }
            //1.创建一颗蛋
            Vector3 pos = new Vector3(owner.Transform.Position.X, owner.Transform.Position.Y, owner.Transform.Position.Z);
            int battleLine = owner.MyBattleLine;
            // Stepping 0.9 units against the normalized heading places the egg behind the caster.
            pos += -Vector3.Normalize(owner.Transform.Heading) * 0.9f;
            if (skillData.EffectTarget != 0)
            {
                owner.OnActorCreateEffectEvent(owner.ActorID,skillData.EffectTarget,pos,1f);
            }
            owner.Player.GeneralSkillActor.AddTimer(4.1f, 1, delegate { CreateCreature(owner, skillData, pos, battleLine); });
        }

        private void CreateCreature(Actor owner, DataSkill skillData, Vector3 pos, int battleLine)
        {
            // A roll above 50 adds an extra creature; the second AddActor always runs, so each
            // hatch yields one or two.
            if (owner.Battle.random.Range(0, 100) > 50)
            {
                owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, skillData.SummonID[0], battleLine, CreateActorType.Normal);
            }
            owner.Battle.AddActor(ActorType.Creature, pos, owner.Player, skillData.SummonID[0], battleLine, CreateActorType.Normal);
        }
    }
}
