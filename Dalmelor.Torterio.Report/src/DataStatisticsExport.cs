/*
 * Wraps one ExcelData instance so that a single statistics result can be turned into report
 * content and exported. SetData converts a DataStatisticsStruct into three items and adds them to
 * that instance in order: a title header, a four-series chart block and a one-row summary table.
 * The other public methods forward to the matching ExcelData calls, so any call order they need is
 * set by ExcelData. Every method works on the one ExcelData created in the constructor.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    public class DataStatisticsExport
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so each SetData call adds three more
        /// items to the same instance.
        /// </summary>
        private ExcelData m_udtExcelData = null;                                                            //Excel数据读取接口

        /// <summary>
        /// 构造函数，创建ExcelData实例
        /// </summary>
        public DataStatisticsExport()
        {
            m_udtExcelData = new ExcelData();
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="udtDataStatisticsStruct"></param>
        public void SetData(DataStatisticsStruct udtDataStatisticsStruct)
        {
            /**********  添加标题描述  ************/
            XLSMultiSeries xlsMultiSeriesIndex = new XLSMultiSeries();
            XLSTable       xlsTableIndex       = new XLSTable();
            // The header, the chart block and the table all take their name from the title plus "
            // Statistics". For example, a title of "Speed" gives "Speed Statistics".
            XLSHeader      xlsHeaderIndex      = new XLSHeader("Title",udtDataStatisticsStruct.m_strTitle + " Statistics");
            m_udtExcelData.Add(xlsHeaderIndex);
            /***********    统计结果细则    **************/

            xlsMultiSeriesIndex.m_strName     = udtDataStatisticsStruct.m_strTitle + " Statistics";
            xlsMultiSeriesIndex.m_intLength   = udtDataStatisticsStruct.m_Length;
            xlsMultiSeriesIndex.m_strCategoryDescription = "Category";
            xlsMultiSeriesIndex.m_lstCategory            = udtDataStatisticsStruct.m_lstCategory;
            xlsMultiSeriesIndex.m_lstColor               = udtDataStatisticsStruct.m_lstColor;
            // Four series, matching the four description/value pairs added below. Each description
            // is added right before its list, so the two lists stay index-aligned: 0 Percentage, 1
            // Count, 2 Cumulative Percentage, 3 Cumulative Count.
            xlsMultiSeriesIndex.m_intSeriesCount = 4;
            xlsMultiSeriesIndex.m_lstValueDescription.Add("Percentage");
            xlsMultiSeriesIndex.m_lstValue.Add(udtDataStatisticsStruct.m_lstPercent);
            xlsMultiSeriesIndex.m_lstValueDescription.Add("Count");
            xlsMultiSeriesIndex.m_lstValue.Add(udtDataStatisticsStruct.m_lstNum);
            xlsMultiSeriesIndex.m_lstValueDescription.Add("Cumulative Percentage");
            xlsMultiSeriesIndex.m_lstValue.Add(udtDataStatisticsStruct.m_lstCumulativePercent);
            xlsMultiSeriesIndex.m_lstValueDescription.Add("Cumulative Count");
            xlsMultiSeriesIndex.m_lstValue.Add(udtDataStatisticsStruct.m_lstCumulativeNum);
            m_udtExcelData.Add(xlsMultiSeriesIndex);

            /****************     添加统计表格    *******************/
            xlsTableIndex.m_strName = udtDataStatisticsStruct.m_strTitle + " Statistics";
            // One row by three columns. The row header is the bare title, and the single data row
            // holds average, minimum and maximum in the same order as the column headers.
            xlsTableIndex.m_intColNumber = 3;
            xlsTableIndex.m_intRowNumber = 1;
            xlsTableIndex.m_strRowDescription = "";
            xlsTableIndex.m_strColDescription = "";
            xlsTableIndex.m_lstColHeader.Add("Ave Value");
            xlsTableIndex.m_lstColHeader.Add("Min Value");
            xlsTableIndex.m_lstColHeader.Add("Max Value");
            xlsTableIndex.m_lstRowHeader.Add(udtDataStatisticsStruct.m_strTitle);
            List<string> lstTemp = new List<string>();
            lstTemp.Add(udtDataStatisticsStruct.m_strAveValue);
            lstTemp.Add(udtDataStatisticsStruct.m_strMinValue);
            lstTemp.Add(udtDataStatisticsStruct.m_strMaxValue);
            xlsTableIndex.m_lstTableData.Add(lstTemp);
            m_udtExcelData.Add(xlsTableIndex);
        }

        /// <summary>
        /// 初始化Excel接口
        /// </summary>
        /// <param name="strTemplateFileName"></param>
        /// <param name="strReportFileName"></param>
        /// <param name="isExcelVisible"></param>
        public void InitializeExceInterface(string strTemplateFileName, string strReportFileName, bool isExcelVisible)
        {
            m_udtExcelData.InitializeExceInterface(strTemplateFileName, strReportFileName, isExcelVisible); 
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        public void Export()
        {
            // Exports with the fixed argument "Refresh"; what that argument selects is decided
            // inside ExcelData.
            m_udtExcelData.ExportReport("Refresh");
        }

        /// <summary>
        /// 链接多KPI数据
        /// </summary>
        public void FillKPIData()
        {
            m_udtExcelData.FillMultiKPIData();
        }

        /// <summary>
        /// 释放Excel接口
        /// </summary>
        public void Clear()
        {
            m_udtExcelData.ReleaseObject();
        }
            
    }
}
