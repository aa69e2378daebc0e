/*
 * Static helpers shared across the framework: XML character escaping, test-type display names,
 * trimmed case conversion, file path checks and renames, binary serialization with GZip
 * compression, and Excel automation through COM interop. Three private lookup tables are filled
 * once by the static constructor and only read afterwards. RenameFile and
 * VerifyFileNameValidOrExistsAndDelete both go through IsFileFullNameValid, which also creates the
 * target folder. Decompress and BinaryDeserialize undo Compress and BinarySerialize, so a round
 * trip applies them in reverse order. Each OpenExcelFile starts its own Excel process, and
 * CloseExcelApp closes the workbook, quits, releases the COM references and kills that process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Dalmelor.Torterio.Framework.Common
{
    /// <summary>
    /// 共同方法和属性
    /// </summary>
    public static class MyMethods
    {
        #region private fields
        /// <summary>
        /// XML里面特殊字符对应的替换字符
        /// </summary>
        private static Dictionary<string, string> m_dicXmlKeyWordToPlaceholder = new Dictionary<string, string>();
        /// <summary>
        /// Display names per TestType, read by GetTestTypeDisplayString; a type without an entry
        /// falls back to the literal "Test Type".
        /// </summary>
        private static Dictionary<TestType, string> m_dicTestTypeToDisplayString = new Dictionary<TestType, string>();

        /// <summary>
        /// Excel列的数值的字符串表示
        /// </summary>
        private static Dictionary<int, string> m_dicExcelColumnIntToString = new Dictionary<int, string>();
        #endregion
        
        #region Constructor

        /// <summary>
        /// Runs once before the class is first used and fills all three lookup tables; nothing else
        /// in the class adds to them, so they stay fixed afterwards.
        /// </summary>
        static MyMethods()
        {
            // & is added before < and > because ReplaceKeyword replaces keys in the dictionary's
            // enumeration order, and the & inside &lt; or &gt; must not be escaped a second time;
            // this relies on the keys coming back in the order they were added.
            m_dicXmlKeyWordToPlaceholder.Add("&", "&amp;");
            m_dicXmlKeyWordToPlaceholder.Add("<", "&lt;");
            m_dicXmlKeyWordToPlaceholder.Add(">", "&gt;");

            m_dicTestTypeToDisplayString.Add(TestType.DriveTest, "Drive Test");
            m_dicTestTypeToDisplayString.Add(TestType.HotspotTest, "Spot Test");
            m_dicTestTypeToDisplayString.Add(TestType.Other, "Other");

            //Excel 列数值对字符串的表示, 预先定义26个常用的数越(考虑Excel列的最大值极少会超过26)
            m_dicExcelColumnIntToString.Add(0, "Z");
            m_dicExcelColumnIntToString.Add(1, "A");
            m_dicExcelColumnIntToString.Add(2, "B");
            m_dicExcelColumnIntToString.Add(3, "C");
            m_dicExcelColumnIntToString.Add(4, "D");

            m_dicExcelColumnIntToString.Add(5, "E");
            m_dicExcelColumnIntToString.Add(6, "F");
            m_dicExcelColumnIntToString.Add(7, "G");
            m_dicExcelColumnIntToString.Add(8, "H");
            m_dicExcelColumnIntToString.Add(9, "I");

            m_dicExcelColumnIntToString.Add(10, "J");
            m_dicExcelColumnIntToString.Add(11, "K");
            m_dicExcelColumnIntToString.Add(12, "L");
            m_dicExcelColumnIntToString.Add(13, "M");
            m_dicExcelColumnIntToString.Add(14, "N");

            m_dicExcelColumnIntToString.Add(15, "O");
            m_dicExcelColumnIntToString.Add(16, "P");
            m_dicExcelColumnIntToString.Add(17, "Q");
            m_dicExcelColumnIntToString.Add(18, "R");
            m_dicExcelColumnIntToString.Add(19, "S");

            m_dicExcelColumnIntToString.Add(20, "T");
            m_dicExcelColumnIntToString.Add(21, "U");
            m_dicExcelColumnIntToString.Add(22, "V");
            m_dicExcelColumnIntToString.Add(23, "W");
            m_dicExcelColumnIntToString.Add(24, "X");
            m_dicExcelColumnIntToString.Add(25, "Y");
            // Z is stored under both 26 and 0: 26 serves a lone last column, and 0 serves
            // ConvertColumnIndexToString, where 52 % 26 = 0 must still give the Z of AZ.
            m_dicExcelColumnIntToString.Add(26, "Z");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 封装的释放资源函数
        /// </summary>
        /// <param name="disposedObject"></param>
        public static void Dispose(IDisposable disposedObject)
        {
            // Null is accepted and ignored, so callers can pass a field that may never have been
            // set.
            if (disposedObject != null)
            {
                disposedObject.Dispose();
            }
        }
        #endregion

        #region ReadKeyword 读取Xml的关键字替换
        /// <summary>
        /// 读取Xml的关键字替换
        /// </summary>
        /// <returns></returns>
        public static string ReplaceKeyword(string strXmlText)
        {
            // Each key is replaced across the whole string in turn, so "a<b & c" becomes "a&lt;b
            // &amp; c". A null input throws NullReferenceException at Contains.
            foreach (string strKeyword in m_dicXmlKeyWordToPlaceholder.Keys)
            {
                if (strXmlText.Contains(strKeyword))
                {
                    strXmlText = strXmlText.Replace(strKeyword, m_dicXmlKeyWordToPlaceholder[strKeyword]);
                }
            }
            return strXmlText;
        }
        #endregion
        
        #region SystemSetting.TestType.DisplayString 测试类型的显示字符串
        /// <summary>
        /// 取得Drive或者Spot的实际显示字符串
        /// </summary>
        /// <param name="udtTestType"></param>
        /// <returns></returns>
        public static string GetTestTypeDisplayString(TestType udtTestType)
        {
            // Drive, Spot and Other map to fixed English names, and any other value gets the
            // generic label below.
            if (m_dicTestTypeToDisplayString.ContainsKey(udtTestType))
            {
                return m_dicTestTypeToDisplayString[udtTestType];
            }
            else
            {
                return "Test Type";
            }
        }
        #endregion

        #region GetStringExpress 取得StringList的字符串表达
        /// <summary>
        /// 取得StringList的字符串表达
        /// </summary>
        /// <param name="lstString"></param>
        /// <returns></returns>
        public static string GetStringExpress(List<string> lstString)
        {
            // A null list gives an empty string rather than throwing.
            if (null == lstString)
            {
                return "";
            }

            StringBuilder strBuilder = new StringBuilder();
            // A comma is written before every item and the leading one is removed afterwards, so
            // ["a","b"] builds ",a,b" and returns "a,b". A null item adds nothing but still adds
            // its comma, so ["a",null] gives "a,".
            foreach (string strTemp in lstString)
            {
                strBuilder.Append(",");
                strBuilder.Append(strTemp);
            }

            // Length is zero only for an empty list, which then returns "".
            if (strBuilder.Length > 0)
            {
                strBuilder = strBuilder.Remove(0, 1);
            }
            return strBuilder.ToString();
        }
        #endregion

        #region RenameFile 文件重命名
        /// <summary>
        /// 文件重命名
        /// </summary>
        /// <param name="strFileFullName"></param>
        /// <param name="strDestFileFullName"></param>
        /// <returns></returns>
        public static bool RenameFile(string strFileFullName, string strDestFileFullName)
        {
            // Every failure path returns false instead of throwing: a missing source, an existing
            // destination, an unusable destination name, or an exception from the move.
            try
            {
                if (!File.Exists(strFileFullName))
                {
                    return false;
                }

                if (File.Exists(strDestFileFullName))
                {
                    return false;
                }

                // This check also creates the destination folder when it is absent, so the folder
                // can be left behind even if the move then fails.
                if (!IsFileFullNameValid(strDestFileFullName))
                {
                    return false;
                }

                // File.Move accepts a destination in another folder, so this can relocate the file
                // as well as rename it.
                File.Move(strFileFullName, strDestFileFullName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region RemoveExtension 获取不带扩展名和Path的文件名称
        /// <summary>
        /// 获取不带扩展名和Path的文件名称
        /// </summary>
        /// <param name="strFileFullName"></param>
        /// <returns></returns>
        public static string RemoveExtension(string strFileFullName)
        {
            // Keeps the folder and drops only the extension, so C:\data\a.xls gives C:\data\a.
            return Path.GetDirectoryName(strFileFullName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(strFileFullName);
        }
        #endregion

        #region GetDirectoryNameWithSeparator 获取不带扩展名和Path的文件名称
        /// <summary>
        /// 获取不带扩展名和Path的文件名称,自动追加\
        /// </summary>
        /// <param name="strFileFullName"></param>
        /// <returns></returns>
        public static string GetDirectoryNameWithSeparator(string strFileFullName)
        {
            // C:\data\a.xls gives C:\data\ , the folder with a trailing separator, ready for a
            // file name to be appended.
            return Path.GetDirectoryName(strFileFullName) + Path.DirectorySeparatorChar;
        }
        #endregion

        #region IsFileFullNameValid 检查文件的FullName是否合理(Folder存在或能够建立,文件名合理),顺带将Folder建立
        /// <summary>
        /// 检查是否为有效的FileFullName(自动创建目录)
        /// </summary>
        /// <param name="strFileFullName"></param>
        /// <returns></returns>
        public static bool IsFileFullNameValid(string strFileFullName)
        {
            // Any exception, such as one from creating a folder without permission, is caught and
            // reported as false.
            try
            {
                if (!string.IsNullOrEmpty(strFileFullName))
                {
                    string strFolder = Path.GetDirectoryName(strFileFullName);
                    string strFileName = Path.GetFileName(strFileFullName);

                    // Both parts must be non-empty. A bare name like a.xls has no folder, and a
                    // path ending in a separator has no file name, so both return false. The
                    // folder is checked against the invalid path characters and the name against
                    // the stricter set of invalid file-name characters.
                    if (!string.IsNullOrEmpty(strFolder)
                        && !string.IsNullOrEmpty(strFileName)
                        && -1 == strFolder.IndexOfAny(Path.GetInvalidPathChars())
                        && -1 == strFileName.IndexOfAny(Path.GetInvalidFileNameChars()))
                    {
                        // Creating the folder is a side effect of validation, so true means the
                        // folder now exists, not that the file does.
                        if (!Directory.Exists(strFolder))
                        {
                            Directory.CreateDirectory(strFolder);
                        }
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion
        
        #region VerifyFileNameValidOrExistsAndDelete 检查文件是否存在或能够被删除
        /// <summary>
        /// 检查文件能否存在或删除
        /// 1, 文件名合法, 文件不存在 - true
        /// 2, 文件名合法, 文件但能够被删除 - true
        /// 3, 文件名不合法 - false
        /// 4, 文件存在, 但不能被删除 - false
        /// </summary>
        /// <param name="strFileFullName"></param>
        /// <returns></returns>
        public static bool VerifyFileNameValidOrExistsAndDelete(string strFileFullName)
        {
            // Returns true when the name is valid and no file is left at that path. An existing
            // file is deleted first, and a failed delete, for example of a locked file, returns
            // false.
            try
            {
                if (!IsFileFullNameValid(strFileFullName))
                {
                    return false;
                }

                if (File.Exists(strFileFullName))
                {
                    File.Delete(strFileFullName);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region SelectFile 调用资源管理器选中目标文件
        /// <summary>
        /// 调用资源管理器选中目标文件
        /// </summary>
        /// <param name="strFileFullName"></param>
        /// <returns></returns>
        public static void SelectFile(string strFileFullName)
        {
            // Does nothing for a missing file. The path is quoted so that explorer's /select
            // switch also handles names with spaces; it opens a window with the file highlighted.
            if (File.Exists(strFileFullName))
            {
                System.Diagnostics.Process.Start("explorer.exe", string.Format("/select,\"{0}\"", strFileFullName));
            }
        }
        #endregion
        
        #region IsInsensitiveEqual 判断字符串是否相等 - 忽略大小写 - 使用InvariantCulture
        /// <summary>
        /// 判断给定的字符串是否相等 - 忽略大小写
        /// </summary>
        /// <param name="strFirst"></param>
        /// <param name="strSecond"></param>
        /// <returns></returns>
        public static bool IsInsensitiveEqual(string strFirst, string strSecond)
        {
            // Both strings are trimmed before a case-insensitive comparison, so " Abc" equals "abc
            // ". A null argument on either side throws NullReferenceException.
            return 0 == string.Compare(strFirst.Trim(), strSecond.Trim(), true);
        }
        #endregion

        #region ToUpper ToUpber统一化处理
        /// <summary>
        /// ToUpper统一处理函数 - Object
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public static string ToUpper(object objValue)
        {
            // Null becomes an empty string. Any other object goes through ToString and then the
            // string overload, so the result is also trimmed.
            if (null == objValue)
            {
                return string.Empty;
            }

            return ToUpper(objValue.ToString());
        }

        /// <summary>
        /// ToUpper统一处理函数 - String
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string ToUpper(string strValue)
        {
            // Trims, then upper-cases with the current culture. A null string throws here, unlike
            // in the object overload.
            return strValue.Trim().ToUpper();
        }

        /// <summary>
        /// ToUpper统一处理函数 - String List
        /// </summary>
        /// <param name="lstValue"></param>
        /// <returns></returns>
        public static List<string> ToUpper(IList<string> lstValue)
        {
            // A null list returns a new empty list. Otherwise each item is trimmed and upper-cased
            // into a new list in the same order, leaving the input unchanged. A null item throws.
            List<string> lstUpperName = new List<string>();

            if (null == lstValue)
            {
                return lstUpperName;
            }

            foreach (string strOriginalName in lstValue)
            {
                lstUpperName.Add(ToUpper(strOriginalName));
            }

            return lstUpperName;
        }
        #endregion

        #region ToLower ToLower统一化处理
        /// <summary>
        /// ToLower统一处理函数 - Object
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public static string ToLower(object objValue)
        {
            // Mirrors ToUpper(object): null gives an empty string, and any other value is
            // converted with ToString, then trimmed and lower-cased.
            if (null == objValue)
            {
                return string.Empty;
            }

            return ToLower(objValue.ToString());
        }

        /// <summary>
        /// ToLower统一处理函数 - String
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string ToLower(string strValue)
        {
            // Trims, then lower-cases with the current culture; a null string throws.
            return strValue.Trim().ToLower();
        }

        /// <summary>
        /// ToLower统一处理函数 - String List
        /// </summary>
        /// <param name="lstValue"></param>
        /// <returns></returns>
        public static List<string> ToLower(IList<string> lstValue)
        {
            // Same shape as the list overload of ToUpper: a new list, empty for null input, with
            // each item trimmed and lower-cased in order.
            List<string> lstLowerName = new List<string>();

            if (null == lstValue)
            {
                return lstLowerName;
            }

            foreach (string strOriginalName in lstValue)
            {
                lstLowerName.Add(ToLower(strOriginalName));
            }

            return lstLowerName;
        }
        #endregion

        #region BinarySerialize 将对象序列化为二进制数组
        /// <summary>
        /// 将对象序列化为二进制数组
        /// </summary>
        /// <param name="objSourceTable"></param>
        /// <returns></returns>
        public static byte[] BinarySerialize(Object objSourceTable)
        {
            // Null input returns null. The object graph must be serializable for BinaryFormatter,
            // otherwise Serialize throws SerializationException, which is not caught here.
            byte[] objByteArray = null;

            if (objSourceTable != null)
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(memoryStream, objSourceTable);
                    // ToArray copies only the bytes written, not the stream's spare capacity.
                    objByteArray = memoryStream.ToArray();
                    memoryStream.Close();
                }
            }
            return objByteArray;
        }
        #endregion

        #region Compress 将二进制数组压缩成二进制数组
        /// <summary>
        /// 将二进制数组压缩,并以二进制数组输出
        /// </summary>
        /// <param name="byteWaitingCompressedArray"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] byteWaitingCompressedArray)
        {
            // Null input returns null.
            byte[] byteCompressedArray = null;

            if (byteWaitingCompressedArray != null)
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // leaveOpen is true, so closing the GZip stream leaves memoryStream readable.
                    // Closing is what flushes the remaining compressed data and the GZip footer,
                    // so ToArray must come after it.
                    using (GZipStream newGZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
                    {
                        newGZipStream.Write(byteWaitingCompressedArray, 0, byteWaitingCompressedArray.Length);
                        newGZipStream.Close();
                        newGZipStream.Dispose();

                        byteCompressedArray = memoryStream.ToArray();
                        memoryStream.Close();
                    }
                }
            }
            return byteCompressedArray;
        }
        #endregion

        #region BinaryDeserialize 将二进制转换为对象
        /// <summary>
        /// 将二进制数组转换得到对象
        /// </summary>
        /// <param name="binaryArray"></param>
        /// <returns></returns>
        public static object BinaryDeserialize(byte[] binaryArray)
        {
            // Null returns null. Bytes not produced by BinaryFormatter make Deserialize throw, and
            // the exception reaches the caller.
            if (binaryArray == null)
            {
                return null;
            }

            using (MemoryStream memoryStream = new MemoryStream(binaryArray, true))
            {
                return new BinaryFormatter().Deserialize(memoryStream);
            }
        }
        #endregion

        #region Decompress 将压缩过得二进制数组解压缩成二进制数组
        /// <summary>
        /// 解压缩相应的二进制数组并返回到一个二进制数组
        /// </summary>
        /// <param name="byteCompressedArray"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] byteCompressedArray)
        {
            byte[] byteDecompressedArray = null;
            // Decompressed data is copied through this 64 KB buffer
            // (ConstDefinition.Data_Buffer_Length), so the buffer does not limit the output size.
            byte[] byteTemp = new byte[ConstDefinition.Data_Buffer_Length];

            // Null input returns null before any stream is created.
            if (byteCompressedArray == null)
            {
                return byteDecompressedArray;
            }

            using (MemoryStream memoryStreamInput = new MemoryStream(byteCompressedArray, 0, byteCompressedArray.Length))
            {
                // Input that is not GZip data makes Read throw InvalidDataException, which is not
                // caught.
                using (GZipStream newGZipStream = new GZipStream(memoryStreamInput, CompressionMode.Decompress, true))
                {
                    using (MemoryStream memoryStreamOut = new MemoryStream())
                    {
                        memoryStreamInput.Position = 0;
                        // Read can return fewer bytes than requested. The loop writes whatever was
                        // returned and stops only when Read returns 0 at the end of the data; for
                        // example, 150,000 bytes might arrive as 65,536 + 65,536 + 18,928, then 0.
                        int intReadLength = newGZipStream.Read(byteTemp, 0, byteTemp.Length);
                        while (intReadLength > 0)
                        {
                            memoryStreamOut.Write(byteTemp, 0, intReadLength);
                            intReadLength = newGZipStream.Read(byteTemp, 0, byteTemp.Length);
                        }

                        newGZipStream.Close();
                        newGZipStream.Dispose();
                        memoryStreamInput.Close();
                        memoryStreamInput.Dispose();

                        // ToArray after the loop returns exactly the bytes that were written.
                        byteDecompressedArray = memoryStreamOut.ToArray();
                        memoryStreamOut.Close();
                        memoryStreamOut.Dispose();
                    }
                }
            }
            return byteDecompressedArray;
        }
        #endregion

        #region Excel相关操作
        #region OpenExcelFile 打开Excel文件
        /// <summary>
        /// 打开Excel文件
        /// </summary>
        /// <param name="strExcelFileFullName">Excel文件路径全名</param>
        /// <returns></returns>
        public static bool OpenExcelFile(string strExcelFileFullName, out Microsoft.Office.Interop.Excel.Application appExcel, out Microsoft.Office.Interop.Excel.Workbook wkbExcel)
        {
            // This overload opens through a temporary copy, so Excel never opens the file at the
            // given path itself.
            return OpenExcelFile(strExcelFileFullName, true, out appExcel, out wkbExcel);
        }

        /// <summary>
        /// 打开Excel文件
        /// </summary>
        /// <param name="strExcelFileFullName">Excel文件路径全名</param>
        /// <param name="isOpenWithTempFile">是否以临时文件打开</param>
        /// <returns></returns>
        public static bool OpenExcelFile(string strExcelFileFullName, bool isOpenWithTempFile, out Microsoft.Office.Interop.Excel.Application appExcel, out Microsoft.Office.Interop.Excel.Workbook wkbExcel)
        {
            // The out values are cleared first, so every false return leaves both of them null.
            appExcel = null;
            wkbExcel = null;

            // A missing file returns false without starting Excel.
            if (!File.Exists(strExcelFileFullName))
            {
                return false;
            }

            try
            {
                string strTempExcelFile = strExcelFileFullName;
                if (isOpenWithTempFile)
                {
                    // GetTempFileName creates a unique .tmp file in the temp folder. That name,
                    // with the source's extension such as .xls, is used for the copy, and an
                    // existing file there is overwritten.
                    strTempExcelFile = Path.ChangeExtension(Path.GetTempFileName(), Path.GetExtension(strExcelFileFullName));
                    File.Copy(strExcelFileFullName, strTempExcelFile, true);
                }

                // A new, separate Excel instance is started and not shown. Setting DisplayAlerts
                // to false suppresses Excel's prompts and alerts.
                appExcel = new Microsoft.Office.Interop.Excel.Application();
                appExcel.DisplayAlerts = false;
                // Type.Missing is passed for each optional Open argument, so Excel uses its
                // defaults.
                wkbExcel = appExcel.Workbooks.Open(strTempExcelFile
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing
                    , Type.Missing);
                // On success the caller owns both objects; CloseExcelApp is the routine here that
                // closes them, releases them and ends the process.
                return true;
            }
            catch
            {
                // Whatever was created before the failure is closed and its process ended, since
                // CloseExcelApp accepts null arguments.
                CloseExcelApp(appExcel, wkbExcel, null);

                appExcel = null;
                wkbExcel = null;
                return false;
            }
        }

        /// <summary>
        /// 打开Excel文件
        /// </summary>
        /// <param name="strExcelFileFullName">Excel文件路径全名</param>
        /// <param name="intSheetIndex">Sheet的序号</param>
        public static void OpenExcelFile(string strExcelFileFullName, int intSheetIndex)
        {
            // This overload opens the original file directly, without a temporary copy.
            OpenExcelFile(strExcelFileFullName, intSheetIndex, false);
        }

        /// <summary>
        /// 打开Excel文件
        /// </summary>
        /// <param name="strExcelFileFullName">Excel文件路径全名</param>
        /// <param name="intSheetIndex">Sheet的序号</param>
        /// <param name="isOpenWithTempFile">是否以临时文件打开</param>
        public static void OpenExcelFile(string strExcelFileFullName, int intSheetIndex, bool isOpenWithTempFile)
        {
            // A missing file is silently ignored.
            if (File.Exists(strExcelFileFullName))
            {
                string strTempExcelFile = strExcelFileFullName;
                if (isOpenWithTempFile)
                {
                    strTempExcelFile = Path.ChangeExtension(Path.GetTempFileName(), Path.GetExtension(strExcelFileFullName));
                    File.Copy(strExcelFileFullName, strTempExcelFile, true);
                }

                // Unlike the out overload, this instance is made visible and is not returned, so
                // control of it passes to the user.
                Microsoft.Office.Interop.Excel.Application appExcel = new Microsoft.Office.Interop.Excel.Application();
                appExcel.DisplayAlerts = false;
                Microsoft.Office.Interop.Excel.Workbook wkbExcel = null;
                try
                {
                    wkbExcel = appExcel.Workbooks.Open(strTempExcelFile
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing
                        , Type.Missing);
                }
                catch
                {
                    // 打不开的文件：关闭不可见的Excel
                    CloseExcelApp(appExcel, null, null);
                    // The hidden instance is ended first, and then the failure is rethrown to the
                    // caller.
                    throw;
                }

                //开大对象的相应处理
                if (0 == wkbExcel.Worksheets.Count)
                {
                    // A workbook without worksheets is closed and its Excel ended without ever
                    // being shown.
                    CloseExcelApp(appExcel, wkbExcel, null);
                    return;
                }

                // Sheet numbers are 1-based, like Excel's Worksheets collection. For a 3-sheet
                // book, 1 to 3 activate that sheet, while 0 or 4 just show Excel on its default
                // sheet.
                if (0 < intSheetIndex && intSheetIndex <= wkbExcel.Worksheets.Count)
                {
                    ((Microsoft.Office.Interop.Excel.Worksheet)wkbExcel.Worksheets[intSheetIndex]).Activate();
                    appExcel.Visible = true;
                }
                else
                {
                    appExcel.Visible = true;
                }
            }
        }
        #endregion

        #region CloseExcelApp 关闭Excel应用
        /// <summary>
        /// 关闭Excel应用
        /// </summary>
        /// <param name="appExcel"></param>
        /// <param name="wkbExcel"></param>
        /// <param name="wktExcel"></param>
        public static void CloseExcelApp(Microsoft.Office.Interop.Excel.Application appExcel, Microsoft.Office.Interop.Excel.Workbook wkbExcel, Microsoft.Office.Interop.Excel.Worksheet wktExcel)
        {
            // Every error is swallowed, so this can run on partly created objects, such as those
            // left by a failed open.
            try
            {
                int intErrorProcessID = 0;
                if (null != appExcel)
                {
                    // The process id is read from the application window handle before Quit, while
                    // the window still exists; it is used at the end to kill the process.
                    GetWindowThreadProcessId(new IntPtr(appExcel.Hwnd), out intErrorProcessID);
                }

                // The order is: release the worksheet, close the workbook, quit Excel, then
                // release the workbook and application references.
                if (null != wktExcel && Marshal.IsComObject(wktExcel))
                {
                    Marshal.ReleaseComObject(wktExcel);
                }

                if (null != wkbExcel)
                {
                    // Passing false closes the workbook without saving changes.
                    wkbExcel.Close(false, Type.Missing, Type.Missing);
                }

                if (null != appExcel)
                {
                    appExcel.Quit();
                }

                if (null != wkbExcel && Marshal.IsComObject(wkbExcel))
                {
                    Marshal.ReleaseComObject(wkbExcel);
                }

                if (null != appExcel && Marshal.IsComObject(appExcel))
                {
                    Marshal.ReleaseComObject(appExcel);
                }

                // GC.Collect reclaims runtime wrappers of Excel objects that are no longer
                // referenced, before the process is killed.
                GC.Collect();
                // The Excel process is killed by the saved id whether or not Quit already ended
                // it. If it is gone, GetProcessById throws and the catch absorbs the exception.
                System.Diagnostics.Process excelProcess = Process.GetProcessById(intErrorProcessID);
                if (null != excelProcess)
                {
                    excelProcess.Kill();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get and return the windows ID for the originating window handle.
        /// </summary>
        /// <param name="hwnd">Originating window handle.</param>
        /// <param name="intProcessID">(out) Process id of the window.</param>
        /// <returns></returns>
        [DllImport("User32.dll",CharSet=CharSet.Auto)] 
        public static extern int GetWindowThreadProcessId(IntPtr hwnd,out int intProcessID); 
        #endregion

        #region ConvertExcelColumIndexToStr 将列数值标志转换为列的字符串表示
        /// <summary>
        /// 将列数值标志转换为列的字符串表示
        /// </summary>
        /// <param name="intColumnIndex"></param>
        /// <returns></returns>
        public static string ConvertExcelColumnIndexToStr(int intColumnIndex)
        {
            // Values of 0 and below give an empty string, 1 to 26 map straight to A to Z through
            // the table, and larger values are built letter by letter by the recursive helper.
            if (intColumnIndex <= 0)
            {
                return string.Empty;
            }

            if (0 < intColumnIndex && intColumnIndex < 27)
            {
                return GetColumnStrByIndex(intColumnIndex);
            }

            StringBuilder strBuilder = new StringBuilder();
            ConvertColumnIndexToString(intColumnIndex, ref strBuilder);
            return strBuilder.ToString();
        }

        /// <summary>
        /// 将列数值转化为Excel列的字符串表示
        /// A = 1; B = 2; ... Z = 26; AA = 27; AB = 28; ... AZ = 52; BA = 53...
        /// </summary>
        /// <param name="intColumnIndex"></param>
        /// <param name="stbColumnIndexString"></param>
        private static void ConvertColumnIndexToString(int intColumnIndex, ref StringBuilder stbColumnIndexString)
        {
            if (intColumnIndex <= 0)
            {
                return;
            }
            
            if (0 < intColumnIndex && intColumnIndex < 27)
            {
                stbColumnIndexString.Append(GetColumnStrByIndex(intColumnIndex));
            }
            else
            {
                // Excel columns count in base 26 with digits 1 to 26 and no zero digit. (n - 1) /
                // 26 gives the prefix and n % 26 the last letter, with remainder 0 standing for Z.
                // For example, 27 gives A then A, so AA; 52 gives A then Z, so AZ; 703 gives
                // prefix 27 (AA) then A, so AAA.
                ConvertColumnIndexToString((intColumnIndex - 1) / 26, ref stbColumnIndexString);
                stbColumnIndexString.Append(GetColumnStrByIndex(intColumnIndex % 26));
            }
        }

        /// <summary>
        /// 取得通过列数值对应的字符串
        /// </summary>
        /// <param name="intColumnIndex"></param>
        /// <returns></returns>
        private static string GetColumnStrByIndex(int intColumnIndex)
        {
            // Only keys 0 to 26 exist, and any other index yields an empty string.
            if (m_dicExcelColumnIntToString.ContainsKey(intColumnIndex))
            {
                return m_dicExcelColumnIntToString[intColumnIndex];
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
        #endregion
        
    }
}
