using System;
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using MsgDef;
using Xunit;

/// <summary>
/// Set-up shared by the unit skills after PandaFor and the player's spells.
/// </summary>
public static partial class TestHelper
{
    /// <summary>
    /// One creature of that row for the player at each x, on row z 5.
    /// </summary>
    public static Actor[] AddCreatures(Battle battle, Player player, int dataID, params float[] xs)
    {
        return xs.Select(x => AddCreature(battle, player, dataID, x)).ToArray();
    }

    /// <summary>
    /// Runs the battle and lists the projectiles fired as (frame index, target actor id).
    /// </summary>
    public static List<(int Frame, int Target)> Shots(Battle battle, float seconds)
    {
        List<(int Frame, int Target)> shots = new List<(int Frame, int Target)>();
        int frames = (int)Math.Round(seconds / Frame);
        for (int i = 0; i < frames; i++)
        {
            battle.Update(Frame);
            shots.AddRange(FrameEvents(battle, eBattleEvent.EVT_CREATE_BULLET).Select(e => (i, e.iArg3)));
        }
        return shots;
    }
}
