/*
 * Protobuf-net request contract with a single required int, num, written as a varint under field
 * 1.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "BuyAndUseDemondQueueReq")]
	public class BuyAndUseDemondQueueReq : global::ProtoBuf.IExtensible
	{
		public BuyAndUseDemondQueueReq() {}
		
		private int _num;
		/// <summary>
		/// IsRequired makes the serializer emit num even when it is 0, so num = 0 still produces
		/// the two bytes 0x08 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
