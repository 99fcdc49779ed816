/*
 * Most tests call Face to put a caster of one data row at x 20 and an enemy gap further on in a
 * seed-1 battle. RunUntilCast then steps frames until the skill's CastCount reaches the wanted
 * number, so the last frame is the cast's and FrameEvents reads what it produced. Results come
 * from attributes, hp, buffs, player gold and sync events. A few tests build the battle by hand to
 * place structures, or a creature with no enemy creature nearby.
 */
using System;
using System.Collections.Generic;
using BattleManager;
using MsgDef;
using Xunit;
using Vector3 = BattleManager.Vector3;

/// <summary>
/// The unit skills from AbsorbBuff to PandaFor, each carried by a unit row and cast in a battle.
/// </summary>
public class UnitSkillTestsAbsorbBuffToPandaFor
{
    private static float get(Actor actor, AttriType type)
    {
        return TestHelper.Attri(actor).Get(type);
    }

    [Fact]
    public void AbsorbBuffStripsDispellableBuffsAndHitsAnEnemyMageFor90()
    {
        Actor necromancer = TestHelper.Face(106010, 106002, out Actor mage);
        TestHelper.Buffs(mage).AddBuff(null, 3001);
        TestHelper.Buffs(mage).AddBuff(null, 3002);

        TestHelper.RunUntilCast(necromancer, 206001);

        // With both added buffs gone the mage reads atkSpeed 1 and defNum 20, and the hit leaves
        // 1000 - 90 = 910 hp.
        Assert.Equal(1, get(mage, AttriType.atkSpeed));
        Assert.Equal(20, get(mage, AttriType.defNum));
        Assert.Equal(910, TestHelper.Hp(mage));
    }

    [Fact]
    public void AbsorbSpiritBuffsTheCasterAndPutsTwoBuffsOnItsTarget()
    {
        Actor lich = TestHelper.Face(106011, 106001, out Actor dummy);

        TestHelper.RunUntilCast(lich, 206003);

        // The caster's maxAtk ends at 30, and the target loses 10 from both maxAtk and defNum.
        Assert.Equal(30, get(lich, AttriType.maxAtk));
        Assert.Equal(-10, get(dummy, AttriType.maxAtk));
        Assert.Equal(-10, get(dummy, AttriType.defNum));
    }

    [Fact]
    public void AddAtcSpeedQuickensTheCasterOnly()
    {
        Actor master = TestHelper.Face(106015, 106001, out Actor dummy);

        TestHelper.RunUntilCast(master, 201001);

        AttackComponent attack = master.GetComponent<AttackComponent>(ComponentType.AttackComponent);
        // An atkSpeed of 1.5 gives an interval of 1 / 1.5, about 0.6667 s, compared to four
        // decimal places.
        Assert.Equal(1 / 1.5f, attack.GetAtkInterval(), 4);
        // The dummy carries no buff 3001, so the quickening lands on the caster only.
        Assert.Null(TestHelper.Buffs(dummy).GetBuff(3001));
    }

    [Fact]
    public void AddMaxHpGivesTenPercentPerBuilding1733UpToFive()
    {
        Battle battle = TestHelper.NewBattle(1);
        Player left = TestHelper.Left(battle);
        for (int z = 1; z <= 7; z++)
        {
            battle.AddActor(ActorType.Structure, new Vector3(6, 0, z), left, 106013, 0, CreateActorType.Normal);
        }

        // Runs one round interval plus a frame, so the round's work and the skill have both run.
        TestHelper.Run(battle, Battle.RoundInterval + TestHelper.Frame);

        List<Actor> guards = TestHelper.Units(battle, 106013);
        // StructureNum under key 1733 counts all seven. In creation order, the n-th guard gets n *
        // 100 over 1000 maxHp up to the fifth, and the rest stay at 1500.
        Assert.Equal(7, left.StructureNum[1733]);
        Assert.Equal(new[] { 1100f, 1200f, 1300f, 1400f, 1500f, 1500f, 1500f }, guards.ConvertAll(g => get(g, AttriType.maxHp)));
        // Each guard's hp equals its raised maxHp, so the gain fills hp as well.
        Assert.All(guards, g => Assert.Equal(get(g, AttriType.maxHp), TestHelper.Hp(g)));
    }

