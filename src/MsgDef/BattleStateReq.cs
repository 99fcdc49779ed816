/*
 * Protobuf-net request message with three optional varint fields, fight_id, group and uid, each
 * defaulting to zero; because the DefaultValue attributes match those zeros, a zero value is not
 * written to the stream. The explicit IExtensible member keeps fields with unknown tags, read from
 * the wire, in extensionObject so they survive a re-serialize.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"BattleStateReq")]
  public class BattleStateReq : IExtensible
  {
      
    private int _fight_id;
    private int _group;
    private long _uid;
    private IExtension extensionObject;

      [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired=false, Name=@"fight_id", DataFormat = DataFormat.TwosComplement)]
    public int fight_id
    {
      get { return this._fight_id; }
      set { this._fight_id = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired=false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group
    {
      get { return this._group; }
      set { this._group = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(3, IsRequired=false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    public long uid
    {
      get { return this._uid; }
      set { this._uid = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
}
