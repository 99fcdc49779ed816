namespace BattleManager
{
    /// <summary>
    /// 一个 buff：在持续时间内改变属性，结束时收回。光环 buff 在离开来源范围后消失。
    /// </summary>
    public class BuffBase
    {
        private DataBuff _data;
        private Actor _owner;
        private Actor _source;
        private float _remainTime;
        private bool _forever;
        private float _aureoleRange;
        private bool _vanished;

        public BuffBase(DataBuff data, Actor owner, Actor source)
        {
            _data = data;
            _owner = owner;
            _source = source;
        }

        public int ID { get { return _data.ID; } }

        public bool Vanished { get { return _vanished; } }

        /// <summary>
        /// Applies the row's attribute changes.
        /// </summary>
        public void OnBuffAdd(float duration)
        {
            Refresh(duration);
            changeAttris(1);
        }

        /// <summary>
        /// A duration above 0 replaces the row's; a buff with neither lasts until it is taken off.
        /// </summary>
        public void Refresh(float duration)
        {
            _remainTime = duration > 0 ? duration : _data.Duration;
            _forever = _remainTime <= 0;
        }

        /// <summary>
        /// Keeps the buff only while its owner is within range of the live source.
        /// </summary>
        public void SetAureole(float range)
        {
            _aureoleRange = range;
        }

        public void Update(float deltaTime)
        {
            if (_vanished)
            {
                return;
            }
            if (_aureoleRange > 0 && (_source == null || _source.Dead
                || (_source.Transform.Position - _owner.Transform.Position).Length() > _aureoleRange))
            {
                OnBuffVanish();
                return;
            }
            if (!_forever)
            {
                _remainTime -= deltaTime;
                if (_remainTime <= 0)
                {
                    OnBuffVanish();
                }
            }
        }

        /// <summary>
        /// Takes the changes back; the BuffComponent drops the buff from its list on its next
        /// update, so a loop over BuffList is not shifted.
        /// </summary>
        public void OnBuffVanish()
        {
            if (_vanished)
            {
                return;
            }
            _vanished = true;
            changeAttris(-1);
        }

        private void changeAttris(float sign)
        {
            AttriComponent attri = _owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            if (attri == null || _data.ChangeAttriId == null)
            {
                return;
            }
            for (int i = 0; i < _data.ChangeAttriId.Length; i++)
            {
                attri.AddBuffAttri((AttriType)_data.ChangeAttriId[i], sign * _data.ChangeAttriNum[i]);
            }
        }
    }
}
