/*
 * Protobuf-net message for a whole battle snapshot of one fight and group at one frame: repeated
 * actor snapshots, buildings, card ids and skill entries, plus round, gold, food, productivity,
 * fight_id, group and frameCount counters. Every scalar is required, so each is written even when
 * zero; the four lists are readonly and filled in place on deserialize, and an empty list writes
 * no bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace MsgDef
{
  [Serializable, ProtoContract(Name=@"SyncBattleState")]
  public class SyncBattleState : IExtensible
  {
    private int _currentRound;
    private int _goldCount;
    private int _foodCount;
    private int _fight_id;
    private int _group;
    private int _productivityCount;
    private int _frameCount;
    private IExtension extensionObject;
    private readonly List<SyncActorState> _syncActors = new List<SyncActorState>();
    private readonly List<SyncBuilding> _syncBuildings = new List<SyncBuilding>();
    private readonly List<int> _card_list = new List<int>();
    private readonly List<SkillData> _skill_list = new List<SkillData>();
    /// <summary>
    /// Each SyncActorState is written as a length-delimited nested message under tag 1, and the
    /// list order is kept on the wire.
    /// </summary>
    [ProtoMember(1, Name=@"syncActors", DataFormat = DataFormat.Default)]
    public List<SyncActorState> syncActors
    {
      get { return this._syncActors; }
    }

    [ProtoMember(2, Name=@"syncBuildings", DataFormat = DataFormat.Default)]
    public List<SyncBuilding> syncBuildings
    {
      get { return this._syncBuildings; }
    }

    [ProtoMember(3, IsRequired=true, Name=@"currentRound", DataFormat = DataFormat.TwosComplement)]
    public int currentRound
    {
      get { return this._currentRound; }
      set { this._currentRound = value; }
    }
    [ProtoMember(4, IsRequired=true, Name=@"goldCount", DataFormat = DataFormat.TwosComplement)]
    public int goldCount
    {
      get { return this._goldCount; }
      set { this._goldCount = value; }
    }
    [ProtoMember(5, IsRequired=true, Name=@"foodCount", DataFormat = DataFormat.TwosComplement)]
    public int foodCount
    {
      get { return this._foodCount; }
      set { this._foodCount = value; }
    }
    [ProtoMember(6, IsRequired=true, Name=@"fight_id", DataFormat = DataFormat.TwosComplement)]
    public int fight_id
    {
      get { return this._fight_id; }
      set { this._fight_id = value; }
    }
    [ProtoMember(7, IsRequired=true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    public int group
    {
      get { return this._group; }
      set { this._group = value; }
    }
    [ProtoMember(8, IsRequired=true, Name=@"productivityCount", DataFormat = DataFormat.TwosComplement)]
    public int productivityCount
    {
      get { return this._productivityCount; }
      set { this._productivityCount = value; }
    }
    /// <summary>
    /// Required here, so frame 0 is still written, unlike the optional frameCount in FightEvent
    /// that is skipped when 0.
    /// </summary>
    [ProtoMember(9, IsRequired=true, Name=@"frameCount", DataFormat = DataFormat.TwosComplement)]
    public int frameCount
    {
      get { return this._frameCount; }
      set { this._frameCount = value; }
    }
    /// <summary>
    /// Not packed, so each card id is written with its own tag 10.
    /// </summary>
    [ProtoMember(10, Name=@"card_list", DataFormat = DataFormat.TwosComplement)]
    public List<int> card_list
    {
      get { return this._card_list; }
    }

    /// <summary>
    /// SkillData entries under tag 11; each entry itself requires id and cool_time.
    /// </summary>
    [ProtoMember(11, Name=@"skill_list", DataFormat = DataFormat.Default)]
    public List<SkillData> skill_list
    {
      get { return this._skill_list; }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }



}
