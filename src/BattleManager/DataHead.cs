using System;
using UnityEngine;

namespace BattleManager
{
    /// <summary>
    /// 头像数据模型
    /// </summary>
    public class DataHead
    {
        //职业ID
        public int ID;
        //职业标题
        public string Title;
        //Icon图片名称
        public string Icon;
        //背景图片
        public string Background;
        //职业描述
        public string Desc;
        //职业类型
        public int Type;
    }
}