    [Fact]
    public void BlackBombHitsEachEnemyInRangeForItsPureDamage()
    {
        Actor bomber = TestHelper.Face(106014, 106001, out Actor near);
        Battle battle = bomber.Battle;
        Actor second = TestHelper.AddCreature(battle, TestHelper.Right(battle), 106001, 23);
        Actor far = TestHelper.AddCreature(battle, TestHelper.Right(battle), 106001, 27);

        TestHelper.RunUntilCast(bomber, 206005);

        // The enemies at x 21 and 23 each lose 50, while the one at x 27 keeps 1000.
        Assert.Equal(new[] { 950f, 950f, 1000f }, new[] { TestHelper.Hp(near), TestHelper.Hp(second), TestHelper.Hp(far) });
    }

    [Fact]
    public void BladeMasterSpawnsACopyWithTheRowsAttributesAndSkill()
    {
        Actor master = TestHelper.Face(106015, 106001, out _);

        TestHelper.RunUntilCast(master, 206006);

        // Exactly one live creature of row 106004 exists, and it is on the caster's side.
        Actor copy = Assert.Single(TestHelper.Units(master.Battle, 106004));
        Assert.Same(master.Player, copy.Player);
        Assert.Equal(new[] { 150f, 150f, 15f, 15f }, new[] { get(copy, AttriType.maxHp), TestHelper.Hp(copy), get(copy, AttriType.minAtk), get(copy, AttriType.maxAtk) });
        Assert.NotNull(TestHelper.Skill(copy, 201001));
        // Two editor sync events in the cast frame name the copy: an attribute refresh and a
        // summon transfer.
        Assert.Contains(TestHelper.FrameEvents(master.Battle, (int)SyncType.editor_AttriRefresh), e => e.id == copy.ActorID);
        Assert.Contains(TestHelper.FrameEvents(master.Battle, (int)SyncType.editor_SummonTransEvent), e => e.id == copy.ActorID);
    }

    [Fact]
    public void CtrlSummonTakesTheTargetOverToTheCastersSide()
    {
        Actor enslaver = TestHelper.Face(106016, 100111, out Actor footman);

        TestHelper.RunUntilCast(enslaver, 206007);

        Assert.Same(enslaver.Player, footman.Player);
        // The footman is moved onto the left battle line and removed from the right one.
        Assert.Contains(footman, footman.GetBattleLineActors(GroupDef.Left));
        Assert.DoesNotContain(footman, footman.GetBattleLineActors(GroupDef.Right));
        Assert.Contains(TestHelper.FrameEvents(enslaver.Battle, eBattleEvent.EVT_CREATEEFFECT), e => e.id == footman.ActorID && e.iArg1 == 406007);
    }

    [Fact]
    public void DarkArrowSummonsAtItsTargetAndShowsTheAuraOnTheCaster()
    {
        // A gap of 4 puts the dummy at x 24.
        Actor ranger = TestHelper.Face(106017, 106001, out Actor dummy, 4);

        TestHelper.RunUntilCast(ranger, 206008);

        Actor imp = Assert.Single(TestHelper.Units(ranger.Battle, 106003));
        Assert.Same(ranger.Player, imp.Player);
        // The imp appears exactly at the dummy's position, while effect 406008 is shown on the
        // caster.
        Assert.Equal(dummy.Transform.Position, imp.Transform.Position);
        Assert.Contains(TestHelper.FrameEvents(ranger.Battle, eBattleEvent.EVT_CREATEEFFECT), e => e.id == ranger.ActorID && e.iArg1 == 406008);
    }

    [Fact]
    public void DeadBackHitsItsKillerForHalfItsHpCappedAt600()
    {
        Battle battle = TestHelper.NewBattle(1);
        // At x 36.5 with no creature against it, the soul dies to the right god of war. The test
        // expects that god of war at 4400 hp after the single cast.
        Actor soul = TestHelper.AddCreature(battle, TestHelper.Left(battle), 106018, 36.5f);

        Assert.True(TestHelper.RunUntil(battle, () => soul.Dead));

        Assert.Equal(1, TestHelper.Skill(soul, 206009).CastCount);
        Assert.Equal(4400, TestHelper.Hp(battle.RightGOW));
    }

