/*
 * Plain data row for an effect: id, asset path and name, bind point, sound list, loop, scale,
 * offset, layer, priority and spin flag.
 */
using UnityEngine;

namespace BattleManager
{
    public class DataEffect
    {
        public int id;
        public float active;
        public string des;
        public string path;
        public string name;
        public string bind;
        public string[] music;
        public int loop;
        public float scale;
        public float offset;
        //特效层
        public string layer;
        //特效优先级
        public int Priority;
        //是否随Model旋转
        public int IfSpin;
    }
}
