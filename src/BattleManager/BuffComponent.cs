using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 角色身上的 buff 列表
    /// </summary>
    public class BuffComponent : ActorComponent
    {
        private List<BuffBase> _buffList = new List<BuffBase>();

        public List<BuffBase> BuffList { get { return _buffList; } }

        /// <summary>
        /// Adds the buff of the buff table; a buff of that id already on refreshes its time
        /// instead. A duration above 0 replaces the row's.
        /// </summary>
        public BuffBase AddBuff(Actor source, int buffID, float duration = 0)
        {
            BuffBase buff = GetBuff(buffID);
            if (buff != null)
            {
                buff.Refresh(duration);
                return buff;
            }
            DataBuff data = DataBaseConfig<BuffConfig>.Instance.GetData(buffID);
            if (data == null || _actor.Dead)
            {
                return null;
            }
            buff = new BuffBase(data, _actor, source);
            _buffList.Add(buff);
            buff.OnBuffAdd(duration);
            return buff;
        }

        /// <summary>
        /// A buff that holds while this actor stays within range of the source.
        /// </summary>
        public BuffBase AddAureoleBuff(Actor source, int buffID, float range, float duration)
        {
            BuffBase buff = AddBuff(source, buffID, duration);
            if (buff != null)
            {
                buff.SetAureole(range);
            }
            return buff;
        }

        /// <summary>
        /// The live buff of that id, or null.
        /// </summary>
        public BuffBase GetBuff(int buffID)
        {
            for (int i = 0; i < _buffList.Count; i++)
            {
                if (_buffList[i].ID == buffID && !_buffList[i].Vanished)
                {
                    return _buffList[i];
                }
            }
            return null;
        }

        public override void Update(float deltaTime)
        {
            for (int i = 0; i < _buffList.Count; i++)
            {
                _buffList[i].Update(deltaTime);
            }
            _buffList.RemoveAll(buff => buff.Vanished);
        }
    }
}
