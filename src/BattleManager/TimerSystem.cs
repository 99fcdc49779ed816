/*
 * Keeps a battle clock that Update advances and the timers made through AddTimer, each starting
 * from the current clock.
 */
using System.Collections.Generic;

namespace BattleManager
{
	public class TimerSystem : BaseSystem
	{
		private float _timeSinceStart;

		public float TimeSinceStart
        {
            get
            {
                return _timeSinceStart;
            }
        }

		private List<Timer> _timerList = new List<Timer>();

		public Timer AddTimer(float interval,int totalCount,OnTime task,Actor actor = null)
		{
			Timer timer = new Timer(interval,totalCount,_timeSinceStart,task,actor);
			_timerList.Add(timer);
			return timer;
		}

		public override void Init(Battle battle)
		{
			base.Init (battle);

			_timeSinceStart = 0.0f;
		}
		
		public override void Update(float deltaTime)
		{
			_timeSinceStart += deltaTime;
			// Deposed timers are dropped without firing; for the others, CheckTimer returning true
			// means the last run happened, so the timer is removed.
			_timerList.RemoveAll((timer) => timer.Deposed || timer.CheckTimer(_timeSinceStart));
		}
	}
}
