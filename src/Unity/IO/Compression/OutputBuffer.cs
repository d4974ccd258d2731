namespace Unity.IO.Compression {

    /// <summary>
    /// Writes bits and bytes into a caller's array. Bits go least significant first, as deflate
    /// needs, and wait in a bit buffer until a whole byte is filled.
    /// </summary>
    internal class OutputBuffer {
        private byte[] buffer;
        private int position;
        private uint bitBuffer;
        private int bitCount;

        public void UpdateBuffer(byte[] output) {
            buffer = output;
            position = 0;
        }

        public int BytesWritten {
            get { return position; }
        }

        public int FreeBytes {
            get { return buffer.Length - position; }
        }

        // Bytes that the pending bits will take once flushed.
        public int BitsInBuffer {
            get { return (bitCount + 7) / 8; }
        }

        public void WriteBits(int n, uint bits) {
            bitBuffer |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8) {
                buffer[position++] = (byte)bitBuffer;
                bitBuffer >>= 8;
                bitCount -= 8;
            }
        }

        // Pads the pending bits with zeros up to the next byte boundary.
        public void FlushBits() {
            if (bitCount > 0) {
                buffer[position++] = (byte)bitBuffer;
            }
            bitBuffer = 0;
            bitCount = 0;
        }

        public void WriteUInt16(ushort value) {
            WriteBits(16, value);
        }

        public void WriteBytes(byte[] bytes, int offset, int count) {
            System.Buffer.BlockCopy(bytes, offset, buffer, position, count);
            position += count;
        }
    }
}
