/*
 * Collects error messages per spreadsheet row and turns them into a two-column DataTable for
 * display. RecordErrorMessage shifts the caller's index by one and appends text to one
 * ErrorMessage kept per shifted row. ErrorData builds a new table on every read by splitting each
 * row's text on newline, which gives one table row per message. Clear drops everything recorded.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Dalmelor.Torterio.Framework.Common.ExcelScan
{
    public class ExcelErrorMessages
    {
        public Dictionary<int, ErrorMessage> DicRowIndexToErrorMessages
        {
            get { return m_dicRowIndexToErrorMessage; }
        }

        public DataTable ErrorData
        {
            // A fresh table is built on every get, so editing the returned table does not change
            // the recorded messages.
            get { return ConvertToDataTable(m_dicRowIndexToErrorMessage); }
        }

        public void RecordErrorMessage(int intRowIndex, string strMessage)
        {
            // Keys are the caller's index plus one, so index 0 is stored and reported as row 1.
            int intActualRowIndex = intRowIndex + 1;

            if (!m_dicRowIndexToErrorMessage.ContainsKey(intActualRowIndex))
            {
                m_dicRowIndexToErrorMessage[intActualRowIndex] = new ErrorMessage(intActualRowIndex);
            }

            m_dicRowIndexToErrorMessage[intActualRowIndex].Append(strMessage);
        }

        public void Clear()
        {
            m_dicRowIndexToErrorMessage.Clear();
        }

        private DataTable ConvertToDataTable(Dictionary<int, ErrorMessage> dicRowIndexToErrorMessages)
        {
            DataTable dtbErrors = CreateDataTable();

            foreach (int intRowIndex in dicRowIndexToErrorMessages.Keys)
            {
                // RemoveEmptyEntries drops blank pieces, so the text "a", newline, "b", newline
                // yields exactly two rows, a and b. Table rows follow the dictionary's enumeration
                // order.
                string[] strMessages = dicRowIndexToErrorMessages[intRowIndex].Message.Split(new string[1] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strMessage in strMessages)
                {
                    DataRow dtrError = dtbErrors.NewRow();
                    dtrError[0] = intRowIndex;
                    dtrError[1] = strMessage;
                    dtbErrors.Rows.Add(dtrError);
                }
            }

            return dtbErrors;
        }

        private DataTable CreateDataTable()
        {
            DataTable dtbErrors = new DataTable();
            dtbErrors.Columns.Add("Row");
            dtbErrors.Columns.Add("ErrorMessage");

            return dtbErrors;
        }

        private Dictionary<int, ErrorMessage> m_dicRowIndexToErrorMessage = new Dictionary<int, ErrorMessage>();
    }
}
