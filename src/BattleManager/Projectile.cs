/*
 * Runs projectiles as actor components. The constructor loads the projectile row, and
 * InitProjectile records the source and target and a DamageSource rolled from the source at
 * launch. Each Update calls Fly until Destroy marks the projectile done and raises its actor's
 * bury event. Subclasses change the hit or the flight: piercing along a line, bouncing to nearby
 * enemies or allies, area damage, or chaining through a held list. Damage is fixed at launch, so
 * attribute changes on the source do not touch projectiles already in flight.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 子弹基类：从来源飞向目标，击中时调用 OnHitTarget，然后销毁。
    /// </summary>
    public abstract class Projectile : ActorComponent
    {
        /// <summary>
        /// A target within this gap of the projectile is hit.
        /// </summary>
        protected const float HitRange = 0.2f;

        protected DataProjectile _config;
        protected float _speed;
        protected DamageSource _damageSource;
        protected Actor _source;
        protected Actor _target;
        protected bool _flying;
        protected bool _destroyed;

        /// <summary>
        /// Speed is read from the row once, here.
        /// </summary>
        protected Projectile(int bulletID)
        {
            _config = DataBaseConfig<ProjectileConfig>.Instance.GetData(bulletID);
            _speed = _config.speed;
        }

        public int ActorID { get { return _actor.ActorID; } }

        public DataProjectile Config { get { return _config; } }

        public Actor Target { get { return _target; } }

        /// <summary>
        /// The damage is the source's own attack, of the given type.
        /// </summary>
        public virtual void InitProjectile(Actor source, Actor target, eDamageType damageType)
        {
            _source = source;
            _target = target;
            // The attacker's attack is rolled now, with NormalReduce 1 and no additional damage.
            _damageSource = new DamageSource(source, 1, damageType);
            _flying = true;
        }

        public override void Update(float deltaTime)
        {
            if (_flying && !_destroyed)
            {
                Fly(deltaTime);
            }
        }

        /// <summary>
        /// Homes on the target; a speed of 0 or less hits at once, a dead target ends the flight.
        /// </summary>
        protected virtual void Fly(float deltaTime)
        {
            if (_target == null || _target.Dead)
            {
                Destroy();
                return;
            }
            // The gap left after this frame's move is compared with HitRange plus the target
            // radius; a radius of 0.5 counts as a hit within 0.7.
            if (moveTowards(_target.Transform.Position, deltaTime) <= HitRange + _target.Transform.Radius)
            {
                OnHitTarget(_target);
            }
        }

        protected virtual void OnHitTarget(Actor target)
        {
            // The base hit damages only the one target and then ends the projectile.
            target.OnActorUnderAttackEvent(_damageSource);
            Destroy();
        }

        public void Destroy()
        {
            // Makes Destroy idempotent, so the bury event is raised once even when several paths
            // end the projectile.
            if (_destroyed)
            {
                return;
            }
            _destroyed = true;
            _actor.OnActorBuryEvent(null);
        }

        /// <summary>
        /// Steps toward the point and gives the distance left.
        /// </summary>
        protected float moveTowards(Vector3 point, float deltaTime)
        {
            Vector3 offset = point - _transform.Position;
            float distance = offset.Length();
            float step = _speed > 0 ? _speed * deltaTime : distance;
            // On reaching or passing the point, the projectile snaps to it and returns 0; the
            // heading is then left as it was.
            if (step >= distance)
            {
                _transform.Position = point;
                return 0;
            }
            _transform.Heading = Vector3.Normalize(offset);
            // For example, distance 5 and step 2 move two fifths of the offset and return 3.
            _transform.Position = _transform.Position + offset * (step / distance);
            return distance - step;
        }

        /// <summary>
        /// The nearest live unit of the group within range of the actor that is not in skip.
        /// </summary>
        protected Actor nextTarget(Actor from, GroupDef group, float range, List<Actor> skip)
        {
            List<Actor> candidates = new List<Actor>();
            // Searches the projectile's own battle line, with distances measured from the given
            // actor.
            List<Actor> actors = _actor.Battle.GetBattleLineActors(_actor.MyBattleLine, group);
            for (int i = 0; i < actors.Count; i++)
            {
                Actor actor = actors[i];
                if (!actor.Dead && !skip.Contains(actor) && actor.GetComponent<AttriComponent>(ComponentType.AttriComponent) != null
                    && (actor.Transform.Position - from.Transform.Position).Length() <= range)
                {
                    candidates.Add(actor);
                }
            }
            // Keeps one candidate; when no unit qualifies the result is null.
            ChooseTarget.SortAndCut(candidates, from.Transform.Position, 1);
            return candidates.Count > 0 ? candidates[0] : null;
        }
    }

    /// <summary>
    /// 追踪子弹：击中它的目标。
    /// </summary>
    public class TargetedProjectile : Projectile
    {
        /// <summary>
        /// Uses the base flight and hit unchanged: it homes on one target and damages it once.
        /// </summary>
        public TargetedProjectile(int bulletID) : base(bulletID)
        {
        }
    }

    /// <summary>
    /// 穿透子弹：沿发射方向飞 AHarmRange 远，击中途经的每个敌人一次。
    /// </summary>
    public class NoTargetedProjectile : Projectile
    {
        private Vector3 _endPoint;
        private List<Actor> _hitList = new List<Actor>();

        public NoTargetedProjectile(int bulletID) : base(bulletID)
        {
        }

        public override void InitProjectile(Actor source, Actor target, eDamageType damageType)
        {
            base.InitProjectile(source, target, damageType);
            // The line is fixed at launch toward where the target stood; after that the target is
            // no longer followed.
            Vector3 direction = Vector3.Normalize(target.Transform.Position - _transform.Position);
            _endPoint = _transform.Position + direction * _config.AHarmRange;
        }

        protected override void Fly(float deltaTime)
        {
            // Moves first, then tests enemies at the new position.
            float distanceLeft = moveTowards(_endPoint, deltaTime);
            List<Actor> enemies = _actor.Battle.GetBattleLineActors(_actor.MyBattleLine, _actor.Player.EnemyGroup);
            for (int i = 0; i < enemies.Count; i++)
            {
                Actor enemy = enemies[i];
                if (!enemy.Dead && !_hitList.Contains(enemy) && enemy.GetComponent<AttriComponent>(ComponentType.AttriComponent) != null
                    && (enemy.Transform.Position - _transform.Position).Length() <= HitRange + enemy.Transform.Radius)
                {
                    // Recording the enemy keeps each one to a single hit over the whole flight.
                    _hitList.Add(enemy);
                    enemy.OnActorUnderAttackEvent(_damageSource);
                }
            }
            // The end point's frame still checks enemies before the projectile is removed.
            if (distanceLeft <= 0)
            {
                Destroy();
            }
        }
    }

    /// <summary>
    /// 弹射箭：击中后跳向 AHarmRange 内的下一个敌人，共击中 AHarmCount 个。
    /// </summary>
    public class BounceArrow : Projectile
    {
        protected List<Actor> _hitList = new List<Actor>();

        public BounceArrow(int bulletID) : base(bulletID)
        {
        }

        protected virtual GroupDef bounceGroup { get { return _actor.Player.EnemyGroup; } }

        protected override void OnHitTarget(Actor target)
        {
            // The target is recorded before the search so it cannot be picked again. With
            // AHarmCount 3 the arrow hits A, B and C, then the count of 3 is no longer below 3 and
            // it ends.
            _hitList.Add(target);
            hit(target);
            // The search range is measured from the unit just hit, not from the source.
            Actor next = _hitList.Count < _config.AHarmCount ? nextTarget(target, bounceGroup, _config.AHarmRange, _hitList) : null;
            if (next == null)
            {
                Destroy();
                return;
            }
            // Only the target changes; Fly homes on the new one from the current position next
            // frame.
            _target = next;
        }

        protected virtual void hit(Actor target)
        {
            target.OnActorUnderAttackEvent(_damageSource);
        }
    }

    /// <summary>
    /// 弹射治疗：同弹射箭，但治疗友方，治疗量为来源的攻击。
    /// </summary>
    public class BounceCure : BounceArrow
    {
        public BounceCure(int bulletID) : base(bulletID)
        {
        }

        /// <summary>
        /// Bounces among the player's own group instead of the enemy's.
        /// </summary>
        protected override GroupDef bounceGroup { get { return _actor.Player.MyGroup; } }

        protected override void hit(Actor target)
        {
            // Heals by the rolled base attack alone, with no crit applied.
            target.GetComponent<AttriComponent>(ComponentType.AttriComponent).RecoverHp(_damageSource.A1_baseAtkValue);
        }
    }

    /// <summary>
    /// 范围伤害：击中点 AHarmRange 内的敌人都受到伤害。
    /// </summary>
    public class RangeHarm : Projectile
    {
        public RangeHarm(int bulletID) : base(bulletID)
        {
        }

        protected override void OnHitTarget(Actor target)
        {
            List<Actor> enemies = new List<Actor>();
            // The chooser is given the projectile's own actor, which has just reached the target,
            // and AHarmRange. The target argument is not used, so only the units the chooser
            // returns take damage.
            ChooseTarget.ChooseDic[eTargetType.RangeEnemy](ref enemies, _actor, 0, _config.AHarmRange);
            for (int i = 0; i < enemies.Count; i++)
            {
                enemies[i].OnActorUnderAttackEvent(_damageSource);
            }
            Destroy();
        }
    }

    /// <summary>
    /// 灵魂链接：从一个目标连到下一个，依次经过它带着的目标列表，不造成伤害。
    /// </summary>
    public class SoulLink : Projectile
    {
        private List<Actor> _targets;

        public SoulLink(int bulletID, List<Actor> targets) : base(bulletID)
        {
            // Copies the list so that removing targets here leaves the caller's list unchanged.
            _targets = targets != null ? new List<Actor>(targets) : new List<Actor>();
        }

        public List<Actor> Targets { get { return _targets; } }

        /// <summary>
        /// Does not call the base hit, so no unit is damaged.
        /// </summary>
        protected override void OnHitTarget(Actor target)
        {
            // Dead units are dropped at each hop.
            _targets.RemoveAll(actor => actor.Dead);
            if (_targets.Count == 0)
            {
                Destroy();
                return;
            }
            // For example, with targets [B, C]: reaching the first target aims at B and leaves
            // [C], reaching B aims at C and leaves [], and reaching C ends the link.
            _target = _targets[0];
            _targets.RemoveAt(0);
        }
    }
}
