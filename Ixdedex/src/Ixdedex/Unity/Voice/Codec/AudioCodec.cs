/*
 * Named codec contract that encodes byte arrays and decodes them back.
 */
namespace Ixdedex.Unity.Voice.Codec
{
    public interface AudioCodec
    {
        string Name { get; }
        byte[] Encode(byte[] data);
        byte[] Decode(byte[] data);
    }
}
