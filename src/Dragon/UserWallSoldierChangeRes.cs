/*
 * Protobuf-net response contract holding a required Result and two separate repeated Soldier
 * lists, soldiers and change, under fields 2 and 3. Both lists are created with the object and
 * exposed without setters.
 */
namespace Dragon
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserWallSoldierChangeRes")]
	public class UserWallSoldierChangeRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
		[global::ProtoBuf.ProtoMember(2, Name=@"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Soldier> soldiers
		{
			get { return _soldiers; }
		}
  
		/// <summary>
		/// Kept apart from soldiers only by its field number: records tagged 3 land here and
		/// records tagged 2 land in soldiers, even when their Soldier contents are alike.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Soldier> _change = new global::System.Collections.Generic.List<Soldier>();
		[global::ProtoBuf.ProtoMember(3, Name=@"change", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Soldier> change
		{
			get { return _change; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
