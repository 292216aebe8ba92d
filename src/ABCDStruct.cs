/// <summary>
/// Four public unsigned 32-bit fields, A, B, C and D, in one value type.
/// </summary>
internal struct ABCDStruct
{
	public uint A, B, C, D;
}
