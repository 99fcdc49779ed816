/*
 * Protobuf-net snapshot of one actor for state sync, sent as an element of
 * SyncBattleState.syncActors. position, heading, actorState, actorID, typeID, group and battleLine
 * are required and always written; the other scalars are optional and skipped when equal to their
 * zero default, so a zero value costs no bytes. Integers are varints and floats are fixed
 * four-byte values.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"SyncActorState")]
  public class SyncActorState : IExtensible
  {
    private Vector3 _position;
    private Vector3 _heading;
    private Vector3 _waypoint;
    private int _hp;
    private int _maxHP;
    private float _speed;
    private int _actorState;
    private int _moveState;
    private int _actorID;
    private int _typeID;
    private int _group;
    private int _battleLine;
    private float _atkSpeedRate;
    private float _hide;
    private float _defNum;
    private float _atkRate;
    private float _maxAtk;
    private float _defNumRate;
    private readonly List<int> _buffList = new List<int>();
      
    /// <summary>
    /// Repeated int field 1, not packed, so each buff id is written with its own tag; the readonly
    /// list is appended to on deserialize, so reading into an instance that already holds buffs
    /// adds to them rather than replacing them.
    /// </summary>
    [ProtoMember(1, Name=@"buffList", DataFormat = DataFormat.TwosComplement)]
    public List<int> buffList
    {
      get { return this._buffList; }
    }

    /// <summary>
    /// Required, so it is written even when it equals Vector3.zero.
    /// </summary>
    [ProtoMember(2, IsRequired=true, Name=@"position", DataFormat = DataFormat.Default)]
    public Vector3 position
    {
      get { return this._position; }
      set { this._position = value; }
    }

    [ProtoMember(3, IsRequired=true, Name=@"heading", DataFormat = DataFormat.Default)]
    public Vector3 heading
    {
      get { return this._heading; }
      set { this._heading = value; }
    }

    [DefaultValue(null), ProtoMember(4, IsRequired=false, Name=@"waypoint", DataFormat = DataFormat.Default)]
    public Vector3 waypoint
    {
      get { return this._waypoint; }
      set { this._waypoint = value; }
    }

    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired=false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
    public int hp
    {
      get { return this._hp; }
      set { this._hp = value; }
    }

    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired=false, Name=@"maxHP", DataFormat = DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return this._maxHP; }
      set { this._maxHP = value; }
    }

    /// <summary>
    /// Optional float with a 0f default: a speed of exactly zero is not written and reads back as
    /// 0.
    /// </summary>
    [DefaultValue(default(float))]
    [ProtoMember(7, IsRequired=false, Name=@"speed", DataFormat = DataFormat.FixedSize)]
    public float speed
    {
      get { return this._speed; }
      set { this._speed = value; }
    }

    /// <summary>
    /// Required even though it sits between optional fields; the order of tags has no effect on
    /// which fields are written.
    /// </summary>
    [ProtoMember(8, IsRequired=true, Name=@"actorState", DataFormat = DataFormat.TwosComplement)]
    public int actorState
    {
      get { return this._actorState; }
      set { this._actorState = value; }
    }

    [DefaultValue(default(int))]
    [ProtoMember(9, IsRequired=false, Name=@"moveState", DataFormat = DataFormat.TwosComplement)]
    public int moveState
    {
      get { return this._moveState; }
      set { this._moveState = value; }
    }

    /// <summary>
    /// actorID and the following typeID, group and battleLine are all required, so each is written
    /// even when its value is 0.
    /// </summary>
    [ProtoMember(10, IsRequired=true, Name=@"actorID", DataFormat = DataFormat.TwosComplement)]
    public int actorID
    {
      get { return this._actorID; }
      set { this._actorID = value; }
    }

    [ProtoMember(11, IsRequired=true, Name=@"typeID", DataFormat = DataFormat.TwosComplement)]
    public int typeID
    {
      get { return this._typeID; }
      set { this._typeID = value; }
    }

    [ProtoMember(12, IsRequired=true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group
    {
      get { return this._group; }
      set { this._group = value; }
    }

    [ProtoMember(13, IsRequired=true, Name=@"battleLine", DataFormat = DataFormat.TwosComplement)]
    public int battleLine
    {
      get { return this._battleLine; }
      set { this._battleLine = value; }
    }

    /// <summary>
    /// Fields 14 to 19 are optional floats with a 0f default, so a value of exactly zero is left
    /// off the wire and the reader keeps 0 for it.
    /// </summary>
    [DefaultValue(default(float))]
    [ProtoMember(14, IsRequired=false, Name=@"atkSpeedRate", DataFormat = DataFormat.FixedSize)]
    public float atkSpeedRate
    {
      get { return this._atkSpeedRate; }
      set { this._atkSpeedRate = value; }
    }

    [DefaultValue(default(float))]
    [ProtoMember(15, IsRequired=false, Name=@"hide", DataFormat = DataFormat.FixedSize)]
    public float hide
    {
      get { return this._hide; }
      set { this._hide = value; }
    }

    [DefaultValue(default(float))]
    [ProtoMember(16, IsRequired=false, Name=@"defNum", DataFormat = DataFormat.FixedSize)]
    public float defNum
    {
      get { return this._defNum; }
      set { this._defNum = value; }
    }

    [DefaultValue(default(float))]
    [ProtoMember(17, IsRequired=false, Name=@"atkRate", DataFormat = DataFormat.FixedSize)]
    public float atkRate
    {
      get { return this._atkRate; }
      set { this._atkRate = value; }
    }

    [DefaultValue(default(float))]
    [ProtoMember(18, IsRequired=false, Name=@"maxAtk", DataFormat = DataFormat.FixedSize)]
    public float maxAtk
    {
      get { return this._maxAtk; }
      set { this._maxAtk = value; }
    }

    [DefaultValue(default(float))]
    [ProtoMember(19, IsRequired=false, Name=@"defNumRate", DataFormat = DataFormat.FixedSize)]
    public float defNumRate
    {
      get { return this._defNumRate; }
      set { this._defNumRate = value; }
    }
    /// <summary>
    /// Keeps fields with tags not declared above, so a message from a peer with more fields can be
    /// read and re-sent without losing them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


  }



}
