// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): the open workbooks.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The workbooks open in one application.
    /// </summary>
    public class Workbooks
    {
        #region Fields

        internal List<Workbook> m_lstWorkbook = new List<Workbook>();
        #endregion

        #region Methods

        /// <summary>
        /// Opens an .xls file; later saves go back to it. The other arguments keep Excel's defaults.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            Workbook udtWorkbook = new Workbook(this, Workbook.ReadFile(Filename), Filename);
            m_lstWorkbook.Add(udtWorkbook);
            return udtWorkbook;
        }

        /// <summary>
        /// Creates a new, unsaved workbook of one empty sheet "Sheet1" (the callers ask for
        /// xlWBATWorksheet).
        /// </summary>
        public Workbook Add(object Template = null)
        {
            NPOI.HSSF.UserModel.HSSFWorkbook udtHssf = new NPOI.HSSF.UserModel.HSSFWorkbook();
            udtHssf.CreateSheet("Sheet1");
            Workbook udtWorkbook = new Workbook(this, udtHssf, null);
            m_lstWorkbook.Add(udtWorkbook);
            return udtWorkbook;
        }
        #endregion
    }
}
