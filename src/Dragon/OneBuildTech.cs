/*
 * Protobuf-net contract for one required pair of ints, techType and techID, both written as
 * varints on every serialization. UserBuildTechInfoRes carries instances of it as list elements.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "OneBuildTech")]
	public class OneBuildTech : global::ProtoBuf.IExtensible
	{
		public OneBuildTech() {}
		
		/// <summary>
		/// Negative values are allowed, but as two's-complement varints they cost ten bytes,
		/// against one byte for 0 to 127.
		/// </summary>
		private int _techType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techType
		{
			get { return _techType; }
			set { _techType = value; }
		}
		private int _techID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="techID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techID
		{
			get { return _techID; }
			set { _techID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
