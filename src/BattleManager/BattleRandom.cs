namespace BattleManager
{
    /// <summary>
    /// The battle's own random: one seed gives the same sequence on every machine.
    /// </summary>
    public class BattleRandom
    {
        private uint _state;

        public BattleRandom(int seed)
        {
            _state = (uint)seed;
        }

        /// <summary>
        /// An int from min up to max, max excluded; min when the range is empty.
        /// </summary>
        public int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            _state = _state * 1103515245u + 12345u;
            uint value = (_state >> 16) & 0x7fff;
            return min + (int)(value % (uint)(max - min));
        }
    }
}
