/*
 * Declares protobuf-net message contracts, each a plain class whose properties map to numbered
 * protobuf fields and which holds no logic beyond storing values. The ProtoMember attributes alone
 * drive serialization. The tag number and DataFormat fix each field's bytes on the wire.
 * Value-type fields marked IsRequired are written even when zero, and optional fields with a
 * DefaultValue are skipped when they equal it. Every contract carries an optional int client_id
 * and implements IExtensible, so fields it does not declare are kept from a read to a later write.
 */
using System;
using ProtoBuf;

namespace CL2MSMsg
{
	/// <summary>
	/// Carries a required string msg_body at tag 1 and the optional client_id at tag 2. No
	/// constructor sets msg_body, so a new instance holds null there until it is assigned.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RegisterAccount")]
	public class RegisterAccount : IExtensible
	{
		private string _msg_body;
		private int _client_id = default(int);
		

		

		/// <summary>
		/// The peer matches on tag 1 and the field type, not on the property or contract name.
		/// Renumbering or retyping this member breaks compatibility with anything that already
		/// reads or writes it.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg_body", DataFormat = ProtoBuf.DataFormat.Default)]
		public string msg_body
		{
			get { return _msg_body; }
			set { _msg_body = value; }
		}

		/// <summary>
		/// The default is 0 and the field is optional, so a client_id of 0 is not written at all
		/// and a reader leaves it at 0. An explicit 0 and an absent value therefore cannot be told
		/// apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Backs IExtensible. protobuf-net stores fields whose tags this contract does not declare
		/// in extensionObject, which is created on demand when createIfMissing is true, so those
		/// fields survive when the object is serialized again.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds only integers: a required ret_code at tag 1 and the optional client_id at tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RegisterAccountRet")]
	public class RegisterAccountRet : IExtensible
	{

		private int _ret_code;
		private int _client_id = default(int);


		/// <summary>
		/// Because ret_code is required, it is sent even when 0. The field key is (1 &lt;&lt; 3) |
		/// 0 = 0x08 for a varint at tag 1, so a zero value encodes as the two bytes 0x08 0x00. A
		/// negative value written as TwosComplement takes ten bytes after the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same layout as RegisterAccount, plus an optional string client_ip at tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name=@"AccountLogin")]
	public class AccountLogin : IExtensible
	{
		private string _msg_body;
		private int _client_id = default(int);
		private string _client_ip;

