using System;
using System.Collections.Generic;
using System.IO;

namespace NetworkLib
{
	/// <summary>
	/// Message ids and the protobuf contract each one is sent as.
	/// </summary>
	public class MsgFormat
	{
		public enum eMsgID
		{
			SyncFrameEvent = 1,
		}

		private static readonly Dictionary<eMsgID, Type> _msgTypes = new Dictionary<eMsgID, Type>
		{
			{ eMsgID.SyncFrameEvent, typeof(MsgDef.SyncFrameEvent) },
		};

		/// <summary>
		/// Reads data as the message type of msgID; an id without a type throws
		/// KeyNotFoundException.
		/// </summary>
		public static object DecodeMsg(eMsgID msgID, byte[] data)
		{
			using (var stream = new MemoryStream(data))
			{
				return ProtoBuf.Serializer.Deserialize(_msgTypes[msgID], stream);
			}
		}
	}
}
