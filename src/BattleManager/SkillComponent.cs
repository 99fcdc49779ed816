using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 技能组件：持有角色的全部技能，在各自的触发时机检查条件并施放。
    /// </summary>
    public class SkillComponent : ActorComponent
    {
        private Dictionary<int, SkillBase> _unitAllSkills = new Dictionary<int, SkillBase>();
        private List<SkillBase> _skillList = new List<SkillBase>();
        private SkillBase _pendingSkill;
        private object[] _pendingArgs;

        public Dictionary<int, SkillBase> UnitAllSkills { get { return _unitAllSkills; } }

        /// <summary>
        /// Swing times of the skill waiting to be cast, from its row.
        /// </summary>
        public float FrontSwing { get { return _pendingSkill != null ? _pendingSkill.Data.FrontSwing : 0; } }

        public float TotalSwing { get { return _pendingSkill != null ? _pendingSkill.Data.TotalSwing : 0; } }

        public override void Init()
        {
            base.Init();
            DataUnit unit = DataBaseConfig<UnitConfig>.Instance.GetData(_actor.DataID);
            if (unit != null && unit.Skills != null)
            {
                AddSkills(unit.Skills);
            }
            _actor.ActorBeforeSwingEvent += () => trigger(eTriggerType.OnAttack, null);
            _actor.ActorUnderAttackEvent += source => trigger(eTriggerType.OnUnderAttack, source.Atker);
            _actor.ActorDeadEvent += killer => trigger(eTriggerType.OnDead, killer);
            _actor.ActorKillEvent += victim => trigger(eTriggerType.OnKill, victim);
        }

        public override void Start()
        {
            trigger(eTriggerType.OnBorn, null);
        }

        /// <summary>
        /// Makes each skill from its row; 0 and ids the actor has already are skipped.
        /// </summary>
        public void AddSkills(int[] ids)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] == 0 || _unitAllSkills.ContainsKey(ids[i]))
                {
                    continue;
                }
                DataSkill data = DataBaseConfig<SkillConfig>.Instance.GetData(ids[i]);
                if (data == null)
                {
                    continue;
                }
                SkillBase skill = SkillBase.Create(_actor, data);
                _unitAllSkills[ids[i]] = skill;
                _skillList.Add(skill);
            }
        }

        public override void Update(float deltaTime)
        {
            for (int i = 0; i < _skillList.Count; i++)
            {
                _skillList[i].Update(deltaTime);
            }
            trigger(eTriggerType.Timed, null);
        }

        /// <summary>
        /// Casts the skill waiting for its swing.
        /// </summary>
        public void CastSkill()
        {
            SkillBase skill = _pendingSkill;
            object[] args = _pendingArgs;
            _pendingSkill = null;
            _pendingArgs = null;
            if (skill != null)
            {
                skill.Excute(args);
            }
        }

        /// <summary>
        /// Each skill of this trigger whose condition holds is cast: a skill with a swing
        /// (SwingAni or BulletType 3) waits as the pending skill for the attack state's
        /// CastSkillMessage handling, the others, and those no state takes, are cast at once.
        /// </summary>
        private void trigger(eTriggerType triggerType, Actor other)
        {
            for (int i = 0; i < _skillList.Count; i++)
            {
                SkillBase skill = _skillList[i];
                object[] args = new object[] { triggerType, other };
                if (skill.TriggerType != triggerType || !skill.CheckCondition(args))
                {
                    continue;
                }
                AIComponent ai = _actor.GetComponent<AIComponent>(ComponentType.AIComponent);
                if ((skill.Data.SwingAni != 0 || skill.Data.BulletType == 3) && ai != null && !_actor.Dead)
                {
                    _pendingSkill = skill;
                    _pendingArgs = args;
                    if (ai.FSM.HandlerMessage(new CastSkillMessage(skill.ID)))
                    {
                        continue;
                    }
                    _pendingSkill = null;
                    _pendingArgs = null;
                }
                skill.Excute(args);
            }
        }
    }
}
