using System;
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 技能基类：施放条件、冷却、目标选择。args[0] is the trigger being fired (eTriggerType) and
    /// args[1] what it hands on: the other actor of the trigger, or a GeneralSkill's cast point.
    /// </summary>
    public abstract class SkillBase
    {
        protected Actor _owner;
        protected DataSkill _data;
        protected DataSkillCondition _triggerCondition;
        protected DataTarget _targetCfg;
        protected List<Actor> _skillTargetList = new List<Actor>();
        protected int _castCount;
        protected bool _isCoolDown;

        public int CheckProble;
        public float CurCDTime;

        /// <summary>
        /// Makes the skill class that the row names.
        /// </summary>
        public static SkillBase Create(Actor owner, DataSkill data)
        {
            Type type = Type.GetType(typeof(SkillBase).Namespace + "." + data.ClassName);
            SkillBase skill = (SkillBase)Activator.CreateInstance(type);
            skill.Init(owner, data);
            return skill;
        }

        public void Init(Actor owner, DataSkill data)
        {
            _owner = owner;
            _data = data;
            _triggerCondition = DataBaseConfig<SkillConditionConfig>.Instance.GetData(data.ConditionID);
            _targetCfg = DataBaseConfig<TargetConfig>.Instance.GetData(data.TargetID);
            CheckProble = _triggerCondition.CheckProble;
        }

        public int ID { get { return _data.ID; } }

        public DataSkill Data { get { return _data; } }

        public eTriggerType TriggerType { get { return (eTriggerType)_triggerCondition.TriggerType; } }

        public int CastCount { get { return _castCount; } }

        /// <summary>
        /// The unit a summoned caster acts for (the owner's god of war when it is a skill carrier),
        /// else the owner.
        /// </summary>
        protected Actor TrueOwner
        {
            get
            {
                if (_owner.ActorType == ActorType.GeneralSkillActor)
                {
                    Actor gow = _owner.Player.MyGroup == GroupDef.Left ? _owner.Battle.LeftGOW : _owner.Battle.RightGOW;
                    if (gow != null)
                    {
                        return gow;
                    }
                }
                return _owner;
            }
        }

        public void Update(float deltaTime)
        {
            if (_isCoolDown)
            {
                CurCDTime -= deltaTime;
                if (CurCDTime <= 0)
                {
                    _isCoolDown = false;
                }
            }
        }

        /// <summary>
        /// Cast count, cooldown, the owner's state and mana, the trigger, the chance, the nearby
        /// unit and the attribute checks, then targets; a pass starts the cooldown.
        /// </summary>
        public virtual bool CheckCondition(params object[] args)
        {
            if (_triggerCondition.MaxCastCount != -1 && _castCount >= _triggerCondition.MaxCastCount)
            {
                return false;
            }
            if (_isCoolDown || !checkCouldCast())
            {
                return false;
            }
            if (args.Length > 0 && args[0] is eTriggerType && (eTriggerType)args[0] != TriggerType)
            {
                return false;
            }
            if (CheckProble < 100 && _owner.Battle.random.Range(0, 100) >= CheckProble)
            {
                return false;
            }
            if (!checkNearby() || !checkAttributes())
            {
                return false;
            }
            GetTarget(args);
            if (_skillTargetList.Count < 1)
            {
                return false;
            }
            readyCast();
            return true;
        }

        /// <summary>
        /// Fills _skillTargetList as the target row says.
        /// </summary>
        public virtual void GetTarget(params object[] args)
        {
            _skillTargetList.Clear();
            eTargetType targetType = (eTargetType)_targetCfg.TargetType;
            switch (targetType)
            {
                case eTargetType.Self:
                    _skillTargetList.Add(_owner);
                    break;
                case eTargetType.AttackTarget:
                    AttackComponent attack = _owner.GetComponent<AttackComponent>(ComponentType.AttackComponent);
                    if (attack != null && attack.Target != null && !attack.Target.Dead)
                    {
                        _skillTargetList.Add(attack.Target);
                    }
                    break;
                case eTargetType.AttackSource:
                    FocusComponent focus = _owner.GetComponent<FocusComponent>(ComponentType.ForcusComponent);
                    if (focus != null && focus.AckSource != null && !focus.AckSource.Dead)
                    {
                        _skillTargetList.Add(focus.AckSource);
                    }
                    break;
                case eTargetType.TriggerActor:
                    Actor actor = args.Length > 1 ? args[1] as Actor : null;
                    if (actor != null)
                    {
                        _skillTargetList.Add(actor);
                    }
                    break;
                default:
                    ChooseTarget.ChooseDic[targetType](ref _skillTargetList, _owner, _targetCfg.TargetCount, _targetCfg.CheckRange);
                    break;
            }
        }

        public abstract void Excute(params object[] args);

        /// <summary>
        /// Starts the cooldown and spends the mana.
        /// </summary>
        protected void readyCast()
        {
            _isCoolDown = _triggerCondition.CD > 0;
            CurCDTime = _triggerCondition.CD;
            if (_triggerCondition.Mana > 0)
            {
                _owner.GetComponent<AttriComponent>(ComponentType.AttriComponent).Add(AttriType.curMp, -_triggerCondition.Mana);
            }
        }

        /// <summary>
        /// The owner lives (a death skill excepted), is not stunned and has the mana.
        /// </summary>
        protected virtual bool checkCouldCast()
        {
            if (_owner.Dead && TriggerType != eTriggerType.OnDead)
            {
                return false;
            }
            AttriComponent attri = _owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            return attri.Get(AttriType.stun) <= 0 && attri.Get(AttriType.curMp) >= _triggerCondition.Mana;
        }

        protected bool CheckInRange(Actor actor)
        {
            return (actor.Transform.Position - _owner.Transform.Position).Length() <= _triggerCondition.CheckRange;
        }

        /// <summary>
        /// CheckTargetType 1 wants a live enemy, 2 a live ally, within CheckRange.
        /// </summary>
        private bool checkNearby()
        {
            int checkTargetType = _triggerCondition.CheckTargetType;
            if (checkTargetType == 0)
            {
                return true;
            }
            GroupDef group = checkTargetType == 1 ? _owner.Player.EnemyGroup : _owner.Player.MyGroup;
            List<Actor> actors = _owner.GetBattleLineActors(group);
            for (int i = 0; i < actors.Count; i++)
            {
                if (actors[i] != _owner && !actors[i].Dead && CheckInRange(actors[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each CheckAttribute of the owner against CheckNumber: CheckCon 0 is &lt;, 1 &lt;=, 2 ==,
        /// 3 &gt;=, 4 &gt;.
        /// </summary>
        private bool checkAttributes()
        {
            int[] ids = _triggerCondition.CheckAttribute;
            if (ids == null)
            {
                return true;
            }
            AttriComponent attri = _owner.GetComponent<AttriComponent>(ComponentType.AttriComponent);
            for (int i = 0; i < ids.Length; i++)
            {
                float value = attri.Get((AttriType)ids[i]);
                float number = _triggerCondition.CheckNumber[i];
                bool pass;
                switch (_triggerCondition.CheckCon[i])
                {
                    case 0: pass = value < number; break;
                    case 1: pass = value <= number; break;
                    case 2: pass = value == number; break;
                    case 3: pass = value >= number; break;
                    default: pass = value > number; break;
                }
                if (!pass)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// 玩家的法术技能：由 GeneralSkillActor 携带，在 args[1] 的位置施放。
    /// </summary>
    public abstract class GeneralSkill : SkillBase
    {
        /// <summary>
        /// The live units around the cast point within CheckRange: allies when the row says
        /// RangeAlly, else enemies, nearest first, at most TargetCount when it is above 0. Without a
        /// point (a trigger of the carrier's own) there is none.
        /// </summary>
        public override void GetTarget(params object[] args)
        {
            _skillTargetList.Clear();
            if (args.Length < 2 || !(args[1] is Vector3))
            {
                return;
            }
            Vector3 point = (Vector3)args[1];
            GroupDef group = (eTargetType)_targetCfg.TargetType == eTargetType.RangeAlly ? _owner.Player.MyGroup : _owner.Player.EnemyGroup;
            List<Actor> actors = _owner.GetBattleLineActors(group);
            for (int i = 0; i < actors.Count; i++)
            {
                Actor actor = actors[i];
                if (!actor.Dead && actor.GetComponent<AttriComponent>(ComponentType.AttriComponent) != null
                    && (actor.Transform.Position - point).Length() <= _targetCfg.CheckRange)
                {
                    _skillTargetList.Add(actor);
                }
            }
            ChooseTarget.SortAndCut(_skillTargetList, point, _targetCfg.TargetCount);
        }
    }
}
