/*
 * Undoes GzipBase64Encoder. It decodes Base64 text into bytes, decompresses them through a
 * GZipStream over a MemoryStream, and reads the whole stream back as UTF-8 text.
 */
using System;
using System.IO;
using System.IO.Compression;
using clojure.lang;

public class GzipBase64Decoder : AFunction, Magic.Function<string, object>
{
	internal static Keyword EncodingKeyword;
	internal static Var SlurpVar;

	static GzipBase64Decoder()
	{
		EncodingKeyword = Keyword.intern(null, "encoding");
		SlurpVar = RT.var("clojure.core", "slurp");
	}

	public string invokeTyped(object @string)
	{
		// A null input makes FromBase64String throw, and malformed Base64 throws a FormatException
		// before any stream is opened.
		byte[] array = Convert.FromBase64String((string) @string);
		MemoryStream memoryStream = new MemoryStream(array);
		GZipStream gzipStream = new GZipStream((Stream) memoryStream, CompressionMode.Decompress);
		string text = (string) ((IFn) SlurpVar.getRawRoot()).invoke((object) gzipStream, (object) EncodingKeyword, (object) @"UTF-8");
		gzipStream.Close();
		memoryStream.Close();
		return text;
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
