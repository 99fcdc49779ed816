/*
 * Runs a callback a set number of times at a fixed interval, against a clock the caller passes in.
 * CheckTimer fires the task once that clock reaches the due time and reschedules it. The timer
 * marks itself deposed after its last run, or when its owning actor dies, and unhooks from that
 * actor's death event.
 */
namespace BattleManager
{
	public class Timer
	{
		public Timer(float interval, int totalCount, float timeSinceStart,OnTime task,Actor actor = null)
		{
			_interval = interval;
			_totalCount = totalCount;
			_task = task;
			_nextTime = timeSinceStart + interval;
			_count = 0;
			_deposed = false;
            if(actor != null)
            {
                actor.ActorDeadEvent += actorDead;
                _owner = actor;
            }
		}

		private OnTime _task;

		private float _interval;

		private int _totalCount;

		private float _nextTime;

		private int _count;

		private bool _deposed;

        public bool Deposed
        {
            get
            {
                return _deposed;
            }
        }

        private Actor _owner;

		public bool CheckTimer(float timeSinceStart)
		{
			if(timeSinceStart >= _nextTime)
			{
				_task.Invoke();
				_count ++;
				if(_count < _totalCount)
				{
					// Rescheduling from the current time rather than from _nextTime means a late
					// check delays later runs instead of catching up; a totalCount of 0 or less
					// still fires once.
					_nextTime = timeSinceStart + _interval;
					return false;
				}
				DeposeTimer();
				return true;
			}
			return false;
		}

		public void DeposeTimer()
		{
			_deposed = true;
			if(_owner != null)
			{
				_owner.ActorDeadEvent -= actorDead;
			}
		}
		
        private void actorDead(Actor source)
        {
            if(_owner != null)
            {
                _owner.ActorDeadEvent -= actorDead;
            }
            DeposeTimer();
        }
	}
}
