/*
 * GetBuffer turns a Packet into bytes by serializing MessageBody through UnitySocket.Serialize and
 * prefixing a 10-byte header, while PacketAttribute tags methods with message ids.
 */
using UnityEngine;
using System;

public class Packet
{
	public Packet(byte version, byte encryption, short messageId, ProtoBuf.IExtensible messageBody=null)
	{
		Version = version;
		Encryption = 0;
		MessageId = messageId;
		MessageBody = messageBody;
	}

	public short Serial { get; set; }
	public byte Version { get; private set; }
	public byte Encryption { get; private set; }
	public short MessageId { get; private set; }
	
	public ProtoBuf.IExtensible MessageBody { get; private set; }

	public bool isWait = false;

	/// <summary>
	/// Header layout: bytes 0–3 total length including the header, 4–5 Serial, 6 Version, 7
	/// Encryption, 8–9 MessageId; a 20-byte body gives length 30, sent as 00 00 00 1E. If Serialize
	/// returns null, so does this.
	/// </summary>
	public byte[] GetBuffer()
	{
		int headLength = 10;
		byte[] buffer = null;

		byte[] body = UnitySocket.Serialize(MessageBody);
		if (body != null)
		{
			int messageLength = body.Length + headLength;
			byte[] packageLengthArray = BitConverter.GetBytes(messageLength);
			// Reversing BitConverter output gives big-endian order on a little-endian host.
			Array.Reverse(packageLengthArray);
			byte[] serialIdArray = BitConverter.GetBytes(Serial);
			Array.Reverse(serialIdArray);
			byte[] messageIdArray = BitConverter.GetBytes(MessageId);
			Array.Reverse(messageIdArray);

			buffer = new byte[messageLength];
			Array.Copy(packageLengthArray, buffer, 4);
			Array.Copy(serialIdArray, 0, buffer, 4, 2);
			buffer[6] = Version;
			buffer[7] = Encryption;
			Array.Copy(messageIdArray, 0, buffer, 8, 2);

			Array.Copy(body, 0, buffer, headLength, body.Length);
		}

		return buffer;
	}
}





[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
public class PacketAttribute : Attribute
{

	public PacketAttribute(short messageId)
	{
		MessageId = messageId;
	}

	public short MessageId { get; set; }
}
