using System;

namespace BattleManager
{
    /// <summary>
    /// Buff row; ChangeAttriId and ChangeAttriNum are paired by index and hold while the buff lasts.
    /// </summary>
    [Serializable]
    public class DataBuff
    {
        public int ID;
        public string Name;
        public bool CanDispel;
        public float Duration;
        public int[] ChangeAttriId;
        public float[] ChangeAttriNum;
    }
}
