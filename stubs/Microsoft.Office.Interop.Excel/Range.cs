// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): a block of cells of a worksheet.
using System;
using System.Globalization;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A block of cells, rows and columns 1-based and inclusive. Numbers are kept as numbers
    /// (double), text as text.
    /// </summary>
    public class Range
    {
        #region Fields

        internal const int Max_Row_Count = 65536;
        internal const int Max_Column_Count = 256;
        internal Worksheet m_udtWorksheet = null;
        internal int m_intFirstRow = 1;
        internal int m_intFirstColumn = 1;
        internal int m_intLastRow = 1;
        internal int m_intLastColumn = 1;
        #endregion

        #region Constructors

        internal Range(Worksheet udtWorksheet, int intFirstRow, int intFirstColumn, int intLastRow, int intLastColumn)
        {
            m_udtWorksheet = udtWorksheet;
            m_intFirstRow = intFirstRow;
            m_intFirstColumn = intFirstColumn;
            m_intLastRow = intLastRow;
            m_intLastColumn = intLastColumn;
        }
        #endregion

        #region Properties

        /// <summary>
        /// [row, column] (1-based, from the block's first cell) is that cell as a Range; ["A:C"] is the
        /// block at that address. Setting it sets the cell's value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return GetItem(RowIndex, ColumnIndex); }
            set { GetItem(RowIndex, ColumnIndex).Value2 = (object)value; }
        }

        /// <summary>
        /// The value of a single cell, or a 1-based object[,] for a block; setting a 2-D array
        /// fills the block from its first cell, any other value goes into every cell.
        /// </summary>
        public object Value2
        {
            get { return GetValue(false); }
            set
            {
                Array aryValue = value as Array;
                if (null != aryValue && 2 == aryValue.Rank)
                {
                    // An array smaller than the block leaves the remaining cells as they were in
                    // this stub, unlike Excel, which fills them with #N/A; an array larger than
                    // the block is cut to it in both.
                    int intRowCount = Math.Min(aryValue.GetLength(0), m_intLastRow - m_intFirstRow + 1);
                    int intColumnCount = Math.Min(aryValue.GetLength(1), m_intLastColumn - m_intFirstColumn + 1);
                    for (int intRow = 0; intRow < intRowCount; intRow++)
                    {
                        for (int intColumn = 0; intColumn < intColumnCount; intColumn++)
                        {
                            SetCellValue(GetCell(m_intFirstRow + intRow, m_intFirstColumn + intColumn, true),
                                aryValue.GetValue(aryValue.GetLowerBound(0) + intRow, aryValue.GetLowerBound(1) + intColumn));
                        }
                    }
                    return;
                }
                // A one-dimensional array is not spread here: every cell gets its type name as
                // text, unlike Excel, which lays the array along the row.
                for (int intRow = m_intFirstRow; intRow <= m_intLastRow; intRow++)
                {
                    for (int intColumn = m_intFirstColumn; intColumn <= m_intLastColumn; intColumn++)
                    {
                        SetCellValue(GetCell(intRow, intColumn, true), value);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the number format (e.g. "0.00", "@") of the cells; on whole columns it also becomes
        /// the format of cells written later in them.
        /// </summary>
        public object NumberFormatLocal
        {
            set
            {
                string strFormat = string.IsNullOrEmpty(Convert.ToString(value)) ? "General" : Convert.ToString(value);
                ISheet udtSheet = m_udtWorksheet.m_udtSheet;
                bool blnWholeColumns = (1 == m_intFirstRow && Max_Row_Count == m_intLastRow);
                if (blnWholeColumns)
                {
                    for (int intColumn = m_intFirstColumn; intColumn <= m_intLastColumn; intColumn++)
                    {
                        ICellStyle udtBase = udtSheet.GetColumnStyle(intColumn - 1) ?? m_udtWorksheet.m_udtWorkbook.m_udtHssf.GetCellStyleAt(0x0F);
                        udtSheet.SetDefaultColumnStyle(intColumn - 1, m_udtWorksheet.m_udtWorkbook.GetStyle(udtBase, "format", strFormat));
                    }
                }
                int intLastRow = blnWholeColumns ? udtSheet.LastRowNum + 1 : m_intLastRow;
                for (int intRow = m_intFirstRow; intRow <= intLastRow; intRow++)
                {
                    for (int intColumn = m_intFirstColumn; intColumn <= m_intLastColumn; intColumn++)
                    {
                        ICell udtCell = GetCell(intRow, intColumn, !blnWholeColumns);
                        if (null != udtCell)
                        {
                            udtCell.CellStyle = m_udtWorksheet.m_udtWorkbook.GetStyle(udtCell.CellStyle, "format", strFormat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The font of the cells.
        /// </summary>
        public Font Font
        {
            get { return new Font(this); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Like Value2, but cells formatted as dates give DateTime.
        /// </summary>
        public object get_Value(object RangeValueDataType = null)
        {
            // The argument is ignored in this stub, unlike Excel, which uses it to choose the kind
            // of value returned.
            return GetValue(true);
        }

        private Range GetItem(object RowIndex, object ColumnIndex)
        {
            if (RowIndex is string)
            {
                return Parse(m_udtWorksheet, (string)RowIndex);
            }
            int intRow = m_intFirstRow + Convert.ToInt32(RowIndex) - 1;
            int intColumn = m_intFirstColumn + Convert.ToInt32(ColumnIndex) - 1;
            return new Range(m_udtWorksheet, intRow, intColumn, intRow, intColumn);
        }

        /// <summary>
        /// The block at an address such as "B2", "A1:C3", "A:C" or "$A$1".
        /// </summary>
        internal static Range Parse(Worksheet udtWorksheet, string strAddress)
        {
            string[] aryPart = strAddress.Replace("$", "").ToUpperInvariant().Split(':');
            int[] aryRow = new int[2];
            int[] aryColumn = new int[2];
            for (int intPart = 0; intPart < 2; intPart++)
            {
                string strPart = aryPart[Math.Min(intPart, aryPart.Length - 1)];
                int intIndex = 0;
                for (; intIndex < strPart.Length && char.IsLetter(strPart[intIndex]); intIndex++)
                {
                    aryColumn[intPart] = aryColumn[intPart] * 26 + (strPart[intIndex] - 'A' + 1);
                }
                aryRow[intPart] = intIndex < strPart.Length ? int.Parse(strPart.Substring(intIndex), CultureInfo.InvariantCulture) : 0;
            }
            return new Range(udtWorksheet, 0 == aryRow[0] ? 1 : aryRow[0], 0 == aryColumn[0] ? 1 : aryColumn[0],
                0 == aryRow[1] ? Max_Row_Count : aryRow[1], 0 == aryColumn[1] ? Max_Column_Count : aryColumn[1]);
        }

        /// <summary>
        /// The NPOI cell at a 1-based row and column; created when asked, taking its column's format.
        /// </summary>
        internal ICell GetCell(int intRow, int intColumn, bool blnCreate)
        {
            ISheet udtSheet = m_udtWorksheet.m_udtSheet;
            IRow udtRow = udtSheet.GetRow(intRow - 1);
            if (null == udtRow)
            {
                if (!blnCreate)
                {
                    return null;
                }
                udtRow = udtSheet.CreateRow(intRow - 1);
            }
            ICell udtCell = udtRow.GetCell(intColumn - 1);
            if (null == udtCell && blnCreate)
            {
                udtCell = udtRow.CreateCell(intColumn - 1);
                ICellStyle udtColumnStyle = udtSheet.GetColumnStyle(intColumn - 1);
                if (null != udtColumnStyle)
                {
                    udtCell.CellStyle = udtColumnStyle;
                }
            }
            return udtCell;
        }

        private object GetValue(bool blnDates)
        {
            if (m_intFirstRow == m_intLastRow && m_intFirstColumn == m_intLastColumn)
            {
                return GetCellValue(GetCell(m_intFirstRow, m_intFirstColumn, false), blnDates);
            }
            Array aryValue = Array.CreateInstance(typeof(object), new int[] { m_intLastRow - m_intFirstRow + 1, m_intLastColumn - m_intFirstColumn + 1 }, new int[] { 1, 1 });
            for (int intRow = m_intFirstRow; intRow <= m_intLastRow; intRow++)
            {
                for (int intColumn = m_intFirstColumn; intColumn <= m_intLastColumn; intColumn++)
                {
                    aryValue.SetValue(GetCellValue(GetCell(intRow, intColumn, false), blnDates), intRow - m_intFirstRow + 1, intColumn - m_intFirstColumn + 1);
                }
            }
            return aryValue;
        }

        private static object GetCellValue(ICell udtCell, bool blnDates)
        {
            if (null == udtCell)
            {
                return null;
            }
            CellType udtType = CellType.Formula == udtCell.CellType ? udtCell.CachedFormulaResultType : udtCell.CellType;
            switch (udtType)
            {
                case CellType.Numeric:
                    return blnDates && DateUtil.IsCellDateFormatted(udtCell) ? (object)udtCell.DateCellValue : udtCell.NumericCellValue;
                case CellType.String:
                    return udtCell.StringCellValue;
                case CellType.Boolean:
                    return udtCell.BooleanCellValue;
                // Error cells give null in this stub, unlike Excel, which gives an Int32 error
                // code.
                default:
                    return null;
            }
        }

        private void SetCellValue(ICell udtCell, object objValue)
        {
            TypeCode udtTypeCode = Convert.GetTypeCode(objValue);
            if (null == objValue || objValue is System.Reflection.Missing || TypeCode.DBNull == udtTypeCode || "".Equals(objValue))
            {
                udtCell.SetCellType(CellType.Blank);
            }
            else if (TypeCode.Boolean == udtTypeCode)
            {
                udtCell.SetCellValue((bool)objValue);
            }
            else if (TypeCode.SByte <= udtTypeCode && udtTypeCode <= TypeCode.Decimal)
            {
                udtCell.SetCellValue(Convert.ToDouble(objValue, CultureInfo.InvariantCulture));
            }
            else if (TypeCode.DateTime == udtTypeCode)
            {
                udtCell.SetCellValue((DateTime)objValue);
                if (!DateUtil.IsCellDateFormatted(udtCell))
                {
                    udtCell.CellStyle = m_udtWorksheet.m_udtWorkbook.GetStyle(udtCell.CellStyle, "format", "m/d/yy h:mm");
                }
            }
            else
            {
                // A string is kept as text in this stub, unlike Excel, which turns "12" into a
                // number and "=A1" into a formula unless the cell is formatted as text.
                udtCell.SetCellValue(Convert.ToString(objValue, CultureInfo.InvariantCulture));
            }
        }
        #endregion
    }
}
