// Stand-in for the Crc32 HashAlgorithm class the project used (a third-party CRC-32 helper, not in
// the repository), as src/HashUtils.cs calls it: new Crc32(), ComputeHash(Stream), Clear(). It hands
// on to System.IO.Hashing.Crc32 (the standard IEEE CRC-32) and returns the 4 bytes big-endian, so
// the hex string reads as the CRC number.
using System.Security.Cryptography;

public sealed class Crc32 : HashAlgorithm
{
    private System.IO.Hashing.Crc32 crc = new System.IO.Hashing.Crc32();

    public Crc32()
    {
        HashSizeValue = 32;
    }

    public override void Initialize()
    {
        crc.Reset();
    }

    protected override void HashCore(byte[] array, int ibStart, int cbSize)
    {
        crc.Append(new System.ReadOnlySpan<byte>(array, ibStart, cbSize));
    }

    protected override byte[] HashFinal()
    {
        uint value = crc.GetCurrentHashAsUInt32();
        crc.Reset();
        return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
    }
}
