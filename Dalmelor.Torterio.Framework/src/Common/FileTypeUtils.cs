using System;

namespace Dalmelor.Torterio.Framework.Common
{
	///	<summary>
	/// 文件类型帮助类
	///	
	///	v1.0.0.0
	/// </summary>
	public static class FileTypeUtils
    {
		#region 对外方法
		/// <summary>
		/// 获取指定的文件是否压缩文件
		/// </summary>
		/// <param name="udtFileType"></param>
		/// <returns></returns>
		public static bool IsZip(FileType udtFileType)
		{
			return 1 == ((int)udtFileType % 10);
		}

		/// <summary>
		/// 将一个复杂的文件类型分离出原始的文件类型
		/// </summary>
		/// <param name="udtFileTypeComplex"></param>
		/// <returns></returns>
		public static FileType DetachOriginalFileType(FileType udtFileTypeComplex)
		{
			return (FileType)((int)udtFileTypeComplex - (int)udtFileTypeComplex % 10);
		}

		/// <summary>
		/// 将一个复杂的文件类型分离出附加的文件类型
		/// </summary>
		/// <param name="udtFileTypeComplex"></param>
		/// <returns></returns>
		public static FileType DetachAdditionalFileType(FileType udtFileTypeComplex)
		{
			if (0 == (int)udtFileTypeComplex % 10)
			{
				// 没有附加的文件类型
				return udtFileTypeComplex;
			}

			return (FileType)((int)udtFileTypeComplex % 10);
		}

		/// <summary>
		/// 对原始类型附加一个标志
		/// </summary>
		/// <param name="udtFileTypeOriginal"></param>
		/// <param name="udtFileTypeAdditional"></param>
		/// <returns></returns>
		public static FileType AtttachFileType(FileType udtFileTypeOriginal, FileType udtFileTypeAdditional)
		{
			if (0 == (int)udtFileTypeOriginal % 10)
			{
				return (FileType)((int)udtFileTypeOriginal + (int)udtFileTypeAdditional);
			}

			return udtFileTypeOriginal;
		}

		/// <summary>
		/// 将一个 FileType 的数值型字符串转化为 FileType 类型值
		/// </summary>
		/// <param name="strIntValue"></param>
		/// <returns></returns>
		public static FileType StrIntValueConvertToFileType(string strIntValue)
		{
			try
			{
				return (FileType)Convert.ToInt32(strIntValue);
			}
			catch
			{
				return FileType.None;
			}
		}

		/// <summary>
		/// 将一个 FileType 的枚举值字符串转化为 FileType 类型值
		/// </summary>
		/// <param name="strValue"></param>
		/// <returns></returns>
		public static FileType StrValueConvertToFileType(string strValue)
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

		#endregion
	}
}
