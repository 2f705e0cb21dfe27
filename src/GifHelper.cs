/*
 * Decodes a GIF stream into a Unity texture of one requested frame. GifToTexture reads the header
 * and an optional global colour table, then walks the blocks. A graphic control extension sets the
 * transparent index for the next image. Each image is decoded by Lzw, mapped through its local or
 * global table and painted onto one canvas kept for the whole stream, so a frame shows the earlier
 * frames beneath it.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Decodes a GIF stream into a texture of one of its frames, drawn over the frames before it.
/// Returns null when the stream is no GIF or has no such frame.
/// </summary>
public class GifHelper
{
	public static Texture2D GifToTexture(Stream stream, int frameIndex)
	{
		BinaryReader r = new BinaryReader(stream);
		try
		{
			string sig = new string(r.ReadChars(6));
			if (sig != "GIF87a" && sig != "GIF89a")
			{
				return null;
			}
			int width = r.ReadUInt16();
			int height = r.ReadUInt16();
			byte packed = r.ReadByte();
			// Skips the background colour index and pixel aspect ratio bytes of the logical screen
			// descriptor.
			r.ReadBytes(2);
			Color32[] globalTable = (packed & 0x80) != 0 ? ReadTable(r, packed) : null;
			Color32[] canvas = new Color32[width * height];
			int transparent = -1;
			int frame = 0;
			while (true)
			{
				int block = r.ReadByte();
				if (block == 0x21)
				{
					int label = r.ReadByte();
					byte[] data = ReadSubBlocks(r);
					if (label == 0xF9 && data.Length >= 4)
					{
						// In a graphic control extension, bit 0 of the first byte flags
						// transparency and the fourth byte is the index to leave unpainted.
						transparent = (data[0] & 1) != 0 ? data[3] : -1;
					}
				}
				else if (block == 0x2C)
				{
					int left = r.ReadUInt16(), top = r.ReadUInt16(), w = r.ReadUInt16(), h = r.ReadUInt16();
					byte imgPacked = r.ReadByte();
					Color32[] table = (imgPacked & 0x80) != 0 ? ReadTable(r, imgPacked) : globalTable;
					int minCodeSize = r.ReadByte();
					byte[] indices = Lzw(ReadSubBlocks(r), minCodeSize, w * h);
					bool interlaced = (imgPacked & 0x40) != 0;
					for (int i = 0; i < h; i++)
					{
						int row = interlaced ? InterlacedRow(i, h) : i;
						for (int x = 0; x < w; x++)
						{
							int idx = indices[i * w + x];
							int cx = left + x, cy = top + row;
							// Transparent pixels, indices past the table and pixels outside the
							// screen are skipped, so the canvas keeps what lay there before.
							if (idx == transparent || table == null || idx >= table.Length || cx >= width || cy >= height)
							{
								continue;
							}
							// Unity textures start at the bottom row, so rows are flipped: with
							// height 10, GIF row 0 lands in canvas row 9.
							canvas[(height - 1 - cy) * width + cx] = table[idx];
						}
					}
					if (frame == frameIndex)
					{
						Texture2D tex = new Texture2D(width, height);
						tex.SetPixels32(canvas);
						tex.Apply();
						return tex;
					}
					frame++;
					transparent = -1;
				}
				else
				{
					// Any other block byte, including the 0x3B trailer, ends the stream without
					// the requested frame.
					return null;
				}
			}
		}
		catch (EndOfStreamException)
		{
			return null;
		}
	}

	private static Color32[] ReadTable(BinaryReader r, byte packed)
	{
		// 2 << n gives 2^(n+1) entries: n = 7 gives 256 and n = 0 gives 2.
		int count = 2 << (packed & 7);
		Color32[] table = new Color32[count];
		for (int i = 0; i < count; i++)
		{
			byte[] rgb = r.ReadBytes(3);
			table[i] = new Color32(rgb[0], rgb[1], rgb[2], 255);
		}
		return table;
	}

	private static byte[] ReadSubBlocks(BinaryReader r)
	{
		MemoryStream ms = new MemoryStream();
		int size;
		// Sub-blocks are a length byte followed by that many bytes, and a zero length ends the
		// chain.
		while ((size = r.ReadByte()) != 0)
		{
			ms.Write(r.ReadBytes(size), 0, size);
		}
		return ms.ToArray();
	}

	private static int InterlacedRow(int i, int h)
	{
		int[] starts = { 0, 4, 2, 1 };
		int[] steps = { 8, 8, 4, 2 };
		for (int pass = 0; pass < 4; pass++)
		{
			// n is the number of rows in this pass. For h = 10 the passes hold rows 0,8 / 4 / 2,6
			// / 1,3,5,7,9, so i = 3 maps to row 2.
			int n = (h - starts[pass] + steps[pass] - 1) / steps[pass];
			if (i < n)
			{
				return starts[pass] + i * steps[pass];
			}
			i -= n;
		}
		return 0;
	}

	private static byte[] Lzw(byte[] data, int minCodeSize, int pixelCount)
	{
		byte[] output = new byte[pixelCount];
		// With minCodeSize 2, clear is 4 and end is 5, the table starts with 6 entries, and codes
		// start 3 bits wide.
		int clear = 1 << minCodeSize, end = clear + 1;
		List<byte[]> dict = new List<byte[]>();
		for (int i = 0; i < clear + 2; i++) dict.Add(new byte[] { (byte)i });
		int codeSize = minCodeSize + 1, bitPos = 0, outPos = 0;
		byte[] prev = null;
		while (outPos < pixelCount && bitPos + codeSize <= data.Length * 8)
		{
			int code = 0;
			for (int b = 0; b < codeSize; b++, bitPos++)
			{
				code |= ((data[bitPos >> 3] >> (bitPos & 7)) & 1) << b;
			}
			if (code == clear)
			{
				dict.Clear();
				for (int i = 0; i < clear + 2; i++) dict.Add(new byte[] { (byte)i });
				codeSize = minCodeSize + 1;
				prev = null;
				continue;
			}
			if (code == end)
			{
				break;
			}
			byte[] entry;
			if (code < dict.Count) entry = dict[code];
			else if (prev != null) { entry = new byte[prev.Length + 1]; prev.CopyTo(entry, 0); entry[prev.Length] = prev[0]; }
			else break;
			if (prev != null && dict.Count < 4096)
			{
				byte[] added = new byte[prev.Length + 1];
				prev.CopyTo(added, 0);
				added[prev.Length] = entry[0];
				dict.Add(added);
				// The code width grows once the table fills its current range (8 entries at 3
				// bits), up to 12 bits.
				if (dict.Count == (1 << codeSize) && codeSize < 12) codeSize++;
			}
			for (int i = 0; i < entry.Length && outPos < pixelCount; i++) output[outPos++] = entry[i];
			prev = entry;
		}
		return output;
	}
}
