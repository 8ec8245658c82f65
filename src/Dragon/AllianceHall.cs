/*
 * Declares protobuf-net message contracts for alliance technology, alliance boxes and alliance
 * buildings, arranged as requests, replies (named Res or Ack) and pushes. The types hold no logic:
 * each is a bag of properties whose ProtoMember tag numbers fix the wire layout, so a tag must
 * keep matching the peer's schema and must never be renumbered or reused. AllianceTechStruct is
 * the shared state nested inside the tech replies and pushes, and MsgAllianceBoxInfo is the
 * element type of both box list replies. Every class implements IExtensible, so fields that this
 * schema does not declare are kept when a message is read and written back out.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Dragon;

namespace Dragon
{
	/// <summary>
	/// Nested in AllianceTechInfoRes, AllianceVoteRes, AllianceTechUpgradeRes, AllianceScorePush
	/// and AllianceTechPush, so changing a tag here changes the wire layout of all five messages.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceTechStruct")]
	public class AllianceTechStruct : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Required with TwosComplement: protobuf-net writes it even when it is zero, as a plain
		/// varint. A negative value such as -1 therefore costs ten bytes rather than one.
		/// </summary>
		private int _allianceScore;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int allianceScore
		{
			get { return _allianceScore; }
			set { _allianceScore = value; }
		}
		/// <summary>
		/// Required like allianceScore, so a zero vote type still goes on the wire and a reader can
		/// tell it was sent.
		/// </summary>
		private int _techVoteType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"techVoteType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techVoteType
		{
			get { return _techVoteType; }
			set { _techVoteType = value; }
		}
		/// <summary>
		/// Repeated field 3. The list is created once and has no setter, so protobuf-net adds
		/// decoded items into this same instance. Merging into an object that already holds items
		/// keeps the old ones and appends the new ones after them.
		/// </summary>
		private readonly System.Collections.Generic.List<OneTechInfo> _oneTechInfo = new System.Collections.Generic.List<OneTechInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"oneTechInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<OneTechInfo> oneTechInfo
		{
			get { return _oneTechInfo; }
		}
			
		/// <summary>
		/// Optional with a DefaultValue of zero: protobuf-net skips the field when it equals zero,
		/// and a reader that finds it absent leaves zero. As a result, zero and "not sent" cannot
		/// be told apart, and the same holds for techUpTime.
		/// </summary>
		private int _techUpID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"techUpID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int techUpID
		{
			get { return _techUpID; }
			set { _techUpID = value; }
		}
		private int _techUpTime;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"techUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int techUpTime
		{
			get { return _techUpTime; }
			set { _techUpTime = value; }
		}
		
		/// <summary>
		/// Required again after two optional tags. The wire field numbers come from the attribute,
		/// not from where the property is declared.
		/// </summary>
		private int _resType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int resType
		{
			get { return _resType; }
			set { _resType = value; }
		}
		/// <summary>
		/// Holds wire fields whose tags this class does not declare. It stays null until
		/// GetExtensionObject is called with createIfMissing true, so messages that carry no
		/// unknown fields allocate nothing.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it can be reached only through an IExtensible
		/// reference. ProtoBuf.Extensible creates the store lazily through the ref field.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields of its own, so its serialized form is empty apart from any unknown fields
	/// kept in extensionObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceTechInfo")]
	public class AllianceTechInfo : global::ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceTechInfoRes")]
	public class AllianceTechInfoRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1 holds result in every Res and Ack type in this file, so the outcome sits in the
		/// same place in each reply.
		/// </summary>
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Optional with a null default. When left null, the field is not written and a reader gets
		/// null back, so callers must check it before reading allianceScore or the tech list.
		/// </summary>
		private AllianceTechStruct _allianceTechStruct;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceTechStruct", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public AllianceTechStruct allianceTechStruct
		{
			get { return _allianceTechStruct; }
			set { _allianceTechStruct = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a single required techType at tag 1; by name its reply is AllianceVoteRes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceVote")]
	public class AllianceVote : global::ProtoBuf.IExtensible
	{
		
		private int _techType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techType
		{
			get { return _techType; }
			set { _techType = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same fields, tags and formats as AllianceTechInfoRes and AllianceTechUpgradeRes, so the
	/// three produce identical bytes for identical values. Only the type the receiver decodes into
	/// distinguishes them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceVoteRes")]
	public class AllianceVoteRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private AllianceTechStruct _allianceTechStruct;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceTechStruct", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public AllianceTechStruct allianceTechStruct
		{
			get { return _allianceTechStruct; }
			set { _allianceTechStruct = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Byte for byte the same layout as AllianceVote. Nothing in the payload tells an upgrade
	/// request from a vote, so the message kind has to be known before decoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceTechUpgrade")]
	public class AllianceTechUpgrade : global::ProtoBuf.IExtensible
	{
		
		private int _techType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"techType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techType
		{
			get { return _techType; }
			set { _techType = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceTechUpgradeRes")]
	public class AllianceTechUpgradeRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Optional and null by default, exactly as in the other two tech replies.
		/// </summary>
		private AllianceTechStruct _allianceTechStruct;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"allianceTechStruct", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public AllianceTechStruct allianceTechStruct
		{
			get { return _allianceTechStruct; }
			set { _allianceTechStruct = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Here allianceTechStruct sits at tag 1 and is required, while in the Res types it is tag 2
	/// and optional. A push and a reply therefore do not share a layout even though they carry the
	/// same struct.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceScorePush")]
	public class AllianceScorePush : global::ProtoBuf.IExtensible
	{
		
		private AllianceTechStruct _allianceTechStruct;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceTechStruct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AllianceTechStruct allianceTechStruct
		{
			get { return _allianceTechStruct; }
			set { _allianceTechStruct = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceTechPush")]
	public class AllianceTechPush : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// The two required ids are plain varints written even when zero, so an old id of 0 still
		/// appears on the wire.
		/// </summary>
		private int _techIDOld;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"techIDOld", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techIDOld
		{
			get { return _techIDOld; }
			set { _techIDOld = value; }
		}
		private int _techIDNew;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"techIDNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int techIDNew
		{
			get { return _techIDNew; }
			set { _techIDNew = value; }
		}
		/// <summary>
		/// Required at tag 3, after the two ids, unlike AllianceScorePush where the same struct is
		/// tag 1.
		/// </summary>
		private AllianceTechStruct _allianceTechStruct;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"allianceTechStruct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public AllianceTechStruct allianceTechStruct
		{
			get { return _allianceTechStruct; }
			set { _allianceTechStruct = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Element type of the list in AllianceBoxInfoRes and AllianceBoxGiveRewardRes, so a change
	/// here changes both replies.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgAllianceBoxInfo")]
	public class MsgAllianceBoxInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A 64-bit varint. AllianceBoxGiveRewardReq and both box delete messages carry uuid values
		/// of the same long type.
		/// </summary>
		private long _uuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uuid
		{
			get { return _uuid; }
			set { _uuid = value; }
		}
		private int _cfgid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cfgid
		{
			get { return _cfgid; }
			set { _cfgid = value; }
		}
		private int _status;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		/// <summary>
		/// Optional with a null default: a box with no reward set omits tag 4, and readers receive
		/// null.
		/// </summary>
		private ResourceData _reward;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public ResourceData reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no fields, so an instance serializes to zero bytes unless unknown fields were kept from
	/// an earlier read.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBoxInfoReq")]
	public class AllianceBoxInfoReq : global::ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBoxInfoRes")]
	public class AllianceBoxInfoRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Initialised at construction and read-only, so list is never null. An empty list writes
		/// no bytes, and decoding a message without tag 2 leaves the list empty.
		/// </summary>
		private readonly System.Collections.Generic.List<MsgAllianceBoxInfo> _list = new System.Collections.Generic.List<MsgAllianceBoxInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<MsgAllianceBoxInfo> list
		{
			get { return _list; }
		}
	
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBoxGiveRewardReq")]
	public class AllianceBoxGiveRewardReq : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Required single uuid; the delete request below takes a list of them instead.
		/// </summary>
		private long _uuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uuid
		{
			get { return _uuid; }
			set { _uuid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBoxGiveRewardRes")]
	public class AllianceBoxGiveRewardRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private readonly System.Collections.Generic.List<MsgAllianceBoxInfo> _list = new System.Collections.Generic.List<MsgAllianceBoxInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<MsgAllianceBoxInfo> list
		{
			get { return _list; }
		}
	
		/// <summary>
		/// Required, unlike reward in MsgAllianceBoxInfo, which is optional at tag 4.
		/// </summary>
		private ResourceData _add;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResourceData add
		{
			get { return _add; }
			set { _add = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBoxDelReq")]
	public class AllianceBoxDelReq : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Repeated long at tag 1 with TwosComplement and no IsPacked, so each id is written with
		/// its own key as a separate varint. Three ids, for example, produce three key and value
		/// pairs rather than one packed block.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _uuid = new System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> uuid
		{
			get { return _uuid; }
		}
	
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBoxDelRes")]
	public class AllianceBoxDelRes : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Same encoding as the request list, but at tag 2, because result takes tag 1.
		/// </summary>
		private readonly System.Collections.Generic.List<long> _uuid = new System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(2, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<long> uuid
		{
			get { return _uuid; }
		}
	
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildInfoReq")]
	public class AllianceBuildInfoReq : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Raw bytes written length-delimited. The class does no text encoding, so callers convert
		/// to and from strings themselves.
		/// </summary>
		private byte[] _sBuildKey;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] sBuildKey
		{
			get { return _sBuildKey; }
			set { _sBuildKey = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Every field after result is optional with a zero or null default. A reply that carries only
	/// result decodes with all of them zero or null, so an iHpNow of zero and an absent iHpNow look
	/// the same.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildInfoAck")]
	public class AllianceBuildInfoAck : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Optional here, although the matching request makes the same key required.
		/// </summary>
		private byte[] _sBuildKey;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public byte[] sBuildKey
		{
			get { return _sBuildKey; }
			set { _sBuildKey = value; }
		}
		private int _iBuildID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iBuildID
		{
			get { return _iBuildID; }
			set { _iBuildID = value; }
		}
		private byte[] _sAllianceID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sAllianceID", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public byte[] sAllianceID
		{
			get { return _sAllianceID; }
			set { _sAllianceID = value; }
		}
		private byte[] _sAllianceName;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public byte[] sAllianceName
		{
			get { return _sAllianceName; }
			set { _sAllianceName = value; }
		}
		/// <summary>
		/// A 64-bit varint, unlike the 32-bit int fields around it.
		/// </summary>
		private long _iCaptainUID;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iCaptainUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long iCaptainUID
		{
			get { return _iCaptainUID; }
			set { _iCaptainUID = value; }
		}
		private int _iBuildStatus;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iBuildStatus
		{
			get { return _iBuildStatus; }
			set { _iBuildStatus = value; }
		}
		private int _iIsHave;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iIsHave
		{
			get { return _iIsHave; }
			set { _iIsHave = value; }
		}
		private int _iIsRange;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iIsRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iIsRange
		{
			get { return _iIsRange; }
			set { _iIsRange = value; }
		}
		private int _iHpNow;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iHpNow
		{
			get { return _iHpNow; }
			set { _iHpNow = value; }
		}
		private int _iBeginTime;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"iBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iBeginTime
		{
			get { return _iBeginTime; }
			set { _iBeginTime = value; }
		}
		private int _iEndTime;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"iEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iEndTime
		{
			get { return _iEndTime; }
			set { _iEndTime = value; }
		}
		private int _iVolumeNow;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"iVolumeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iVolumeNow
		{
			get { return _iVolumeNow; }
			set { _iVolumeNow = value; }
		}
		private int _iVolumelimit;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"iVolumelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iVolumelimit
		{
			get { return _iVolumelimit; }
			set { _iVolumelimit = value; }
		}
		/// <summary>
		/// Repeated MarchUser messages at tag 15, the highest tag whose key fits in one byte. For
		/// tag 16, 16 shifted left by three is 128, which needs a two-byte varint, so position and
		/// allianceicon each cost one more key byte.
		/// </summary>
		private readonly System.Collections.Generic.List<MarchUser> _marchuserList = new System.Collections.Generic.List<MarchUser>();
		[global::ProtoBuf.ProtoMember(15, Name=@"marchuserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<MarchUser> marchuserList
		{
			get { return _marchuserList; }
		}
			
		private int _position;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private int _allianceicon;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"allianceicon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int allianceicon
		{
			get { return _allianceicon; }
			set { _allianceicon = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildPutDownReq")]
	public class AllianceBuildPutDownReq : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// All three fields are required, so a build id or coordinate of zero is still written.
		/// </summary>
		private int _iBuildID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int iBuildID
		{
			get { return _iBuildID; }
			set { _iBuildID = value; }
		}
		/// <summary>
		/// TwosComplement coordinates: iX of -1 encodes as a ten-byte varint, while small positive
		/// values take one byte.
		/// </summary>
		private int _iX;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int iX
		{
			get { return _iX; }
			set { _iX = value; }
		}
		private int _iY;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int iY
		{
			get { return _iY; }
			set { _iY = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildPutDownAck")]
	public class AllianceBuildPutDownAck : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Optional with a zero default, so a reply without a score decodes as zero.
		/// </summary>
		private int _score;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildAttStatusReq")]
	public class AllianceBuildAttStatusReq : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Same layout as AllianceBuildInfoReq and AllianceBuildDelReq: a single required byte
		/// array at tag 1.
		/// </summary>
		private byte[] _sBuildKey;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] sBuildKey
		{
			get { return _sBuildKey; }
			set { _sBuildKey = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Shares field names with AllianceBuildInfoAck but numbers them differently: iBuildStatus,
	/// iIsHave and iHpNow are tags 4, 5 and 6 here against 7, 8 and 10 there. One ack cannot be
	/// decoded as the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildAttStatusAck")]
	public class AllianceBuildAttStatusAck : global::ProtoBuf.IExtensible
	{
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Optional with a zero default like the rest of this ack, so a missing value reads as
		/// zero.
		/// </summary>
		private int _iArmyMax;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iArmyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iArmyMax
		{
			get { return _iArmyMax; }
			set { _iArmyMax = value; }
		}
		private int _iBuildID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iBuildID
		{
			get { return _iBuildID; }
			set { _iBuildID = value; }
		}
		private int _iBuildStatus;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iBuildStatus
		{
			get { return _iBuildStatus; }
			set { _iBuildStatus = value; }
		}
		private int _iIsHave;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iIsHave
		{
			get { return _iIsHave; }
			set { _iIsHave = value; }
		}
		private int _iHpNow;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iHpNow
		{
			get { return _iHpNow; }
			set { _iHpNow = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Identical on the wire to the other two build requests that carry only sBuildKey, so the
	/// request kind must be known before decoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBuildDelReq")]
	public class AllianceBuildDelReq : global::ProtoBuf.IExtensible
	{
		
		private byte[] _sBuildKey;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] sBuildKey
		{
			get { return _sBuildKey; }
			set { _sBuildKey = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
}
