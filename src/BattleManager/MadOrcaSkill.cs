/*
 * Raises an attribute of the first target as its HP falls, one step for each 10% of HP lost, and
 * adds only the change since the previous call.
 */
using System.Collections.Generic;

namespace BattleManager
{
    public class MadOrcaSkill : SkillBase
    {
        /// <summary>
        /// The step already applied, kept between calls so that only the difference is added.
        /// </summary>
        int _lastRate = 0;
        public MadOrcaSkill()
            : base()
        {

        }

        public override void Excute(params object[] args)
        {
            _castCount++;
            MadOrca(_skillTargetList, _data);
        }


        private void MadOrca(List<Actor> targets, DataSkill skillData)
        {
            if (targets.Count == 0)
            {
                return;
            }
            var attriComponent = targets[0].GetComponent<AttriComponent>(ComponentType.AttriComponent);
            // Example: a curHPRate of 65 gives (100-65)/10 = 3.5, truncated to 3; if _lastRate was
            // 1, the attribute gains 2 × ChangeAttriNum[0]. If HP recovers, the difference is
            // negative and the bonus shrinks.
            int rate = (int)((100 - attriComponent.Get(AttriType.curHPRate)) / 10);
            if (rate != _lastRate)
            {
                attriComponent.Add((AttriType)skillData.ChangeAttriId[0], (rate - _lastRate) * skillData.ChangeAttriNum[0]);
                _lastRate = rate;
            }
        }
    }
}      
