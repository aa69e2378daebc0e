// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): one workbook, an NPOI HSSF (.xls) workbook.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// One workbook held in memory and written to its file on Save and SaveAs.
    /// </summary>
    public class Workbook
    {
        #region Fields

        private Workbooks m_udtWorkbooks = null;
        private string m_strFileFullName = null;
        internal HSSFWorkbook m_udtHssf = null;
        /// <summary>
        /// Cell styles made by the stand-in, by "kind|base style index|value", so each is made once.
        /// </summary>
        internal Dictionary<string, HSSFCellStyle> m_dicStyle = new Dictionary<string, HSSFCellStyle>();
        #endregion

        #region Constructors

        internal Workbook(Workbooks udtWorkbooks, HSSFWorkbook udtHssf, string strFileFullName)
        {
            m_udtWorkbooks = udtWorkbooks;
            m_udtHssf = udtHssf;
            m_strFileFullName = strFileFullName;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The worksheets, by 1-based index or by name.
        /// </summary>
        public Sheets Worksheets
        {
            get { return new Sheets(this); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Writes the workbook to the file it was opened from or last saved as.
        /// </summary>
        public void Save()
        {
            WriteToFile();
        }

        /// <summary>
        /// Writes the workbook to Filename, which becomes its file.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null,
            object Local = null)
        {
            m_strFileFullName = Convert.ToString(Filename);
            WriteToFile();
        }

        /// <summary>
        /// Closes the workbook without saving it (the callers pass SaveChanges false).
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            m_udtWorkbooks.m_lstWorkbook.Remove(this);
        }

        /// <summary>
        /// Writes the workbook to its file; a new workbook that was never saved has none.
        /// </summary>
        internal void WriteToFile()
        {
            if (string.IsNullOrEmpty(m_strFileFullName))
            {
                return;
            }
            using (FileStream stmFile = new FileStream(m_strFileFullName, FileMode.Create, FileAccess.Write))
            {
                m_udtHssf.Write(stmFile);
            }
        }

        /// <summary>
        /// A copy of a cell style with another number format ("format") or font colour index ("color").
        /// </summary>
        internal HSSFCellStyle GetStyle(ICellStyle udtBase, string strKind, string strValue)
        {
            string strKey = strKind + "|" + udtBase.Index + "|" + strValue;
            HSSFCellStyle udtStyle;
            if (m_dicStyle.TryGetValue(strKey, out udtStyle))
            {
                return udtStyle;
            }
            udtStyle = (HSSFCellStyle)m_udtHssf.CreateCellStyle();
            udtStyle.CloneStyleFrom(udtBase);
            if ("format" == strKind)
            {
                udtStyle.DataFormat = m_udtHssf.CreateDataFormat().GetFormat(strValue);
            }
            else
            {
                IFont udtBaseFont = udtBase.GetFont(m_udtHssf);
                IFont udtFont = m_udtHssf.CreateFont();
                udtFont.FontName = udtBaseFont.FontName;
                udtFont.FontHeight = udtBaseFont.FontHeight;
                udtFont.IsBold = udtBaseFont.IsBold;
                udtFont.IsItalic = udtBaseFont.IsItalic;
                udtFont.Underline = udtBaseFont.Underline;
                udtFont.Color = short.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
                udtStyle.SetFont(udtFont);
            }
            m_dicStyle.Add(strKey, udtStyle);
            return udtStyle;
        }

        /// <summary>
        /// Reads an .xls file without keeping it open.
        /// </summary>
        internal static HSSFWorkbook ReadFile(string strFileFullName)
        {
            using (FileStream stmFile = new FileStream(strFileFullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new HSSFWorkbook(stmFile);
            }
        }
        #endregion
    }
}
