/*
 * Casting gives every target every buff in the skill data. With at least two targets and a living
 * first one, it then launches a projectile from the first target to the second and passes the
 * remaining targets to AddBullet.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class SoulLinkSkill : SkillBase
    {
        public SoulLinkSkill()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            SoulLink(_owner, _skillTargetList);
        }

        void SoulLink(Actor owner, List<Actor> targets)
        {
            MelreNo.Log("灵魂连接");
            for (int i = 0; i < targets.Count; i++)
            {
                for (int j = 0; j < _data.BuffId.Length; j++)
                {
                    targets[i].GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(owner, _data.BuffId[j],0);
                }
            }

            if (targets.Count > 1 && !targets[0].Dead)
            {
                Actor source = targets[0];
                // Removing the first two entries edits the shared target list, so AddBullet
                // receives only the third target onward; with exactly two targets it gets an empty
                // list.
                targets.RemoveAt(0);
                Actor destination = targets[0];
                targets.RemoveAt(0);
                Projectile bullet = source.Battle.AddBullet(source.Transform.Position, source.Player, _data.BulletID, source.MyBattleLine, targets);
                source.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, source.ActorID, destination.ActorID);
                bullet.InitProjectile(source, destination, (eDamageType)_data.BulletType);
            }
        }
    }
}
