/*
 * Checks the config layer: a scene script that reads a unit row, DataBaseConfig lookups and copies
 * and reloads, and the per-channel bundle chosen by GameConfig. captureLog swaps Console.Out for a
 * StringWriter around an action and restores it in finally, so the console comes back even if the
 * action throws. The captured text is how the tests see what was logged.
 */
using System;
using System.IO;
using BattleManager;
using UnityEngine;
using Xunit;

public class ConfigTests
{
    private static string captureLog(Action action)
    {
        TextWriter original = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(original);
        }
        return writer.ToString();
    }

    [Fact]
    public void DeserializeSceneLogsTheUnitRow()
    {
        EngineLoop.Reset();
        new GameObject("GameStart").AddComponent<GameStart>();
        new GameObject("TestDeserialize").AddComponent<TestDeserialize>();

        string log = captureLog(() => EngineLoop.Step(0.02f));

        // The whole log must be the row's type name, so nothing else may print during the step.
        Assert.Equal("BattleManager.DataUnit", log.Trim());
        EngineLoop.Reset();
    }

    [Fact]
    public void TableGivesRowsLogsUnknownIdsCopiesDeepAndReloads()
    {
        TestHelper.LoadConfig();
        UnitConfig units = DataBaseConfig<UnitConfig>.Instance;

        Assert.Equal("步兵", units.GetData(100111).Name);
        Assert.Equal("法师", DataBaseConfig<HeadConfig>.Instance.GetData(2).Title);
        DataUnit missing = null;
        // An unknown id returns null and logs the id.
        string log = captureLog(() => missing = units.GetData(424242));
        Assert.Null(missing);
        Assert.Contains("424242", log);

        // Editing a row from GetAllData leaves the table unchanged, so that call hands out copies.
        units.GetAllData()[100111].Name = "changed";
        Assert.Equal("步兵", units.GetData(100111).Name);

        // A row from GetData can be changed in place, and ReloadData restores Hp 300 from the
        // file.
        units.GetData(100111).Hp = 1;
        units.ReloadData();
        Assert.Equal(300, units.GetData(100111).Hp);
    }

    [Fact]
    public void ChannelPicksItsOwnBundle()
    {
        TestHelper.LoadConfig();
        string shared = GameConfig.ReadConfig("HeadConfig");

        // Switching the channel and re-initialising reads a bundle whose HeadConfig text contains
        // syouchu_. The shared text read before does not, and LoadConfig afterwards reloads the
        // shared tables.
        SDKProxy.channel = ChannelDef.MITEVIA_STR;
        GameConfig.Init(AppContext.BaseDirectory + "StreamingAssets/");
        string channel = GameConfig.ReadConfig("HeadConfig");
        TestHelper.LoadConfig();

        Assert.Contains("syouchu_", channel);
        Assert.DoesNotContain("syouchu_", shared);
    }
}
