// Stand-in for the platform drawing SignaturePad.Forms renders its image with: strokes drawn as round-ended lines
// into an RGBA buffer, written as a PNG (zlib-compressed, unfiltered rows).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    internal static class PngImage
    {
        private static uint[] crcTable;

        public static byte[] Draw(IList<Point[]> strokes, float strokeWidth, Color stroke, Color background)
        {
            var radius = Math.Max(0.5, strokeWidth / 2.0);
            var points = strokes.SelectMany(s => s).ToList();
            var pad = (int)Math.Ceiling(radius) + 1;
            var left = points.Min(p => p.X) - pad;
            var top = points.Min(p => p.Y) - pad;
            var width = (int)Math.Ceiling(points.Max(p => p.X) - left) + pad;
            var height = (int)Math.Ceiling(points.Max(p => p.Y) - top) + pad;

            var pixels = new byte[width * height * 4];
            var back = background == Color.Default ? Color.Transparent : background;
            for (var i = 0; i < pixels.Length; i += 4)
                SetPixel(pixels, i, back);

            foreach (var line in strokes)
            {
                for (var i = 0; i < line.Length; i++)
                {
                    var from = line[Math.Max(0, i - 1)];
                    var to = line[i];
                    var steps = Math.Max(1, (int)Math.Ceiling(from.Distance(to) * 2));
                    for (var step = 0; step <= steps; step++)
                    {
                        var x = from.X + (to.X - from.X) * step / steps - left;
                        var y = from.Y + (to.Y - from.Y) * step / steps - top;
                        for (var py = (int)(y - radius); py <= (int)(y + radius); py++)
                            for (var px = (int)(x - radius); px <= (int)(x + radius); px++)
                                if (px >= 0 && py >= 0 && px < width && py < height && (px + 0.5 - x) * (px + 0.5 - x) + (py + 0.5 - y) * (py + 0.5 - y) <= radius * radius)
                                    SetPixel(pixels, (py * width + px) * 4, stroke);
                    }
                }
            }
            return Encode(width, height, pixels);
        }

        /// <summary>
        /// This writes the colour without blending, so a half-transparent stroke replaces the pixel
        /// with its own alpha. Platform canvases draw source-over and mix the stroke with what lies
        /// beneath.
        /// </summary>
        private static void SetPixel(byte[] pixels, int offset, Color color)
        {
            pixels[offset] = (byte)Math.Round(color.R * 255);
            pixels[offset + 1] = (byte)Math.Round(color.G * 255);
            pixels[offset + 2] = (byte)Math.Round(color.B * 255);
            pixels[offset + 3] = (byte)Math.Round(color.A * 255);
        }

        private static byte[] Encode(int width, int height, byte[] pixels)
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            WriteInt(header, 0, width);
            WriteInt(header, 4, height);
            header[8] = 8; // bits per channel
            header[9] = 6; // RGBA
            WriteChunk(png, "IHDR", header);
            var data = new MemoryStream();
            using (var zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
            {
                for (var row = 0; row < height; row++)
                {
                    zlib.WriteByte(0); // no filter
                    zlib.Write(pixels, row * width * 4, width * 4);
                }
            }
            WriteChunk(png, "IDAT", data.ToArray());
            WriteChunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        private static void WriteChunk(Stream png, string type, byte[] data)
        {
            var chunk = new byte[data.Length + 12];
            WriteInt(chunk, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            WriteInt(chunk, chunk.Length - 4, (int)Crc(chunk, 4, data.Length + 4));
            png.Write(chunk);
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static uint Crc(byte[] buffer, int offset, int count)
        {
            if (crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    var c = n;
                    for (var k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }
            var crc = 0xFFFFFFFF;
            for (var i = offset; i < offset + count; i++)
                crc = crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFF;
        }
    }
}
