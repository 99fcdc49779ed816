/*
 * Casting only increments the cast count and writes a log line; no target, actor or stat is
 * changed.
 */
using System.Collections.Generic;
using UnityEngine;
namespace BattleManager
{

    public class HelpRefreshSkill : GeneralSkill
    { 
        public HelpRefreshSkill()
            : base()
        { }

        public override void Excute(params object[] args)
        {
            _castCount++;
            HelpRefresh(_owner, _skillTargetList, _data);
        }

        private void HelpRefresh(Actor owner, List<Actor> targets, DataSkill skillData)
        {
            DYLog.Log("请你帮帮我");
        }
    }
}
