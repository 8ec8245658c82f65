using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// The fields of ChatMessage, one chat line as the server sends it (in GetMessageRes.list and
    /// AllianceChatMsgRsp.chats): the sender, the text, its time and id, the kind of line
    /// (childtype, a ChatExtType) and, in private chat, the receiver.
    /// </summary>
    public partial class ChatMessage
    {
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
        public long uid { get; set; }

        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="nickname", DataFormat=DataFormat.Default)]
        public byte[] nickname { get; set; }

        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement)]
        public int icon { get; set; }

        [DefaultValue(null), ProtoMember(4, IsRequired=false, Name="message", DataFormat=DataFormat.Default)]
        public byte[] message { get; set; }

        [DefaultValue(default(int)), ProtoMember(5, IsRequired=false, Name="timestamp", DataFormat=DataFormat.TwosComplement)]
        public int timestamp { get; set; }

        [DefaultValue(default(long)), ProtoMember(6, IsRequired=false, Name="messageid", DataFormat=DataFormat.TwosComplement)]
        public long messageid { get; set; }

        [DefaultValue(default(int)), ProtoMember(7, IsRequired=false, Name="childtype", DataFormat=DataFormat.TwosComplement)]
        public int childtype { get; set; }

        [DefaultValue(null), ProtoMember(8, IsRequired=false, Name="alliancename", DataFormat=DataFormat.Default)]
        public byte[] alliancename { get; set; }

        [DefaultValue(default(long)), ProtoMember(9, IsRequired=false, Name="accpuid", DataFormat=DataFormat.TwosComplement)]
        public long accpuid { get; set; }

        [DefaultValue(null), ProtoMember(10, IsRequired=false, Name="accpnickname", DataFormat=DataFormat.Default)]
        public byte[] accpnickname { get; set; }

        [DefaultValue(default(int)), ProtoMember(11, IsRequired=false, Name="viplevel", DataFormat=DataFormat.TwosComplement)]
        public int viplevel { get; set; }

        /// <summary>A rally's line (childtype Mass): the rally's key, which the line asks the state of (ChatData.marchid).</summary>
        [DefaultValue(null), ProtoMember(12, IsRequired=false, Name="marchid", DataFormat=DataFormat.Default)]
        public byte[] marchid { get; set; }
    }
}
