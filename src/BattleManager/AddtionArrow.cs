/*
 * When this targeted projectile hits, it gathers living enemies within a radius, damages each one,
 * then destroys itself. The directly hit actor gets a fresh DamageSource with NormalReduce 1.
 * Every other actor in range receives the shared _damageSource with NormalReduce 0.
 */
using System.Collections.Generic;
namespace BattleManager
{
    public class AddtionArrow : TargetedProjectile
    {
        protected List<Actor> candidates;
        public AddtionArrow(int bulletID)
            : base(bulletID)
        {
            _config = DataBaseConfig<ProjectileConfig>.Instance.GetData(bulletID);
            _speed = _config.speed;
            // Reused on every hit and passed by ref to the target chooser.
            candidates = new List<Actor>();
        }
        protected override void OnHitTarget(Actor target)
        {
            DYLog.Log("大炮子弹击中敌人ID " + target.ActorID);
            // A configured count of -1 is read as a cap of 20 candidates.
            int count = _config.AHarmCount == -1 ? 20 : _config.AHarmCount;
            float radius = _config.AHarmRange;
            ChooseTarget.ChooseDic[eTargetType.RangeEnemy](ref candidates, _actor, count, radius);
            for (int i = 0; i < candidates.Count; i++)
            {
                Actor actor = candidates[i];
                if (actor.Dead == false)
                { 
                    _damageSource.NormalReduce = actor == target ? 1 : 0;
                    if (actor.ActorID == target.ActorID)
                    {
                        DYLog.Log("target" + target.ActorID);
                        DamageSource directSource = new DamageSource(_damageSource.Atker, _damageSource.NormalReduce, _damageSource.A3_addtionAtkValue, (int)_damageSource.A4_addtionAtkType, _damageSource.Damagetype);
                        actor.OnActorUnderAttackEvent(directSource);
                    }
                    else
                    {
                        actor.OnActorUnderAttackEvent(_damageSource);
                    }
                }
            }
            // The projectile is removed only after every candidate has been processed.
            Destroy();
        }
    }
}
