/*
 * Counts down the actor's aliveTime attribute by the frame time on every Update and, once it runs
 * out, raises the bury event for spectres and the dead event otherwise.
 */
namespace BattleManager
{
    /// <summary>
    /// 角色自身拥有的组件，计算角色存活时间
    /// </summary>
    public class AliveComponent : ActorComponent
    {
        private AttriComponent _attriComponent;

        public AliveComponent()
        {
        }

        public override void Init()
        {
            _attriComponent = _actor.GetComponent<AttriComponent>(ComponentType.AttriComponent);
        }

        public override void Update(float deltaTime)
        {
            _attriComponent.Add(AttriType.aliveTime, -deltaTime);

            float lifeTime = _attriComponent.Get(AttriType.aliveTime);
            // Uses a small tolerance for float error: 0.05 left minus a 0.05 frame gives 0, which
            // passes.
            if (lifeTime <= 0.0001)
            {
                if ((int)_attriComponent.Get(AttriType.spectre) == 1)
                {
                    _actor.OnActorBuryEvent(null);
                }
                else
                {
                    _actor.OnActorDeadEvent(null);
                }
            }
        }
    }
}
