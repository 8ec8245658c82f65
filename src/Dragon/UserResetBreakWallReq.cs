/*
 * Protobuf-net request contract with the same shape as UserAddWallHpReq: a required int named type
 * and an optional Item.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserResetBreakWallReq")]
	public class UserResetBreakWallReq : global::ProtoBuf.IExtensible
	{
		public UserResetBreakWallReq() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Left out of the output when it equals its null default, so a reader gets null for a
		/// missing item rather than an empty Item.
		/// </summary>
		private Item _item = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Item item
		{
			get { return _item; }
			set { _item = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
