/*
 * Serializable title row with ID, title text, type and type count, icon, tips and sound path.
 */
using System;
using UnityEngine;

namespace BattleManager
{
    [Serializable]
    public class DataTitle
    {
        public int ID;
        public string Title;
        public int Type;
        public int TypeNum;
        public string Icon;
        public string Tips;
        public string soundPath;
    }
}
