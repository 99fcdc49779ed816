/*
 * Protobuf-net message for one skill entry, sent inside SyncBattleState.skill_list. id and
 * cool_time are required, so both are written even when zero, while args is optional and skipped
 * when zero. cool_time uses FixedSize, which stores the float as a fixed four-byte value, the
 * standard protobuf encoding for float.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"SkillData")]
  public class SkillData : IExtensible
  {
    private int _id;
    private float _cool_time;
    private int _args;
    [ProtoMember(1, IsRequired=true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return this._id; }
      set { this._id = value; }
    }
    [ProtoMember(2, IsRequired=true, Name=@"cool_time", DataFormat = DataFormat.FixedSize)]
    public float cool_time
    {
      get { return this._cool_time; }
      set { this._cool_time = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired=false, Name=@"args", DataFormat = DataFormat.TwosComplement)]
    public int args
    {
      get { return this._args; }
      set { this._args = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
}
