/*
 * Writes the column headers, number formats and row values of an IExportSource into an Excel
 * workbook through Office interop, either into a new workbook or into a copy of a template file.
 * The synchronous Export overloads choose between the two paths. BeginExport runs the
 * three-argument Export on a worker through a delegate, and EndExport collects its bool. Both
 * paths move m_intProgressCurrent through fixed checkpoints read by Progress and check
 * m_boolIsCanceled between steps, so Cancel takes effect at the next checkpoint with a false
 * result. Any exception inside an export becomes false, and Excel is handed to
 * MyMethods.CloseExcelApp in a finally block.
 */
using System;
using System.Reflection;
using System.IO;
using Microsoft.Office.Interop.Excel;

namespace Dalmelor.Torterio.Framework.Common
{
	/// <summary>
	/// ExportSource method.
	/// </summary>
	public class ExportSourceMethod : IExportSourceMethod
	{
		private int m_intProgressCurrent = 0;
		/// <summary>
		/// Progress divisor; the checkpoint values written by the export methods are already
		/// percentages of this 100.
		/// </summary>
		private int m_intProgressMax = 100;
		private bool m_boolIsCanceled = false;
		private ExportDataHandler m_udtExportDataHandler = null;


		/// <summary>
		/// ExportSource method.
		/// </summary>
		public ExportSourceMethod()
		{
			// BeginInvoke below passes source, template and destination, so the delegate binds to
			// the three-argument Export and every asynchronous export goes through its template
			// check.
			m_udtExportDataHandler = new ExportDataHandler(this.Export);
		}

		public int Progress
		{
			get 
			{
				// Percentage by integer division, capped at 100: current 45 of max 100 gives 45,
				// current 150 gives 100, and a max of zero or below reports 100 without dividing.
				if (0 < m_intProgressMax)
				{
					if (m_intProgressCurrent >= m_intProgressMax)
					{
						return 100;
					}
					else
					{
						return m_intProgressCurrent * 100 / m_intProgressMax;
					}
				}
				else
				{
					return 100;
				}
			}
		}

		public bool TaskCancel
		{
			get { return m_boolIsCanceled; }
			set { m_boolIsCanceled = value; }
		}


		/// <summary>
		/// Export datatable to new file.
		/// </summary>
		/// <param name="udtExportSource"></param>
		/// <param name="strDestFileFullName"></param>
		/// <returns></returns>
		public bool Export(IExportSource udtExportSource, string strDestFileFullName)
		{
			// A null source fails without touching the destination file.
			if (null == udtExportSource)
			{
				return false;
			}

			return ExportDataToNewFile(udtExportSource, strDestFileFullName);
		}

		/// <summary>
		/// Export datatable to template file.
		/// </summary>
		/// <param name="udtExportSource"></param>
		/// <param name="strTemplateFileFullName"></param>
		/// <param name="strDestFileFullName"></param>
		/// <returns></returns>
		public bool Export(IExportSource udtExportSource, string strTemplateFileFullName, string strDestFileFullName)
		{
			if (null == udtExportSource)
			{
				return false;
			}

			// Export to new excel file.
			if (string.IsNullOrEmpty(strTemplateFileFullName) || false == File.Exists(strTemplateFileFullName))
			{
				// A missing or empty template path falls back to a fresh workbook instead of
				// failing; BeginExport(source, dest, ...) takes this route by passing
				// string.Empty.
				return Export(udtExportSource, strDestFileFullName);
			}

			// Export datatable to formatted file.
			return ExportDataToFormatFile(udtExportSource, strTemplateFileFullName, strDestFileFullName);
		}

		/// <summary>
		/// Export datatable to new file.
		/// </summary>
		/// <param name="udtExportSource"></param>
		/// <param name="strDestFileFullName"></param>
		/// <param name="aynCallBack"></param>
		/// <param name="objState"></param>
		/// <returns></returns>
		public IAsyncResult BeginExport(IExportSource udtExportSource, string strDestFileFullName, AsyncCallback aynCallBack, object objState)
		{
			return BeginExport(udtExportSource, string.Empty, strDestFileFullName, aynCallBack, objState);
		}

		/// <summary>
		/// Export datatable to template file asynchronously.
		/// </summary>
		/// <param name="udtExportSource"></param>
		/// <param name="strTemplateFileFullName"></param>
		/// <param name="strDestFileFullName"></param>
		/// <param name="aynCallBack"></param>
		/// <param name="objState"></param>
		/// <returns></returns>
		public IAsyncResult BeginExport(IExportSource udtExportSource, string strTemplateFileFullName, string strDestFileFullName, AsyncCallback aynCallBack, object objState)
		{
			// Cancel leaves the flag set, so without this reset an export started after a
			// cancelled one would stop at its first checkpoint.
			try
			{
				// A new export is not cancelled yet.
				m_boolIsCanceled = false;

				// Create Export task.
				return m_udtExportDataHandler.BeginInvoke(udtExportSource, strTemplateFileFullName, strDestFileFullName, aynCallBack, objState);
			}
			catch
			{
				// A failed BeginInvoke is reported as a null IAsyncResult, which EndExport turns
				// into false.
				return null;
			}
		}


		/// <summary>
		/// Waite for Export task over.
		/// </summary>
		/// <param name="aynResult"></param>
		/// <returns></returns>
		public bool EndExport(IAsyncResult aynResult)
		{
			if (null == aynResult)
			{
				return false;
			}

			try
			{
				// Blocks until the worker finishes and returns Export's bool; an exception
				// rethrown by EndInvoke becomes false.
				return m_udtExportDataHandler.EndInvoke(aynResult);
			}
			catch
			{
				return false;
			}
		}


