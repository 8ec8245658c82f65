/*
 * Protobuf-net request contract pairing a required int weapon_id with a required Position under
 * fields 1 and 2.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "WeaponAtkCastleReq")]
	public class WeaponAtkCastleReq : global::ProtoBuf.IExtensible
	{
		public WeaponAtkCastleReq() {}
		
		private int _weapon_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="weapon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int weapon_id
		{
			get { return _weapon_id; }
			set { _weapon_id = value; }
		}
		/// <summary>
		/// DataFormat.Default takes the encoding of Position from its own type. The field has no
		/// initialiser and starts null.
		/// </summary>
		private Position _pos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
