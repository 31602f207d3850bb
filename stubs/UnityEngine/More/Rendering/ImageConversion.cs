// Stands in for UnityEngine.ImageConversion (EncodeToPNG, LoadImage on Texture2D): PNG files are written and read here
// (8- and 16-bit grey, grey-alpha, RGB, RGBA and palette images, not interlaced); other formats are not decoded, and
// LoadImage then returns false as the engine does for data it cannot read.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class ImageConversion
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] crcTable;

        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            int w = tex.width, h = tex.height;
            var raw = new byte[(w * 4 + 1) * h];
            for (int y = 0; y < h; y++)
            {
                int row = (h - 1 - y) * w, o = y * (w * 4 + 1) + 1;
                for (int x = 0; x < w; x++)
                {
                    Color32 c = tex.pixels[row + x];
                    raw[o++] = c.r; raw[o++] = c.g; raw[o++] = c.b; raw[o++] = c.a;
                }
            }
            var ms = new MemoryStream();
            ms.Write(Signature, 0, 8);
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, (uint)w); BigEndian(ihdr, 4, (uint)h);
            // This always writes 8-bit RGBA (colour type 6) whatever the texture's format, whereas
            // Unity leaves out the alpha channel for RGB24 textures.
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk(ms, "IHDR", ihdr);
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            Chunk(ms, "IDAT", z.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }

        public static bool LoadImage(this Texture2D tex, byte[] data) => LoadImage(tex, data, false);
        /// <summary>
        /// The markNonReadable flag is ignored here, so the pixels stay readable, whereas Unity
        /// frees the CPU copy when it is true.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            Color32[] px;
            int w, h;
            bool alpha;
            try { if (!DecodePNG(data, out w, out h, out px, out alpha)) return false; }
            catch (Exception) { return false; }
            tex.Reinitialize(w, h, alpha ? TextureFormat.RGBA32 : TextureFormat.RGB24, false);
            for (int y = 0; y < h; y++) Array.Copy(px, y * w, tex.pixels, (h - 1 - y) * w, w);
            return true;
        }

        static bool DecodePNG(byte[] data, out int w, out int h, out Color32[] px, out bool alpha)
        {
            w = h = 0; px = null; alpha = false;
            if (data == null || data.Length < 8) return false;
            for (int i = 0; i < 8; i++) if (data[i] != Signature[i]) return false;
            int depth = 0, type = 0, pos = 8;
            byte[] palette = null, trns = null;
            var idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = (int)ReadBig(data, pos);
                string kind = Encoding.ASCII.GetString(data, pos + 4, 4);
                int body = pos + 8;
                if (kind == "IHDR")
                {
                    w = (int)ReadBig(data, body); h = (int)ReadBig(data, body + 4);
                    depth = data[body + 8]; type = data[body + 9];
                    if (data[body + 12] != 0 || (depth != 8 && depth != 16)) return false;
                }
                else if (kind == "PLTE") { palette = new byte[len]; Array.Copy(data, body, palette, 0, len); }
                else if (kind == "tRNS") { trns = new byte[len]; Array.Copy(data, body, trns, 0, len); }
                else if (kind == "IDAT") idat.Write(data, body, len);
                else if (kind == "IEND") break;
                pos = body + len + 4;
            }
            int channels = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
            if (channels == 0 || w <= 0 || h <= 0 || (type == 3 && (palette == null || depth != 8))) return false;
            int bpp = channels * depth / 8, stride = w * bpp;
            var raw = new byte[(stride + 1) * h];
            idat.Position = 0;
            using (var zs = new ZLibStream(idat, CompressionMode.Decompress))
            {
                int read = 0, n;
                while (read < raw.Length && (n = zs.Read(raw, read, raw.Length - read)) > 0) read += n;
                if (read < raw.Length) return false;
            }
            var cur = new byte[stride];
            var prev = new byte[stride];
            px = new Color32[w * h];
            alpha = type == 4 || type == 6 || trns != null;
            for (int y = 0; y < h; y++)
            {
                int f = raw[y * (stride + 1)];
                for (int i = 0; i < stride; i++)
                {
                    int x = raw[y * (stride + 1) + 1 + i], a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                    switch (f)
                    {
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4: int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); x += pa <= pb && pa <= pc ? a : pb <= pc ? b : c; break;
                    }
                    cur[i] = (byte)x;
                }
                int step = depth / 8;
                for (int x = 0; x < w; x++)
                {
                    int o = x * bpp;
                    byte v0 = cur[o], v1 = channels > 1 ? cur[o + step] : (byte)0, v2 = channels > 2 ? cur[o + 2 * step] : (byte)0, v3 = channels > 3 ? cur[o + 3 * step] : (byte)255;
                    Color32 col;
                    switch (type)
                    {
                        case 0: col = new Color32(v0, v0, v0, trns != null && trns.Length >= 2 && trns[depth == 16 ? 0 : 1] == v0 ? (byte)0 : (byte)255); break;
                        case 2: col = new Color32(v0, v1, v2, 255); break;
                        case 3: col = new Color32(palette[v0 * 3], palette[v0 * 3 + 1], palette[v0 * 3 + 2], trns != null && v0 < trns.Length ? trns[v0] : (byte)255); break;
                        case 4: col = new Color32(v0, v0, v0, v1); break;
                        default: col = new Color32(v0, v1, v2, v3); break;
                    }
                    px[y * w + x] = col;
                }
                byte[] t = prev; prev = cur; cur = t;
            }
            return true;
        }

        static void Chunk(Stream s, string kind, byte[] body)
        {
            var head = new byte[8];
            BigEndian(head, 0, (uint)body.Length);
            Encoding.ASCII.GetBytes(kind, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFF;
            var tail = new byte[4];
            BigEndian(tail, 0, crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint crc, byte[] buf, int start, int len)
        {
            if (crcTable == null)
            {
                var t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                crcTable = t;
            }
            for (int i = start; i < start + len; i++) crc = crcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static void BigEndian(byte[] b, int o, uint v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static uint ReadBig(byte[] b, int o) => (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]);
    }
}