    [Fact]
    public void FightAwakenRaisesTheRuneSkillsChanceBy20UpTo40()
    {
        Actor warrior = TestHelper.Face(106019, 106001, out _);
        SkillBase rune = TestHelper.Skill(warrior, 218241);
        // The rune skill's chance starts at 10, becomes 30 after one cast and 40 after the second
        // rather than 50.
        Assert.Equal(10, rune.CheckProble);

        TestHelper.RunUntilCast(warrior, 206010);
        Assert.Equal(30, rune.CheckProble);
        TestHelper.RunUntilCast(warrior, 206010, 2);
        Assert.Equal(40, rune.CheckProble);
    }

    [Fact]
    public void FrostGhostMovesAttackSpeedFromItsTargetToTheCaster()
    {
        Actor lich = TestHelper.Face(106011, 106001, out Actor dummy);

        TestHelper.RunUntilCast(lich, 206011);

        // Attack speed moves by 0.3 from target to caster, checked to four decimal places.
        Assert.Equal(1.3f, get(lich, AttriType.atkSpeed), 4);
        Assert.Equal(0.7f, get(dummy, AttriType.atkSpeed), 4);
    }

    [Fact]
    public void GnomeManaShieldTakesTheFirstHitInsteadOfHp()
    {
        Actor gnome = TestHelper.Face(106021, 100111, out _);
        // The shield starts at 100. After the first hit hp is still 300, and the shield lies
        // strictly between 0 and 100.
        Assert.Equal(100, get(gnome, AttriType.gnomeManaShield));

        Assert.True(TestHelper.RunUntil(gnome.Battle, () => get(gnome, AttriType.underAtkCount) > 0));

        Assert.Equal(300, TestHelper.Hp(gnome));
        Assert.InRange(get(gnome, AttriType.gnomeManaShield), 1, 99);
    }

    [Fact]
    public void HatchSpawnsBehindTheCaster4Point1SecondsLater()
    {
        Actor queen = TestHelper.Face(106022, 106001, out _);
        Battle battle = queen.Battle;
        TestHelper.RunUntilCast(queen, 206013);
        // Read in the cast frame: the effect must sit exactly 0.9 behind the queen's x.
        float behind = queen.Transform.Position.X - 0.9f;
        float cast = battle.TimerSystem.TimeSinceStart;
        Assert.Contains(TestHelper.FrameEvents(battle, eBattleEvent.EVT_CREATEEFFECT), e => e.iArg1 == 406013 && e.pos.vX == behind);

        Assert.True(TestHelper.RunUntil(battle, () => TestHelper.Units(battle, 106003).Count > 0));

        // The imp appears 4.1 s after the cast, to one decimal place. One or two appear in that
        // frame, every one at the same x as the effect.
        Assert.Equal(4.1f, battle.TimerSystem.TimeSinceStart - cast, 1);
        List<SyncEvent> born = TestHelper.FrameEvents(battle, eBattleEvent.EVT_ACTOR_APPEAR).FindAll(e => e.iArg1 == 106003);
        Assert.InRange(born.Count, 1, 2);
        Assert.All(born, e => Assert.Equal(behind, e.pos.vX));
    }

    [Fact]
    public void HellFlamesBurnsForAHarmValuePlusHitsTakenUpTo20()
    {
        Actor flames = TestHelper.Face(106023, 100111, out Actor footman);

        TestHelper.RunUntilCast(flames, 206014, 3);

        // Three burns leave 241 of 300 hp: 19, then 20 twice, held at 20.
        Assert.Equal(300 - 19 - 20 - 20, TestHelper.Hp(footman));
        Assert.NotNull(TestHelper.Buffs(footman).GetBuff(36006));
    }

