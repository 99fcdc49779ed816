using UnityEngine;

namespace BattleManager
{
    /// <summary>
    /// 神只数据模型
    /// </summary>
    public class DataWarBoss
    {
        //神只ID
        public int ID;
        //名称
        public string Name;
        //幻神类型
        public int GodType;
        //是否解锁
        public bool GodIsLock;
        //幻神等级
        public int GodLevel;
        //展示位置
        public float[] ShowPosition;
        //展示旋转
        public float[] ShowRotation;
        //展示比例
        public float[] ShowScale;
        //阴影位置
        public float[] ShadowPosition;
        //阴影旋转
        public float[] ShadowRotation;
        //阴影比例
        public float[] ShadowScale;
        //战斗Icon
        public string GodBattleIcon;
        //死亡部件Icon
        public string GodDeathIcon;
        //按钮Icon
        public string GodBtnIcon;
        //解锁方式
        public int[] UnlockedType;
        //解锁消耗
        public int[] UnlockedCost;

        //升级消耗________

        /// <summary>
        /// 升级类型
        /// </summary>
        public int[] consume_item;
        /// <summary>
        ///  对应进军书的消耗数量
        /// </summary>
        public int[] consume_count;
        //升级消耗________

        /// <summary>
        /// 神只生命增加
        /// </summary>
        public int[] LevelHpUp;
        /// <summary>
        /// 巨神兵伤害增加
        /// </summary>
        public int LevelDmgUp;
        /// <summary>
        /// 技能解锁等级
        /// </summary>
        public int[] LockSkillLevel;
        /// <summary>
        /// 杀死幻神获得金币
        /// </summary>
        public float[] GetGold;
        /// <summary>
        /// 杀死幻神获得经验
        /// </summary>
        public float[] GetExp;
    }
}
