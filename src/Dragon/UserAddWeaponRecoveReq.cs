/*
 * Protobuf-net request contract with a required int named type, an optional Item and a required
 * int armyid. Field numbers 1 to 3 fix the wire layout, and the declaration order here matches
 * them.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserAddWeaponRecoveReq")]
	public class UserAddWeaponRecoveReq : global::ProtoBuf.IExtensible
	{
		public UserAddWeaponRecoveReq() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Optional: null is the default and is not serialized, so type and armyid can be sent
		/// without an item.
		/// </summary>
		private Item _item = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Item item
		{
			get { return _item; }
			set { _item = value; }
		}
		/// <summary>
		/// Required even though it follows the optional item. Field numbers decide position, so
		/// armyid is written after item when both are present.
		/// </summary>
		private int _armyid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="armyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int armyid
		{
			get { return _armyid; }
			set { _armyid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
