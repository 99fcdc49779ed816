/*
 * Row keyed by ID, with item and count arrays paired by index.
 */
using UnityEngine;

namespace BattleManager
{
    public class DataMagic
    {
        public int ID;
        //消耗的进军书
        public int[] consume_item;
        //对应进军书的消耗数量
        public int[] consume_count;
    }
}
