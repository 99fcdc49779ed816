/*
 * Base for the battle's systems: Init keeps the owning battle in _battle, and Update does nothing
 * unless overridden.
 */
namespace BattleManager
{
    /// <summary>
    /// 战斗系统基类，由战斗每帧更新
    /// </summary>
    public abstract class BaseSystem
    {
        protected Battle _battle;

        public virtual void Init(Battle battle)
        {
            _battle = battle;
        }

        public virtual void Update(float deltaTime)
        {
        }
    }
}
