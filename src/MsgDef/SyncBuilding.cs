/*
 * Protobuf-net snapshot of one building, sent in SyncBattleState.syncBuildings. All four fields,
 * pos, buildingID, group and index, are required, so each is written on every message even when
 * zero, and the class declares no DefaultValue attributes. The integers are varints; pos uses the
 * Default format.
 */
using ProtoBuf;
using System;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"SyncBuilding")]
  public class SyncBuilding : IExtensible
  {
    private Vector3 _pos;
    private int _buildingID;
    private int _group;
    private int _index;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=true, Name=@"pos", DataFormat = DataFormat.Default)]
    public Vector3 pos
    {
      get { return this._pos; }
      set { this._pos = value; }
    }
    [ProtoMember(2, IsRequired=true, Name=@"buildingID", DataFormat = DataFormat.TwosComplement)]
    public int buildingID
    {
      get { return this._buildingID; }
      set { this._buildingID = value; }
    }
    [ProtoMember(3, IsRequired=true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group
    {
      get { return this._group; }
      set { this._group = value; }
    }
    [ProtoMember(4, IsRequired=true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    public int index
    {
      get { return this._index; }
      set { this._index = value; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
