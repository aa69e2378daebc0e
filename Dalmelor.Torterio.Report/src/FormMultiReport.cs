/*
 * Small modal progress dialog that builds a multi-file survey report in Excel on a background
 * worker. A caller calls one of the Initialize overloads, which stores either CSV file lists or
 * prepared DataTables, starts the worker and blocks in ShowDialog. The worker runs Export, which
 * produces the report data and creates the workbook in the temp folder. Export then lets
 * subscribers of the two events fill their worksheets, writes the summary and saves. When the
 * worker finishes, the completed handler shows any error and closes the dialog, which returns
 * control to the caller.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    public partial class FormMultiReport : Form
    {
        private List<string> m_lstDTCSVFileName = new List<string>();//need to get all relative dt csv file
        private List<string> m_lstRelativePath = new List<string>();//need to get all relative dt csv file relative path
        private List<string> m_lstEventFileName = new List<string>();//need to get all relative event csv filePath
        /// <summary>
        /// The statistics table passed to handlers stays null unless the DataTable overload of
        /// Initialize set it.
        /// </summary>
        public delegate void FillMultiKPIDataHandler(List<string> lstDtCSVFileName, object objMultiKPIWorksheet, int intTechnologyID, DataTable tmpData);
        public event FillMultiKPIDataHandler FillMultiKPIDataEvent;
        /// <summary>
        /// Only the file-list overload of Initialize sets the event file list, and only the
        /// DataTable overload sets the event table.
        /// </summary>
        public delegate void FillCallEventDataHandler(List<string> lstEventFileName, DataTable dtblEventData, object objCallEventWorksheet);
        public event FillCallEventDataHandler FillCallEventDataEvent;
        private BackgroundWorker m_bgwExport = new BackgroundWorker();
        private DataTable m_dtbStatisticsData = null;
        private DataTable m_dtbEventData = null;
        private int m_intTechnologyID = -1;

        public FormMultiReport()
        {
            InitializeComponent();
            // Export runs on the worker thread and sets the progress bar and label directly. This
            // static setting turns off the cross-thread check for all controls in the process.
            Control.CheckForIllegalCrossThreadCalls = false;
            m_bgwExport.WorkerSupportsCancellation = true;
            m_bgwExport.DoWork += new DoWorkEventHandler(BgwExport_DoWork);
            m_bgwExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwExport_RunWorkerCompleted);
        }

        public void BgwExport_DoWork(Object sender, DoWorkEventArgs e)
        {
            Export();
        }

        /// <summary>
        /// Closes the dialog whatever the outcome, including when Export returned early after an
        /// error message; an error thrown by Export is shown first.
        /// </summary>
        public void BgwExport_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (null != e.Error)
            {
                MyMessageBox.ShowError("Export report error. " + e.Error.Message);
            }
            this.Close();
        }

        /// <summary>
        /// initial global variable
        /// </summary>
        /// <param name="lstDTCSVFile"></param>
        /// <param name="lstRelativePath"></param>
        /// <param name="lstEventFileName"></param>
        /// <param name="intTechnologyID"></param>
        public void Initialize(List<string> lstDTCSVFile, List<string> lstRelativePath, List<string> lstEventFileName, int intTechnologyID)
        {
            m_lstDTCSVFileName = lstDTCSVFile;
            m_lstRelativePath = lstRelativePath;
            m_lstEventFileName = lstEventFileName;
            m_intTechnologyID = intTechnologyID;
            // If the worker is still running, the worker is not restarted, but the dialog is still
            // shown.
            if (!m_bgwExport.IsBusy)
            {
                m_bgwExport.RunWorkerAsync();
            }
            // Blocks until BgwExport_RunWorkerCompleted closes the form.
            this.ShowDialog();
        }

        /// <summary>
        /// With a non-null dtbTable, Export takes the DataTable path. This overload leaves the
        /// event file list as it was.
        /// </summary>
        public void Initialize(DataTable dtbTable, List<string> lstDTCSVFile, List<string> lstRelativePath, DataTable dtblEvent, int intTechnologyID)
        {
            m_lstDTCSVFileName = lstDTCSVFile;
            m_lstRelativePath = lstRelativePath;
            m_dtbStatisticsData = dtbTable;
            m_dtbEventData = dtblEvent;
            m_intTechnologyID = intTechnologyID;
            if (!m_bgwExport.IsBusy)
            {
                m_bgwExport.RunWorkerAsync();
            }
            this.ShowDialog();
        }

        /// <summary>
        /// export excel
        /// </summary>
        private void Export()
        {
            //client interface function begin
            //produce DT MS and Event data
            Cursor.Current = Cursors.WaitCursor;
            prbReport.Maximum = 100;
            prbReport.Value = 10;
            lblExportStatus.Visible = true;

            MultiReportDataProducer tempMultiReportDataProducer = new MultiReportDataProducer();
            DateTime dtStart = DateTime.Now;
            // The choice of ProduceReportData overload rests only on whether a statistics table
            // was supplied.
            if (null != m_dtbStatisticsData)
            {
                if (!tempMultiReportDataProducer.ProduceReportData(m_dtbStatisticsData, m_dtbEventData, m_lstRelativePath, m_intTechnologyID))
                {
                    MyMessageBox.ShowError("Sorry, produce report data error.");
                    // Returning here still ends the worker normally, so the completed handler
                    // closes the dialog without a second message.
                    return;
                }
            }
            else
            {
                if (!tempMultiReportDataProducer.ProduceReportData(m_lstDTCSVFileName, m_lstRelativePath, m_lstEventFileName, m_intTechnologyID))
                {
                    MyMessageBox.ShowError("Sorry, produce report data error.");
                    return;
                }
            }
            MultiReportDataExport tempMultiReportDataExport = new MultiReportDataExport();
            try
            {
                prbReport.Value = 20;
                //初始化XLS的路径
                string strSaveFileName = System.IO.Path.GetTempPath() + GetReportFileName(tempMultiReportDataProducer);
                //初始化文件XLS，写KPIs数据（report）
                tempMultiReportDataExport.InitializeExceInterface(strSaveFileName, true, m_intTechnologyID);
                prbReport.Value = 40;
                // KpiReportToExcel: input:lstKpisWorkBook; 向KpiReportToExcel填充数据（NewSheet）
                FillMultiKPIData(tempMultiReportDataExport.GetMultiKPIWorksheet());
                prbReport.Value = 60;
                //name sheet as Call Event(虽然这个不是call event, but is call statistics)
                FillCallEventData(tempMultiReportDataExport.GetCallEventWorksheet());
                prbReport.Value = 80;


                // produce report data:转换数据格式, input:GetMultiReportDataStruct.multitableData
                tempMultiReportDataExport.SetData(tempMultiReportDataProducer.GetMultiReportDataStruct(), dtStart, m_intTechnologyID);
                // FillSummaryReportData填充reportData（Summary）
                tempMultiReportDataExport.FillSummaryReportData();
                prbReport.Value = 90;
                tempMultiReportDataExport.ExportSurveyReport();//save SaveAs() and Close()
                prbReport.Value = 100;
            }
            finally
            {
                // Runs even when a step above throws. The exception then reaches the completed
                // handler through e.Error.
                tempMultiReportDataExport.Clear();
            }
            //client interface function end
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The name is the first table row's second entry without its extension. It gets
        /// "_Other{n}Files" when n further rows exist, then a 14-digit local timestamp and ".xls".
        /// Example: Road1.csv plus two more rows gives "Road1_Other2Files_&lt;timestamp&gt;.xls".
        /// Any exception, such as an empty table list, falls back to a name based on a new temp
        /// file.
        /// </summary>
        private string GetReportFileName(MultiReportDataProducer tempMultiReportDataProducer)
        {
            try
            {
                string strTmp = "";
                //取第一个CSV（Road）的名字
                List<List<string>> lstTableData = tempMultiReportDataProducer.GetMultiReportDataStruct().m_udtMultiReportBasicInfo.m_lstTableData;
                strTmp = System.IO.Path.GetFileNameWithoutExtension(lstTableData[0][1]);
                if (lstTableData.Count > 1)
                {
                    strTmp = strTmp + string.Format("_Other{0}Files", lstTableData.Count - 1);
                }
                //加上时间
                return strTmp + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            }
            catch
            {
                return System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetTempFileName()) + ".xls";
            }
        }

        private void FillMultiKPIData(object objMultiKPIWorksheet)
        {
            // With no subscriber, the worksheet is left as the export interface created it.
            if (FillMultiKPIDataEvent != null)
            {
                FillMultiKPIDataEvent(m_lstDTCSVFileName, objMultiKPIWorksheet, m_intTechnologyID, m_dtbStatisticsData);
            }
        }

        private void FillCallEventData(object objCallEventWorksheet)
        {
            if (FillCallEventDataEvent != null)
            {
                FillCallEventDataEvent(m_lstEventFileName, m_dtbEventData, objCallEventWorksheet);
            }
        }
    }
}
