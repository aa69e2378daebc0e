using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Common
{
	public static class MyPath
	{
		static MyPath()
		{
			m_dicPathTypeToPath = new Dictionary<SpecialFolderType, string>();

			// System files folder
			m_dicPathTypeToPath.Add(SpecialFolderType.SystemFiles, PathReadonly.System_Files_Path);

			// Cache path.
			m_dicPathTypeToPath.Add(SpecialFolderType.Cache, PathReadonly.Cache_Path);

			// Temporary files path.
			m_dicPathTypeToPath.Add(SpecialFolderType.TemporaryFiles, PathReadonly.Temporary_Files_Path);
			
			// Application path
			m_dicPathTypeToPath.Add(SpecialFolderType.Application, PathReadonly.Application_Path);

			// Configure file path
			m_dicPathTypeToPath.Add(SpecialFolderType.Configure, PathReadonly.System_Files_Path + Path.DirectorySeparatorChar + "Configure");

			// Template folder
			m_dicPathTypeToPath.Add(SpecialFolderType.Template, PathReadonly.System_Files_Path + Path.DirectorySeparatorChar + "Template");

			// Users folder
			m_dicPathTypeToPath.Add(SpecialFolderType.User, PathReadonly.System_Files_Path + Path.DirectorySeparatorChar + "Users");
		}

		private static Dictionary<SpecialFolderType, string> m_dicPathTypeToPath = null;

		/// <summary>
		/// Obtains special folder full path.
		/// </summary>
		/// <param name="udtSpecialFolderType"></param>
		/// <returns></returns>
		public static string GetFolderPath(SpecialFolderType udtSpecialFolderType)
		{
			string strResult = string.Empty;
			m_dicPathTypeToPath.TryGetValue(udtSpecialFolderType, out strResult);
			return strResult;
		}


		/// <summary>
		/// Adjusts file full path by file name and folder type.
		/// </summary>
		/// <param name="strFileName">File name.</param>
		/// <param name="udtSpecialFolderType">Folder type.</param>
		/// <returns>IF the method is successful, it returns the file full path; 
		/// otherwise, it returns string.empty.</returns>
		public static string AdjustFileFullName(string strFileName, SpecialFolderType udtSpecialFolderType)
		{
			// If file name contains ":", it is considered to the file full path.
			if (!strFileName.Contains(Path.VolumeSeparatorChar.ToString()))
			{
				string strFolderPath = GetFolderPath(udtSpecialFolderType);
				return string.IsNullOrEmpty(strFolderPath) ? string.Empty : strFolderPath + Path.DirectorySeparatorChar + strFileName;
			}

			return strFileName;
		}
	}
}
