/*
 * Defines the wire form of one frame: the required frameCount is field 1, and the repeated events
 * are field 2. SyncFrameEventData wraps such an encoding as the required bytes of its field 1. The
 * stored output therefore holds frames already encoded, and MsgFormat.DecodeMsg with
 * eMsgID.SyncFrameEvent reads each one back.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace MsgDef
{
  /// <summary>
  /// The events of one battle frame. frameCount is always written; an empty event list writes
  /// nothing.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SyncFrameEvent")]
  public class SyncFrameEvent : IExtensible
  {
    private int _frameCount;
    /// <summary>
    /// The list is readonly and has only a getter, so code fills it in place, as SyncSystem does
    /// with AddRange. Decoding adds to it instead of replacing it.
    /// </summary>
    private readonly List<SyncEvent> _eventList = new List<SyncEvent>();
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=true, Name=@"frameCount", DataFormat = DataFormat.TwosComplement)]
    public int frameCount
    {
      get { return this._frameCount; }
      set { this._frameCount = value; }
    }
    [ProtoMember(2, Name=@"eventList", DataFormat = DataFormat.Default)]
    public List<SyncEvent> eventList
    {
      get { return this._eventList; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An encoded SyncFrameEvent, as FightOutputList keeps it.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SyncFrameEventData")]
  public class SyncFrameEventData : IExtensible
  {
    /// <summary>
    /// An encoded frame, exactly as Serializer.Serialize wrote it.
    /// </summary>
    private byte[] _data;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=true, Name=@"data", DataFormat = DataFormat.Default)]
    public byte[] data
    {
      get { return this._data; }
      set { this._data = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
