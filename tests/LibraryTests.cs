/*
 * Checks that a stored-block deflate encoder writes output that a standard DeflateStream inflates
 * back unchanged, in one block and in two, and that an ad bridge answers false without throwing.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Unity.IO.Compression;
using Xunit;

public class LibraryTests
{
    // Writes the input as stored blocks, the last one final; answers the bytes written and what each block left.
    static (byte[] written, int[] left) Encode(byte[] bytes, int blocks)
    {
        var input = new DeflateInput { Buffer = bytes, Count = bytes.Length };
        // The input size plus 100 spare bytes, giving room for the block headers.
        var buffer = new byte[bytes.Length + 100];
        var output = new OutputBuffer();
        output.UpdateBuffer(buffer);
        var encoder = new CopyEncoder();
        var left = new int[blocks];
        for (int i = 0; i < blocks; i++)
        {
            encoder.GetBlock(input, output, i == blocks - 1);
            // Read after each block, so each entry shows how much input that block left.
            left[i] = input.Count;
        }
        return (buffer.Take(output.BytesWritten).ToArray(), left);
    }

    static byte[] Inflate(byte[] deflated)
    {
        var inflated = new MemoryStream();
        new DeflateStream(new MemoryStream(deflated), CompressionMode.Decompress).CopyTo(inflated);
        return inflated.ToArray();
    }

    /// <summary>
    /// Byte i is i * 31 + i / 256 cut to a byte, so i = 9 gives 279 - 256 = 23.
    /// </summary>
    static byte[] Bytes(int count) => Enumerable.Range(0, count).Select(i => (byte)(i * 31 + i / 256)).ToArray();

    [Fact]
    public void AFinalStoredBlockInflatesBackToTheInput()
    {
        var bytes = Bytes(1000);
        var (written, _) = Encode(bytes, 1);
        Assert.Equal(bytes, Inflate(written));
    }

    [Fact]
    public void AnInputOverOneBlockIsWrittenAsANonFinalBlockThenAFinalOne()
    {
        var bytes = Bytes(70000);
        var (written, left) = Encode(bytes, 2);
        // The first block takes 65531 bytes, leaving 70000 - 65531 = 4469, and the final block
        // takes the rest.
        Assert.Equal(new[] { 70000 - 65531, 0 }, left);
        Assert.Equal(bytes, Inflate(written));
    }

    [Fact]
    public void TheAdSdkBridgeAnswersWithoutThrowingOnceInitialised()
    {
        CAWrapper.init("key", "ConsoliAds", "device", true);
        Assert.False(CAWrapper.showRewardedVideo(1));
        Assert.False(CAWrapper.isRewardedVideoAvailable(1));
    }
}
