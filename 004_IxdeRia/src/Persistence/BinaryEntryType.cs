namespace IxdeRia.Persistence
{
	/// <summary>
	/// The tag byte in front of each entry of the binary stream: an element's start or end, or a
	/// keyed value of one type.
	/// </summary>
	public enum BinaryEntryType : byte
	{
		START,
		END,
		COLOR,
		PAINT,
		POINT,
		SIZE,
		INSETS,
		DOUBLE,
		DOUBLE_ARRAY,
		FLOAT,
		BOOLEAN,
		FLOAT_ARRAY,
		INT32,
		STRING,
		BYTE_ARRAY,
	}
}
