/*
 * Protobuf-net message for one fight input event: a required event_type plus optional id, flag,
 * pos, fight_id, group, client_id, uid and frameCount, numbered 1 to 9 on the wire. Integer fields
 * use TwosComplement, so they are written as plain varints and a negative int takes ten bytes.
 * FightInputList carries lists of these events.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"FightEvent")]
  public class FightEvent : IExtensible
  {
    private int _event_type;
    private int _id;
    private int _flag;
    private Vector3 _pos;
    private int _fight_id;
    private int _group;
    private int _client_id;
    private long _uid;
    private int _frameCount;
      /// <summary>
      /// Holds fields read from the stream whose tags this class does not declare;
      /// GetExtensionObject creates it only when asked with createIfMissing.
      /// </summary>
      private IExtension extensionObject;

      /// <summary>
      /// event_type is the only field here marked IsRequired, so it is written even when it is
      /// zero.
      /// </summary>
      [ProtoMember(1, IsRequired=true, Name=@"event_type", DataFormat = DataFormat.TwosComplement)]
    public int event_type
    {
      get { return this._event_type; }
      set { this._event_type = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return this._id; }
      set { this._id = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired=false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    public int flag
    {
      get { return this._flag; }
      set { this._flag = value; }
    }
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired=false, Name=@"pos", DataFormat = DataFormat.Default)]
    public Vector3 pos
    {
      get { return this._pos; }
      set { this._pos = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired=false, Name=@"fight_id", DataFormat = DataFormat.TwosComplement)]
    public int fight_id
    {
      get { return this._fight_id; }
      set { this._fight_id = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired=false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group
    {
      get { return this._group; }
      set { this._group = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired=false, Name=@"client_id", DataFormat = DataFormat.TwosComplement)]
    public int client_id
    {
      get { return this._client_id; }
      set { this._client_id = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(8, IsRequired=false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    public long uid
    {
      get { return this._uid; }
      set { this._uid = value; }
    }
    /// <summary>
    /// The tag numbers, not the property names, identify fields on the wire, so renumbering any of
    /// these tags breaks reading by peers that use the old numbers.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(9, IsRequired=false, Name=@"frameCount", DataFormat = DataFormat.TwosComplement)]
    public int frameCount
    {
      get { return this._frameCount; }
      set { this._frameCount = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
