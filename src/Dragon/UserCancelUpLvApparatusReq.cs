/*
 * Field-less protobuf-net request contract whose encoding is empty apart from any unknown fields
 * retained in the extension object after a prior read.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "UserCancelUpLvApparatusReq")]
	public class UserCancelUpLvApparatusReq : global::ProtoBuf.IExtensible
	{
		public UserCancelUpLvApparatusReq() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
