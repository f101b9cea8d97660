/*
 * Declares fixed-size opaque value types marked as native C++ classes. Each declares one private
 * field, but its total byte size comes from Size in StructLayout, so managed code sees only a
 * block of memory of that length.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The single long covers the first 8 of the 35 bytes, and the rest is reserved by Size.
/// UnsafeValueType flags the type as holding an unmanaged array that could overflow.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock35
{
	// Fields
	private long Data;
}

/// <summary>
/// NativeBlock36B and NativeBlock36C share this 36-byte size but declare an int field and lack
/// UnsafeValueType. The three are distinct types and cannot be used in place of one another.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock36A
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock37
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock38
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock39
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock41
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 42)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock42
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 43)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock43
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock44A
{
	// Fields
	private long Data;
}

/// <summary>
/// The sizes in this series are not consecutive: after 44 comes 47, then 49.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 47)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock47
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 49)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock49
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 50)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock50
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 51)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock51
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock52
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 53)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock53
{
	// Fields
	private long Data;
}

/// <summary>
/// Every long-field block from 35 to 91 bytes carries UnsafeValueType, whatever its size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 55)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock55
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 57)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock57
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 58)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock58
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 59)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock59
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 60)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock60
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 61)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock61
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 62)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock62
{
	// Fields
	private long Data;
}

/// <summary>
/// From 62 bytes the series jumps to 86, then 91, the largest block in this file.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 86)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock86
{
	// Fields
	private long Data;
}

[StructLayout(LayoutKind.Sequential, Size = 91)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock91
{
	// Fields
	private long Data;
}

/// <summary>
/// From here the blocks declare an int field and omit UnsafeValueType. NativeBlock20A and
/// NativeBlock20B have identical size and attributes, as do the 28-, 36- and 44-byte pairs, yet
/// each is a separate type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20A
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28A
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36B
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct NativeBlock44B
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct NativeBlock20B
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct NativeBlock28B
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct NativeBlock36C
{
	// Fields
	private int Data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct NativeBlock44C
{
	// Fields
	private int Data;
}

/// <summary>
/// The int covers the first 4 of the 12 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct NativeBlock12
{
	// Fields
	private int Data;
}

/// <summary>
/// The nested EHParameters type is only declared inside this 64-byte struct and is not a field of
/// it, so it adds nothing to those 64 bytes. It has its own size of 32 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct EHExceptionRecord
{
	// Fields
	private long Data;

	// Types
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	[CLSCompliant(false)]
	public struct EHParameters
	{
		// Fields
		private long Data;
	}
}

/// <summary>
/// At 4 bytes, this block is exactly the size of its int field, so the declared field covers all of
/// it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HDC__
{
	// Fields
	private int Data;
}
