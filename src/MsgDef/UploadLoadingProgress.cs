/*
 * Protobuf-net message carrying a required loading_progress value, written even when zero, and an
 * optional client_id that is left off the wire when zero. Both are varints under tags 1 and 2;
 * fields with other tags read from the stream are kept in extensionObject.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"UploadLoadingProgress")]
  public class UploadLoadingProgress : IExtensible
  {
    private int _loading_progress;
      private int _client_id;
    private IExtension extensionObject;
    [ProtoMember(1, IsRequired=true, Name=@"loading_progress", DataFormat = DataFormat.TwosComplement)]
    public int loading_progress
    {
      get { return this._loading_progress; }
      set { this._loading_progress = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired=false, Name=@"client_id", DataFormat = DataFormat.TwosComplement)]
    public int client_id
    {
      get { return this._client_id; }
      set { this._client_id = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


}
