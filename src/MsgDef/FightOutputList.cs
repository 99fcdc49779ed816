/*
 * Protobuf-net wrapper for a batch of SyncFrameEventData items as repeated field 1. The readonly
 * list is filled in place on deserialize, and an empty list writes no bytes, so it reads back as
 * empty, not null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"FightOutputList")]
  public class FightOutputList : IExtensible
  {
    private readonly List<SyncFrameEventData> _eventList = new List<SyncFrameEventData>();

      [ProtoMember(1, Name=@"eventList", DataFormat = DataFormat.Default)]
    public List<SyncFrameEventData> eventList
    {
      get { return this._eventList; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
