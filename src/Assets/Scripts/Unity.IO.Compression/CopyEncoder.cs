/*
 * Emits one stored Deflate block: three header bits carrying the final flag, then byte alignment,
 * a 16-bit length and its complement, then that many raw input bytes, which are consumed from
 * input. A null input gives an empty block.
 */
using System;

namespace Unity.IO.Compression {
	internal class CopyEncoder
	{
		private const int PaddingSize = 5;
		private const int MaxUncompressedBlockSize = 65536;

		public CopyEncoder(){}

		public void GetBlock( DeflateInput input, OutputBuffer output, bool isFinal )
		{

			int maxBytes = 0;

			if( input != null ){
				maxBytes = Math.Min( input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer );
				// Example: 100000 input bytes with 70000 bytes free are capped at 65531, so the
				// length fits in 16 bits.
				if(maxBytes > MaxUncompressedBlockSize - PaddingSize){
					maxBytes = MaxUncompressedBlockSize - PaddingSize;
				}
			}
 
			if( isFinal ){
				output.WriteBits( 3, 0x1 );
			} else {
				output.WriteBits( 3, 0x0 );
			}

			output.FlushBits();

			this.WriteLenNLen( (UInt16)maxBytes, output );

			if( input != null ){
				if( maxBytes > 0 ){
					output.WriteBytes( input.Buffer, input.StartIndex, maxBytes );
					input.ConsumeBytes( maxBytes );
				}
			}
		}

		private void WriteLenNLen(UInt16 len, OutputBuffer output)
		{

			output.WriteUInt16( len );
			UInt16 notLen = (UInt16) ~len;
			output.WriteUInt16( notLen );
		}
	}
}
