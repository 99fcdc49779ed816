/*
 * Serializable rune row with ID, texts, Category, PreID, and two pairs of arrays: needed resources
 * and added values.
 */
using System;
using UnityEngine;

namespace BattleManager
{
    [Serializable]
    public class DataRune
    {
        public int ID;
        public string Title;
        public string Icon;
        public string Desc;
        public int Category;
        public int PreID;
        public int[] NeedResID;
        public int[] NeedResNum;
        public int[] AddID;
        public float[] AddNum;
    }
}
