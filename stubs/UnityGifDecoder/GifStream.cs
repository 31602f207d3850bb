// Stand-in for UnityGifDecoder (ThreeDISevenZeroR.UnityGifDecoder): a GIF reader giving each frame composed on the canvas as Color32 rows, bottom row first.
using System;
using System.IO;
using ThreeDISevenZeroR.UnityGifDecoder.Model;
using UnityEngine;

namespace ThreeDISevenZeroR.UnityGifDecoder.Model
{
    public class GifHeader
    {
        public int width, height;
        public bool hasGlobalColorTable;
        public int backgroundColorIndex;
        public Color32[] globalColorTable;
    }

    public class GifImage
    {
        public Color32[] colors;
        public int delay;
        public int DelayMs => delay * 10;
        public int SafeDelayMs => delay <= 1 ? 100 : delay * 10;
    }
}

namespace ThreeDISevenZeroR.UnityGifDecoder
{
    public class GifStream : IDisposable
    {
        public enum Token { Header, Palette, GraphicsControl, ImageDescriptor, Image, Comment, PlainText, NetscapeExtension, ApplicationData, EndOfFile }

        readonly BinaryReader reader;
        Color32[] canvas, previous;
        int delay, disposal, transparentIndex = -1;
        int lastX, lastY, lastW, lastH, lastDisposal;

        public GifHeader Header { get; private set; }
        public Token CurrentToken { get; private set; } = Token.Header;
        public bool HasMoreData => CurrentToken != Token.EndOfFile;

        public GifStream(byte[] bytes) : this(new MemoryStream(bytes)) { }
        public GifStream(Stream stream) { reader = new BinaryReader(stream); }

        public GifHeader ReadHeader()
        {
            var sig = new string(reader.ReadChars(6));
            if (!sig.StartsWith("GIF")) throw new InvalidDataException("Not a GIF file");
            var h = new GifHeader { width = reader.ReadUInt16(), height = reader.ReadUInt16() };
            int packed = reader.ReadByte();
            h.backgroundColorIndex = reader.ReadByte();
            reader.ReadByte();
            h.hasGlobalColorTable = (packed & 0x80) != 0;
            if (h.hasGlobalColorTable) h.globalColorTable = ReadColorTable(packed & 7);
            Header = h;
            canvas = new Color32[h.width * h.height];
            NextToken();
            return h;
        }

        Color32[] ReadColorTable(int sizeBits)
        {
            var table = new Color32[1 << (sizeBits + 1)];
            for (int i = 0; i < table.Length; i++) table[i] = new Color32(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), 255);
            return table;
        }

        void NextToken()
        {
            if (reader.BaseStream.Position >= reader.BaseStream.Length) { CurrentToken = Token.EndOfFile; return; }
            int b = reader.ReadByte();
            if (b == 0x2C) { CurrentToken = Token.Image; return; }
            if (b != 0x21) { CurrentToken = Token.EndOfFile; return; }
            int label = reader.ReadByte();
            // Every label other than 0xF9, 0xFE and 0x01 becomes ApplicationData, so this stub
            // never reports NetscapeExtension. The library reports the Netscape looping block
            // under that token.
            CurrentToken = label switch { 0xF9 => Token.GraphicsControl, 0xFE => Token.Comment, 0x01 => Token.PlainText, _ => Token.ApplicationData };
        }

        void SkipBlocks()
        {
            int size;
            while ((size = reader.ReadByte()) > 0) reader.ReadBytes(size);
        }

        public void SkipToken()
        {
            switch (CurrentToken)
            {
                case Token.GraphicsControl:
                    reader.ReadByte();
                    int packed = reader.ReadByte();
                    delay = reader.ReadUInt16();
                    int index = reader.ReadByte();
                    disposal = (packed >> 2) & 7;
                    transparentIndex = (packed & 1) != 0 ? index : -1;
                    SkipBlocks();
                    break;
                case Token.Image:
                    ReadImage();
                    return;
                case Token.EndOfFile:
                    return;
                default:
                    SkipBlocks();
                    break;
            }
            NextToken();
        }

