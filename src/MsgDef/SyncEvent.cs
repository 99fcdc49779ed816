using ProtoBuf;
using System;
using System.ComponentModel;
namespace MsgDef
{
  /// <summary>
  /// One battle event of a frame. eventType is an eBattleEvent or SyncType number and is always
  /// written; id names the actor; the arguments mean what the event type says.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SyncEvent")]
  public class SyncEvent : IExtensible
  {
    private int _eventType;
    private int _id;
    private int _iArg1;
    private float _fArg2;
    private Vector3 _pos;
    private int _iArg2;
    private int _iArg3;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=true, Name=@"eventType", DataFormat = DataFormat.TwosComplement)]
    public int eventType
    {
      get { return this._eventType; }
      set { this._eventType = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return this._id; }
      set { this._id = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired=false, Name=@"iArg1", DataFormat = DataFormat.TwosComplement)]
    public int iArg1
    {
      get { return this._iArg1; }
      set { this._iArg1 = value; }
    }
    [DefaultValue(default(float))]
    [ProtoMember(4, IsRequired=false, Name=@"fArg2", DataFormat = DataFormat.FixedSize)]
    public float fArg2
    {
      get { return this._fArg2; }
      set { this._fArg2 = value; }
    }
    [DefaultValue(null)]
    [ProtoMember(5, IsRequired=false, Name=@"pos", DataFormat = DataFormat.Default)]
    public Vector3 pos
    {
      get { return this._pos; }
      set { this._pos = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired=false, Name=@"iArg2", DataFormat = DataFormat.TwosComplement)]
    public int iArg2
    {
      get { return this._iArg2; }
      set { this._iArg2 = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired=false, Name=@"iArg3", DataFormat = DataFormat.TwosComplement)]
    public int iArg3
    {
      get { return this._iArg3; }
      set { this._iArg3 = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Editor events of the skills, numbered apart from eBattleEvent.
  /// </summary>
  public enum SyncType
  {
    editor_AttriRefresh = 101,
    editor_HpleakUpdate = 102,
    editor_SummonTransEvent = 103,
    editor_skillCD = 104,
  }

  /// <summary>
  /// Event types of the battle's own events.
  /// </summary>
  public static class eBattleEvent
  {
    /// <summary>id appeared: iArg1 data id, iArg2 ActorType, iArg3 group, fArg2 battle line, pos.</summary>
    public const int EVT_ACTOR_APPEAR = 1;
    public const int EVT_ACTOR_DEAD = 2;
    public const int EVT_ACTOR_BURY = 3;
    /// <summary>id stands at pos.</summary>
    public const int EVT_CHG_POSITION = 4;
    /// <summary>iArg1 is the new ActorState.</summary>
    public const int EVT_CHG_STATE = 5;
    /// <summary>iArg1 is the AttriType, fArg2 the new value.</summary>
    public const int EVT_ATTRI_CHG = 6;
    /// <summary>iArg1 effect id at pos for fArg2 seconds.</summary>
    public const int EVT_CREATEEFFECT = 7;
    /// <summary>id is the bullet: iArg1 its config id, iArg2 the source, iArg3 the target.</summary>
    public const int EVT_CREATE_BULLET = 8;
    /// <summary>iArg1 gold of kind iArg2 for player iArg3.</summary>
    public const int EVT_ROB_GOLD = 9;
    public const int EVT_SHOW_DODGE_FONT = 10;
    /// <summary>iArg1 is the new battle line, pos the new position.</summary>
    public const int EVT_CHANGE_BATTLELINE = 11;
    /// <summary>iArg1 is the new group.</summary>
    public const int EVT_CHANGE_OWNER = 12;
    public const int EVT_SHOW_APPEAR_EFFECT = 13;
    public const int EVT_ADD_GUAGUA_EFFECT = 14;
    public const int EVT_AFTER_DEAD = 15;
  }
}
