/*
 * Protobuf-net message with one optional int flag under tag 1; a flag of 0 matches the default and
 * is not written, so a zero flag serializes to an empty message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"UpdatafsuConfigs")]
  public class UpdatafsuConfigs : IExtensible
  {
    private int _flag;
    private IExtension extensionObject;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired=false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    public int flag
    {
      get { return this._flag; }
      set { this._flag = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }



}
