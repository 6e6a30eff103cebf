/*
 * Static helpers for zlib and Base64 decoding, MD5 hex digests, epoch time and day arithmetic,
 * random ranges and readable byte sizes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Security.Cryptography;
using FENVOLIA.Util;

namespace FENVOLIA.Helper
{
  public static class Utils
  {
    private static readonly Random randInst = new Random();

    /// <summary>
    /// Decompresses the bytes as they are, with no Base64 step, then decodes them as UTF-8.
    /// </summary>
    public static string UnZlibToStr(byte[] zb64Data)
    {
      byte[] data = ZlibNetUtil.Decompress(zb64Data);
      string decompressed = Encoding.UTF8.GetString(data);
      return decompressed;
    }

    /// <summary>
    /// Decodes Base64 first, then decompresses and decodes as UTF-8.
    /// </summary>
    public static string UnBase64AndUnZlibToStr(string zb64Data)
    {
      byte[] deData = Convert.FromBase64String(zb64Data);
      byte[] data = ZlibNetUtil.Decompress(deData);
      string decompressed = Encoding.UTF8.GetString(data);
      return decompressed;
    }

    /// <summary>
    /// Hashes the UTF-8 bytes and returns 32 lowercase hex characters.
    /// </summary>
    public static string MD5Hash(string input)
    {
      // Use input string to calculate MD5 hash
      var md5 = MD5.Create();
      var inputBytes = Encoding.UTF8.GetBytes(input);
      var hashBytes = md5.ComputeHash(inputBytes);

      // Convert the byte array to hexadecimal string
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < hashBytes.Length; i++)
      {
        sb.Append(hashBytes[i].ToString("x2"));
      }

      return sb.ToString();
    }

    public static string MD5Hash(byte[] input)
    {
      // Use input bytes to calculate MD5 hash
      var md5 = MD5.Create();
      var hashBytes = md5.ComputeHash(input);

      // Convert the byte array to hexadecimal string
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < hashBytes.Length; i++)
      {
        sb.Append(hashBytes[i].ToString("x2"));
      }

      return sb.ToString();
    }

    public static double CurrentSystemTimeInSec()
    {
      // Seconds since 1970-01-01 UTC, with milliseconds kept as a fraction.
      return (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds / 1000.0;
    }

    public static float RandFloatIn(float min, float max)
    {
      // Uniform in [min, max).
      return min + (float) randInst.NextDouble() * (max - min);
    }

    public static int RandIntIn(int min, int max)
    {
      // Next() is never negative, so for max > min the result lies in [min, max). For example,
      // with min 3 and max 6, Next() % 3 gives 0 to 2, so the result is 3 to 5. When max equals
      // min, the modulo throws DivideByZeroException.
      return min + (randInst.Next() % (max - min));
    }

    public static int GetDayOfTimeFrom(double startDayTime, double currTimeSec)
    {
      var delta = currTimeSec - startDayTime;
      // Counts whole 86400-second days, with 0 as the floor. For example, a delta of 90000 seconds
      // gives 1, and any negative delta gives 0.
      return (int) Math.Max(0, Math.Floor(delta / (60 * 60 * 24)));
    }

    public static double GetEpochTimeOfDayStart(int day)
    {
      // Multiplies day by 86400, so day 2 gives 172800.
      return (60 * 60 * 24) * day;
    }

    public static string GetBytesReadable(long i)
    {
      long absolute_i = (i < 0 ? -i : i);
      string suffix;
      double readable;
      // Each branch shifts by ten bits less than its unit, and the division by 1024 below finishes
      // the step and keeps a fraction. For example, 1536 goes to KB, 1536 / 1024 = 1.5, giving
      // "1.5 KB"; 3145728 >> 10 = 3072, and / 1024 = 3, giving "3 MB". Values below 1024 print as,
      // for example, "512 B". The size is compared by absolute value, so negative values keep
      // their sign.
      if (absolute_i >= 0x1000000000000000) // Exabyte
      {
        suffix = "EB";
        readable = (i >> 50);
      }
      else if (absolute_i >= 0x4000000000000) // Petabyte
      {
        suffix = "PB";
        readable = (i >> 40);
      }
      else if (absolute_i >= 0x10000000000) // Terabyte
      {
        suffix = "TB";
        readable = (i >> 30);
      }
      else if (absolute_i >= 0x40000000) // Gigabyte
      {
        suffix = "GB";
        readable = (i >> 20);
      }
      else if (absolute_i >= 0x100000) // Megabyte
      {
        suffix = "MB";
        readable = (i >> 10);
      }
      else if (absolute_i >= 0x400) // Kilobyte
      {
        suffix = "KB";
        readable = i;
      }
      else
      {
        return i.ToString("0 B"); // Byte
      }

      readable = readable / 1024;

      return readable.ToString("0.### ") + suffix;
    }
  }
}
