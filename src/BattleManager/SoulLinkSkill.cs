using System.Collections.Generic;
namespace BattleManager
{
    /// <summary>
    /// Applies every configured buff to all targets, then sends a linking projectile from the first
    /// target to the second.
    /// </summary>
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
                Actor sourcetarget_0 = targets[0];
                // The first two targets become source and destination; whatever remains in the
                // list goes to AddBullet.
                targets.RemoveAt(0);
                Actor sourcetarget_1 = targets[0];
                targets.RemoveAt(0);
                Projectile bullet = sourcetarget_0.Battle.AddBullet(sourcetarget_0.Transform.Position, sourcetarget_0.Player, _data.BulletID, sourcetarget_0.MyBattleLine, targets);
                sourcetarget_0.OnActorCreateBulletEvent(bullet.ActorID, bullet.Config.id, sourcetarget_0.ActorID, sourcetarget_1.ActorID);
                bullet.InitProjectile(sourcetarget_0, sourcetarget_1, (eDamageType)_data.BulletType);
            }
        }
    }
}