    [Fact]
    public void KillRewardPaysTheVictimsKillGoldAgain()
    {
        Actor chariot = TestHelper.Face(106024, 100111, out Actor footman);

        Assert.True(TestHelper.RunUntil(chariot.Battle, () => footman.Dead));

        // The player gains 20 in total. The single editor_HpleakUpdate event carries the chariot's
        // ID, 1 and 10; the ints widen to float for the comparison.
        Assert.Equal(20, chariot.Player.MyGold);
        SyncEvent reward = Assert.Single(TestHelper.FrameEvents(chariot.Battle, (int)SyncType.editor_HpleakUpdate));
        Assert.Equal(new float[] { chariot.ActorID, 1, 10 }, new[] { reward.id, reward.iArg1, reward.fArg2 });
    }

    [Fact]
    public void KillSkillRemovesItsTargetWithoutAKill()
    {
        Actor tauren = TestHelper.Face(106025, 100111, out Actor footman);

        TestHelper.RunUntilCast(tauren, 206016);

        // The footman is dead and buried, yet the player gains no gold.
        Assert.True(footman.Dead);
        Assert.Contains(TestHelper.FrameEvents(tauren.Battle, eBattleEvent.EVT_ACTOR_BURY), e => e.id == footman.ActorID);
        Assert.Equal(0, tauren.Player.MyGold);
    }

    [Fact]
    public void MadOrcaKeepsTenAtkRatePerTenthOfHpLost()
    {
        Actor orc = TestHelper.Face(106026, 100111, out _);
        // Lost hp in percent, rounded down to tens: curHPRate 73 leaves 27 lost, so band gives 20.
        Func<float> band = () => 10 * (int)((100 - get(orc, AttriType.curHPRate)) / 10);

        // After four casts at least 20 percent is lost, and atkRate matches the band.
        TestHelper.RunUntilCast(orc, 206017, 4);
        Assert.True(band() >= 20);
        Assert.Equal(band(), get(orc, AttriType.atkRate));

        // After healing 200, the fifth cast must set atkRate to the new, lower band, so the bonus
        // is recomputed each cast rather than kept.
        TestHelper.Attri(orc).RecoverHp(200);
        TestHelper.RunUntilCast(orc, 206017, 5);
        Assert.Equal(band(), get(orc, AttriType.atkRate));
    }

    [Fact]
    public void MagicStoreSummonsThreeAtTheTargetForFiveSeconds()
    {
        Actor mage = TestHelper.Face(106027, 106001, out Actor dummy);
        TestHelper.RunUntilCast(mage, 206018);

        List<Actor> imps = TestHelper.Units(mage.Battle, 106003);
        Assert.Equal(3, imps.Count);
        Assert.All(imps, imp => Assert.Equal(dummy.Transform.Position, imp.Transform.Position));
        Assert.All(imps, imp => Assert.NotNull(TestHelper.Skill(imp, 201001)));
        // The imps live through 4.9 s and are dead by 5.1 s after the cast.
        TestHelper.Run(mage.Battle, 4.9f);
        Assert.All(imps, imp => Assert.False(imp.Dead));
        TestHelper.Run(mage.Battle, 0.2f);
        Assert.All(imps, imp => Assert.True(imp.Dead));
    }

    [Fact]
    public void MirrorMakesTwoClonesWithTheCastersHpAndHalfItsAttack()
    {
        Actor necromancer = TestHelper.Face(106010, 100111, out _);

        TestHelper.RunUntilCast(necromancer, 206002);

        // The caster has fallen below 80 percent hp before the clones are made.
        Assert.True(get(necromancer, AttriType.curHPRate) < 80);
        List<Actor> clones = TestHelper.Units(necromancer.Battle, 106004);
        Assert.Equal(2, clones.Count);
        foreach (Actor clone in clones)
        {
            // Each clone copies the caster's current hp, has 10 min and max attack and attackedNum
            // 2, and stands up to 1 behind the caster in x.
            Assert.Equal(new[] { TestHelper.Hp(necromancer), 10, 10, 2 }, new[] { TestHelper.Hp(clone), get(clone, AttriType.minAtk), get(clone, AttriType.maxAtk), get(clone, AttriType.attackedNum) });
            Assert.InRange(necromancer.Transform.Position.X - clone.Transform.Position.X, 0, 1);
        }
    }

