/*
 * Compresses the UTF-8 bytes of a string with gzip and returns them as Base64 text;
 * GzipBase64Decoder reverses it. The reflective call sites for GetBytes and Length are cached per
 * thread in the ThreadStatic fields and built on first use in each thread.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using clojure.lang;

public class GzipBase64Encoder : AFunction, Magic.Function<string, object>
{
	[ThreadStatic]
	internal static Magic.CallsiteInstanceMethod01 GetBytesSite;

	[ThreadStatic]
	internal static Magic.CallSiteZeroArityMember LengthSite;

	public string invokeTyped(object @string)
	{
		object value = (GetBytesSite ?? (GetBytesSite = new Magic.CallsiteInstanceMethod01(@"GetBytes"))).Invoke((object) Encoding.UTF8, @string);
		MemoryStream memoryStream = new MemoryStream();
		// leaveOpen is true, so closing the gzip stream writes its trailer without disposing
		// memoryStream.
		GZipStream gZipStream = new GZipStream((Stream) memoryStream, CompressionMode.Compress, true);
		byte[] array = (byte[]) value;
		int offset = 0;
		Magic.CallSiteZeroArityMember lengthSite = LengthSite ?? (LengthSite = new Magic.CallSiteZeroArityMember(@"Length"));
		gZipStream.Write(array, offset, RT.intCast((object) lengthSite.Invoke(value)));
		gZipStream.Close();
		memoryStream.Close();
		// ToArray still works on a closed MemoryStream, so the full compressed output, trailer
		// included, is read after both closes.
		return Convert.ToBase64String(memoryStream.ToArray());
	}

	public override object invoke(object @string)
	{
		return invokeTyped(@string);
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
