/*
 * Gathers the error text found for one row, whose index is fixed at construction.
 */
using System;
using System.Text;

namespace Dalmelor.Torterio.Framework.Common.ExcelScan
{
    public class ErrorMessage
    {
        private int m_intRowIndex = 0;
        private StringBuilder m_stbMessage = new StringBuilder();



        public ErrorMessage(int intRowIndex)
        {
            m_intRowIndex = intRowIndex;
        }

        public int RowIndex
        {
            get { return m_intRowIndex; }

        }

        public string Message
        {
            get { return m_stbMessage.ToString(); }
        }

        /// <summary>
        /// Each call adds the text plus Environment.NewLine, so Append("a") then Append("b") makes
        /// Message "a", newline, "b", newline, always ending in a line break.
        /// </summary>
        public void Append(string strMessage)
        {
            m_stbMessage.Append(strMessage).Append(Environment.NewLine);
        }
    }
}
