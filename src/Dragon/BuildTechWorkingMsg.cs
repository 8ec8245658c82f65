/*
 * Protobuf-net message contract holding five int fields. upID and upTime are required and are
 * written on every serialization; begintime, endtime and needtime are optional and are skipped
 * when zero. All five use varint (two's-complement) encoding, so values from 0 to 127 take one
 * byte after the tag.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "BuildTechWorkingMsg")]
	public class BuildTechWorkingMsg : global::ProtoBuf.IExtensible
	{
		public BuildTechWorkingMsg() {}
		
		private int _upID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="upID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int upID
		{
			get { return _upID; }
			set { _upID = value; }
		}
		private int _upTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="upTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int upTime
		{
			get { return _upTime; }
			set { _upTime = value; }
		}
		/// <summary>
		/// Optional with a zero default, so a value of 0 is not written and a missing field reads
		/// back as 0. Zero and absent therefore cannot be told apart, and the same holds for
		/// endtime and needtime.
		/// </summary>
		private int _begintime = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="begintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int begintime
		{
			get { return _begintime; }
			set { _begintime = value; }
		}
		private int _endtime = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}
		private int _needtime = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="needtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int needtime
		{
			get { return _needtime; }
			set { _needtime = value; }
		}
		/// <summary>
		/// Holds fields this contract does not declare so they survive a read-write round trip. It
		/// is created only when protobuf-net asks with createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
