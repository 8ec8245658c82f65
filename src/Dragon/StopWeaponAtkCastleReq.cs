/*
 * Protobuf-net request contract with one required int, weapon_id, written as a varint under field
 * 1 whether or not it is zero.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "StopWeaponAtkCastleReq")]
	public class StopWeaponAtkCastleReq : global::ProtoBuf.IExtensible
	{
		public StopWeaponAtkCastleReq() {}
		
		private int _weapon_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="weapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int weapon_id
		{
			get { return _weapon_id; }
			set { _weapon_id = value; }
		}
		/// <summary>
		/// Unknown fields read from the wire are kept here and written back out when the object is
		/// serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
