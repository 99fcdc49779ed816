/*
 * Keeps the actor's ally and enemy battle-line lists, fetched in Init and again when the actor
 * changes battle line or owner, and on each neighbour read filters them to nearby living actors.
 */
using System.Collections.Generic;

namespace BattleManager
{
	public class NeighbourComponent : ActorComponent
	{
		private List<Actor> _myNeighbours = new List<Actor>();
		private List<Actor> _enemyNeighbours = new List<Actor>();
		private List<Actor> _targets = new List<Actor>();
		private List<Actor> _allies = new List<Actor>();

		public List<Actor> MyNeighbours {
			get {
				// Every read clears and refills this one list instance, so a list kept from an
				// earlier read changes too.
				_myNeighbours.Clear();

				// 100 is a squared range, so allies within 10 units count.
				getNeighbour(_myNeighbours, _allies, 100);

				return _myNeighbours;
			}
		}

		public List<Actor> EnemyNeighbours {
			get {
				_enemyNeighbours.Clear();

				getNeighbour(_enemyNeighbours, _targets, 100);
				
				return _enemyNeighbours;
			}
		}

		public List<Actor> Targets {
			get {
				return _targets;
			}
		}
		
		public List<Actor> Allies {
			get {
				return _allies;
			}
		}

		public override void Init()
		{
			base.Init();

			_targets = _actor.GetBattleLineActors(_actor.Player.EnemyGroup);
			_allies = _actor.GetBattleLineActors(_actor.Player.MyGroup);

			// Both events rerun the same lookup that Init does.
			_actor.ActorChangeBattleLineEvent += actorChangeBattleLine;
			_actor.ActorChangeOwnerEvent += actorChangeBattleLine;
		}

		private void actorChangeBattleLine()
		{
			_targets = _actor.GetBattleLineActors(_actor.Player.EnemyGroup);
			_allies = _actor.GetBattleLineActors(_actor.Player.MyGroup);
		}

		private void getNeighbour(List<Actor> neighbours, List<Actor> candidates, float rangeSqr)
		{
			for (int i = 0; i < candidates.Count; i++) {
				Actor actor = candidates[i];

				if (actor == _actor || actor.Dead || actor.ActorType == ActorType.OpenFOW)
					continue;

				// Equality still passes: an offset of (6, 8) gives 36 + 64 = 100, which is not
				// greater than 100, so the actor is added.
				if ((actor.Transform.Position - _actor.Transform.Position).LengthSquared() > rangeSqr)
					continue;

				neighbours.Add(actor);
			}
		}
	}
}
