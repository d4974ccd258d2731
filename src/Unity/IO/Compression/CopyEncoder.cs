/*
 * Writes one Deflate stored (uncompressed) block: a 3-bit header, padding to a byte boundary, LEN
 * and its complement NLEN, then the raw input bytes. With null input it writes an empty block with
 * a LEN of 0.
 */
using System;

namespace Unity.IO.Compression {

    internal class CopyEncoder {
        const int PaddingSize = 5;
        const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder() {
        }

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal) {
            int len = 0;
            if (input != null) {
                // Copy bytes
                len = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                // Caps len at 65536 - 5 = 65531 so it fits the 16-bit LEN field.
                if (len > MaxUncompressedBlockSize - PaddingSize) {
                    len = MaxUncompressedBlockSize - PaddingSize;
                }
            }

            // Write uncompressed block format
            if (isFinal) {
                // A value of 1 sets BFINAL with block type 00 (stored), while 0 keeps type 00
                // without BFINAL.
                output.WriteBits(3, 1u);
            }
            else {
                output.WriteBits(3, 0u);
            }

            output.FlushBits();

            // write len and nlen
            WriteLenNLen((ushort)len, output);

            if (input != null && len > 0) {
                // write real data
                output.WriteBytes(input.Buffer, input.StartIndex, len);
                input.ConsumeBytes(len);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output) {
            output.WriteUInt16(len);
            // NLEN is the one's complement of LEN; for a len of 1000 (0x03E8) it is 0xFC17.
            ushort complement = (ushort)~len;
            output.WriteUInt16(complement);
        }
    }
}
