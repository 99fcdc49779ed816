/*
 * Each coordinate goes on the wire as a fixed 4-byte float. Being a class, a SyncEvent's pos may
 * be null and is then left out, which pushAt avoids by always creating one.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace MsgDef
{
  /// <summary>
  /// Position on the wire. Each coordinate is left off when 0.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Vector3")]
  public class Vector3 : IExtensible
  {
    private float _vX;
    private float _vY;
    private float _vZ;
    private IExtension extensionObject;

    /// <summary>
    /// For example, (0, 1.5, 0) writes only vY, and the absent vX and vZ read back as 0.
    /// </summary>
    [DefaultValue(default(float))]
    [ProtoMember(1, IsRequired=false, Name=@"vX", DataFormat = DataFormat.FixedSize)]
    public float vX
    {
      get { return this._vX; }
      set { this._vX = value; }
    }
    [DefaultValue(default(float))]
    [ProtoMember(2, IsRequired=false, Name=@"vY", DataFormat = DataFormat.FixedSize)]
    public float vY
    {
      get { return this._vY; }
      set { this._vY = value; }
    }
    [DefaultValue(default(float))]
    [ProtoMember(3, IsRequired=false, Name=@"vZ", DataFormat = DataFormat.FixedSize)]
    public float vZ
    {
      get { return this._vZ; }
      set { this._vZ = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
