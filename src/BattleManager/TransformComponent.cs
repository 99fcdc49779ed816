/*
 * Holds an actor's position, heading and radius as plain fields. The setters do no checks and
 * raise no event themselves.
 */
namespace BattleManager
{
    /// <summary>
    /// 角色的位置、朝向与半径
    /// </summary>
    public class TransformComponent : ActorComponent
    {
        private Vector3 _position;
        /// <summary>
        /// A new actor faces +X, and its radius starts at 0.
        /// </summary>
        private Vector3 _heading = new Vector3(1, 0, 0);
        private float _radius;

        public Vector3 Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public Vector3 Heading
        {
            get { return _heading; }
            set { _heading = value; }
        }

        public float Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
    }
}
