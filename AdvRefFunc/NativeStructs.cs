/*
 * Value types whose fields follow native structure layouts: a time split into two 32-bit halves,
 * keyboard and mouse input records tagged by type, and a four-byte palette entry.
 */
namespace AdvRefFunc
{
	/// <summary>
	/// GetSubKeyList zeroes both halves and passes this by ref to RegEnumKeyEx.
	/// </summary>
	public struct FILETIME
	{
		public int intLow;
		public int intHigh;
	}

	public struct KEYBD_IN
	{
		public uint type;
		public KEYBD_INPUT ki;
	}

	public struct KEYBD_INPUT
	{
		public ushort wVk;
		public ushort wScan;
		public uint dwFlags;
		public uint time;
		public uint dwExtraInfo;
	}

	public struct MOUSE_IN
	{
		public uint type;
		public MOUSE_INPUT mi;
	}

	public struct MOUSE_INPUT
	{
		public uint dx;
		public uint dy;
		public uint mouseData;
		public uint dwFlags;
		public uint time;
		public uint dwExtraInfo;
	}

	public struct PALETTEENTRY
	{
		public byte peRed;
		public byte peGreen;
		public byte peBlue;
		public byte peFlags;
	}

}
