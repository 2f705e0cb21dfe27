// Stand-in for the Apollo SDK's buffers: an info object writes its fields to a byte buffer and reads
// them back in the same order, which is how the SDK passes infos across its native boundary.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Apollo
{
    public abstract class ApolloBufferBase
    {
        public abstract void WriteTo(ApolloBufferWriter writer);
        public abstract void ReadFrom(ApolloBufferReader reader);

        public byte[] Encode()
        {
            ApolloBufferWriter writer = new ApolloBufferWriter();
            WriteTo(writer);
            return writer.GetBuffer();
        }

        public void Decode(byte[] data)
        {
            ReadFrom(new ApolloBufferReader(data));
        }
    }

    public abstract class ApolloInitInfo : ApolloBufferBase
    {
    }

    public class ApolloBufferWriter
    {
        private readonly MemoryStream m_stream = new MemoryStream();
        private readonly BinaryWriter m_writer;

        public ApolloBufferWriter() { m_writer = new BinaryWriter(m_stream, Encoding.UTF8); }

        public byte[] GetBuffer() { m_writer.Flush(); return m_stream.ToArray(); }

        public void Write(int value) { m_writer.Write(value); }
        public void Write(long value) { m_writer.Write(value); }
        public void Write(bool value) { m_writer.Write(value); }
        public void Write(ApolloPlatform value) { m_writer.Write((int)value); }

        public void Write(string value)
        {
            m_writer.Write(value != null);
            if (value != null) m_writer.Write(value);
        }

        public void Write(List<string> value)
        {
            m_writer.Write(value == null ? -1 : value.Count);
            if (value != null) foreach (string s in value) Write(s);
        }
    }

    public class ApolloBufferReader
    {
        private readonly BinaryReader m_reader;

        public ApolloBufferReader(byte[] data) { m_reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8); }

        public void Read(ref int value) { value = m_reader.ReadInt32(); }
        public void Read(ref long value) { value = m_reader.ReadInt64(); }
        public void Read(ref bool value) { value = m_reader.ReadBoolean(); }
        public void Read(ref ApolloPlatform value) { value = (ApolloPlatform)m_reader.ReadInt32(); }

        public void Read(ref string value)
        {
            value = m_reader.ReadBoolean() ? m_reader.ReadString() : null;
        }

        public void Read(ref List<string> value)
        {
            int count = m_reader.ReadInt32();
            if (count < 0) { value = null; return; }
            value = new List<string>(count);
            for (int i = 0; i < count; i++)
            {
                string s = null;
                Read(ref s);
                value.Add(s);
            }
        }
    }
}
