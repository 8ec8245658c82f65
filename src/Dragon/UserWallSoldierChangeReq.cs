/*
 * Protobuf-net request contract whose only member is a repeated Soldier list under field 1.
 */
namespace Dragon
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserWallSoldierChangeReq")]
	public class UserWallSoldierChangeReq : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and created with the object, so it is never null. An empty list serializes to
		/// nothing, which makes an empty request zero bytes long.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
		[global::ProtoBuf.ProtoMember(1, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Soldier> soldiers
		{
			get { return _soldiers; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
