/*
 * Protobuf-net envelope that carries a payload as raw bytes in data together with fight_id and
 * group, all three required, plus optional uid and client_id that are skipped when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"SyncBattleStateData")]
  public class SyncBattleStateData : IExtensible
  {
    private int _fight_id;
    private int _group;
    private byte[] _data;
    private long _uid;
    private int _client_id;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired=true, Name=@"fight_id", DataFormat = DataFormat.TwosComplement)]
    public int fight_id
    {
      get { return this._fight_id; }
      set { this._fight_id = value; }
    }
    [ProtoMember(2, IsRequired=true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group
    {
      get { return this._group; }
      set { this._group = value; }
    }
    /// <summary>
    /// Written as length-prefixed bytes under tag 3; this class does not parse the contents, so
    /// sender and receiver must agree on what is encoded in them.
    /// </summary>
    [ProtoMember(3, IsRequired=true, Name=@"data", DataFormat = DataFormat.Default)]
    public byte[] data
    {
      get { return this._data; }
      set { this._data = value; }
    }
    [DefaultValue(default(long))]
    [ProtoMember(4, IsRequired=false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    public long uid
    {
      get { return this._uid; }
      set { this._uid = value; }
    }
    /// <summary>
    /// Optional with a zero default, so a client_id of 0 is not sent and reads back as 0.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(5, IsRequired=false, Name=@"client_id", DataFormat = DataFormat.TwosComplement)]
    public int client_id
    {
      get { return this._client_id; }
      set { this._client_id = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
}