        public GifImage ReadImage()
        {
            int x = reader.ReadUInt16(), y = reader.ReadUInt16(), w = reader.ReadUInt16(), h = reader.ReadUInt16();
            int packed = reader.ReadByte();
            var table = (packed & 0x80) != 0 ? ReadColorTable(packed & 7) : Header.globalColorTable ?? new Color32[256];
            bool interlaced = (packed & 0x40) != 0;
            var indices = DecodeLzw(w * h);

            int width = Header.width, height = Header.height;
            if (lastDisposal == 2)
                for (int j = lastY; j < lastY + lastH && j < height; j++)
                    for (int i = lastX; i < lastX + lastW && i < width; i++) canvas[j * width + i] = default;
            else if (lastDisposal == 3 && previous != null) Array.Copy(previous, canvas, canvas.Length);
            if (disposal == 3) previous = (Color32[])canvas.Clone();

            int[] rows = RowOrder(h, interlaced);
            for (int r = 0; r < h; r++)
            {
                int cy = y + rows[r];
                if (cy >= height) continue;
                for (int c = 0; c < w; c++)
                {
                    int cx = x + c;
                    int idx = indices[r * w + c];
                    if (cx >= width || idx == transparentIndex || idx >= table.Length) continue;
                    canvas[cy * width + cx] = table[idx];
                }
            }
            lastX = x; lastY = y; lastW = w; lastH = h; lastDisposal = disposal;

            var colors = new Color32[canvas.Length];
            for (int j = 0; j < height; j++) Array.Copy(canvas, j * width, colors, (height - 1 - j) * width, width);
            var image = new GifImage { colors = colors, delay = delay };
            delay = 0; disposal = 0; transparentIndex = -1;
            NextToken();
            return image;
        }

        static int[] RowOrder(int h, bool interlaced)
        {
            var rows = new int[h];
            if (!interlaced) { for (int i = 0; i < h; i++) rows[i] = i; return rows; }
            int n = 0;
            foreach (var (start, step) in new[] { (0, 8), (4, 8), (2, 4), (1, 2) })
                for (int i = start; i < h; i += step) rows[n++] = i;
            return rows;
        }

        byte[] DecodeLzw(int pixelCount)
        {
            int minCodeSize = reader.ReadByte();
            var data = new MemoryStream();
            int size;
            while ((size = reader.ReadByte()) > 0) data.Write(reader.ReadBytes(size), 0, size);
            var bytes = data.ToArray();

            var output = new byte[pixelCount];
            int clear = 1 << minCodeSize, end = clear + 1;
            var prefix = new int[4096];
            var suffix = new byte[4096];
            var stack = new byte[4097];
            int codeSize = minCodeSize + 1, next = end + 1, old = -1, first = 0, outPos = 0;
            int bitPos = 0, totalBits = bytes.Length * 8;
            while (outPos < pixelCount && bitPos + codeSize <= totalBits)
            {
                int code = 0;
                for (int i = 0; i < codeSize; i++, bitPos++)
                    if ((bytes[bitPos >> 3] & (1 << (bitPos & 7))) != 0) code |= 1 << i;
                if (code == clear) { codeSize = minCodeSize + 1; next = end + 1; old = -1; continue; }
                if (code == end) break;
                if (old == -1) { output[outPos++] = (byte)code; old = first = code; continue; }
                int inCode = code, top = 0;
                if (code >= next) { stack[top++] = (byte)first; code = old; }
                while (code >= clear) { stack[top++] = suffix[code]; code = prefix[code]; }
                first = code;
                stack[top++] = (byte)code;
                while (top > 0 && outPos < pixelCount) output[outPos++] = stack[--top];
                if (next < 4096)
                {
                    prefix[next] = old;
                    suffix[next] = (byte)first;
                    next++;
                    if (next == (1 << codeSize) && codeSize < 12) codeSize++;
                }
                old = inCode;
            }
            return output;
        }

        public void Dispose() => reader.Dispose();
    }
}
