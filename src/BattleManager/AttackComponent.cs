using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 普通攻击：目标选择、攻击范围、攻击间隔与冷却。
    /// </summary>
    public class AttackComponent : ActorComponent
    {
        private Actor _target;
        private bool _isCD;
        private DataUnit _data;
        private AttriComponent _attriComponent;
        private NeighbourComponent _neighbourComponent;

        public Actor Target { get { return _target; } }

        public bool IsCD { get { return _isCD; } }

        public float FrontSwing { get { return _data != null ? _data.FrontSwing : 0; } }

        public float TotalSwing { get { return _data != null ? _data.TotalSwing : 0; } }

        public float AtkRange { get { return _data != null ? _data.AtkRange : 0; } }

        public override void Init()
        {
            base.Init();
            _data = DataBaseConfig<UnitConfig>.Instance.GetData(_actor.DataID);
            _attriComponent = _actor.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            _neighbourComponent = _actor.GetComponent<NeighbourComponent>(ComponentType.NeighbourComponent);
            // A target that turns invincible, hidden or spell-immune is dropped; the AI senses
            // again.
            _actor.ActorFocusStateChangeEvent += ResetTarget;
        }

        /// <summary>
        /// Seconds between two attacks: atkSpeed counts attacks per second.
        /// </summary>
        public float GetAtkInterval()
        {
            float atkSpeed = _attriComponent.Get(AttriType.atkSpeed);
            return atkSpeed > 0.01f ? 1f / atkSpeed : 100f;
        }

        public void SetCD()
        {
            _isCD = true;
        }

        public void ResetCD()
        {
            _isCD = false;
        }

        /// <summary>
        /// The new target hears that it became this actor's focus.
        /// </summary>
        public void SetTarget(Actor target)
        {
            if (target == _target)
            {
                return;
            }
            _target = target;
            if (target != null)
            {
                target.OnActorBecomeFocusEvent(_actor);
            }
        }

        public void ResetTarget()
        {
            _target = null;
        }

        /// <summary>
        /// The nearest enemy within sense range (the neighbour range) that can be attacked, other
        /// than except; null when there is none.
        /// </summary>
        public Actor CanSenseTarget(Actor except)
        {
            List<Actor> enemies = _neighbourComponent.EnemyNeighbours;
            Actor best = null;
            float bestDistance = float.MaxValue;
            for (int i = 0; i < enemies.Count; i++)
            {
                Actor enemy = enemies[i];
                if (enemy == except || !CanAttack(enemy))
                {
                    continue;
                }
                float distance = (enemy.Transform.Position - _transform.Position).LengthSquared();
                if (distance < bestDistance)
                {
                    best = enemy;
                    bestDistance = distance;
                }
            }
            return best;
        }

        /// <summary>
        /// A live enemy with attributes that is neither hidden nor invincible.
        /// </summary>
        public bool CanAttack(Actor target)
        {
            if (target == null || target.Dead || target.Player.MyGroup == _actor.Player.MyGroup)
            {
                return false;
            }
            AttriComponent attri = target.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            return attri != null && attri.Get(AttriType.hide) <= 0 && attri.Get(AttriType.invincible) <= 0;
        }

        /// <summary>
        /// In range when the gap between the two bodies is at most the attack range.
        /// </summary>
        public bool InRange(Actor target)
        {
            float distance = (target.Transform.Position - _transform.Position).Length();
            return distance - target.Transform.Radius - _transform.Radius <= AtkRange;
        }

        /// <summary>
        /// One normal hit; the target may dodge. The attack then waits for its interval.
        /// </summary>
        public void Attack(Actor target)
        {
            SetCD();
            _attriComponent.Add(AttriType.noramlAtkCount, 1);
            AttriComponent targetAttri = target.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            if (_actor.Battle.random.Range(1, 99) > targetAttri.Get(AttriType.dodgeChance))
            {
                target.OnActorUnderAttackEvent(new DamageSource(_actor, 1, eDamageType.Normal));
            }
            else
            {
                target.OnActorShowDodgeFontEvent(target.Transform.Position);
            }
        }
    }
}
