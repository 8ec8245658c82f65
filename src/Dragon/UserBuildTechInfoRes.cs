/*
 * Protobuf-net response contract with a required Result, a repeated list of OneBuildTech and a
 * required BuildTechWorkingMsg. The members are declared out of field-number order, but the wire
 * layout follows the field numbers 1, 2, 3.
 */
namespace Dragon
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserBuildTechInfoRes")]
	public class UserBuildTechInfoRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Read-only list with no setter, so protobuf-net fills the existing instance and reads
		/// each element as a separate field-2 record. An empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OneBuildTech> _oneSkillInfo = new global::System.Collections.Generic.List<OneBuildTech>();
		[global::ProtoBuf.ProtoMember(2, Name=@"oneSkillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OneBuildTech> oneSkillInfo
		{
			get { return _oneSkillInfo; }
		}
  private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Nested BuildTechWorkingMsg written under field 3 with a length prefix. The initialiser
		/// leaves it null until it is assigned or read.
		/// </summary>
		private BuildTechWorkingMsg _working = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"working", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BuildTechWorkingMsg working
		{
			get { return _working; }
			set { _working = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
