/*
 * Runs BattleManager battles through TestHelper and checks combat rules. The rules covered are two
 * opposing creatures closing in and fighting to a single death, when a hit lands within a swing, a
 * swing cut short by a death, lifetime expiry, targets turning hidden, damage arithmetic, and stun
 * and wait states. Each test builds its own Battle and adds creatures by config row, side and x
 * (optionally z). Time advances either through TestHelper.Run or through single
 * battle.Update(TestHelper.Frame) calls. Attributes are read and set through TestHelper.Attri, and
 * the dummy helper gives a right-side target for the left-side units.
 */
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using MsgDef;
using Xunit;

public class CombatTests
{
    [Fact]
    public void OpposingCreaturesMeetAndFightUntilOneDies()
    {
        Battle battle = TestHelper.NewBattle();
        Actor left = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        Actor right = TestHelper.AddCreature(battle, TestHelper.Right(battle), 100111, 20);

        // At most 60 half-second runs (30 s), stopping as soon as either side dies.
        for (int i = 0; i < 60 && !left.Dead && !right.Dead; i++)
        {
            TestHelper.Run(battle, 0.5f);
        }

        // XOR: exactly one of the two is dead.
        Assert.True(left.Dead ^ right.Dead);
        Actor winner = left.Dead ? right : left;
        // The winner's player holds 10 gold and the loser's holds 0.
        Assert.Equal(10, winner.Player.MyGold);
        Assert.Equal(0, (left.Dead ? left : right).Player.MyGold);
        // Each moved toward the other from its start at 10 and 20 before they met.
        Assert.True(left.Transform.Position.X > 10 && right.Transform.Position.X < 20);
    }

    [Fact]
    public void HitLandsAtFrontSwingAndTheNextSwingWaitsForTheInterval()
    {
        Battle battle = TestHelper.NewBattle();
        Actor attacker = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        Actor target = dummy(battle, 11.2f);
        List<float> hits = new List<float>();
        float hp = TestHelper.Attri(target).Get(AttriType.curHp);

        // Over 75 frames, the time of every frame on which the target's hp dropped is recorded.
        for (int frame = 1; frame <= 75; frame++)
        {
            battle.Update(TestHelper.Frame);
            float now = TestHelper.Attri(target).Get(AttriType.curHp);
            if (now < hp)
            {
                hits.Add(frame * TestHelper.Frame);
                hp = now;
            }
        }

        Assert.Equal(2, hits.Count);
        // The first hit lands 0.3 to 0.37 s in (front swing), and the second about one second
        // after the first.
        Assert.InRange(hits[0], 0.3f, 0.37f);
        Assert.InRange(hits[1] - hits[0], 0.97f, 1.05f);
    }

    [Fact]
    public void TargetDyingDuringTheSwingEndsTheAttack()
    {
        Battle battle = TestHelper.NewBattle();
        Actor attacker = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        Actor target = dummy(battle, 11.2f);
        AttackComponent attack = attacker.GetComponent<AttackComponent>(ComponentType.AttackComponent);
        // 0.1 s in, the attacker is already swinging at the dummy 1.2 away.
        TestHelper.Run(battle, 0.1f);
        Assert.Equal(ActorState.AttackSwing, attacker.CurrentState);

        // The target dies mid-swing; the dead event is given a null source here.
        target.OnActorDeadEvent(null);
        TestHelper.Run(battle, TestHelper.Frame);

        // One frame later the attacker is idle, with no target and no cooldown. The target's hp is
        // still 300, so the swing's hit never landed.
        Assert.Equal(ActorState.Idle, attacker.CurrentState);
        Assert.Null(attack.Target);
        Assert.False(attack.IsCD);
        Assert.Equal(300, TestHelper.Attri(target).Get(AttriType.curHp));
    }

