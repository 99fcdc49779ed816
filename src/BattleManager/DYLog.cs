namespace BattleManager
{
    /// <summary>
    /// The battle's log; it writes through the engine log.
    /// </summary>
    public static class DYLog
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }
    }

    /// <summary>
    /// Log of the skill code, written like DYLog.
    /// </summary>
    public static class MelreNo
    {
        public static void Log(string message)
        {
            DYLog.Log(message);
        }
    }
}
