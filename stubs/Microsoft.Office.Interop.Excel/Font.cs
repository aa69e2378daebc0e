// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): the font of a block of cells.
using System;
using System.Globalization;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The font of a block of cells.
    /// </summary>
    public class Font
    {
        #region Fields

        private Range m_udtRange = null;
        #endregion

        #region Constructors

        internal Font(Range udtRange)
        {
            m_udtRange = udtRange;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sets the font colour, given as Excel takes it, red + green * 256 + blue * 65536; an .xls
        /// file keeps the nearest colour of its palette.
        /// </summary>
        public object Color
        {
            set
            {
                Workbook udtWorkbook = m_udtRange.m_udtWorksheet.m_udtWorkbook;
                int intColor = Convert.ToInt32(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                HSSFColor udtColor = udtWorkbook.m_udtHssf.GetCustomPalette().FindSimilarColor(
                    (byte)(intColor & 0xFF), (byte)((intColor >> 8) & 0xFF), (byte)((intColor >> 16) & 0xFF));
                for (int intRow = m_udtRange.m_intFirstRow; intRow <= m_udtRange.m_intLastRow; intRow++)
                {
                    for (int intColumn = m_udtRange.m_intFirstColumn; intColumn <= m_udtRange.m_intLastColumn; intColumn++)
                    {
                        ICell udtCell = m_udtRange.GetCell(intRow, intColumn, true);
                        udtCell.CellStyle = udtWorkbook.GetStyle(udtCell.CellStyle, "color", udtColor.Indexed.ToString(CultureInfo.InvariantCulture));
                    }
                }
            }
        }
        #endregion
    }
}
