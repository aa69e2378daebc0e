/*
 * Collects per-theme distribution statistics from drive test data for a business-test report.
 * LoadDriveTestData takes rows from a given DataTable or, when that table is empty, merges four
 * fixed columns from CSV files, then sorts each column's values into theme categories. Category
 * names, colors and counts come from a theme definition loaded from
 * PathReadonly.m_strDriveTestThemeFile, and each percentage is a category's count over the number
 * of non-null values in the column. m_lstData is shared scratch state: each GetCategoryStructInfo
 * call refills it and the calling ProcessTheme reads its Count as the denominator, so the two must
 * run in that order for the same column. Technology ID 1 fills the fixed voice lists and
 * TitleToDataDistributedInformationDic; ID 2 fills only the dictionary.
 */
#region
using System;
using System.Collections.Generic;

using System.Data;
using System.IO;

using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Utility.Theme;
using Dalmelor.Torterio.Framework.Common;

#endregion
namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 为业务测试出报表时，报表所需要的数据集合
    /// 
    /// 需封装那些属性：
    /// 1、语音的RxPower，TxPower，应该每一个扇区的数据
    /// </summary>
    public class MultiReportDataInfo
    {
        #region 语音数据
        //用来保存某一次获取的语音数据 ----RxPower
        public List<String> m_lstVoiceRxPowerCategory = null;       // RxPower的主题值
        /// <summary>
        /// The color, percent and count lists run parallel to their category list: index i in each
        /// of them refers to the same category, in the order the theme definition returns them.
        /// </summary>
        public List<String> m_lstVoiceRxPowerColor = null;          // RxPower的主题值对应颜色
        public List<String> m_lstVoiceRxPowerNowPercent = null;     // RxPower的主题值占本次总count的百分比
        public List<String> m_lstVoiceRxPowerLastPercent = null;    // RxPower的主题值占上次总count的百分比
        //用来保存每一次数据的count
        public List<String> RxPowerNowCountList = new List<string>();//RxPower当次各区间count
        /// <summary>
        /// Count lists are created here by their initializers rather than in the constructor, and
        /// hold counts as strings.
        /// </summary>
        public List<String> RxPowerLastCountList = new List<string>(); // RxPower上次各区间count

        //用来保存某一次获取的语音数据――TxPower
        public List<String> m_lstVoiceTxPowerCategory = null;       // TxPower的分级项
        public List<String> m_lstVoiceTxPowerColor = null;          //	TxPower的分级项对应颜色
        public List<String> m_lstVoiceTxPowerNowPercent = null;     // TxPower的分级项占本次总的百分比
        public List<String> m_lstVoiceTxPowerLastPercent = null;    // TxPower的分级项占上次总的百分比
        //用来保存每一次数据的count
        public List<String> TxPowerNowCountList = new List<string>();//TxPower当次各区间count
        public List<String> TxPowerLastCountList = new List<string>(); // TxPower上次各区间count

        //用来保存某一次获取的语音数据――EcIo
        public List<String> m_lstVoiceStrongestEcIoCategory = null;     // Strongest Ec/Io的分级项
        public List<String> m_lstVoiceStrongestEcIoColor = null;        //	Strongest Ec/Io的分级项对应颜色
        public List<String> m_lstVoiceStrongestEcIoNowPercent = null;   // Strongest Ec/Io的分级项占本次总的百分比
        public List<String> m_lstVoiceStrongestEcIoLastPercent = null;  // Strongest Ec/Io的分级项占上次总的百分比
        //用来保存每一次数据的count
        public List<String> EcIoNowCountList = new List<string>();//EcIo当次各区间count
        public List<String> EcIoLastCountList = new List<string>();//EcIo上次各区间count

        //用来保存某一次获取的语音数据――F-FCH FER
        public List<String> m_lstVoiceFEERCategory = null;      // F-FCH FER的分级项
        public List<String> m_lstVoiceFEERColor = null;         //	F-FCH FER的分级项对应颜色
        public List<String> m_lstVoiceFEERNowPercent = null;    // F-FCH FER的分级项占本次总的百分比
        public List<String> m_lstVoiceFEERLastPercent = null;   // F-FCH FER的分级项占上次总的百分比
        //用来保存每一次数据的count
        public List<String> FEERNowCountList = new List<string>();//F-FCH FER当次各区间count
        public List<String> FEERLastCountList = new List<string>();//F-FCH FER上次各区间count
        #endregion


        #region 数据数据
        //用来保存某一次获取的数据数据 ----RxPower
        public List<String> m_lstDataRxPowerCategory = null;		// RxPower的分级项
        /// <summary>
        /// These lists are created empty by the constructor; LoadDriveTestData does not write to
        /// them.
        /// </summary>
        public List<String> m_lstDataRxPowerColor = null;			// RxPower的分级项对应颜色
        public List<String> m_lstDataRxPowerNowPercent = null;		// RxPower的分级项占本次总数的百分比
        public List<String> m_lstDataRxPowerLastPercent = null;		// RxPower的分级项占上次总数的百分比


        //用来保存某一次获取的数据数据----TxPower
        public List<String> m_lstDataTxPowerCategory = null;		// TxPower的分级项
        public List<String> m_lstDataTxPowerColor = null;			// TxPower的分级项对应颜色
        public List<String> m_lstDataTxPowerNowPercent = null;		// TxPower的分级项占本次总数的百分比
        public List<String> m_lstDataTxPowerLastPercent = null;		// TxPower的分级项占上次总数的百分比


        //用来保存得某一次获取的数据数据----EcIo
        public List<String> m_lstDataStrongestEcIoCategory = null;	// Strongest Ec/Io的分级项
        public List<String> m_lstDataStrongestEcIoColor = null;		// Strongest Ec/Io的分级项对应颜色
        public List<String> m_lstDataStrongestEcIoNowPercent = null;// Strongest Ec/Io的分级项占本次总数的百分比
        public List<String> m_lstDataStrongestEcIoLastPercent = null;// Strongest Ec/Io的分级项占上次总数的百分比


        //用来保存某一次获取的数据数据----FER
        public List<String> m_lstDataFEERCategory = null;			// Statistics_DataFEER的分级项
        public List<String> m_lstDataFEERColor = null;				// Statistics_DataFEER的分级项对应颜色
        public List<String> m_lstDataFEERNowPercent = null;		    // Statistics_DataFEER的分级项占本次总数的百分比
        public List<String> m_lstDataFEERLastPercent = null;		// Statistics_DataFEER的分级项占上次总数的百分比

        //数据业务吞吐量                                            
        public List<String> m_lstDataFwdRLPCategory = null;			// Statistics_Fwd RLP Through的分级项
        public List<String> m_lstDataFwdRLPColor = null;			// Statistics_Fwd RLP Through的分级项对应颜色
        public List<String> m_lstDataFwdRLPNowPercent = null;		// Statistics_Fwd RLP Through的分级项占本次总数的百分比
        public List<String> m_lstDataFwdRLPLastPercent = null;		// Statistics_Fwd RLP Through的分级项占上次总数的百分比
        //用来保存每一次数据的count
        public List<String> FwdRLPNowCountList = new List<string>();//Fwd RLP Through当次各区间count
        public List<String> FwdRLPLastCountList = new List<string>();//Fwd RLP Through上次各区间count

        public List<String> m_lstDataRevRLPCategory = null;			// Statistics_Rev RLP Through的分级项
        public List<String> m_lstDataRevRLPColor = null;			// Statistics_Rev RLP Through的分级项对应颜色
        public List<String> m_lstDataRevRLPNowPercent = null;		// Statistics_Rev RLP Through的分级项占本次总数的百分比
        public List<String> m_lstDataRevRLPLastPercent = null;		// Statistics_Rev RLP Through的分级项占上次总数的百分比
        //用来保存每一次数据的count
        public List<String> RevRLPNowCountList = new List<string>();//Rev RLP Through当次各区间count
        public List<String> RevRLPLastCountList = new List<string>();//Rev RLP Through上次各区间count

        #endregion

        /// <summary>
        /// Created anew on every LoadDriveTestData call; both GetCategoryStructInfo overloads read
        /// it without a null check, so the ProcessTheme methods can only run after it has been set.
        /// </summary>
        private IThemeDataLoader m_udtIThemeDataLoader = null;

        /// <summary>
        /// Column title to its distribution; filled with Dictionary.Add, so a title that is already
        /// present throws ArgumentException.
        /// </summary>
        public Dictionary<String, DataDistributedInformation> TitleToDataDistributedInformationDic = new Dictionary<String, DataDistributedInformation>();

        /// <summary>
        /// Holds the values of the column currently being classified; its Count is the denominator
        /// for every percentage written by ProcessTheme.
        /// </summary>
        private List<Object> m_lstData = new List<Object>();

        public MultiReportDataInfo()
        {
            // Every category, color and percent list starts empty, so ProcessTheme can append to
            // them directly; results accumulate if the same instance is loaded more than once.
            m_lstVoiceRxPowerCategory = new List<string>();
            m_lstVoiceRxPowerColor = new List<string>();
            m_lstVoiceRxPowerNowPercent = new List<string>();
            m_lstVoiceRxPowerLastPercent = new List<string>();

            m_lstVoiceTxPowerCategory = new List<string>();
            m_lstVoiceTxPowerColor = new List<string>();
            m_lstVoiceTxPowerNowPercent = new List<string>();
            m_lstVoiceTxPowerLastPercent = new List<string>();

            m_lstVoiceStrongestEcIoCategory = new List<string>();
            m_lstVoiceStrongestEcIoColor = new List<string>();
            m_lstVoiceStrongestEcIoNowPercent = new List<string>();
            m_lstVoiceStrongestEcIoLastPercent = new List<string>();

            m_lstVoiceFEERCategory = new List<string>();
            m_lstVoiceFEERColor = new List<string>();
            m_lstVoiceFEERNowPercent = new List<string>();
            m_lstVoiceFEERLastPercent = new List<string>();

            m_lstDataRxPowerCategory = new List<string>();
            m_lstDataRxPowerColor = new List<string>();
            m_lstDataRxPowerNowPercent = new List<string>();
            m_lstDataRxPowerLastPercent = new List<string>();

            m_lstDataTxPowerCategory = new List<string>();
            m_lstDataTxPowerColor = new List<string>();
            m_lstDataTxPowerNowPercent = new List<string>();
            m_lstDataTxPowerLastPercent = new List<string>();

            m_lstDataStrongestEcIoCategory = new List<string>();
            m_lstDataStrongestEcIoColor = new List<string>();
            m_lstDataStrongestEcIoNowPercent = new List<string>();
            m_lstDataStrongestEcIoLastPercent = new List<string>();

            m_lstDataFEERCategory = new List<string>();
            m_lstDataFEERColor = new List<string>();
            m_lstDataFEERNowPercent = new List<string>();
            m_lstDataFEERLastPercent = new List<string>();

            m_lstDataFwdRLPCategory = new List<string>();
            m_lstDataFwdRLPColor = new List<string>();
            m_lstDataFwdRLPNowPercent = new List<string>();
            m_lstDataFwdRLPLastPercent = new List<string>();

            m_lstDataRevRLPCategory = new List<string>();
            m_lstDataRevRLPColor = new List<string>();
            m_lstDataRevRLPNowPercent = new List<string>();
            m_lstDataRevRLPLastPercent = new List<string>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dttDataTable"></param>
        /// <param name="lstDTCSVFileName">DT数据文件</param>
        /// <param name="intIsVoiceTest">如果为1：为语音指标异常。如果为0：为数据指标异常</param>
        /// <param name="intTechnologyID">技术ID</param>
        public void LoadDriveTestData(DataTable dttDataTable, List<String> lstDTCSVFileName, int intTechnologyID, int intIsVoiceTest)
        {
            // A missing theme file is only logged; the loader is still constructed from that path.
            if (!File.Exists(PathReadonly.m_strDriveTestThemeFile))
            {
                LogConsole.WriteError("文件" + PathReadonly.m_strDriveTestThemeFile + "不存在");
            }
            m_udtIThemeDataLoader = new RouteTestThemeDataLoader(PathReadonly.m_strDriveTestThemeFile);

            DataTable dttAllTestData = new DataTable();
            //加载DT测试文件
            if (dttDataTable.Rows.Count == 0)
            {
                // An empty input table means the rows come from the CSV files instead; missing
                // files are left out.
                dttAllTestData = GetDataTable(lstDTCSVFileName, intTechnologyID);

            }
            else
            {
                // A non-empty input table is used as is, with all of its columns, so the later
                // per-column loop covers every column it has.
                dttAllTestData = dttDataTable;
            }

            //1表示语音测试，2表示数据测试
            if (intTechnologyID == 1)
            {
                // Each call classifies the column named after the theme; if the table has no such
                // column, each category of that theme still gets count "0" and percent "0.0", and
                // a theme without a definition adds nothing.
                this.ProcessTheme(dttAllTestData, intTechnologyID, "RX Power", this.m_lstVoiceRxPowerCategory, m_lstVoiceRxPowerColor, this.m_lstVoiceRxPowerNowPercent,
                        this.m_lstVoiceRxPowerLastPercent, this.RxPowerNowCountList, this.RxPowerLastCountList);
                this.ProcessTheme(dttAllTestData, intTechnologyID, "TX Power", this.m_lstVoiceTxPowerCategory, m_lstVoiceTxPowerColor, this.m_lstVoiceTxPowerNowPercent,
                        this.m_lstVoiceTxPowerLastPercent, this.TxPowerNowCountList, this.TxPowerLastCountList);
                this.ProcessTheme(dttAllTestData, intTechnologyID, "Strongest Ec/Io", this.m_lstVoiceStrongestEcIoCategory, m_lstVoiceStrongestEcIoColor, this.m_lstVoiceStrongestEcIoNowPercent,
                        this.m_lstVoiceStrongestEcIoLastPercent, this.EcIoNowCountList, this.EcIoLastCountList);
                this.ProcessTheme(dttAllTestData, intTechnologyID, "F-FCH FER", this.m_lstVoiceFEERCategory, m_lstVoiceFEERColor, this.m_lstVoiceFEERNowPercent,
                        this.m_lstVoiceFEERLastPercent, this.FEERNowCountList, this.FEERLastCountList);

                // Every column, including the four handled above, also gets its own
                // DataDistributedInformation built from the column name and stored by its Title.
                foreach (DataColumn dtcColumn in dttAllTestData.Columns)
                {
                    DataDistributedInformation udtDataDistributedInformation = new DataDistributedInformation(dtcColumn.ColumnName);

                    this.ProcessTheme(dttAllTestData, intTechnologyID, udtDataDistributedInformation);
                    TitleToDataDistributedInformationDic.Add(udtDataDistributedInformation.Title, udtDataDistributedInformation);
                }
            }
            else if (intTechnologyID == 2)
            {
                // ID 2 fills only the dictionary; any other technology ID leaves every list and
                // the dictionary untouched.
                foreach (DataColumn dtcColumn in dttAllTestData.Columns)
                {

                    DataDistributedInformation udtDataDistributedInformation = new DataDistributedInformation(dtcColumn.ColumnName);

                    this.ProcessTheme(dttAllTestData, intTechnologyID, udtDataDistributedInformation);
                    TitleToDataDistributedInformationDic.Add(udtDataDistributedInformation.Title, udtDataDistributedInformation);
                }
            }
        }

        /// <summary>
        /// 构建所要求的表
        /// </summary>
        /// <param name="lstDtFileName"></param>
        /// <param name="intTechID"></param>
        /// <returns></returns>
        private DataTable GetDataTable(List<String> lstDtFileName, int intTechID)
        {
            RouteDataLoader udtRouteDataLoader = null;

            // Only these four columns are read from each file, whatever the technology ID.
            List<String> lstColumnList = new List<string>();
            lstColumnList.Add("RX Power");
            lstColumnList.Add("TX Power");
            lstColumnList.Add("Strongest Ec/Io");
            lstColumnList.Add("F-FCH FER");

            DataTable dttAllTestData = new DataTable();

            //将所给文件内的对应的列名的数据加载入DataTable中
            for (int i = 0; i < lstDtFileName.Count; i++)
            {
                // A missing file is logged and left out; the other files are still merged.
                if (!File.Exists(lstDtFileName[i]))
                {
                    LogConsole.WriteError("文件" + lstDtFileName[i] + "不存在");
                    continue;
                }
                udtRouteDataLoader = new RouteDataLoader(lstDtFileName[i], intTechID);
                // Merge adds columns missing from the target by default, so the first existing
                // file gives the initially empty table its schema; with no existing files the
                // result has no columns and no rows.
                dttAllTestData.Merge(udtRouteDataLoader.GetStaticsDataByAttributeName(lstColumnList));
            }
            return dttAllTestData;
        }

        /// <summary>
        /// 对于获取的到的DT文件语音数据（集合）根绝相应主题进行归类统计，返回分级项、颜色（等）等集合
        /// </summary>
        /// <param name="dttTable">数据集合</param>
        /// <param name="strThemeName">主题名称</param>
        /// <param name="lstCategory">返回主题值</param>
        /// <param name="lstColor">返回主题值对应颜色</param>
        /// <param name="lstNowPercent">返回主题值占本次总数的百分比</param>
        /// <param name="lstLastPercent">返回主题值占上次总数的百分比</param>
        /// <param name="lstNowCount">当次各区间count</param>
        /// <param name="lstLastCount">上次各区间count</param>
        private void ProcessTheme(DataTable dttTable, int intTechID, String strThemeName, List<String> lstCategory, List<String> lstColor, List<String> lstNowPercent,
            List<String> lstLastPercent, List<String> lstNowCount, List<String> lstLastCount)
        {
            // GetCategoryStructInfo refills m_lstData with this column's non-null values before
            // the loop below reads its Count.
            List<CategoryStruct> lstCS = this.GetCategoryStructInfo(this.GetListData(dttTable, strThemeName), strThemeName);

            for (int i = 0; i < lstCS.Count; i++)
            {
                lstCategory.Add(lstCS[i].m_strCategoryName);
                // The color is stored as the string Convert.ToString makes of m_dblColor.
                lstColor.Add(Convert.ToString(lstCS[i].m_dblColor));
                // Percent is the count over all non-null values with two decimals, e.g. 3 of 8
                // values give 3 * 100.0 / 8 = 37.5, written "37.50"; with no values each category
                // gets "0" and "0.0" so the lists stay parallel.
                if (this.m_lstData.Count != 0)
                {
                    lstNowCount.Add(lstCS[i].m_intCount.ToString());
                    lstNowPercent.Add((lstCS[i].m_intCount * 100.0 / this.m_lstData.Count).ToString("F2"));
                }
                else
                {
                    lstNowCount.Add("0");
                    lstNowPercent.Add("0.0");
                }
            }
        }

        /// <summary>
        /// 对于获取的到的DT文件语音数据（集合）根绝相应主题进行归类统计，返回分级项、颜色（等）等集合
        /// </summary>
        /// <param name="dttTable">数据集合</param>
        /// <param name="udtDataDistributedInformation">主题统计信息</param>
        private void ProcessTheme(DataTable dttTable, int intTechID, DataDistributedInformation udtDataDistributedInformation)
        {
            // Same steps as the list-based overload, writing into the object's own lists; counts
            // are stored as ints here while percentages are strings.
            List<CategoryStruct> lstCS = this.GetCategoryStructInfo(this.GetListData(dttTable, udtDataDistributedInformation.Title), udtDataDistributedInformation.Title);

            for (int i = 0; i < lstCS.Count; i++)
            {
                udtDataDistributedInformation.CategoryList.Add(lstCS[i].m_strCategoryName);
                udtDataDistributedInformation.ColorList.Add(Convert.ToString(lstCS[i].m_dblColor));
                if (this.m_lstData.Count != 0)
                {
                    udtDataDistributedInformation.SecondCountList.Add(lstCS[i].m_intCount);
                    udtDataDistributedInformation.SecondPercentList.Add((lstCS[i].m_intCount * 100.0 / this.m_lstData.Count).ToString("F2"));
                }
                else
                {
                    udtDataDistributedInformation.SecondCountList.Add(0);
                    udtDataDistributedInformation.SecondPercentList.Add("0.0");
                }
            }
        }

        /// <summary>
        /// 对于获取的到的DT文件语音数据（集合）根绝相应主题进行归类统计，返回分级项、颜色（等）等集合
        /// </summary>
        /// <param name="lstDtFileName">DT数据文件</param>
        /// <param name="strThemeName">主题名称</param>
        private List<CategoryStruct> GetCategoryStructInfo(List<String> lstDtFileName, String strThemeName, int intTechID)
        {
            // Reads the theme column directly from each file, classifies each file separately and
            // sums the category counts by position, leaving every file's values in m_lstData.
            m_lstData.Clear();
            RouteDataLoader udtRouteDataLoader = null;
            List<List<CategoryStruct>> lstCategoryStructList = new List<List<CategoryStruct>>();

            //将几个文件的数据合并在一起
            for (int i = 0; i < lstDtFileName.Count; i++)
            {
                // One missing file ends the whole call with null.
                if (!File.Exists(lstDtFileName[i]))
                {
                    LogConsole.WriteError("文件" + lstDtFileName[i] + "不存在");
                    return null;
                }
                udtRouteDataLoader = new RouteDataLoader(lstDtFileName[i], intTechID);
                List<Object> data = udtRouteDataLoader.GetColumnDataByAttributeName(strThemeName);
                m_lstData.AddRange(data);
                IUserThemeData udtIUserThemeData = m_udtIThemeDataLoader.GetThemeDataByThemeName(strThemeName);

                List<CategoryStruct> lstCategoryStruct = udtIUserThemeData.GetCategorysByDtValue(data);
                lstCategoryStructList.Add(lstCategoryStruct);
            }

            //将几个文件的数据合并的主题中去，计算各个主题的总数
            List<int> lstMergeCount = new List<int>();
            // Needs at least one file, since indexing [0] on an empty list throws
            // ArgumentOutOfRangeException; each file's category list must be in the same order and
            // at least as long as the first file's list.
            for (int j = 0; j < lstCategoryStructList[0].Count; j++)
            {
                lstMergeCount.Add(0);
            }
            for (int k = 0; k < lstCategoryStructList[0].Count; k++)
            {
                for (int l = 0; l < lstCategoryStructList.Count; l++)
                {
                    lstMergeCount[k] = lstMergeCount[k] + lstCategoryStructList[l][k].m_intCount;
                }
            }
            for (int m = 0; m < lstMergeCount.Count; m++)
            {
                // The sums are written into the first file's structs, which are returned, e.g.
                // counts [2, 5] and [1, 3] become [3, 8].
                lstCategoryStructList[0][m].m_intCount = lstMergeCount[m];
            }

            return lstCategoryStructList[0];
        }
        /// <summary>
        /// 对于获取的DT文件语音数据（集合）根绝相应主题进行归类统计，返回分级项、颜色（等）等集合
        /// </summary>
        /// <param name="lstDTData">数据集</param>
        /// <param name="strThemeName">主题名称</param>
        private List<CategoryStruct> GetCategoryStructInfo(List<Object> lstDTData, String strThemeName)
        {
            // m_lstData is replaced, not appended to, and this happens before the theme check, so
            // even a theme with no definition leaves it holding this column's values.
            m_lstData.Clear();
            m_lstData.AddRange(lstDTData);
            //CategoryStruct实体集合
            List<List<CategoryStruct>> lstCategoryStructList = new List<List<CategoryStruct>>();
            IUserThemeData udtIUserThemeData = m_udtIThemeDataLoader.GetThemeDataByThemeName(strThemeName);
            // With no definition for the theme, no categories come back, so the calling
            // ProcessTheme adds nothing to its lists.
            if (udtIUserThemeData == null)
            {
                return new List<CategoryStruct>();
            }
            List<CategoryStruct> lstCategoryStruct = udtIUserThemeData.GetCategorysByDtValue(lstDTData);
            lstCategoryStructList.Add(lstCategoryStruct);

            //将几个文件的数据合并的主题中去，计算各个主题的总数
            List<int> lstMergeCount = new List<int>();
            // Only one list is ever added here, so the summing loops write each count back
            // unchanged.
            for (int j = 0; j < lstCategoryStructList[0].Count; j++)
            {
                lstMergeCount.Add(0);
            }
            for (int k = 0; k < lstCategoryStructList[0].Count; k++)
            {
                for (int l = 0; l < lstCategoryStructList.Count; l++)
                {
                    lstMergeCount[k] = lstMergeCount[k] + lstCategoryStructList[l][k].m_intCount;
                }
            }
            for (int m = 0; m < lstMergeCount.Count; m++)
            {
                lstCategoryStructList[0][m].m_intCount = lstMergeCount[m];
            }

            return lstCategoryStructList[0];
        }
        /// <summary>
        /// 从Datatable中获取一列数据
        /// </summary>
        /// <param name="dttTable">Datatable</param>
        /// <param name="strColName">列名</param>
        /// <returns>一列数据的集合</returns>
        private List<Object> GetListData(DataTable dttTable, String strColName)
        {
            List<Object> lstColumnData = new List<object>();

            bool isColumnFound = false;

            // Column names are compared with ==, so the match is exact and case-sensitive; with no
            // match an empty list is returned, which gives zero counts.
            for (int i = 0; i < dttTable.Columns.Count; i++)
            {
                if (dttTable.Columns[i].ColumnName == strColName)
                {
                    isColumnFound = true;
                    break;
                }
            }

            if (isColumnFound == false)
            {
                return lstColumnData;
            }

            // Only non-null, non-DBNull cells are kept, so the list length, and with it the
            // percentage denominator, is the number of filled cells rather than the row count.
            foreach (DataRow dr in dttTable.Rows)
            {
                //语言RxPower为null不统计
                if (dr[strColName] != null && !(dr[strColName] is System.DBNull))
                {
                    lstColumnData.Add(dr[strColName]);
                }
            }

            return lstColumnData;
        }

    }
}
