/*
 * Melee attack sound row: Num and Type, then one string array for each material column, from Stone
 * through Wood01–03 to Metal01–08.
 */
using System;

namespace BattleManager
{
    /// <summary>
    /// 近战攻击的音效
    /// </summary>
    public class DataSoundAtkMelee
    {
        public int Num;
        public string Type;
        public string[] Stone;
        public string[] Wood01;
        public string[] Wood02;
        public string[] Wood03;
        public string[] Metal01;
        public string[] Metal02;
        public string[] Metal03;
        public string[] Metal04;
        public string[] Metal05;
        public string[] Metal06;
        public string[] Metal07;
        public string[] Metal08;
    }
}
