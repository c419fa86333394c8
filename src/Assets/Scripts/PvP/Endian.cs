/*
 * Reverses the byte order of 16-, 32- and 64-bit integers and of float and double, so
 * little-endian BinaryWriter and BinaryReader data can be converted to and from the opposite
 * order. Floats and doubles are swapped by reinterpreting their bits, not by numeric conversion.
 */
using System.Runtime.InteropServices;

public class EndianUtilities
{
    /// <summary>
    /// Both fields share offset 0, so writing one and reading the other reuses the same bits
    /// unchanged.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    private struct UInt32SingleMap
    {
        [FieldOffset(0)] public uint UInt32;

        [FieldOffset(0)] public float Single;
    }

    [StructLayout(LayoutKind.Explicit)]
    private struct UInt64DoubleMap
    {
        [FieldOffset(0)] public ulong UInt64;

        [FieldOffset(0)] public double Double;
    }

    public static ushort Swap(ushort val)
    {
        return (ushort)(((val & 0xFF00) >> 8) | ((val & 0xFF) << 8));
    }

    public static short Swap(short val)
    {
        return (short)Swap((ushort)val);
    }

    public static uint Swap(uint val)
    {
        // Two steps: swap the 16-bit halves, then the bytes within each half. For 0x11223344 this
        // gives 0x33441122 and then 0x44332211.
        val = ((val >> 16) & 0xFFFF) | (val << 16);
        val = ((val & 0xFF00FF00) >> 8) | ((val & 0x00FF00FF) << 8);
        return val;
    }

    public static int Swap(int val)
    {
        return (int)Swap((uint)val);
    }

    public static ulong Swap(ulong val)
    {
        val = ((val >> 32) & 0xFFFFFFFF) | (val << 32);
        val = ((val & 0xFFFF0000FFFF0000) >> 16) | ((val & 0x0000FFFF0000FFFF) << 16);
        val = ((val & 0xFF00FF00FF00FF00) >> 8) | ((val & 0x00FF00FF00FF00FF) << 8);
        return val;
    }

    public static long Swap(long val)
    {
        return (long)Swap((ulong)val);
    }

    public static float Swap(float val)
    {
        UInt32SingleMap uval = new UInt32SingleMap();
        uval.Single = val;
        uval.UInt32 = Swap(uval.UInt32);
        return uval.Single;
    }

    public static double Swap(double val)
    {
        UInt64DoubleMap uval = new UInt64DoubleMap();
        uval.Double = val;
        uval.UInt64 = Swap(uval.UInt64);
        return uval.Double;
    }
}
