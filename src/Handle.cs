/// <summary>
/// A HandleTable handle: the slot index in the low bits, the slot's reuse count above them, and
/// AllocatedFlag set while the slot holds a value. Slot 0 is never handed out, so 0 is the invalid handle.
/// </summary>
public struct Handle
{
	public const uint InvalidValue = 0u;
	public const uint AllocatedFlag = 0x80000000u;

	private uint value;

	public static explicit operator uint(Handle handle) { return handle.value; }
	public static explicit operator Handle(uint value) { return new Handle { value = value }; }
}
