using System;

namespace BattleManager
{
    /// <summary>
    /// Projectile row; type is a ProjectileType number.
    /// </summary>
    [Serializable]
    public class DataProjectile
    {
        public int id;
        public string name;
        public int type;
        public float speed;
        public int AHarmCount;
        public float AHarmRange;
    }
}