		/// <summary>
		/// Starting client_ip at string.Empty matches its DefaultValue(""). A message whose
		/// client_ip is never assigned omits the field, and a reader that receives none keeps the
		/// empty string rather than null.
		/// </summary>
		public AccountLogin()
		{
			_client_ip = string.Empty;
		}

		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg_body", DataFormat = ProtoBuf.DataFormat.Default)]
		public string msg_body
		{
			get { return _msg_body; }
			set { _msg_body = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"client_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string client_ip
		{
			get { return _client_ip; }
			set { _client_ip = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has four fields, and only ret_code is required. Here client_id sits at tag 3 rather than 2,
	/// so the tag for a field of the same name differs between contracts and must be read per
	/// class.
	/// </summary>
	[Serializable, ProtoContract(Name=@"AccountLoginRet")]
	public class AccountLoginRet : IExtensible
	{

		private int _ret_code;
		private long _uid = default(long);
		private int _client_id = default(int);
		private long _time_stamp = default(long);

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		/// <summary>
		/// uid is a 64-bit varint. A value up to 127 takes one byte after the key, while 2^32 needs
		/// 33 bits and so takes five bytes. Like time_stamp, it stays 0 when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time_stamp
		{
			get { return _time_stamp; }
			set { _time_stamp = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both uid (tag 1) and random_key (tag 2) must be set. The three remaining fields are optional
	/// and default to 0 or the empty string.
	/// </summary>
	[Serializable, ProtoContract(Name=@"UserRelogin")]
	public class UserRelogin : IExtensible
	{
		private long _uid;
		private string _random_key;
		private int _client_id = default(int);
		private int _recv_serial_id = default(int);
		private string _client_ip;

		/// <summary>
		/// Uses the same empty-string start for client_ip as AccountLogin, for the same
		/// DefaultValue reason.
		/// </summary>
		public UserRelogin()
		{
			_client_ip = string.Empty;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"random_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string random_key
		{
			get { return _random_key; }
			set { _random_key = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}

		/// <summary>
		/// recv_serial_id is optional with a default of 0, so a sender holding 0 sends nothing for
		/// tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recv_serial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recv_serial_id
		{
			get { return _recv_serial_id; }
			set { _recv_serial_id = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"client_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string client_ip
		{
			get { return _client_ip; }
			set { _client_ip = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"HeartBeat")]
	public class HeartBeat : IExtensible
	{

		private float _time;
		private int _client_id = default(int);
		/// <summary>
		/// FixedSize makes the float a 4-byte fixed32. The key (1 &lt;&lt; 3) | 5 = 0x0D is
		/// followed by four bytes, five bytes in total whatever the value. Being required, the
		/// field is written even when the value is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float time
		{
			get { return _time; }
			set { _time = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a required string random_key at tag 1 and the optional client_id at tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name=@"RefreshRandomKey")]
	public class RefreshRandomKey : IExtensible
	{
		private string _random_key;
		private int _client_id = default(int);

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"random_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string random_key
		{
			get { return _random_key; }
			set { _random_key = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Holds a required int flag at tag 1, then the optional client_id and time_stamp at tags 2 and
	/// 3. The code gives flag no fixed set of values.
	/// </summary>
	[Serializable, ProtoContract(Name=@"KickOutUser")]
	public class KickOutUser : IExtensible
	{
		private int _flag;
		private int _client_id = default(int);
		private long _time_stamp = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time_stamp
		{
			get { return _time_stamp; }
			set { _time_stamp = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Wraps an integer msg_id and a raw byte payload. Nothing in this contract reads msg_body, so
	/// the bytes are whatever the filling code put there.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CommonMsg")]
	public class CommonMsg : IExtensible
	{
		private int _msg_id;
		private byte[] _msg_body;
		private int _client_id = default(int);
		private int _serial_id = default(int);
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int msg_id
		{
			get { return _msg_id; }
			set { _msg_id = value; }
		}
		/// <summary>
		/// A byte[] is written as a length-delimited field: the key (2 &lt;&lt; 3) | 2 = 0x12, then
		/// a varint length, then the bytes as they are. A 300-byte body gets the two-byte length
		/// 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msg_body", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] msg_body
		{
			get { return _msg_body; }
			set { _msg_body = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}

		/// <summary>
		/// serial_id is optional with a default of 0, so 0 is never written for tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int serial_id
		{
			get { return _serial_id; }
			set { _serial_id = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Holds six required ints at tags 1 to 6, each written even when 0, with client_id at tag 7.
    /// The code attaches no units or ranges to any of these values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PushNetworkConfig")]
    public class PushNetworkConfig : IExtensible
    {
        private int _ShowDelayTipInFighting;
        private int _ShowDelayTipOutFighting;
        private int _OvertimeInFighting;
        private int _OvertimeOutFighting;
        private int _ReconnectInterval;
        private int _HeartBeatInterval;
        private int _client_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ShowDelayTipInFighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShowDelayTipInFighting
        {
            get { return _ShowDelayTipInFighting; }
            set { _ShowDelayTipInFighting = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ShowDelayTipOutFighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ShowDelayTipOutFighting
        {
            get { return _ShowDelayTipOutFighting; }
            set { _ShowDelayTipOutFighting = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"OvertimeInFighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OvertimeInFighting
        {
            get { return _OvertimeInFighting; }
            set { _OvertimeInFighting = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"OvertimeOutFighting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int OvertimeOutFighting
        {
            get { return _OvertimeOutFighting; }
            set { _OvertimeOutFighting = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"ReconnectInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ReconnectInterval
        {
            get { return _ReconnectInterval; }
            set { _ReconnectInterval = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"HeartBeatInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int HeartBeatInterval
        {
            get { return _HeartBeatInterval; }
            set { _HeartBeatInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int client_id
        {
            get { return _client_id; }
            set { _client_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
