/*
 * Holds constant paths for the game's config tables, each in the form Config/<TableName>.
 * BuffConfig passes BUFF_CONFIG to GetConfig in both Init and ReloadData, and so reloads from the
 * same table.
 */
namespace BattleManager
{
    public static class Config
    {
        /// <summary>
        /// Config table paths; the last segment names the text asset in the config bundle.
        /// </summary>
        public static class PATH
        {
            public const string BATTLE_CONFIG = "Config/BattleConfig";
            public const string BUFF_CONFIG = "Config/BuffConfig";
            public const string Head_CONFIG = "Config/HeadConfig";
            public const string Magic_CONFIG = "Config/MagicConfig";
            public const string PROJECTILE_CONFIG = "Config/ProjectileConfig";
            public const string RUNE_CONFIG = "Config/RuneConfig";
            public const string SKILL_CONDITION_CONFIG = "Config/SkillConditionConfig";
            public const string SKILL_CONFIG = "Config/SkillConfig";
            public const string SOUNDATKMELEE_CONFIG = "Config/SoundAtkMeleeConfig";
            public const string TARGET_CONFIG = "Config/TargetConfig";
            public const string UNIT_CONFIG = "Config/UnitConfig";
            public const string WARBOSS_CONFIG = "Config/WarBossConfig";
        }
    }
}