		public void Cancel()
		{
			// Only raises the flag; the running export sees it at its next checkpoint and returns
			// false.
			m_boolIsCanceled = true;
		}


		protected bool ExportDataToFormatFile(IExportSource udtExportSource, string strTemplateFileFullName, string strDestFileFullName)
		{
			// Stops before starting Excel when MyMethods.VerifyFileNameValidOrExistsAndDelete
			// rejects the destination.
			if (false == MyMethods.VerifyFileNameValidOrExistsAndDelete(strDestFileFullName))
			{
				return false;
			}

			Application application = null;
			Workbook workBook = null;
			try
			{
				// The template is copied over the destination with overwrite allowed, and only the
				// copy is opened and saved, so this method does not modify the template file.
				File.Copy(strTemplateFileFullName, strDestFileFullName, true);

				if (m_boolIsCanceled)
				{
					return false;
				}

				// Turning off DisplayAlerts keeps Excel from raising dialogs that would block a
				// call running without a user.
				application = new ApplicationClass();
				application.DisplayAlerts = false;

				m_intProgressCurrent = 0;

				workBook = application.Workbooks.Open(strDestFileFullName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
				Worksheet worksheet = workBook.Worksheets[1] as Worksheet;
				worksheet.Name = "Export Message";



				m_intProgressCurrent = 30;
				if (m_boolIsCanceled)
				{
					return false;
				}
				// Rows start at row 2, so the template's first row stays as it is; this path
				// writes no column headers or number formats.
				AddExportedRowsToSheet(worksheet, udtExportSource.Rows);


				m_intProgressCurrent = 60;
				if (m_boolIsCanceled)
				{
					return false;
				}
				workBook.Save();

				m_intProgressCurrent = 100;
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				// Runs on success, on the early cancel returns and on exceptions alike, handing
				// both the application and the workbook to MyMethods.CloseExcelApp.
				MyMethods.CloseExcelApp(application, workBook, null);
			}
		}


		protected bool ExportDataToNewFile(IExportSource udtExportSource, string strDestFileFullName)
		{
			if (false == MyMethods.VerifyFileNameValidOrExistsAndDelete(strDestFileFullName))
			{
				return false;
			}

			Application application = null;
			try
			{
				application = new ApplicationClass();
				application.DisplayAlerts = false;

				m_intProgressCurrent = 0;

				// xlWBATWorksheet creates a workbook with a single worksheet, which is renamed and
				// filled below.
				Workbook workBook = application.Workbooks.Add(XlWBATemplate.xlWBATWorksheet);
				
				Worksheet worksheet = workBook.Worksheets[1] as Worksheet;
				worksheet.Name = "Export Message";

				m_intProgressCurrent = 30;

				if (m_boolIsCanceled)
				{
					return false;
				}

				// Headers and number formats go into row 1 before the data, which starts at row 2.
				AddExportedColumnsToSheet(worksheet, udtExportSource.Columns, udtExportSource.Formats);

				m_intProgressCurrent = 40;

				AddExportedRowsToSheet(worksheet, udtExportSource.Rows);

				m_intProgressCurrent = 70;

				if (m_boolIsCanceled)
				{
					return false;
				}
				// SaveAs on the worksheet writes the new workbook to the destination path.
				worksheet.SaveAs(strDestFileFullName);

				m_intProgressCurrent = 100;
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				// Only the application is passed here, since the workbook is a local inside the
				// try block.
				MyMethods.CloseExcelApp(application, null, null);
			}
		}


		protected void AddExportedColumnsToSheet(Worksheet wrksExport, object[] objExportedColumns, object[] objExportedColumnFormats)
		{
			int intColumnIndex = 0;
			int intExcelColumnIndex = 1;

			// Pairs each header with the format at the same index and stops at the shorter array.
			// With 5 headers and 3 formats, columns 1 to 3 get header and format, and the second
			// loop writes headers 4 and 5 without a format.
			for (intColumnIndex = 0; intColumnIndex < objExportedColumns.Length && intColumnIndex < objExportedColumnFormats.Length; intColumnIndex++)
			{
				intExcelColumnIndex = intColumnIndex + 1;
				wrksExport.get_Range(wrksExport.Cells[1, intExcelColumnIndex], wrksExport.Cells[1, intExcelColumnIndex]).Value2 = objExportedColumns[intColumnIndex];
				// The format is set on the whole column, a "{0}:{0}" range built from the name
				// MyMethods.ConvertExcelColumnIndexToStr returns for the 1-based index, so it
				// covers the data rows as well as the header.
				wrksExport.Columns[string.Format("{0}:{0}", MyMethods.ConvertExcelColumnIndexToStr(intExcelColumnIndex)), Type.Missing].NumberFormatLocal = objExportedColumnFormats[intColumnIndex];
			}

			// Continues from where the first loop stopped; formats beyond the header count are
			// never used.
			for (; intColumnIndex < objExportedColumns.Length; intColumnIndex++)
			{
				intExcelColumnIndex = intColumnIndex + 1;
				wrksExport.get_Range(wrksExport.Cells[1, intExcelColumnIndex], wrksExport.Cells[1, intExcelColumnIndex]).Value2 = objExportedColumns[intColumnIndex];
			}
		}

		protected void AddExportedRowsToSheet(Worksheet wrksExport, object[,] objExportedRows)
		{
			// One bulk Value2 assignment of the 2-D array: a 10 by 4 array fills rows 2 to 11 and
			// columns 1 to 4, leaving row 1 for headers.
			wrksExport.get_Range(wrksExport.Cells[2, 1], wrksExport.Cells[1 + objExportedRows.GetLength(0), objExportedRows.GetLength(1)]).Value2 = objExportedRows;
		}
	}
}
