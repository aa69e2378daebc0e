/*
 * Reads a comma-separated drive test file and turns the requested columns into numbers. Each
 * public method re-reads the whole file through ReadFile, which takes the first non-blank line as
 * the header and every later non-blank line as a row. Requested names are matched to header
 * positions with Array.IndexOf. GetValue then turns a missing position, a short row or an empty
 * field into DBNull, and parses everything else as an invariant-culture double. Because the file
 * is read on every call, two calls mean two full reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 读取一个路测CSV文件。第一行是属性名(列名)，以后每行一个采样点，以逗号分隔，不加引号；
    /// 数值用"."作小数点，空字段表示该点无此值。例如：
    /// Time,RX Power,TX Power,Strongest Ec/Io,F-FCH FER
    /// 10:00:01,-75.5,-10,-8.5,1.2
    /// 10:00:02,-80,,-9,
    /// </summary>
    public class RouteDataLoader
    {
        #region 数据成员
        /// <summary>
        /// CSV文件全名
        /// </summary>
        private string m_strFileName = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strFileName">CSV文件全名</param>
        /// <param name="intTechnologyID">技术号(1为CDMA，2为EVDO)；文件的列名已说明其属性，读取时不用</param>
        public RouteDataLoader(string strFileName, int intTechnologyID)
        {
            // Only the file name is kept; the technology number is neither stored nor used.
            m_strFileName = strFileName;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得指定属性的数据：每个属性一列(double)，每个采样点一行，无值为DBNull。
        /// 文件中没有的属性也有其列，全为DBNull。
        /// </summary>
        /// <param name="lstAttributeName">属性名称</param>
        public DataTable GetStaticsDataByAttributeName(List<string> lstAttributeName)
        {
            DataTable dtbData = new DataTable("Drive Test");
            string[] aryHeader = null;
            List<string[]> lstRow = ReadFile(out aryHeader);

            List<int> lstIndex = new List<int>();
            foreach (string strAttributeName in lstAttributeName)
            {
                // Columns.Add throws on a duplicate name, so each attribute name must appear only
                // once in the list.
                dtbData.Columns.Add(strAttributeName, typeof(double));
                // IndexOf gives -1 when the header lacks the name; GetValue maps that to DBNull,
                // so the column exists but stays empty.
                lstIndex.Add(Array.IndexOf(aryHeader, strAttributeName));
            }

            foreach (string[] aryField in lstRow)
            {
                object[] aryValue = new object[lstIndex.Count];
                for (int i = 0; i < lstIndex.Count; i++)
                {
                    // For the class example, row "10:00:02,-80,,-9," with TX Power gives index 2,
                    // an empty field, and so DBNull.
                    aryValue[i] = GetValue(aryField, lstIndex[i]);
                }
                dtbData.Rows.Add(aryValue);
            }
            return dtbData;
        }

        /// <summary>
        /// 取得一个属性的所有值(double)，按行序，不含空值；文件中没有此属性时为空列表
        /// </summary>
        /// <param name="strAttributeName">属性名称</param>
        public List<Object> GetColumnDataByAttributeName(string strAttributeName)
        {
            List<Object> lstValue = new List<Object>();
            string[] aryHeader = null;
            List<string[]> lstRow = ReadFile(out aryHeader);

            // A missing attribute gives -1, so every row yields DBNull and the list stays empty.
            int intIndex = Array.IndexOf(aryHeader, strAttributeName);
            foreach (string[] aryField in lstRow)
            {
                object objValue = GetValue(aryField, intIndex);
                if (!(objValue is DBNull))
                {
                    lstValue.Add(objValue);
                }
            }
            return lstValue;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 读出列名和各数据行的字段，跳过空行
        /// </summary>
        private List<string[]> ReadFile(out string[] aryHeader)
        {
            aryHeader = new string[0];
            List<string[]> lstRow = new List<string[]>();
            // A missing or unreadable file throws here, and the exception reaches the caller.
            foreach (string strLine in File.ReadAllLines(m_strFileName, Encoding.UTF8))
            {
                if (strLine.Trim().Length == 0)
                {
                    continue;
                }

                // Fields are split on every comma, matching the unquoted format described in the
                // class comment.
                string[] aryField = strLine.Split(',');
                for (int i = 0; i < aryField.Length; i++)
                {
                    aryField[i] = aryField[i].Trim();
                }

                // Split always returns at least one field, so once the first non-blank line is
                // taken as the header, this branch is never taken again.
                if (aryHeader.Length == 0)
                {
                    aryHeader = aryField;
                }
                else
                {
                    lstRow.Add(aryField);
                }
            }
            return lstRow;
        }

        /// <summary>
        /// 一行中某列的数值；无此列或空字段为DBNull
        /// </summary>
        private object GetValue(string[] aryField, int intIndex)
        {
            // The length check covers rows shorter than the header, such as a row with fewer
            // commas.
            if (intIndex < 0 || intIndex >= aryField.Length || aryField[intIndex].Length == 0)
            {
                return DBNull.Value;
            }
            // Invariant culture makes "." the decimal point whatever the machine's locale. A
            // non-numeric field, such as a time value like "10:00:01", makes double.Parse throw.
            return double.Parse(aryField[intIndex], NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
