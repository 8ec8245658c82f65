/*
 * Protobuf-net response contract whose only declared member is a required Result under field 1.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "StopWeaponAtkCastleRes")]
	public class StopWeaponAtkCastleRes : global::ProtoBuf.IExtensible
	{
		public StopWeaponAtkCastleRes() {}
		
		/// <summary>
		/// DataFormat.Default defers the encoding of Result to its own type. IsRequired forces it
		/// to be written even at its default value.
		/// </summary>
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
