/*
 * Converts raw bytes into a marshalable value and turns strings or integers into the program's
 * enums and ints, returning a fixed fallback member instead of throwing when the input cannot be
 * converted.
 */
using System;
using System.Runtime.InteropServices;

namespace Dalmelor.Torterio.Framework.Common
{
	public class MyConvert
	{
		/// <summary>
		/// Convert bytes to T type.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="byArrayValue"></param>
		/// <returns></returns>
		public static T ToDataTypeValue<T>(byte[] byArrayValue)
		{
			// Copies at most Marshal.SizeOf(T) bytes into unmanaged memory and reads T back from
			// it, so extra input bytes are ignored; with T as int on a little-endian machine,
			// {1,0,0,0,9} gives 1.
			int intSize = Marshal.SizeOf(typeof(T));
			IntPtr intPtr = Marshal.AllocHGlobal(intSize);
			Marshal.Copy(byArrayValue, 0, intPtr, Math.Min(byArrayValue.Length, intSize));
			T result = (T)Marshal.PtrToStructure(intPtr, typeof(T));
			Marshal.FreeHGlobal(intPtr);
			return result;
		}

		/// <summary>
		/// Convert string to TestType.
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public static TestType ToTestType(string strValue)
		{
			try
			{
				// Trims and ignores case, so " drivetest " parses. A null string throws inside
				// Trim and an unknown name throws in Parse, and both return DriveTest. Enum.Parse
				// also accepts a numeric string such as "7" even when no member has that value.
				return (TestType)Enum.Parse(typeof(TestType), strValue.Trim(), true);
			}
			catch 
			{ 
				return TestType.DriveTest;
			}
		}

		/// <summary>
		/// Convert string to ProblemType.
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public static ProblemType ToProblemType(string strValue)
		{
			try
			{
				// Same parsing rules as ToTestType, with None as the fallback.
				return (ProblemType)Enum.Parse(typeof(ProblemType), strValue.Trim(), true);
			}
			catch
			{
				return ProblemType.None;
			}
		}

		/// <summary>
		/// Convert string to FileType.
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public static FileType ToFileType(string strValue)
		{
			try
			{
				return (FileType)Enum.Parse(typeof(FileType), strValue.Trim(), true);
			}
			catch
			{
				return FileType.None;
			}
		}

		public static AnalysisType ToAnalysisType(string strValue)
		{
			try
			{
				return (AnalysisType)Enum.Parse(typeof(AnalysisType), strValue.Trim(), true);
			}
			catch
			{
				return AnalysisType.None;
			}
		}
		
		/// <summary>
		/// Convert string to DalmelorToolType.
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public static DalmelorToolType ToDalmelorToolType(string strValue)
		{
			try
			{
				return (DalmelorToolType)Enum.Parse(typeof(DalmelorToolType), strValue.Trim(), true);
			}
			catch
			{
				return DalmelorToolType.None;
			}
		}

		public static TerminalMessageType ToTerminalMessageType(int intTerminalType)
		{
			try
			{
				// Enum.GetName gives null for a number with no named member, and Enum.Parse then
				// throws, so only defined values pass and every other integer maps to None.
				return (TerminalMessageType)Enum.Parse(typeof(TerminalMessageType), Enum.GetName(typeof(TerminalMessageType), intTerminalType), true);
			}
			catch
			{
				return TerminalMessageType.None;
			}
		}

		public static TestTaskStatus ToTestTaskStatus(int intTestTaskStatus)
		{
			try
			{
				return (TestTaskStatus)Enum.Parse(typeof(TestTaskStatus), Enum.GetName(typeof(TestTaskStatus), intTestTaskStatus), true);
			}
			catch
			{
				return TestTaskStatus.None;
			}
		}

		public static TphoneTestModeType ToTphoneTestModeType(int intTphoneTestModeType)
		{
			try
			{
				return (TphoneTestModeType)Enum.Parse(typeof(TphoneTestModeType), Enum.GetName(typeof(TphoneTestModeType), intTphoneTestModeType), true);
			}
			catch
			{
				return TphoneTestModeType.None;
			}
		}

		public static TestTaskType ToTestTaskType(int intTestTaskType)
		{
			try
			{
				return (TestTaskType)Enum.Parse(typeof(TestTaskType), Enum.GetName(typeof(TestTaskType), intTestTaskType), true);
			}
			catch
			{
				return TestTaskType.None;
			}
		}

		public static int ToInt32(object obj)
		{
			// Convert.ToInt32 returns 0 for null and throws on text that is not a number; doubles
			// are rounded to even, so 2.5 gives 2.
			return Convert.ToInt32(obj);
		}

		public static int ToInt32(object obj, int intDefaultValue)
		{
			// Null returns the default without calling Convert, and any conversion failure or
			// overflow, such as "abc" or 3000000000L, also returns it.
			try
			{
				if (obj == null)
				{
					return intDefaultValue;
				}

				return Convert.ToInt32(obj);
			}
			catch
			{ 
				return intDefaultValue; 
			}
		}
	}
}