    [Fact]
    public void MissileFiresOneProjectilePerTargetFifteenHundredthsApart()
    {
        Actor archer = TestHelper.Face(106028, 106001, out Actor first);
        Battle battle = archer.Battle;
        Actor second = TestHelper.AddCreature(battle, TestHelper.Right(battle), 106001, 22.5f);
        Actor third = TestHelper.AddCreature(battle, TestHelper.Right(battle), 106001, 24);
        Actor far = TestHelper.AddCreature(battle, TestHelper.Right(battle), 106001, 27);
        List<float> times = new List<float>();
        List<int> targets = new List<int>();
        // Records the time and target of every bullet the archer creates.
        archer.ActorCreateBulletEvent += (bullet, config, source, target) =>
        {
            times.Add(battle.TimerSystem.TimeSinceStart);
            targets.Add(target);
        };

        TestHelper.RunUntilCast(archer, 206019);
        // One more second lets all three bullets land.
        TestHelper.Run(battle, 1);

        // The three nearest targets are shot in order, each 0.15 s after the last, give or take a
        // frame. The second and third lose 20, and the one at x 27 keeps 1000.
        Assert.Equal(new[] { first.ActorID, second.ActorID, third.ActorID }, targets);
        Assert.InRange(times[1] - times[0], 0.15f - TestHelper.Frame, 0.15f + TestHelper.Frame);
        Assert.InRange(times[2] - times[0], 0.3f - TestHelper.Frame, 0.3f + TestHelper.Frame);
        Assert.Equal(new[] { 980f, 980f, 1000f }, new[] { TestHelper.Hp(second), TestHelper.Hp(third), TestHelper.Hp(far) });
    }

    [Fact]
    public void MixingDrugsCutsSkill217532sCooldownBy3To4Seconds()
    {
        Actor alchemist = TestHelper.Face(106029, 106001, out _);

        TestHelper.RunUntilCast(alchemist, 206020);

        // A single skill-cooldown event names skill 217532 and a cut of 3 to 4 s.
        SyncEvent cut = Assert.Single(TestHelper.FrameEvents(alchemist.Battle, (int)SyncType.editor_skillCD));
        Assert.Equal(217532, cut.iArg1);
        Assert.InRange(cut.fArg2, 3, 4);
        // The remaining cooldown is 20 less the cut less one frame, checked to three decimal
        // places.
        Assert.Equal(20 - cut.fArg2 - TestHelper.Frame, TestHelper.Skill(alchemist, 217532).CurCDTime, 3);
    }

    [Fact]
    public void NagaBaotuCritHitsItsTargetForOneAndAHalfTimesAndTearsIt()
    {
        Actor naga = TestHelper.Face(106030, 106001, out Actor dummy);

        TestHelper.RunUntilCast(naga, 206021);

        // The dummy loses 60 and is left with defNum -5.
        Assert.Equal(940, TestHelper.Hp(dummy));
        Assert.Equal(-5, get(dummy, AttriType.defNum));
    }

    [Fact]
    public void OverloadCostsEightGoldEachFiveSeconds()
    {
        Battle battle = TestHelper.NewBattle(1);
        Actor cogs = TestHelper.AddCreature(battle, TestHelper.Left(battle), 106031, 10);

        // Six seconds hold two casts, each costing 8 gold, so the player goes to -16.
        TestHelper.Run(battle, 6);

        Assert.Equal(2, TestHelper.Skill(cogs, 206022).CastCount);
        Assert.Equal(-16, cogs.Player.MyGold);
    }

    [Fact]
    public void PandaForRemovesItsTargetAndPaysItsKillGold()
    {
        Actor panda = TestHelper.Face(106032, 100111, out Actor footman);

        TestHelper.RunUntilCast(panda, 206023);

        Assert.True(footman.Dead);
        // The player gains the footman's 10 gold, and the single rob event carries 10, 2 and the
        // player's ID.
        Assert.Equal(10, panda.Player.MyGold);
        SyncEvent rob = Assert.Single(TestHelper.FrameEvents(panda.Battle, eBattleEvent.EVT_ROB_GOLD));
        Assert.Equal(new[] { 10, 2, panda.Player.ID }, new[] { rob.iArg1, rob.iArg2, rob.iArg3 });
    }
}
