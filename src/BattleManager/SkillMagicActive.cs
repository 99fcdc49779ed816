/*
 * Fires one projectile from the owner at each target in the list, then adds the first configured
 * buff to the owner once per cast. Each projectile's create event is raised before InitProjectile
 * sets its owner, its target and its damage type from BulletType. _castCount is not increased
 * here.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 简易魔法主动技能
    /// </summary>
    public class SkillMagicActive : SkillBase
    {
        public SkillMagicActive() : base()
        {
            
        }	

        public override void Excute(params object[] args)
        {
            Actor owner = _owner;
            List<Actor> targets = _skillTargetList;
            for (int i = 0; i < targets.Count; i++)
            {
                var projectile = owner.Battle.AddBullet(owner.Transform.Position, owner.Player, _data.BulletID, owner.MyBattleLine);
                owner.OnActorCreateBulletEvent(projectile.ActorID, projectile.Config.id, owner.ActorID, targets[i].ActorID);
                projectile.InitProjectile(owner,targets[i],(eDamageType)_data.BulletType);
            }
            PowerUp();
        }

        void PowerUp()
        {
            _owner.GetComponent<BuffComponent>(ComponentType.BuffComponent).AddBuff(_owner, _data.BuffId[0]);
        }
    }
}
