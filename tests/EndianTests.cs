/*
 * Checks that EndianUtilities.Swap reverses byte order: on a little-endian host GetBytes then
 * shows big-endian bytes, 1.5f being 0x3FC00000, and a double swap restores the value.
 */
using System;
using Xunit;

public class EndianTests
{
    [Fact]
    public void SwapWritesBigEndianAndSwapsBack()
    {
        Assert.Equal(new byte[] { 0x01, 0x02, 0x03, 0x04 }, BitConverter.GetBytes(EndianUtilities.Swap(0x01020304)));
        Assert.Equal(new byte[] { 0x3F, 0xC0, 0x00, 0x00 }, BitConverter.GetBytes(EndianUtilities.Swap(1.5f)));
        Assert.Equal(-123456789, EndianUtilities.Swap(EndianUtilities.Swap(-123456789)));
        Assert.Equal(-2.75f, EndianUtilities.Swap(EndianUtilities.Swap(-2.75f)));
    }
}
