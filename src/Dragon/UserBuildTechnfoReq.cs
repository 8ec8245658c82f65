/*
 * Protobuf-net request contract with no declared fields, so an instance serializes to zero bytes
 * unless unknown fields were kept in its extension object.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserBuildTechnfoReq")]
	public class UserBuildTechnfoReq : global::ProtoBuf.IExtensible
	{
		public UserBuildTechnfoReq() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
