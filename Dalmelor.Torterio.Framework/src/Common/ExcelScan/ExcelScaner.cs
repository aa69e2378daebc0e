/*
 * Loads an Excel workbook through Office interop and shows one worksheet at a time in a GridEX,
 * with a ComboBox for choosing the sheet. Initialize must run first, because it stores both
 * controls and subscribes to the ComboBox's SelectedIndexChanged. Open closes any earlier
 * workbook, opens the new one and fills the ComboBox with sheet names. Selecting index 0 raises
 * the event, whose handler fetches the sheet by name and rebuilds the grid from its used range,
 * taking row 1 as headers and later rows as data. Dispose and the finalizer both close the Excel
 * objects held in the fields.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Microsoft.Office.Interop.Excel;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Common.ExcelScan
{
    public class ExcelScaner : IDisposable
    {
        private ComboBox m_cbxSheetName = null;
        private GridEX m_gridExSheet = null;
        private Microsoft.Office.Interop.Excel.Application m_appExcel = null;
        private Workbook m_wkbExcelBook = null;
        private Worksheet m_wktWorksheet = null;

        #region 初始化Excel导入对象
        /// <summary>
        /// If either control is null, nothing is stored, and a later Open then fails inside its try
        /// block and shows an error. Each call adds another subscription, so calling it twice makes
        /// each sheet change load the grid twice.
        /// </summary>
        public void Initialize(ComboBox cbxSheetName, GridEX gridExSheet)
        {
            if (null != cbxSheetName && null != gridExSheet)
            {
                if (null == gridExSheet.RootTable)
                {
                    gridExSheet.RootTable = new GridEXTable();
                }
                m_cbxSheetName = cbxSheetName;
                m_gridExSheet = gridExSheet;
                m_cbxSheetName.SelectedIndexChanged += new System.EventHandler(ComboBoxSheetName_SelectedIndexChanged);
            }
        }
        #endregion

        #region Open Excel File
        /// <summary>
        /// Open Excel File
        /// </summary>
        public void Open(string strExcelFileFullName)
        {
            try
            {
                // 先关闭上次打开的文件
                MyMethods.CloseExcelApp(m_appExcel, m_wkbExcelBook, m_wktWorksheet);
                // Cleared so that CurrentSheet does not return a sheet from the closed workbook
                // while the new one loads or if opening fails.
                m_wktWorksheet = null;
                if (!MyMethods.OpenExcelFile(strExcelFileFullName, out m_appExcel, out m_wkbExcelBook))
                {
                    MyMessageBox.ShowError(string.Format("Some errors occurred while reading file {0}.", strExcelFileFullName));
                    return;
                }
                SetSheetNameComboBox();
            }
            catch (Exception err)
            {
                MyMessageBox.ShowError("Update error. Detail: " + err.Message);
            }
        }

        #endregion

        #region 释放资源

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ExcelScaner()
        {
            Dispose(false);
        }

        /// <summary>
        /// Both the Dispose and finalizer paths close the Excel objects; isDisposing is not
        /// consulted.
        /// </summary>
        protected void Dispose(bool isDisposing)
        {
            MyMethods.CloseExcelApp(m_appExcel, m_wkbExcelBook, m_wktWorksheet);
        }

        #endregion

        #region CurrentSheet
        /// <summary>
        /// 返回当前工作表
        /// </summary>
        public Worksheet CurrentSheet
        {
            get
            {
                return m_wktWorksheet;
            }
        }
        #endregion

        #region SetSheetNameComboBox
        /// <summary>
        /// Set SheetName ComboBox have contains all SheetNames in the Excel File
        /// </summary>
        private void SetSheetNameComboBox()
        {
            // Clear leaves no selection, so setting SelectedIndex to 0 below is a real change and
            // raises SelectedIndexChanged. A workbook with no sheets leaves the grid unchanged.
            m_cbxSheetName.Items.Clear(); 
            foreach (Worksheet wrkSheet in  m_wkbExcelBook.Worksheets)
            {
                m_cbxSheetName.Items.Add(wrkSheet.Name);
            }

            if (0 < m_cbxSheetName.Items.Count)
            {
                m_cbxSheetName.SelectedIndex = 0;
            }
        }
        #endregion

        #region ComboBoxSheetName_SelectedIndexChanged
        private void ComboBoxSheetName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!(null == this.m_cbxSheetName.SelectedItem))
            {
                m_wktWorksheet = (Worksheet)this.m_wkbExcelBook.Worksheets[this.m_cbxSheetName.Text];
                this.GridExShowTaskSheet(m_wktWorksheet);
            }
        }
        #endregion

        #region GridExShowTaskSheet
        private void GridExShowTaskSheet(Worksheet wrkCurrentSheet)
        {
            try
            {
                this.m_gridExSheet.ClearItems();

                this.m_gridExSheet.RootTable.Columns.Clear();

                //Get Excel content
                object[,] aryValues = (object[,])(wrkCurrentSheet.UsedRange.get_Value(XlRangeValueDataType.xlRangeValueDefault));

                // Excel returns a 1-based array that starts at the used range's first cell even
                // when that cell is not A1. An empty sheet yields null, which leaves the grid
                // cleared.
                if (null == aryValues)
                {
                    return;
                }

                //Cell Row Upper Bound
                int intRowEndIndex = aryValues.GetUpperBound(0);

                //Cell Column Upper Bound
                int intColumnLength = aryValues.GetUpperBound(1);

                // Row 1 supplies the headers and data starts at row 2. Because the array is
                // 1-based, the upper bounds equal the counts: a used range A1:C5 gives 5 rows and
                // 3 columns.
                int intValidExcelColumnLength = AddGridExColumns(aryValues, 1, intColumnLength);
                int intValidExcelRowLength = AddGridExRows(aryValues, 2, intRowEndIndex, intValidExcelColumnLength);
            }
            catch (Exception err)
            {
                MyMessageBox.ShowError("Update error. Detail: " + err.Message);
            }
        }
        #endregion

        #region AddGridExColumns
        private int AddGridExColumns(object[,] objColumnNames, int intRowIndex, int intColumnLength)
        {
            int intValidExcelColumnLength = 0;
            // Headers are read left to right and stop at the first null or blank cell, so the
            // headers Name, (blank), Age give one column and Age is never shown.
            for (int i = 1; i <= intColumnLength; i++)
            {
                if (IsValidExcelCellValue(objColumnNames[intRowIndex, i]))
                {
                    intValidExcelColumnLength++;
                    m_gridExSheet.RootTable.Columns.Add(objColumnNames[intRowIndex, i].ToString().Trim());
                }
                else
                {
                    break;
                }
            }
            return intValidExcelColumnLength;
        }
        #endregion

        #region AddGridExRows
        private int AddGridExRows(object[,] objRowValues, int intRowStartIndex, int intRowEndIndex, int intColumnLength)
        {
            int intValidExcelRowLength = 0;

            for (int intRowIndex = intRowStartIndex; intRowIndex <= intRowEndIndex; intRowIndex++)
            {
                // Each grid row takes only as many cells as there are header columns, trimmed,
                // with blank cells as empty strings. Every row up to the last used row is added,
                // including rows with no values.
                object[] objRowValue = new object[intColumnLength];

                for (int j = 1; j <= intColumnLength; j++)
                {
                    //Valid Excel Cell value (valid value is not null and not blank)
                    if (IsValidExcelCellValue(objRowValues[intRowIndex, j]))
                    {
                        string strExcelCellValue = objRowValues[intRowIndex, j].ToString().Trim();
                        objRowValue[j - 1] = strExcelCellValue;
                    }
                    else
                    {
                        objRowValue[j - 1] = string.Empty;
                    }
                }
                m_gridExSheet.AddItem(objRowValue);
            }
            return intValidExcelRowLength;
        }
        #endregion

        #region IsValidExcelCellValue
        /// <summary>
        /// Valid Excel Cell value (valid value is not null and not blank)
        /// </summary>
        private bool IsValidExcelCellValue(object objectExcelCellValue)
        {
            // Numbers and other non-string values count as valid through their ToString text; text
            // that is only whitespace does not.
            return (null != objectExcelCellValue && !string.IsNullOrEmpty(objectExcelCellValue.ToString().Trim()));
        }
        #endregion
    }
}
