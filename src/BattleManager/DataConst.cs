/*
 * Serializable row of key, value and description, all held as strings.
 */
using System;
using UnityEngine;

namespace BattleManager
{
    [Serializable]
    public class DataConst
    {
        public string key;
        public string value;
        public string desc;
    }
}
