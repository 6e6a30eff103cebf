using System.IO;
using System.IO.Compression;

namespace FENVOLIA.Util
{
  /// <summary>
  /// zlib (RFC 1950) data as the server sends it, e.g. the game opera after base64.
  /// </summary>
  public static class ZlibNetUtil
  {
    public static byte[] Decompress(byte[] zlibData)
    {
      using (var input = new MemoryStream(zlibData))
      using (var zlib = new ZLibStream(input, CompressionMode.Decompress))
      using (var output = new MemoryStream())
      {
        zlib.CopyTo(output);
        return output.ToArray();
      }
    }
  }
}
