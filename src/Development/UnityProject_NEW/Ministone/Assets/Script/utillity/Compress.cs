/*
 * Gzip helpers for byte arrays and strings. A string is turned into UTF-8 bytes, gzipped and
 * written as base64 text. decompressionFromString undoes those steps in reverse order, so it reads
 * back only text made the way compressionFromString makes it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace utillity
{
	//----------------------------------------------------------------------------------------------------
	// gzip: byte buffers as they are, strings as base64 text of the gzip of their UTF-8 bytes
	//----------------------------------------------------------------------------------------------------
	public class Compress
	{
		public static byte[] compression(byte[] _buffer)
		{
			using (MemoryStream kOut = new MemoryStream())
			{
				// The gzip stream is disposed before ToArray, because disposing writes its last
				// block and footer. ToArray still works on the MemoryStream after that stream
				// closes it.
				using (GZipStream kZip = new GZipStream(kOut, CompressionLevel.Optimal))
					kZip.Write(_buffer, 0, _buffer.Length);
				return kOut.ToArray();
			}
		}

		public static byte[] unCompression(byte[] _buffer)
		{
			using (MemoryStream kIn = new MemoryStream(_buffer))
			using (GZipStream kZip = new GZipStream(kIn, CompressionMode.Decompress))
			using (MemoryStream kOut = new MemoryStream())
			{
				kZip.CopyTo(kOut);
				return kOut.ToArray();
			}
		}

		public static string compressionFromString(string _value)
		{
			return Convert.ToBase64String(compression(Encoding.UTF8.GetBytes(_value)));
		}

		public static string decompressionFromString(string _value)
		{
			return Encoding.UTF8.GetString(unCompression(Convert.FromBase64String(_value)));
		}
	}
}
