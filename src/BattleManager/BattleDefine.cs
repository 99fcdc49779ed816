namespace BattleManager
{
    /// <summary>
    /// Creature comes first: buildCreature fills its DataComponent before it sets ActorType.
    /// </summary>
    public enum ActorType
    {
        Creature,
        GodOfWar,
        Structure,
        Projectile,
        GeneralSkillActor,
        totem,
        OpenFOW,
    }

    public enum ComponentType
    {
        TransformComponent,
        SyncEventComponent,
        DataComponent,
        AttriComponent,
        MovementComponent,
        AIComponent,
        AttackComponent,
        NeighbourComponent,
        SkillComponent,
        BuffComponent,
        ForcusComponent,
        AliveComponent,
        CreatorComponent,
        ProjectComponet,
    }

    /// <summary>
    /// Config tables name attributes by these numbers, so new ones go at the end.
    /// </summary>
    public enum AttriType
    {
        aliveTime,
        atkRate,
        atkSpeed,
        attackedNum,
        criChance,
        curHPRate,
        curHp,
        curMp,
        defNum,
        dodgeChance,
        gnomeManaShield,
        hide,
        id,
        invincible,
        maxAtk,
        maxHp,
        maxMp,
        minAtk,
        moveSpeed,
        noramlAtkCount,
        originalPlayer,
        skeletonTimes,
        spectre,
        spellImmunity,
        stun,
        underAtkCount,
        unitSpType,
        weaponType,
    }

    public enum ActorState
    {
        Idle,
        Move,
        AttackSwing,
        Attack,
        Attack3Swing,
        SkillSwing,
        Skill,
        Dead,
    }

    public enum MovingState
    {
        Stop,
        Moving,
    }

    public enum CreateActorType
    {
        Normal,
        Assit,
        Reinforce,
    }

    public enum GroupDef
    {
        Left,
        Right,
    }

    public enum eDamageType
    {
        Normal,
        Skill,
        Troops,
    }

    /// <summary>
    /// Normal damage is reduced by defence, Magic does not reach spell-immune units, Pure is taken
    /// as it is.
    /// </summary>
    public enum eAttackType
    {
        Normal = 0,
        Magic = 7,
        Pure = 8,
    }

    public enum eTargetType
    {
        Self,
        AttackTarget,
        RangeEnemy,
        RangeAlly,
        AttackSource,
        TriggerActor,
    }

    /// <summary>
    /// When a skill's condition is checked (DataSkillCondition.TriggerType).
    /// </summary>
    public enum eTriggerType
    {
        Timed,
        OnAttack,
        OnUnderAttack,
        OnDead,
        OnKill,
        OnBorn,
    }

    public enum ProjectileType
    {
        Targeted,
        PierceArrow,
        HolyLight,
        BounceArrow,
        ArrowAddtion,
        BounceCure,
        RangeHarm,
        SoulLink,
    }

    public enum FSMMessageType
    {
        CastSkill,
        Wait,
    }

    public enum eGoldChange
    {
        Kill,
        Rob,
        BeRobed,
        CogsDoubleReward,
        CogsOverload,
        Panda,
    }
}
