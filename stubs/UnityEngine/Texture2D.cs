// Stand-in for the engine's Texture2D: keeps its pixels in memory (row 0 at the bottom, as the engine
// does), reads PNG (BigGustave) and JPEG (JpegLibrary) bytes and writes PNG. Nothing is uploaded to a GPU.
using System;
using System.Runtime.CompilerServices;
using BigGustave;
using JpegLibrary;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color32[] m_pixels;

        public Texture2D(int width, int height) { Resize(width, height); }

        private void Resize(int w, int h)
        {
            width = w;
            height = h;
            m_pixels = new Color32[w * h];
        }

        /// <summary>
        /// A shorter or longer array is silently cut to fit, while Unity reports an error when the
        /// array is smaller than width times height.
        /// </summary>
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length)); }
        /// <summary>
        /// Coordinates outside the texture are always clamped to the edge here, while Unity clamps
        /// or repeats them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
        public void Apply() { }

        // Replaces the size and pixels with the decoded PNG or JPEG; other bytes give false and leave it as it was.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 4) return false;
            try
            {
                if (data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
                {
                    Png png = Png.Open(data, (IChunkVisitor)null);
                    Resize(png.Width, png.Height);
                    for (int y = 0; y < height; y++)
                        for (int x = 0; x < width; x++)
                        {
                            Pixel p = png.GetPixel(x, y);
                            m_pixels[(height - 1 - y) * width + x] = new Color32(p.R, p.G, p.B, p.A);
                        }
                    return true;
                }
                if (data[0] == 0xFF && data[1] == 0xD8)
                {
                    return LoadJpeg(data);
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Texture2D.LoadImage: " + e.Message);
            }
            return false;
        }

        private bool LoadJpeg(byte[] data)
        {
            JpegDecoder decoder = new JpegDecoder();
            decoder.SetInput(data);
            decoder.Identify();
            int w = decoder.Width, h = decoder.Height, n = decoder.NumberOfComponents;
            byte[] buffer = new byte[w * h * n];
            decoder.SetOutputWriter(new JpegWriter8Bit(w, h, n, buffer));
            decoder.Decode();
            Resize(w, h);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = (y * w + x) * n;
                    Color32 c;
                    if (n >= 3)
                    {
                        float Y = buffer[i], cb = buffer[i + 1] - 128f, cr = buffer[i + 2] - 128f;
                        c = new Color32(ToByte(Y + 1.402f * cr), ToByte(Y - 0.344136f * cb - 0.714136f * cr), ToByte(Y + 1.772f * cb), 255);
                    }
                    else
                    {
                        c = new Color32(buffer[i], buffer[i], buffer[i], 255);
                    }
                    m_pixels[(h - 1 - y) * w + x] = c;
                }
            return true;
        }

        private static byte ToByte(float v) { return (byte)Mathf.Clamp(Mathf.RoundToInt(v), 0, 255); }

        public byte[] EncodeToPNG()
        {
            PngBuilder builder = PngBuilder.Create(width, height, true);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = m_pixels[(height - 1 - y) * width + x];
                    builder.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, y);
                }
            return builder.Save(new PngBuilder.SaveOptions());
        }

        // Writes the decoder's 8x8 blocks into an interleaved byte buffer, one byte per component.
        private sealed class JpegWriter8Bit : JpegBlockOutputWriter
        {
            private readonly int m_w, m_h, m_n;
            private readonly byte[] m_out;

            public JpegWriter8Bit(int w, int h, int n, byte[] output) { m_w = w; m_h = h; m_n = n; m_out = output; }

            public override void WriteBlock(ref short blockRef, int componentIndex, int x, int y)
            {
                int ww = Math.Min(m_w - x, 8), wh = Math.Min(m_h - y, 8);
                for (int dy = 0; dy < wh; dy++)
                    for (int dx = 0; dx < ww; dx++)
                    {
                        short v = Unsafe.Add(ref blockRef, dy * 8 + dx);
                        m_out[((y + dy) * m_w + x + dx) * m_n + componentIndex] = (byte)Math.Clamp((int)v, 0, 255);
                    }
            }
        }
    }
}
