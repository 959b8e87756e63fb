/*
 * Packs bits, least significant first, into a caller-supplied array, and appends 16-bit values low
 * byte first and whole byte runs. WriteBits keeps up to seven leftover bits in bitBuf, writing a
 * byte each time eight gather, so pending bits must be flushed before WriteUInt16 or WriteBytes,
 * or those bytes land ahead of them. UpdateBuffer resets the position but keeps pending bits.
 */
using System;

namespace Unity.IO.Compression {
	internal class OutputBuffer
	{
		private byte[] byteBuffer;
		private int pos;
		private uint bitBuf;
		private int bitCount;

		public void UpdateBuffer( byte[] output )
		{
			byteBuffer = output;
			pos = 0;
		}

		public int BytesWritten { get { return pos; } }

		public int FreeBytes { get { return byteBuffer.Length - pos; } }

		// the bytes that the bits not yet written will take
		public int BitsInBuffer { get { return ( bitCount + 7 ) / 8; } }

		public void WriteBits( int n, uint bits )
		{
			bitBuf |= bits << bitCount;
			bitCount += n;
			while( bitCount >= 8 ){
				byteBuffer[pos++] = (byte)bitBuf;
				bitBuf >>= 8;
				bitCount -= 8;
			}
		}

		public void FlushBits()
		{
			if( bitCount > 0 ){
				byteBuffer[pos++] = (byte)bitBuf;
				bitBuf = 0;
				bitCount = 0;
			}
		}

		public void WriteUInt16( UInt16 value )
		{
			byteBuffer[pos++] = (byte)value;
			byteBuffer[pos++] = (byte)( value >> 8 );
		}

		public void WriteBytes( byte[] bytes, int offset, int count )
		{
			Array.Copy( bytes, offset, byteBuffer, pos, count );
			pos += count;
		}
	}
}
