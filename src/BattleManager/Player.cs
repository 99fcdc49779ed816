/*
 * Holds one player's side, battle line, teleport area, gold and counters. The fields are public
 * and are changed directly or through the two adders.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 玩家：所在阵营、战线、金币与建筑计数
    /// </summary>
    public class Player
    {
        public int ID;
        public GroupDef MyGroup;
        public int MyGold;
        public int PlayerBattleLine;
        public IArea TeleportArea;
        public Actor GeneralSkillActor;
        /// <summary>
        /// Buildings that have produced, counted per building id.
        /// </summary>
        public Dictionary<int, int> StructureNum = new Dictionary<int, int>();
        /// <summary>
        /// Units taken into this player's troops.
        /// </summary>
        public int TroopsNum;

        public Player(int id, GroupDef group, int battleLine, IArea teleportArea)
        {
            ID = id;
            MyGroup = group;
            PlayerBattleLine = battleLine;
            TeleportArea = teleportArea;
        }

        public GroupDef EnemyGroup
        {
            // Left maps to Right; any other value maps to Left.
            get { return MyGroup == GroupDef.Left ? GroupDef.Right : GroupDef.Left; }
        }

        /// <summary>
        /// The reason is not read here. A negative amount spends gold, and nothing here keeps
        /// MyGold at or above zero.
        /// </summary>
        public void ChangeMyGold(int gold, eGoldChange reason)
        {
            MyGold += gold;
        }

        /// <summary>
        /// The count is added as given, negative values included.
        /// </summary>
        public void AddTroopskill(int count)
        {
            TroopsNum += count;
        }
    }
}
