namespace BattleManager
{
    /// <summary>
    /// 组件基类
    /// </summary>
    public abstract class ActorComponent
    {
        /// <summary>
        /// Actor 的变化组件，范围在 BattleThreadManager.BattleArea内
        /// </summary>
        protected TransformComponent _transform;
        /// <summary>
        /// 组件拥有者
        /// </summary>
        protected Actor _actor;

        /// <summary>
        /// A component is created ownerless; _actor stays null until SetOwner is called.
        /// </summary>
        protected ActorComponent()
        {
        }

        /// <summary>
        /// 获得变化控件
        /// </summary>
        public TransformComponent Transform { get { return _transform; } }

        /// <summary>
        /// 战斗管理器调用组件管理器的 更新方法 前，组件管理器 调用的方法
        /// 用于计算那当帧的坐标
        /// </summary>
        /// <param name="deltaTime"></param>
        public virtual void BeforeUpdate(float deltaTime)
        {

        }

        /// <summary>
        /// 战斗管理器 调用的 组件管理器 更新方法
        /// </summary>
        /// <param name="deltaTime"></param>
        public virtual void Update(float deltaTime)
        {

        }

        /// <summary>
        /// 初始化当前控件,子类必须先调用此方法
        /// </summary>
        public virtual void Init()
        {
            // Every subclass relies on this lookup, so SetOwner must run before Init and overrides
            // must call this base method.
            _transform = _actor.GetComponent<TransformComponent>(ComponentType.TransformComponent);
        }

        /// <summary>
        /// 启动控件，进入战斗前会调用
        /// </summary>
        public virtual void Start()
        {
        }

        /// <summary>
        /// 设置当前控件的 的拥有者
        /// </summary>
        /// <param name="actor"></param>
        public void SetOwner(Actor actor)
        {
            // Only stores the owner; Init must follow for _transform to be filled.
            _actor = actor;
        }

        /// <summary>
        /// 废弃，使用 Remove 前 会调用此方法
        /// </summary>
        public virtual void Deposed()
        {

        }
    }
}
