// Part of the UnityEngine.ImageConversion stand-in: EncodeToJPG writes a baseline JPEG (YCbCr 4:4:4, the standard
// quantization tables scaled by quality, the standard Huffman tables).
using System;
using System.IO;

namespace UnityEngine
{
    public static class JpegImageConversion
    {
        static readonly int[] ZigZag = { 0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28, 35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };
        static readonly int[] LumQ = { 16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62, 18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
        static readonly int[] ChrQ = { 17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99, 24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };
        static readonly byte[] DcLumBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 }, DcChrBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
        static readonly byte[] DcVals = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        static readonly byte[] AcLumBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d }, AcChrBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };
        static readonly byte[] AcLumVals = Hex("01020300041105122131410613516107227114328191a1082342b1c11552d1f02433627282090a161718191a25262728292a3435363738393a434445464748494a535455565758595a636465666768696a737475767778797a838485868788898a92939495969798999aa2a3a4a5a6a7a8a9aab2b3b4b5b6b7b8b9bac2c3c4c5c6c7c8c9cad2d3d4d5d6d7d8d9dae1e2e3e4e5e6e7e8e9eaf1f2f3f4f5f6f7f8f9fa");
        static readonly byte[] AcChrVals = Hex("000102031104052131061241510761711322328108144291a1b1c109233352f0156272d10a162434e125f11718191a262728292a35363738393a434445464748494a535455565758595a636465666768696a737475767778797a82838485868788898a92939495969798999aa2a3a4a5a6a7a8a9aab2b3b4b5b6b7b8b9bac2c3c4c5c6c7c8c9cad2d3d4d5d6d7d8d9dae2e3e4e5e6e7e8e9eaf2f3f4f5f6f7f8f9fa");

        static byte[] Hex(string s)
        {
            var b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return b;
        }

        public static byte[] EncodeToJPG(this Texture2D tex) => EncodeToJPG(tex, 75);
        public static byte[] EncodeToJPG(this Texture2D tex, int quality)
        {
            quality = Mathf.Clamp(quality, 1, 100);
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            int[] ql = Scale(LumQ, scale), qc = Scale(ChrQ, scale);
            int w = tex.width, h = tex.height;
            var ms = new MemoryStream();
            void Marker(int m, params byte[] body) { ms.WriteByte(0xFF); ms.WriteByte((byte)m); if (body != null) { ms.WriteByte((byte)((body.Length + 2) >> 8)); ms.WriteByte((byte)(body.Length + 2)); ms.Write(body, 0, body.Length); } }
            ms.WriteByte(0xFF); ms.WriteByte(0xD8);
            Marker(0xE0, 0x4A, 0x46, 0x49, 0x46, 0, 1, 1, 0, 0, 1, 0, 1, 0, 0);
            var dqt = new byte[130];
            dqt[0] = 0; dqt[65] = 1;
            for (int i = 0; i < 64; i++) { dqt[1 + i] = (byte)ql[ZigZag[i]]; dqt[66 + i] = (byte)qc[ZigZag[i]]; }
            Marker(0xDB, dqt);
            Marker(0xC0, 8, (byte)(h >> 8), (byte)h, (byte)(w >> 8), (byte)w, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1);
            var dht = new MemoryStream();
            void Table(int cls, byte[] bits, byte[] vals) { dht.WriteByte((byte)cls); dht.Write(bits, 0, 16); dht.Write(vals, 0, vals.Length); }
            Table(0x00, DcLumBits, DcVals); Table(0x10, AcLumBits, AcLumVals); Table(0x01, DcChrBits, DcVals); Table(0x11, AcChrBits, AcChrVals);
            Marker(0xC4, dht.ToArray());
            Marker(0xDA, 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0);

            var huff = new[] { Codes(DcLumBits, DcVals), Codes(AcLumBits, AcLumVals), Codes(DcChrBits, DcVals), Codes(AcChrBits, AcChrVals) };
            int bitBuf = 0, bitCnt = 0;
            void Put(int code, int len)
            {
                for (int i = len - 1; i >= 0; i--)
                {
                    bitBuf = (bitBuf << 1) | ((code >> i) & 1);
                    if (++bitCnt == 8) { ms.WriteByte((byte)bitBuf); if (bitBuf == 0xFF) ms.WriteByte(0); bitBuf = 0; bitCnt = 0; }
                }
            }
            var prevDc = new int[3];
            var block = new float[3][] { new float[64], new float[64], new float[64] };
            for (int by = 0; by < h; by += 8)
                for (int bx = 0; bx < w; bx += 8)
                {
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                        {
                            Color32 c = tex.pixels[(h - 1 - Math.Min(by + y, h - 1)) * w + Math.Min(bx + x, w - 1)];
                            block[0][y * 8 + x] = 0.299f * c.r + 0.587f * c.g + 0.114f * c.b - 128f;
                            block[1][y * 8 + x] = -0.168736f * c.r - 0.331264f * c.g + 0.5f * c.b;
                            block[2][y * 8 + x] = 0.5f * c.r - 0.418688f * c.g - 0.081312f * c.b;
                        }
                    for (int comp = 0; comp < 3; comp++)
                    {
                        float[] d = Dct(block[comp]);
                        int[] q = comp == 0 ? ql : qc;
                        (int code, int len)[] dc = huff[comp == 0 ? 0 : 2], ac = huff[comp == 0 ? 1 : 3];
                        var z = new int[64];
                        for (int i = 0; i < 64; i++) z[i] = (int)Math.Round(d[ZigZag[i]] / q[ZigZag[i]]);
                        int diff = z[0] - prevDc[comp];
                        prevDc[comp] = z[0];
                        int cat = Category(diff);
                        Put(dc[cat].code, dc[cat].len);
                        Put(Bits(diff, cat), cat);
                        int run = 0;
                        for (int i = 1; i < 64; i++)
                        {
                            if (z[i] == 0) { run++; continue; }
                            while (run > 15) { Put(ac[0xF0].code, ac[0xF0].len); run -= 16; }
                            int s = Category(z[i]);
                            Put(ac[(run << 4) | s].code, ac[(run << 4) | s].len);
                            Put(Bits(z[i], s), s);
                            run = 0;
                        }
                        if (run > 0) Put(ac[0].code, ac[0].len);
                    }
                }
            if (bitCnt > 0) Put(0x7F, 8 - bitCnt);
            ms.WriteByte(0xFF); ms.WriteByte(0xD9);
            return ms.ToArray();
        }

        static int[] Scale(int[] table, int scale)
        {
            var r = new int[64];
            for (int i = 0; i < 64; i++) r[i] = Mathf.Clamp((table[i] * scale + 50) / 100, 1, 255);
            return r;
        }

        static (int, int)[] Codes(byte[] bits, byte[] vals)
        {
            var r = new (int, int)[256];
            int code = 0, k = 0;
            for (int len = 1; len <= 16; len++)
            {
                for (int i = 0; i < bits[len - 1]; i++) r[vals[k++]] = (code++, len);
                code <<= 1;
            }
            return r;
        }

        static int Category(int v) { v = Math.Abs(v); int n = 0; while (v > 0) { n++; v >>= 1; } return n; }
        static int Bits(int v, int cat) => v >= 0 ? v : v + (1 << cat) - 1;

        static float[] Dct(float[] b)
        {
            var tmp = new float[64];
            var r = new float[64];
            for (int pass = 0; pass < 2; pass++)
            {
                float[] src = pass == 0 ? b : tmp, dst = pass == 0 ? tmp : r;
                for (int row = 0; row < 8; row++)
                    for (int u = 0; u < 8; u++)
                    {
                        double s = 0;
                        for (int x = 0; x < 8; x++) s += src[pass == 0 ? row * 8 + x : x * 8 + row] * Math.Cos((2 * x + 1) * u * Math.PI / 16);
                        s *= (u == 0 ? Math.Sqrt(0.5) : 1.0) / 2;
                        dst[pass == 0 ? row * 8 + u : u * 8 + row] = (float)s;
                    }
            }
            return r;
        }
    }
}
