/*
 * Holds one unit row as loaded from configuration, looked up by the actor's DataID.
 */
using System;

namespace BattleManager
{
    /// <summary>
    /// 单位数据模型
    /// </summary>
    [Serializable]
    public class DataUnit
    {
        public int ID;
        public string Name;
        public float Hp;
        public float Mp;
        public float MinAtk;
        public float MaxAtk;
        //攻击类型
        public int AtkType;
        //每秒攻击次数
        public float AtkSpeed;
        public float AtkRange;
        public float FrontSwing;
        public float TotalSwing;
        public float MoveSpeed;
        public float DefNum;
        public float CriChance;
        /// <summary>
        /// DamageSource copies this as an attacker's crit multiplier.
        /// </summary>
        public float CriValue;
        public float DodgeChance;
        //存活时间
        public float AliveTime;
        public int UnitSpType;
        public int WeaponType;
        public int Spectre;
        public int SkeletonTimes;
        public float Radius;
        public int[] Skills;
        public int KillGold;
        public float CosY;
        //建筑价格
        public int Price;
        //建筑ID
        public int BuildingID;
    }
}
