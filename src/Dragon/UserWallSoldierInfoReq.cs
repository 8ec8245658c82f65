/*
 * Empty protobuf-net request contract that declares no fields, so its serialized form carries only
 * unknown fields kept from an earlier read, if any.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserWallSoldierInfoReq")]
	public class UserWallSoldierInfoReq : global::ProtoBuf.IExtensible
	{
		public UserWallSoldierInfoReq() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
