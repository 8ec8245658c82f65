/*
 * Protobuf-net request contract made of three required ints, oper, type and ctl, under fields 1 to
 * 3. Each is written on every serialization, so a zero value still costs two bytes: the tag plus a
 * 0x00 varint.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserBuildTechUpgradeReq")]
	public class UserBuildTechUpgradeReq : global::ProtoBuf.IExtensible
	{
		public UserBuildTechUpgradeReq() {}
		
		/// <summary>
		/// Values from 0 to 127 fit in one varint byte after the 0x08 key; 128 needs two.
		/// </summary>
		private int _oper;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int oper
		{
			get { return _oper; }
			set { _oper = value; }
		}
		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _ctl;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ctl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ctl
		{
			get { return _ctl; }
			set { _ctl = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
