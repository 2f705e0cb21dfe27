/*
 * Holds a growable list of int indices tagged with an integer id. It writes and reads the list as
 * a raw stream of 4-byte BitConverter values: the id, then the count, then each index in order.
 */
using System;
using System.IO;
using UnityEngine;

public class DynamicOccluder
{
	public int id;

	public int length;

	public int[] indexBuffer;

	public DynamicOccluder(int cap)
	{
		this.length = 0;
		this.indexBuffer = new int[cap];
	}

	public DynamicOccluder(int[] buffer, int len, int occid)
	{
		this.indexBuffer = buffer;
		this.length = len;
		this.id = occid;
	}

	public void add(int index)
	{
		if (this.length >= this.indexBuffer.Length)
		{
			// Doubles the capacity when the buffer is full, with a minimum of 1 so a zero-capacity
			// buffer can still grow. For example, capacity 4 becomes 8, and BlockCopy moves
			// length*4 bytes because each int is 4 bytes.
			int[] array = new int[Math.Max(1, this.indexBuffer.Length * 2)];
			Buffer.BlockCopy(this.indexBuffer, 0, array, 0, this.length * 4);
			this.indexBuffer = array;
		}
		this.indexBuffer[this.length] = index;
		this.length++;
	}

	public static DynamicOccluder deserialize(Stream stream)
	{
		if (stream == null)
		{
			return null;
		}
		int len = 0;
		byte[] bytes = new byte[4];
		stream.Read(bytes, 0, bytes.Length);
		int occid = BitConverter.ToInt32(bytes, 0);
		stream.Read(bytes, 0, bytes.Length);
		len = BitConverter.ToInt32(bytes, 0);
		// Reads the layout serialize writes: a 4-byte id, a 4-byte count, then count ints. The
		// array is sized to exactly len, so the result has no spare capacity.
		int[] indices = new int[len];
		bytes = new byte[len * 4];
		stream.Read(bytes, 0, bytes.Length);
		for (int i = 0; i < len; i++)
		{
			indices[i] = BitConverter.ToInt32(bytes, i * 4);
		}
		return new DynamicOccluder(indices, len, occid);
	}

	public void serialize(FileStream stream)
	{
		// The id and length go first so deserialize can size its arrays before reading the
		// indices.
		stream.Write(BitConverter.GetBytes(this.id), 0, 4);
		stream.Write(BitConverter.GetBytes(this.length), 0, 4);
		for (int i = 0; i < this.length; i++)
		{
			stream.Write(BitConverter.GetBytes(this.indexBuffer[i]), 0, 4);
		}
	}
}
