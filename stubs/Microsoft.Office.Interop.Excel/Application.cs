// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): the Excel application.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The application interface the callers cast to for Quit.
    /// </summary>
    public interface _Application
    {
        void Quit();
    }

    /// <summary>
    /// An Excel instance without a window: it holds the open workbooks in memory.
    /// </summary>
    public class Application : _Application
    {
        #region Fields

        private Workbooks m_udtWorkbooks = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Starts an instance with no workbook open.
        /// </summary>
        public Application()
        {
            m_udtWorkbooks = new Workbooks();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The open workbooks.
        /// </summary>
        public Workbooks Workbooks
        {
            get { return m_udtWorkbooks; }
        }

        /// <summary>
        /// Showing the instance writes every open workbook that has a file to that file, which is
        /// how the user gets to see it.
        /// </summary>
        public bool Visible
        {
            set
            {
                if (value)
                {
                    foreach (Workbook udtWorkbook in new List<Workbook>(m_udtWorkbooks.m_lstWorkbook))
                    {
                        udtWorkbook.WriteToFile();
                    }
                }
            }
        }

        /// <summary>
        /// Whether Excel would ask the user; nothing asks here.
        /// </summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// Whether Excel would ask before overwriting cells; nothing asks here.
        /// </summary>
        public bool AlertBeforeOverwriting { get; set; }

        /// <summary>
        /// The window handle: the instance has no window.
        /// </summary>
        public int Hwnd
        {
            get { return 0; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Runs a workbook macro: macros run only inside Excel, so the call is accepted and does nothing.
        /// </summary>
        public object Run(object Macro, params object[] Args)
        {
            return null;
        }

        /// <summary>
        /// Closes every workbook without saving.
        /// </summary>
        public void Quit()
        {
            m_udtWorkbooks.m_lstWorkbook.Clear();
        }
        #endregion
    }

    /// <summary>
    /// The creatable class of the application.
    /// </summary>
    public class ApplicationClass : Application
    {
    }
}
