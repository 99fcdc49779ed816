/*
 * Serializable AI strategy record: an id, a difficulty and two integer arrays.
 */
using System;

namespace BattleManager
{
    [Serializable]
    public class DataAIstrategy : System.Object
    {
        public int ID;
        public int Difficulty;
        public int[] UnitN;
        public int[] Area;
    }

}
