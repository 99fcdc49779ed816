/*
 * Moves an actor over the ground plane each frame at its moveSpeed attribute, either along its
 * waypoints to the enemy end of its row or straight to a chase point. Init must run before Update
 * so the attribute component and waypoints exist. The waypoints are rebuilt and the walk reset
 * whenever the actor changes battle line or owner. FollowWaypoints and MoveTo only set the goal
 * and start moving; Update does the stepping, turns the heading and raises the position event.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 移动：沿路点走向敌方一端，或追向一个位置，速度为 moveSpeed。
    /// </summary>
    public class MovementComponent : ActorComponent
    {
        private List<Vector3> _waypoints;
        private int _waypointIndex;
        private Vector3 _currentWaypoint;
        private bool _moving;
        private bool _chasing;
        private AttriComponent _attriComponent;

        public List<Vector3> Waypoints { get { return _waypoints; } }

        public Vector3 CurrentWaypoint { get { return _currentWaypoint; } }

        public bool Moving { get { return _moving; } }

        public override void Init()
        {
            base.Init();
            _attriComponent = _actor.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            _actor.ActorChangeBattleLineEvent += buildWaypoints;
            _actor.ActorChangeOwnerEvent += buildWaypoints;
            buildWaypoints();
        }

        /// <summary>
        /// Walks the waypoints toward the enemy's end of the line.
        /// </summary>
        public void FollowWaypoints()
        {
            _chasing = false;
            // Resumes at the stored index, so after a chase the actor heads back to the waypoint
            // it was walking to.
            _currentWaypoint = _waypoints[_waypointIndex];
            _moving = true;
        }

        public void MoveTo(Vector3 destination)
        {
            _chasing = true;
            _currentWaypoint = destination;
            _moving = true;
        }

        public void Stop()
        {
            _moving = false;
        }

        public override void Update(float deltaTime)
        {
            float speed = _attriComponent.Get(AttriType.moveSpeed);
            if (!_moving || speed <= 0)
            {
                return;
            }
            Vector3 position = _transform.Position;
            Vector3 offset = _currentWaypoint - position;
            // Height is ignored, so only ground distance counts for the step and the heading.
            offset.Y = 0;
            float distance = offset.Length();
            float step = speed * deltaTime;
            // Snaps to the goal when this frame's step reaches it. For example, speed 2 and
            // deltaTime 0.5 give a step of 1, so a goal 0.8 away is reached now.
            if (distance <= step)
            {
                position = new Vector3(_currentWaypoint.X, position.Y, _currentWaypoint.Z);
                // A chase ends at its point. A waypoint walk goes on to the next waypoint until
                // the last one.
                if (!_chasing && _waypointIndex < _waypoints.Count - 1)
                {
                    _waypointIndex++;
                    _currentWaypoint = _waypoints[_waypointIndex];
                }
                else
                {
                    _moving = false;
                }
            }
            else
            {
                // Moves the fraction step / distance of the way, exactly step units along the
                // offset.
                position = position + offset * (step / distance);
            }
            // Skips normalizing a zero offset when the actor already stands on the goal.
            if (distance > 0)
            {
                _transform.Heading = Vector3.Normalize(offset);
            }
            _transform.Position = position;
            _actor.OnActorChgPositionEvent(position);
        }

        /// <summary>
        /// One waypoint at the enemy's end of the line, in the actor's own row; the heading faces
        /// it.
        /// </summary>
        private void buildWaypoints()
        {
            bool toRight = _actor.Player.MyGroup == GroupDef.Left;
            // With Map cells of size 1 this is the centre of the last or first column, for example
            // 9.5 for 10 columns.
            float endX = toRight ? Battle.MapColumns - 0.5f : 0.5f;
            _waypoints = new List<Vector3>();
            // Takes Z from the current position so the actor keeps its row.
            _waypoints.Add(new Vector3(endX, 0, _transform.Position.Z));
            _waypointIndex = 0;
            _currentWaypoint = _waypoints[0];
            _transform.Heading = new Vector3(toRight ? 1 : -1, 0, 0);
        }
    }
}
