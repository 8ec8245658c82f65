/*
 * Protobuf-net response contract with a required Result, a required ResourceData named cost and a
 * required int endtime. All three are written on every serialization, and endtime is encoded as a
 * varint.
 */
namespace Dragon
{
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "BuyAndUseDemondQueueRes")]
	public class BuyAndUseDemondQueueRes : global::ProtoBuf.IExtensible
	{
		public BuyAndUseDemondQueueRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// DataFormat.Default leaves the encoding to ResourceData's own contract. The field is
		/// keyed as field 2 and has no initialiser, so it starts null until assigned or read.
		/// </summary>
		private ResourceData _cost;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResourceData cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private int _endtime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int endtime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