    [Fact]
    public void LifetimeRunningOutKillsOrBuriesASpectre()
    {
        Battle battle = TestHelper.NewBattle();
        Actor mortal = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        // The spectre is a second creature of the same row at z 8.
        Actor spectre = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10, 8);
        // Both get 0.05 s to live; only the second is flagged as a spectre.
        TestHelper.Attri(mortal).Set(AttriType.aliveTime, 0.05f);
        TestHelper.Attri(spectre).Set(AttriType.aliveTime, 0.05f);
        TestHelper.Attri(spectre).Set(AttriType.spectre, 1);

        // At 0.04 s the mortal is alive; the next frame takes it past its lifetime.
        TestHelper.Run(battle, 0.04f);
        Assert.False(mortal.Dead);
        TestHelper.Run(battle, TestHelper.Frame);

        // Only the events of the final frame are checked. The mortal gets a dead event and no
        // burial, while the spectre is buried.
        List<SyncEvent> events = TestHelper.LastFrameEvents(battle);
        Assert.True(mortal.Dead && spectre.Dead);
        Assert.Contains(events, e => e.eventType == eBattleEvent.EVT_ACTOR_DEAD && e.id == mortal.ActorID);
        Assert.DoesNotContain(events, e => e.eventType == eBattleEvent.EVT_ACTOR_BURY && e.id == mortal.ActorID);
        Assert.Contains(events, e => e.eventType == eBattleEvent.EVT_ACTOR_BURY && e.id == spectre.ActorID);
    }

    [Fact]
    public void AttackersOfATargetTurningHiddenAreToldAndDropIt()
    {
        Battle battle = TestHelper.NewBattle();
        Actor attacker = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 10);
        // The enemy at 14 is close enough to be targeted within 0.1 s.
        Actor target = TestHelper.AddCreature(battle, TestHelper.Right(battle), 100111, 14);
        AttackComponent attack = attacker.GetComponent<AttackComponent>(ComponentType.AttackComponent);
        TestHelper.Run(battle, 0.1f);
        Assert.Equal(target, attack.Target);
        // Targeting also registers the attacker in the target's focus sources.
        Assert.Contains(attacker, target.GetComponent<FocusComponent>(ComponentType.ForcusComponent).SourcesList);

        // Setting hide clears the attacker's target at once, before any further update.
        TestHelper.Attri(target).Set(AttriType.hide, 1);
        Assert.Null(attack.Target);
        // The target is not picked up again within the next half second.
        TestHelper.Run(battle, 0.5f);
        Assert.Null(attack.Target);
    }

    [Fact]
    public void DamageRulesDefenceCritShieldInvincibleSpellImmunityAndTroops()
    {
        Battle battle = TestHelper.NewBattle();
        // The attacker is a dummy far off at x 30, so only the damage sources built here change
        // the victim's hp.
        Actor attacker = dummy(battle, 30);
        Actor victim = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 5);
        AttriComponent attri = TestHelper.Attri(victim);
        attri.Set(AttriType.defNum, 100);
        attri.Set(AttriType.maxHp, 1000);
        attri.Set(AttriType.curHp, 1000);

        // Normal hit with base attack 100 and no crit: against defNum 100 it takes 50 hp, 1000 to
        // 950.
        DamageSource normal = new DamageSource(attacker, 1, eDamageType.Normal);
        normal.A1_baseAtkValue = 100;
        normal.CritRate = 0;
        victim.OnActorUnderAttackEvent(normal);
        Assert.Equal(950, attri.Get(AttriType.curHp));
        // The hit also records the attacker as the victim's AckSource.
        Assert.Equal(attacker, victim.GetComponent<FocusComponent>(ComponentType.ForcusComponent).AckSource);

        // 50 pure skill damage with a certain crit of 2 takes 100, 950 to 850.
        DamageSource crit = new DamageSource(attacker, 0, 50, (int)eAttackType.Pure, eDamageType.Skill);
        crit.CritRate = 100;
        crit.CritValue = 2;
        attri.TakenDamage(crit);
        Assert.Equal(850, attri.Get(AttriType.curHp));

        // A 30-point mana shield soaks up 30 of the 50 pure damage and is used up; hp loses the
        // other 20, 850 to 830.
        attri.Add(AttriType.gnomeManaShield, 30);
        attri.TakenDamage(new DamageSource(null, 0, 50, (int)eAttackType.Pure, eDamageType.Skill));
        Assert.Equal(830, attri.Get(AttriType.curHp));
        Assert.Equal(0, attri.Get(AttriType.gnomeManaShield));

        // Spell immunity cancels magic damage. curHPRate then reads 83, that is 830 of 1000 as a
        // percentage.
        attri.Set(AttriType.spellImmunity, 1);
        attri.TakenDamage(new DamageSource(null, 0, 50, (int)eAttackType.Magic, eDamageType.Skill));
        Assert.Equal(830, attri.Get(AttriType.curHp));
        Assert.Equal(83, attri.Get(AttriType.curHPRate), 1);

        // Invincible stops a 5000 hit. underAtkCount reads 4 after the five damage sources so far.
        attri.Set(AttriType.invincible, 1);
        attri.TakenDamage(new DamageSource(null, 0, 5000, (int)eAttackType.Pure, eDamageType.Skill));
        Assert.False(victim.Dead);
        Assert.Equal(4, attri.Get(AttriType.underAtkCount));

        // Troops damage kills without touching curHp, which stays at 830, and pays the attacker no
        // gold.
        attri.Set(AttriType.invincible, 0);
        attri.TakenDamage(new DamageSource(attacker, 1, eDamageType.Troops));
        Assert.True(victim.Dead);
        Assert.Equal(830, attri.Get(AttriType.curHp));
        Assert.Equal(0, attacker.Player.MyGold);
    }

    [Fact]
    public void StunAndWaitHoldACreatureInPlace()
    {
        Battle battle = TestHelper.NewBattle();
        Actor walker = TestHelper.AddCreature(battle, TestHelper.Left(battle), 100111, 5);
        // A 0.5 s stun on a creature at x 5.
        TestHelper.Attri(walker).Set(AttriType.stun, 0.5f);

        // At 0.4 s it is still stunned: it has not moved and is Idle.
        TestHelper.Run(battle, 0.4f);
        Assert.Equal(5, walker.Transform.Position.X);
        Assert.Equal(ActorState.Idle, walker.CurrentState);
        // By 0.7 s the stun is over and it has walked right.
        TestHelper.Run(battle, 0.3f);
        Assert.True(walker.Transform.Position.X > 5);

        float x = walker.Transform.Position.X;
        // WaitingForCollision(0.5) puts the AI FSM into WaitingState at once. Position holds (to 2
        // decimals) through 0.4 s, and the creature is moving again by 0.7 s.
        walker.GetComponent<AIComponent>(ComponentType.AIComponent).WaitingForCollision(0.5f);
        Assert.IsType<WaitingState>(walker.GetComponent<AIComponent>(ComponentType.AIComponent).FSM.ActiveState);
        TestHelper.Run(battle, 0.4f);
        Assert.Equal(x, walker.Transform.Position.X, 2);
        TestHelper.Run(battle, 0.3f);
        Assert.Equal(ActorState.Move, walker.CurrentState);
    }

    /// <summary>
    /// A right-side footman that neither moves, fights back nor dodges.
    /// </summary>
    private static Actor dummy(Battle battle, float x)
    {
        Actor actor = TestHelper.AddCreature(battle, TestHelper.Right(battle), 100111, x);
        // A 1000 s stun outlasts every run in this class, and dodge 0 lets every hit land.
        TestHelper.Attri(actor).Set(AttriType.stun, 1000);
        TestHelper.Attri(actor).Set(AttriType.dodgeChance, 0);
        return actor;
    }
}
