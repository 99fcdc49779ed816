/*
 * Protobuf-net wrapper sending a batch of FightEvent inputs as repeated field 1. The list is
 * created once and exposed without a setter, so deserialization appends into it and callers add
 * events rather than replace the list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"FightInputList")]
  public class FightInputList : IExtensible
  {
    private readonly List<FightEvent> _eventList = new List<FightEvent>();

      [ProtoMember(1, Name=@"eventList", DataFormat = DataFormat.Default)]
    public List<FightEvent> eventList
    {
      get { return this._eventList; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
