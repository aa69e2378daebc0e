/*
 * Gathers drive-test statistics into one MultiReportDataStruct and turns them into an HTML mail
 * body and a mail-info XML. Data enters in one of two ways. An IDriveTestStatistics run writes a
 * temp XML, which is read back as basic, voice, coverage and key-KPI parts. Otherwise a DataTable
 * is loaded together with device IDs looked up in the database. AnalyseTrouble hands thresholds to
 * the coverage and voice parts, and ProduceEmailBodyByTemplate then loads the template for
 * technology 1 (CDMA) or 2 (EVDO), builds the problem list and subject in the configured language,
 * fills ${...} placeholders and loop blocks, and writes files beside the first input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Dtms.Common.Statistics;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 报表间数据传递
    /// </summary>
    public class MultiReportDataProducer
    {
        #region 属性
        /// <summary>
        /// Accumulates the parts that the load methods add (basic info, voice, coverage, key KPI,
        /// drive-test data). The template, problem-list and mail-writing steps read those parts
        /// back through this one object, so they only see data that an earlier load on the same
        /// instance put here.
        /// </summary>
        MultiReportDataStruct m_udtMultiReportDataStruct = null;
        /// <summary>
        /// Set by GetProblemsString from the region, the joined problem headers, the uploader and
        /// the test time, and read by WriteMailBody. It stays "" when no conditions are configured
        /// or the template language is neither "Chinese" nor "English".
        /// </summary>
        String m_strMailSubject = "";
        /// <summary>
        /// Input file paths. Only the first entry matters later: it names the body, mail-info and
        /// attachment files and is the key for the region lookup. An empty list makes WriteMailBody
        /// return without writing anything.
        /// </summary>
        List<string> m_lstDtCSVFileName = null;
        /// <summary>
        /// Indexed in parallel with m_lstDtCSVFileName. The directory part of each entry plus the
        /// input's stripped base name forms the CSV name that is used as the database key.
        /// </summary>
        List<string> m_lstRelativePath = null; //解决测试文件中文路径的乱码现象
        /// <summary>
        /// Thresholds read once in the constructor. GetProblemsString takes its condition list from
        /// here, and both problem lists look up each condition's limit value through it by
        /// condition name.
        /// </summary>
        ProblemAnalysisCondition m_udtProblemAnalysisCondition = null;
        #endregion
        /// <summary>
        /// Creates empty containers and reads the analysis conditions, so every public entry point
        /// can run on a fresh instance without a separate setup call.
        /// </summary>
        public MultiReportDataProducer()
        {
            LogConsole.WriteInfo("开始生成邮件和报表数据...");

            this.m_udtMultiReportDataStruct = new MultiReportDataStruct();
            this.m_lstDtCSVFileName = new List<string>();
            this.m_lstRelativePath = new List<string>();
            
            // AnalyseTrouble reads its own copy of the conditions rather than this one. If what
            // Read loads changes between construction and analysis, the analysed parts and the
            // problem lists can work with different limits.
            m_udtProblemAnalysisCondition = new ProblemAnalysisCondition();
            m_udtProblemAnalysisCondition.Read();

            // The field is static, so this assignment is shared by every instance. Constructing a
            // new producer replaces the dictionary and drops notes built by an earlier one. The
            // static GetProblemNotes(string) always sees the dictionary of the most recently
            // constructed instance, and that dictionary is filled only when GetEnglishProblemsList
            // runs.
            m_dicConst2ProblemNotes = new Dictionary<string, string>();
        }
        /// <summary>
        /// 用于解析DT测试文件，并将统计结果输出到Xml文件中
        /// 用于邮件生成，并仅在Visualization中使用
        /// </summary>
        /// <param name="lstDTFullFileName"></param>
        /// <returns></returns>
        public bool ProduceReportData(List<string> lstDTFullFileName, List<string> lstRelativePath, List<string> lstEventFileName,int intTechnologyID)
        {
            // Stored so the later mail step can name its output after the first file and look up
            // its region, even though this overload itself only needs the lists for the statistics
            // run.
            this.m_lstDtCSVFileName = lstDTFullFileName;
            this.m_lstRelativePath = lstRelativePath;
            // "" means the statistics implementation could not be created, or an exception
            // occurred while calculating or writing. The File.Exists check also stops a path whose
            // write left no file from reaching the reader.
            string strStatiXML = this.WriteStatisticsXml(lstDTFullFileName, lstRelativePath, lstEventFileName, intTechnologyID);

            if (strStatiXML == "" || !File.Exists(strStatiXML))
            {
                LogConsole.WriteError(String.Format("File {0} does not exist.",strStatiXML));
                return false;
            }
            LogConsole.WriteError(String.Format("File {0} reading...",strStatiXML));
            // Reading merges the basic, voice, coverage and key-KPI parts into
            // m_udtMultiReportDataStruct. Failures inside the read are swallowed, so true here
            // only means the XML file existed.
            ReadStatisticsXml(strStatiXML, intTechnologyID);
            return true;
        }
        /// <summary>
        /// 用于解析DT/CSV测试文件，并将统计结果输出到Xml文件中
        /// 用于邮件生成，并仅在Visualization中使用
        /// </summary>
        /// <param name="lstDTFullFileName"></param>
        /// <returns></returns>
        public bool ProduceReportData(List<string> lstDTFullFileName, List<string> lstRelativePath, List<string> lstEventFileName, int intTechnologyID, string strStatiXML)
        {
            // Reuses a statistics XML produced earlier instead of running the calculation again.
            // There is no existence check here. ReadStatisticsXml returns quietly on an empty path
            // or a failed load, so this overload returns true either way.
            this.m_lstDtCSVFileName = lstDTFullFileName;
            this.m_lstRelativePath = lstRelativePath;
            ReadStatisticsXml(strStatiXML, intTechnologyID);
            return true;
        }
        /// <summary>
        /// Computes statistics from tables already in memory. This overload does not touch
        /// m_lstDtCSVFileName or m_lstRelativePath, so a later WriteMailBody uses whatever lists
        /// the constructor or a previous call left behind.
        /// </summary>
        public bool ProduceReportData(DataTable dtblStatistics, DataTable dtblEvent, List<string> lstRelativePath, int intTechnologyID)
        {
            string strStatiXML = this.WriteStatisticsXml(dtblStatistics, dtblEvent, lstRelativePath, intTechnologyID);
            // Same failure rule as the file overload: an empty path or a missing file returns
            // false before anything is read into the struct.
            if (strStatiXML == "" || !File.Exists(strStatiXML))
            {
                return false;
            }
            ReadStatisticsXml(strStatiXML, intTechnologyID);
            return true;
        }
        /// <summary>
        /// 将统计结果输出到Xml中
        /// 邮件使用该类的时候，调用该函数——除了DriveTest分析器。用于邮件生成，并仅在Visualization中使用
        /// 用于邮件生成，并仅在Visualization中使用
        /// </summary>
        /// <param name="lstDTFullFileName"></param>
        /// <param name="lstRelativePath"></param>
        /// <param name="lstEventFileName"></param>
        /// <param name="intTechnologyID"></param>
        /// <returns></returns>
        private string WriteStatisticsXml(List<string> lstDTFullFileName, List<string> lstRelativePath, List<string> lstEventFileName, int intTechnologyID)
        {
            // Any exception during creation, initialisation, calculation or writing is caught and
            // turned into "", which every caller treats as failure. The exception itself is not
            // logged.
            try
            {
                // The factory picks the statistics implementation by technology ID. A null result
                // returns "" before anything is logged or calculated.
                IDriveTestStatistics driveTestStatistics = DriveTestStatisticsFactory.GetDriveTestStatistics(intTechnologyID);
                if (null == driveTestStatistics)
                    return "";

                LogConsole.WriteError("Statistics Initing...");
                // The three calls must stay in this order. Init loads the inputs, Caculate
                // computes from them, and only then is DriveTestStatisticsResult read for writing.
                // The event file list is handed over alongside the data files and relative paths.
                driveTestStatistics.Init(lstDTFullFileName, lstRelativePath, lstEventFileName);
                LogConsole.WriteError("Statistics Init completed");

                LogConsole.WriteError("Statistics Caculating");
                driveTestStatistics.Caculate();
                LogConsole.WriteError("Statistics Caculate completed");

                // Path.GetTempFileName creates an empty .tmp file in the temp folder and returns
                // its name; only its base name is kept, giving a unique .xml name next to it.
                // Path.GetTempPath ends with a separator, so plain concatenation works. Example:
                // "C:\Temp\tmpA1.tmp" yields "C:\Temp\tmpA1.xml".
                string strStatiXML = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".xml";
                LogConsole.WriteError("Statistics info writing...");
                DriveTestStatisticsWriter.Write(strStatiXML, driveTestStatistics.DriveTestStatisticsResult);
                LogConsole.WriteError("Statistics info write completed ");
                return strStatiXML;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 将统计结果输出到Xml中
        /// 邮件使用该类使用该函数——只有DriveTest分析器。用于邮件生成，并仅在Visualization中使用
        /// </summary>
        /// <param name="dtblStatistics"></param>
        /// <param name="dtblEvent"></param>
        /// <param name="lstRelativePath"></param>
        /// <param name="intTechnologyID"></param>
        /// <returns></returns>
        private string WriteStatisticsXml(DataTable dtblStatistics, DataTable dtblEvent, List<string> lstRelativePath, int intTechnologyID)
        {
            try
            {
                // A null result from the factory returns "" here as well, so an unsupported
                // technology ID fails both write paths in the same way.
                IDriveTestStatistics driveTestStatistics = DriveTestStatisticsFactory.GetDriveTestStatistics(intTechnologyID);
                if (null == driveTestStatistics)
                    return "";

                // Table-based Init replaces the file-based one. The calculation, the temp-file
                // naming and the write are otherwise identical to the file overload, and no
                // progress is logged on this path.
                driveTestStatistics.Init(dtblStatistics, dtblEvent, lstRelativePath);
                driveTestStatistics.Caculate();

                string strStatiXML = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".xml";
                DriveTestStatisticsWriter.Write(strStatiXML, driveTestStatistics.DriveTestStatisticsResult);

                return strStatiXML;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 用于邮件生成，并仅在Visualization中使用
        /// 
        /// 根据统计结果Xml文件加载数据。
        /// </summary>
        /// <param name="strDriveTestStatisticsXml"></param>
        /// <param name="intTechnologyID"></param>
        private void ReadStatisticsXml(string strDriveTestStatisticsXml, int intTechnologyID)
        {
            // Exceptions are swallowed. A failure part-way through keeps the parts already added
            // to m_udtMultiReportDataStruct and silently omits the rest, and the caller gets no
            // signal.
            try
            {
                // An empty path is skipped without an attempt to load. A file that XmlHelper fails
                // to load adds no parts at all.
                if (strDriveTestStatisticsXml == "")
                {
                    return;
                }
                XmlHelper statisticsXml = new XmlHelper();
                if (statisticsXml.Load(strDriveTestStatisticsXml))
                {                    
                    // 读取统计结果的基本信息 
                    XmlNodeAdopter baseXmlNode = statisticsXml.GetSingleNode(StatisticsResultNodeInfo.REPORT_INFO_BASICEINFO_NODE);
                    // Basic info is filled from two places: the basic-info node, and the
                    // single-file nodes found under the file-info node through a child path joined
                    // with "/". The file rows end up in the basic-info part's table data, which
                    // ReplaceFileList later expands.
                    MultiReportBasicInfo udtMultiReportBasicInfo = new MultiReportBasicInfo();
                    udtMultiReportBasicInfo.LoadBasicData(baseXmlNode);

                    // 读取文件摘要信息
                    List<XmlNodeAdopter> fileListXmlNodes = statisticsXml.GetNodeList(StatisticsResultNodeInfo.REPORT_FILE_INFO_NODE + "/" + StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_Name);
                    udtMultiReportBasicInfo.LoadFileInfo(fileListXmlNodes);

                    // Parts are added in the order basic, voice, coverage, key KPI. An exception
                    // while loading a later part means none of the parts after it are added.
                    m_udtMultiReportDataStruct.Add(udtMultiReportBasicInfo);

                    // 读取掉话性能数据
                    XmlNodeAdopter performanceVoiceXmlNode = statisticsXml.GetSingleNode(StatisticsResultNodeInfo.REPORT_INFO_EVENT_NODE);
                    // The voice and coverage parts both take the technology ID together with their
                    // node. The CDMA template later reads call counts and rates from this voice
                    // part, while the EVDO template reads connection, access and session rates
                    // from it.
                    VoiceQualityInfo udtVoiceQualityInfo = new VoiceQualityInfo();

                    // 读取掉话性能数据
                    udtVoiceQualityInfo.LoadEventData(performanceVoiceXmlNode, intTechnologyID);
                    m_udtMultiReportDataStruct.Add(udtVoiceQualityInfo);

                    // 读取覆盖性能数据
                    XmlNodeAdopter performanceCoverXmlNode = statisticsXml.GetSingleNode(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_NODE);
                    MultiReportCoverageInfo udtMultiReportCoverageInfo = new MultiReportCoverageInfo();

                    // 读取覆盖性能数据
                    udtMultiReportCoverageInfo.LoadCoverageData(performanceCoverXmlNode, intTechnologyID);
                    m_udtMultiReportDataStruct.Add(udtMultiReportCoverageInfo);


                    // 读取关键KPI数据
                    XmlNodeAdopter xmlKeyKPI = statisticsXml.GetSingleNode(StatisticsResultNodeInfo.KPI_REGISTERINFO_NODE);
                    // The key-KPI part supplies the test mileage, the coverage mileage and the PN
                    // list used in the templates. The PN list and coverage mileage are filled for
                    // both technologies; the test mileage is filled only for CDMA.
                    MultiReportKeyKPIInfo udtKeyKPIInfo = new MultiReportKeyKPIInfo();
                    udtKeyKPIInfo.LoadKeyKPIInfo(xmlKeyKPI, intTechnologyID);
                    this.m_udtMultiReportDataStruct.Add(udtKeyKPIInfo);
                }
            }
            catch
            {
            }
        }

        #region 解析问题
        /// <summary>
        /// Reads a fresh set of analysis conditions and passes it, with the technology ID, to the
        /// coverage and voice parts that an earlier load put into m_udtMultiReportDataStruct. The
        /// problem lists built for the mail later read the condition structs of these same two
        /// parts.
        /// </summary>
        public void AnalyseTrouble(int intTechnologyID) 
        {
            LogConsole.WriteInfo("Read  Problem Analysis Condition...");
            ProblemAnalysisCondition udtProblemAnalysisCondition = new ProblemAnalysisCondition();
            udtProblemAnalysisCondition.Read();

            LogConsole.WriteInfo("Produce Problem Data...");
            ProduceProblemData(udtProblemAnalysisCondition, intTechnologyID);
            LogConsole.WriteInfo("Produce Problem Data Completed...");
        }       
        #endregion

        #region 邮件邮件生成为Html
        /// <summary>
        /// 邮件输出到Html，仅DriveTest分析器函数中
        /// 
        /// 根据CSV文件生成数据
        /// 添加lstRelativePath解决路径中文乱码问题
        /// </summary>
        /// <param name="lstCSVFileName">CSV文件</param>
        public void ProduceReportData(DataTable dtbTable, List<string> lstDTFullFileName, List<string> lstRelativePath)
        {
            // Passing null for the event table makes LoadData read events from the event files
            // next to each input file instead of from memory.
            ProduceReportData(dtbTable, lstDTFullFileName, lstRelativePath, null);
        }

        /// <summary>
        /// 邮件输出到Html，仅DriveTest分析器函数中
        /// 
        /// 根据CSV文件生成数据
        /// </summary>
        /// <param name="lstCSVFileName"></param>
        public void ProduceReportData(DataTable dtbTable, List<string> lstDTFullFileName, List<string> lstRelativePath, DataTable dtblEventData)
        {
            this.m_lstDtCSVFileName = lstDTFullFileName;
            this.m_lstRelativePath = lstRelativePath;
            // Every input file must resolve to a device ID in the database. A single unresolved
            // file (-1) stops the whole load before any part is added to the struct.
            // lstRelativePath needs at least as many entries as lstDTFullFileName, since both are
            // indexed by the same i.
            List<int> lstDeviceID = GetDeviceID(lstDTFullFileName, lstRelativePath);
            if (lstDeviceID.Contains(-1))
            {
                LogConsole.WriteInfo("没有找到DeviceID");
                return;
            }
            // One event-file name per input, built from that input's own directory. The list is
            // only used when dtblEventData is null.
            List<string> lstEventFile = new List<string>();
            for (int i = 0; i < lstDTFullFileName.Count; i++)
            {
                lstEventFile.Add(GetCallEventFileName(lstDTFullFileName[i], lstRelativePath[i]));
            }
            // Passes 1 as intIsVoiceTest, whereas LoadKPIInformation passes 0 for the same
            // argument.
            LoadData(lstDeviceID, 1, lstEventFile, dtbTable, dtblEventData);
        }
        #endregion

        #region 生成文章邮件


        /// <summary>
        /// Maps a condition name to its English detail line, still carrying its list markup. It is
        /// filled by AddProblemNote during GetEnglishProblemsList. Conditions that were visited but
        /// did not trigger map to "".
        /// </summary>
        private static Dictionary<string, string> m_dicConst2ProblemNotes = null;

        /// <summary>
        /// 获取问题注释，去掉Html标记和列表标记
        /// </summary>
        /// <param name="strCondition"></param>
        /// <returns></returns>
        public static string GetProblemNotes(string strCondition)
        {
            // Null only before any instance has been constructed, in which case every lookup
            // returns "".
            if (m_dicConst2ProblemNotes == null)
            {
                return "";
            }
            string strNote = "";
            // An unknown condition name returns "". A known one has its list markup stripped:
            // "[*]Call drop,Count = 3( >= 1)<br>" becomes "Call drop,Count = 3( >= 1)". A
            // condition that did not trigger returns "" as well.
            if (m_dicConst2ProblemNotes.ContainsKey(strCondition))
            {
                strNote = m_dicConst2ProblemNotes[strCondition];
                strNote = strNote.Replace("<br>", "");
                strNote = strNote.Replace("[*]", "");
            }
            return strNote;
        }

        /// <summary>
        /// 根据解析条件，生成报表中的问题数据区
        /// 生成时会分语言分别生成相应的字符串
        /// </summary>
        /// <param name="strTemplateFile"></param>
        /// <param name="udtProblemAnalysisCondition"></param>
        private void ProduceProblemData(ProblemAnalysisCondition udtProblemAnalysisCondition, int intTechnology)
        {
            LogConsole.WriteInfo("Produce Coverage...");
            // Coverage is processed before voice quality. Both receive the same condition object
            // and the same technology ID.
            m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.ProduceProblemData(udtProblemAnalysisCondition, intTechnology);
            LogConsole.WriteInfo("Produce Voice Quality...");
            m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.ProduceProblemData(udtProblemAnalysisCondition, intTechnology);
        }
        /// <summary>
        /// The template text is read first. GetProblemsString then runs while ReplaceString's
        /// arguments are evaluated, which also sets m_strMailSubject. WriteMailBody needs that
        /// subject, so it has to come last. An unsupported technology ID gives an empty template
        /// path, and GetTxtFileString logs the missing file and returns "".
        /// </summary>
        public void ProduceEmailBodyByTemplate(int intTechnologyID)
        {
            string strContext = "";
            strContext = GetTxtFileString(GetMailBodyTpl(intTechnologyID));
            strContext = ReplaceString(strContext, GetProblemsString(), intTechnologyID);
            WriteMailBody(strContext);
        }
        /// <summary>
        /// 引用总报表中的数据
        /// </summary>
        /// <returns></returns>
        public MultiReportDataStruct GetMultiReportDataStruct()
        {
            return m_udtMultiReportDataStruct;
        }

        #endregion

        #region 生成内容、主题和附件

        private List<string> GetProblemsString()
        {
            SubscribeInfoManager udtSubscribeInfoManager = new SubscribeInfoManager();
            udtSubscribeInfoManager.Load(PathReadonly.m_strEMailSubscribeInfo);
            // The condition list comes from the constructor's read, not from the fresh read in
            // AnalyseTrouble.
            List<Condition> lstEmailCondition = this.m_udtProblemAnalysisCondition.CondttionList;
            // No configured conditions means no problem can be judged, so the list is empty.
            if (lstEmailCondition.Count == 0)
            {
                LogConsole.WriteError("读取邮件发送条件配置文件出错");
                return new List<string>();
            }
            //根据语言生成不同文字内容
            List<String> lstProblems = new List<string>();
            string strProblemsString = "";
            // The language is reloaded from the subscription file on each GetTemplateLanguage
            // call. Any value other than "Chinese" or "English" leaves the list empty and the
            // subject unchanged.
            if (GetTemplateLanguage() == "Chinese")
            {
                // Example: region "R", headers "[存在掉话]", uploader "U" and time "T" give
                // "R路测评估报告[存在掉话] by U,测试时间:T". With no problems, the bracket part is simply empty.
                lstProblems = GetChineseProblemsList(lstEmailCondition, ref strProblemsString);
                this.m_strMailSubject = m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName + "路测评估报告" +
                    strProblemsString + " by " + m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strUpLoadUserName + ",测试时间:" +
                    m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestDateTime;
            }
            else if (GetTemplateLanguage() == "English")
            {
                // Example: region "R", headers "[Call drop]", uploader "U" and time "T" give
                // "Drive Survey of City R [Call drop] by U,Test Time:T". Unlike the Chinese
                // subject, a space separates the region from the headers.
                lstProblems = GetEnglishProblemsList(lstEmailCondition, ref strProblemsString);
                this.m_strMailSubject = "Drive Survey of City " + m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName + " " + strProblemsString + " by " +
                 m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strUpLoadUserName + ",Test Time:" + m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestDateTime;
            }
            // Runs the English list again to refill the static notes dictionary, whatever the
            // template language, so notes are always English. That pass builds its header string
            // locally, so the subject set above is left unchanged. The returned dictionary is not
            // used here.
            GetProblemNotes(lstEmailCondition);
            return lstProblems;
        }

        /// <summary>
        /// 解析注释，代码重用
        /// </summary>
        /// <param name="lstEmailCondition"></param>
        private Dictionary<string, string> GetProblemNotes(List<Condition> lstEmailCondition)
        {
            // The notes land in the static m_dicConst2ProblemNotes through AddProblemNote, not in
            // this local dictionary.
            Dictionary<string, string> dicProblemNotes = new Dictionary<string, string>();

            string strProblemsString = "";
            GetEnglishProblemsList(lstEmailCondition, ref strProblemsString);

            return dicProblemNotes;
        }
        /// <summary>
        /// Only IDs 1 and 2 have a template path, and both come from PathReadonly. Any other ID
        /// yields "". An exception is written to the console and also yields an empty string.
        /// </summary>
        private string GetMailBodyTpl(int intTechnologyID)
        {
            try
            {
                if (intTechnologyID == 1)
                {
                    //根据配置文件选择模板
                    return PathReadonly.m_strMailTemplateCh_CDMA;
                }
                else if (intTechnologyID == 2)
                {
                    return PathReadonly.m_strMailTemplateCh_EVDO;
                }
                else
                {
                    return "";
                }
            }
            catch (System.Exception error)
            {
                Console.WriteLine("Load File Error：{0}", error);
                return string.Empty;
            }
        }
        /// <summary>
        /// Adds only a drive-test data part, built from the table and file names, with 0 as the
        /// last argument where LoadData passes 1. No basic, voice or coverage part is loaded here.
        /// </summary>
        public void LoadKPIInformation(List<string> lstCSVFileName, DataTable dtbTable, int intTechnologyID)
        {
            MultiReportDataInfo udtMultiReportDataInfo = new MultiReportDataInfo();
            //因为要区分话音还是数据
            udtMultiReportDataInfo.LoadDriveTestData(dtbTable, lstCSVFileName, intTechnologyID, 0);
            this.m_udtMultiReportDataStruct.Add(udtMultiReportDataInfo);
        }
        /// <summary>
        /// 得到CSV文件对应的EventFile表格内容。
        /// 添加lstRelativePath解决路径中文乱码问题
        /// </summary>
        /// <param name="lstDTFullFileName"></param>
        /// <returns></returns>
        public DataTable GetEventData(List<string> lstDTFullFileName,List<string> lstRelativePath)
        {

            // Builds the event-file names exactly as the HTML load path does, one per input with
            // the lists indexed in parallel, and lets TorterioUtils read them all into one table.
            List<string> lstEventFile = new List<string>();
            for (int i = 0; i < lstDTFullFileName.Count; i++)
            {
                lstEventFile.Add(GetCallEventFileName(lstDTFullFileName[i], lstRelativePath[i]));
            }
            return TorterioUtils.GetEventData(lstEventFile);
        }
        private void LoadData(List<int> lstDeviceID, int intIsVoiceTest, List<string> lstEventFile, DataTable dtbTable, DataTable dtblEventData)
        {
            // Basic info must load first, because its m_intTechID selects how the drive-test data
            // part and the coverage part read the table.
            MultiReportBasicInfo udtMultiReportBasicInfo = new MultiReportBasicInfo();
            udtMultiReportBasicInfo.LoadData(lstDeviceID);

            this.m_udtMultiReportDataStruct.Add(udtMultiReportBasicInfo);

            MultiReportDataInfo udtMultiReportDataInfo = new MultiReportDataInfo();

            // Uses the stored file list rather than a parameter, so m_lstDtCSVFileName must
            // already hold the inputs. The HTML overload sets it before calling.
            udtMultiReportDataInfo.LoadDriveTestData(dtbTable, this.m_lstDtCSVFileName, udtMultiReportBasicInfo.m_intTechID, intIsVoiceTest);
            this.m_udtMultiReportDataStruct.Add(udtMultiReportDataInfo);

            VoiceQualityInfo udtVoiceQualityInfo = new VoiceQualityInfo();
            // A supplied event table takes precedence. Only when it is null are events read from
            // the files named in lstEventFile.
            if (dtblEventData != null)
            {
                udtVoiceQualityInfo.LoadEventData(dtblEventData);
            }
            else
            {
                udtVoiceQualityInfo.LoadEventData(lstEventFile);
            }
            this.m_udtMultiReportDataStruct.Add(udtVoiceQualityInfo);

            MultiReportCoverageInfo udtMultiReportCoverageInfo = new MultiReportCoverageInfo();
            // Coverage is read from both the stored CSV file names and the in-memory table, using
            // the technology ID found by the basic-info load.
            udtMultiReportCoverageInfo.LoadCoverageData(this.m_lstDtCSVFileName, udtMultiReportBasicInfo.m_intTechID, dtbTable);
            this.m_udtMultiReportDataStruct.Add(udtMultiReportCoverageInfo);

        }
        /// <summary>
        /// 读取txt内容
        /// </summary>
        /// <returns></returns>
        private string GetTxtFileString(string strFileName)
        {
            // A missing file is logged and gives "", so the caller continues with an empty
            // template.
            string szContext = "";
            if (!File.Exists(strFileName))
            {

                LogConsole.WriteError("文件" + strFileName + "不存在");
                return szContext;
            }

            StreamReader sr = new StreamReader(strFileName, System.Text.Encoding.UTF8);
            // ReadLine drops line breaks, so lines are joined with nothing between them. For
            // example, "<p>a</p>" and "<p>b</p>" on two lines become "<p>a</p><p>b</p>". HTML is
            // unaffected, but text that relies on newlines loses them.
            while (sr.Peek() >= 0)
            {
                szContext = szContext + sr.ReadLine();
            }
            sr.Close();
            return szContext;
        }
        /// <summary>
        /// 替换文档中的字符串
        /// </summary>
        /// <param name="strOldString"></param>
        /// <param name="newContext"></param>
        private string ReplaceString(string strOldString, List<string> lstProblems, int intTechnologyID)
        {
            string strTitle = "";
            // The two titles differ only in their prefix, and DateTime.Now is formatted with the
            // current culture. An unrecognised language leaves the title "", so ${Title} is simply
            // removed.
            if (GetTemplateLanguage() == "Chinese")
            {
                strTitle = m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName + "路测评估报告" + ". By DALMELOR TORTERIO," + DateTime.Now + "<br><br>";
            }
            else if (GetTemplateLanguage() == "English")
            {
                strTitle = "Drive Survey of City " + m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName + ". By DALMELOR TORTERIO," + DateTime.Now + "<br><br>";
            }
            string newContext = strOldString.Replace("${Title}", strTitle);

            // Order matters here. The first ${Loop}...${EndLoop} block is treated as the problem
            // loop and is replaced first. The later GetLoopString call then finds the next block,
            // which is expanded as the file loop. A template with the two blocks swapped would
            // show problem text in the file section.
            newContext = newContext.Replace(GetLoopString(newContext), ReplaceProblemList(newContext, lstProblems));

            // Each placeholder is "${" plus a node-name constant plus "}", and each is filled from
            // the basic-info part. string.Replace fills every occurrence, so a placeholder may
            // appear several times.
            newContext = newContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_REGION_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName);
            newContext = newContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_NETWORK_SCALE_Name + "}", m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strNetScale);
            newContext = newContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_TESTTIMERANGE_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestDateTime);
            newContext = newContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_TEST_DEVICE_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestDevice);
            newContext = newContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_TEST_IMSI_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strIMSI);
            newContext = newContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_TEST__MODE_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestMode);
            //FileInfo
            newContext = newContext.Replace(GetLoopString(newContext), ReplaceFileList(newContext));
            // Technology 1 fills the CDMA figures and 2 fills the EVDO figures. Any other ID
            // leaves the performance placeholders in the text untouched.
            if (intTechnologyID == 1)
            {
                newContext = ReplaceCDMAPerformanceInfo(newContext);
            }
            else if (intTechnologyID == 2)
            {
                newContext = ReplaceEVDOPerformanceInfo(newContext);
            }
            return newContext;
        }
        private string ReplaceCDMAPerformanceInfo(string strNewContext)
        {
            #region CDMA指标

            // CDMA values are inserted as stored, without the -9999 filtering that the EVDO
            // figures get.
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1RATE_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage1Rate);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2Rate_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage2Rate);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CDMASuiteCoverageCount_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverageSampleCount);

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1COUNT_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage1Count);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2COUNT_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage2Count);

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CONNECTECIORATE_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strEcIoRate);

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.KPI_IREGISTERNFO_TestMileage_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strTestMileage);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.KPI_IREGISTERNFO_CoverMileage_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strCoverageMileage);
            // A space is added after each comma for the mail: "12,36,48" becomes "12, 36, 48".
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.KPI_IREGISTERNFO_PNList_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strPNList.Replace(",", ", "));

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_VOICEQULITY_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceQuality);


            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCED_RATE + "}", m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_RATE + "}", m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceDropRate);

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_AllCALL_COUNT + "}", m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceStartCallCount);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCEED_COUNT + "}", m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_COUNT + "}", m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceDropCount);
            
            // Condition placeholders come in two spellings. The two coverage ones use the bare
            // constant name, while the others append "Condition" inside the braces. The template
            // has to use the same spelling for each.
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.Coverage1 + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage1Condition);
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.Coverage2 + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage2Condition);            
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.VOICE_QUALITY + "Condition}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceQualityCondition);
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.ConnectECIORate + "Condition}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strEcIoCondition);
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.CoverageSampleCount + "Condition}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverageSampleCountCondition);
            #endregion
            return strNewContext;
        }
        private string ReplaceEVDOPerformanceInfo(string strNewContext)
        {
            #region EVDO指标

            // Coverage and event rates pass through GetValidString, so a value of -9999 shows as
            // blank. Mileage and the PN list are inserted unfiltered.
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverRate_NAME + "}", GetValidString(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageRate));

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverCount_NAME + "}", GetValidString(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageCount));
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_SuiteCoverCount_NAME + "}", GetValidString(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageSampleCount));

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.KPI_IREGISTERNFO_CoverMileage_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strCoverageMileage);
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.KPI_IREGISTERNFO_PNList_NAME + "}", m_udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strPNList.Replace(",", ", "));

            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionAttemptSuccessNumSuccessRate + "}", GetValidString(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strConnectionAttemptSuccessRate));
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionReleaseSuccessRate + "}", GetValidString(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strConnectionReleaseSuccessRate));
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_AccessAttemptSuccessRate + "}", GetValidString(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strAccessAttemptSuccessRate));
            strNewContext = strNewContext.Replace("${" + StatisticsResultNodeInfo.REPORT_INFO_EVENT_SessionAttemptSuccessRate + "}", GetValidString(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strSessionAttemptSuccessRate));


            // As in the CDMA section, the mileage condition uses the bare constant name, while the
            // sample-count condition appends "Condition".
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.EVDOCoverMileage + "}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageCondition);
            strNewContext = strNewContext.Replace("${" + StatisticsReadonly.EVDOCoverSampleCount + "Condition}", m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageSampleCountCondition);
            #endregion
            return strNewContext;
        }
        /// <summary>
        /// Compares text, not numbers. "-9999" and -9999 formatted with two decimals in the current
        /// culture become "": "-9999.00", or "-9999,00" where the comma is the decimal separator.
        /// Anything else, including "-9999.0", passes through unchanged.
        /// </summary>
        private String GetValidString(String strSrc)
        {
            if (strSrc == ((-9999).ToString()) || strSrc == Convert.ToDouble(-9999).ToString("f2"))
                return "";
            return strSrc;
        }
        /// <summary>
        /// 得到循环的内容体
        /// </summary>
        /// <param name="strOldString"></param>
        /// <returns></returns>
        private string ReplaceFileList(string strOldString)
        {
            // Each row of m_lstTableData fills one copy of the loop body. Each row must hold at
            // least 11 entries in the fixed column order below, or indexing throws. Two rows give
            // two copies concatenated with nothing between them.
            List<List<string>> lstFilesInfo = m_udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_lstTableData;
            string strResult = "";
            string strLoopFileInfo = GetLoopString(strOldString);
            // The markers are removed so they do not repeat in each copy. ReplaceString swaps out
            // the whole block, markers included, for the concatenated copies.
            strLoopFileInfo = strLoopFileInfo.Replace("${Loop}", "");
            strLoopFileInfo = strLoopFileInfo.Replace("${EndLoop}", "");
            for (int i = 0; i < lstFilesInfo.Count; i++)
            {
                //这个顺序是写死的
                String strTemp = "";
                strTemp = strLoopFileInfo.Replace("${SSnValue}", lstFilesInfo[i][0]);
                strTemp = strTemp.Replace("${SFileValue}", lstFilesInfo[i][1]);
                strTemp = strTemp.Replace("${SRegionValue}", lstFilesInfo[i][2]);
                strTemp = strTemp.Replace("${SSizeValue}", lstFilesInfo[i][3]);
                strTemp = strTemp.Replace("${SIMSIValue}", lstFilesInfo[i][4]);
                strTemp = strTemp.Replace("${STestTimeValue}", lstFilesInfo[i][5]);
                strTemp = strTemp.Replace("${STestDeviceValue}", lstFilesInfo[i][6]);
                strTemp = strTemp.Replace("${SUploaderValue}", lstFilesInfo[i][7]);
                strTemp = strTemp.Replace("${STestModeValue}", lstFilesInfo[i][8]);
                strTemp = strTemp.Replace("${SServiceValue}", lstFilesInfo[i][9]);
                strTemp = strTemp.Replace("${STechnologyValue}", lstFilesInfo[i][10]);
                strResult = strResult + strTemp;
            }
            return strResult;
        }
        /// <summary>
        /// 判断问题内容
        /// 修改方式为分别输出英文和中文，这样写排版方便
        /// EN
        /// </summary>
        /// <param name="strOldString"></param>
        /// <returns></returns>
        private string ReplaceProblemList(string strOldString, List<string> lstProblems)
        {
            // Produces one copy of the loop body per problem, with ${Problem} filled. The problem
            // lists end with "无" or "Null" when nothing triggered, so the block normally renders
            // at least once. An empty list, from missing conditions or an unknown language,
            // removes the block entirely.
            string strResult = "";
            string strLoopProblem = GetLoopString(strOldString);
            strLoopProblem = strLoopProblem.Replace("${Loop}", "");
            strLoopProblem = strLoopProblem.Replace("${EndLoop}", "");
            for (int i = 0; i < lstProblems.Count; i++)
            {
                strResult = strResult + strLoopProblem.Replace("${Problem}", lstProblems[i]);
            }
            return strResult;
        }

        /// <summary>
        /// 根据控制节点找出循环，然后解析控制节点内容
        /// </summary>
        /// <param name="strOldString"></param>
        /// <returns></returns>
        private string GetLoopString(string strOldString)
        {
            //取得循环结构
            // Takes the text from the first "${Loop}" through the end of the 10-character
            // "${EndLoop}" marker, hence the +10. Only the first loop
            // block is found. If either marker is missing, IndexOf returns -1 and Substring
            // throws.
            return strOldString.Substring(strOldString.IndexOf("${Loop}"), strOldString.IndexOf("${EndLoop}") - strOldString.IndexOf("${Loop}") + 10);
        }

        /// <summary>
        /// 读取文档模板语言
        /// </summary>
        /// <returns></returns>
        private String GetTemplateLanguage()
        {
            // The subscription file is loaded again on every call. ReplaceString and
            // GetProblemsString therefore each read it themselves, and a change to the file
            // between their calls could give them different languages.
            SubscribeInfoManager udtSubscribeInfoManager = new SubscribeInfoManager();
            udtSubscribeInfoManager.Load(PathReadonly.m_strEMailSubscribeInfo);
            return udtSubscribeInfoManager.m_udtSubscribeRoot.m_strLanguage;

        }
        /// <summary>
        /// 获取EventFile文件名
        /// </summary>
        /// <param name="strDTFullFileName"></param>
        /// <returns></returns>
        private string GetCallEventFileName(string strDTFullFileName, string strRelativePath)
        {
            // Two extensions are stripped, so "D:\t\run1.dt.csv" gives "run1", while a
            // single-extension "run1.csv" also gives "run1". The result is the input's directory,
            // a backslash, the base name and the event-file suffix from ReadOnlyData. The relative
            // path plays no part in the result.
            string strFileName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(strDTFullFileName));
            string strDirName = Path.GetDirectoryName(strDTFullFileName) + "\\";
            return strDirName + strFileName + ReadOnlyData.m_strCallEventFielName;
        }
        private List<int> GetDeviceID(List<string> lstDTFullFileName, List<string> lstRelativePath)
        {
            List<int> lstDeviceID = new List<int>();
            for (int i = 0; i < lstDTFullFileName.Count; i++)
            {
                // Two extensions are stripped, as in GetCallEventFileName, so the base name
                // matches the CSV stored in the database.
                string strFileName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(lstDTFullFileName[i]));
                //CSV和DT文件目录已分离，根据相对路径得到CSV文件名
                string strCSVName = lstRelativePath[i].Substring(0, lstRelativePath[i].LastIndexOf('\\') + 1) + strFileName + ".csv";

                using (IDbCommandService dbCommand = DbCommandServiceFactory.Create())
                {
                    // Single quotes are doubled before the name is formatted into the SQL text, as
                    // SQL escapes quotes inside a string literal. A new command service is created
                    // and disposed for each file, so each input costs one query.
                    using (DataTable dtblTemp = (DataTable)dbCommand.ExecuteQuerySQL(string.Format(MySql.SELECT_DeviceID_FROM_T_DriveTest_DeviceInfo, strCSVName.Replace("'", "''"))))
                    {
                        // No matching row adds -1, which the HTML load path treats as a reason to
                        // stop. When several rows match, only the first row's DeviceID is used.
                        if (dtblTemp.Rows.Count < 1)
                        {
                            lstDeviceID.Add(-1);
                        }
                        else if (dtblTemp != null && !(dtblTemp.Rows[0]["DeviceID"] is System.DBNull))
                            lstDeviceID.Add(Convert.ToInt32(dtblTemp.Rows[0]["DeviceID"]));
                    }
                }

            }
            return lstDeviceID;
        }
        private void WriteMailBody(string strEmailBody)
        {
            // Without an input file there is no name to derive the outputs from, so nothing is
            // written and no mail info is produced.
            if (m_lstDtCSVFileName.Count < 1)
            {
                return;
            }
            // The body, mail-info and attachment names share the first input's directory and
            // doubly stripped base name, each with its own suffix from ReadOnlyData. The
            // attachment path is only recorded in the mail info; it is not written here.
            string strFileName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(m_lstDtCSVFileName[0]));
            string strDirName = Path.GetDirectoryName(m_lstDtCSVFileName[0]) + "\\";
            MailInfo udtMailInfo = new MailInfo();
            string strBodyFullFileName = strDirName + strFileName + ReadOnlyData.m_strMailBodyFielName;
            string strMailInfoFileFullName = strDirName + strFileName + ReadOnlyData.m_strMailInfoFielName;
            string strAttachment = strDirName + strFileName + ReadOnlyData.m_strMultiReportFielName;
            //写正文
            StreamWriter sw = File.CreateText(strBodyFullFileName);
            // File.CreateText writes UTF-8 and overwrites any existing body file with the same
            // name, so rerunning the mail step replaces the previous body.
            sw.Write(strEmailBody);
            sw.Dispose();
            //组装mailInfo的信息
            udtMailInfo.m_strMailSubject = m_strMailSubject;
            udtMailInfo.m_strBodyFileName = strBodyFullFileName;
            udtMailInfo.m_strAttatchment = strAttachment;
            // Queries the database again for the first input's region. The lookup reports -1 on
            // failure.
            udtMailInfo.m_intRegionID = GetRegionID();
            // The mail info lists the condition structs of the voice part first, then those of the
            // coverage part. These are the same two lists the problem texts were built from.
            udtMailInfo.m_lstConditionStruct.AddRange(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct);
            udtMailInfo.m_lstConditionStruct.AddRange(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct);
            udtMailInfo.WriteXml(strMailInfoFileFullName);




        }
        /// <summary>
        /// Builds the CSV name the same way as GetDeviceID, but only for the first input. An
        /// exception returns -1: an empty list, a database error, or a scalar that Convert.ToInt32
        /// cannot convert, such as DBNull. A null scalar converts to 0.
        /// </summary>
        private int GetRegionID()
        {
            int intRegionID = -1;
            try
            {
                string strFileName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(m_lstDtCSVFileName[0]));
                string strCSVName = m_lstRelativePath[0].Substring(0, m_lstRelativePath[0].LastIndexOf('\\') + 1) + strFileName + ".csv";
                using (IDbCommandService dbCommand = Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference.DbCommandServiceFactory.Create())
                {
                    return Convert.ToInt32(dbCommand.ExecuteScalarSQL(string.Format(MySql.SELECT_RegionID_FROM_T_DriveTest_DeviceInfo, strCSVName.Replace("'", "''"))));
                }
            }
            catch
            {
                return intRegionID;
            }
        }
        #region 输出问题列表
        /// <summary>
        /// 获取中文问题列表
        /// </summary>
        /// <param name="lstEmailCondition"></param>
        /// <param name="strProblemsString"></param>
        /// <returns></returns>
        private List<string> GetChineseProblemsList(List<Condition> lstEmailCondition, ref string strProblemsString)
        {

            List<string> lstProblems = new List<string>();
            List<string> lstProblemsHeader = new List<string>();
            string strProblemInfo = "";
            #region 语音部分
            // Voice conditions are visited in the order of the voice part's list. Each one is
            // looked up by name among the thresholds and skipped if no limit is configured, so a
            // flagged condition without a limit never reaches the mail.
            for (int i = 0; i < m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct.Count; i++)
            {
                //获得该问题指标的界限值
                Condition udtCondition = m_udtProblemAnalysisCondition.GetProbleCondition(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName);
                if (udtCondition == null)
                    continue;
                // Only conditions with m_ISTrue == 1 produce text. Each one adds a header for the
                // subject and a detail line with the measured value as {0} and the limit as {1}.
                // For example, 3 drops against a limit of 1 give "[*]存在掉话,掉话次数   = 3( >= 1)<br>".
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.CALL_DROP)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.CallDropMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_intDRopCount, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.CallDropInChinese);
                        lstProblems.Add(strProblem);
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.ACCESS_SUCCESS_RATE)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.LowCallSetupRateMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_dblAccessRate, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.LowCallSetupRateInChinese);
                        lstProblems.Add(strProblem);
                    }
                }

                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.ConnectionAttemptFailureNum)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        strProblemInfo = String.Format(ProblemString.ConnectionAttemptFailureNumMoreMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_intConnectionAttemptFailureNum, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.ConnectionAttemptFailureNumMoreInChinese);
                        lstProblems.Add(strProblemInfo);
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.ConnectionReleaseFailureNum)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        strProblemInfo = String.Format(ProblemString.ConnectionReleaseFailureMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_intConnectionReleaseFailureNum, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.ConnectionReleaseFailureInChinese);
                        lstProblems.Add(strProblemInfo);
                    }
                }
            }
            #endregion
            #region 网络性能部分
            // Coverage conditions are visited after the voice ones, so voice problems always come
            // first in both the list and the subject.
            for (int i = 0; i < m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct.Count; i++)
            {
                Condition udtCondition = m_udtProblemAnalysisCondition.GetProbleCondition(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName);
                if (udtCondition == null)
                    continue;
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.BASIC_COVERAGE_RATE)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.LowBasicCoverRateMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblCoverage1Rate, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.LowBasicCoverRateInChinese);
                        lstProblems.Add(strProblem);
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.VOICE_QUALITY)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.LowVoiceQualityMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblNewVoiceQuality, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.LowVoiceQualityInChinese);
                        lstProblems.Add(strProblem);
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.CONNECT_ECIO_Rate)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.ConnectECIORateMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblECIOConnectRate, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.ConnectECIORateInChinese);
                        lstProblems.Add(strProblem);
                    }
                }
                // EVDO coverage uses its own header constant, but with the same Chinese text as
                // basic coverage, so "覆盖率低" can appear twice in the subject if both trigger.
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.EVDO_CoverageRate)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.EVDO_CoverageMoreInfoInChinese, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblEVDOCoverageRage, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.EVDO_CoverageInChinese);
                        lstProblems.Add(strProblem);
                    }
                }
            }
            #endregion
            // Headers are joined with a trailing comma, then cut at the last comma and bracketed:
            // "存在掉话" and "接通率低" give "[存在掉话,接通率低]". With no headers the ref string stays as passed
            // in, which is "" from the callers.
            for (int i = 0; i < lstProblemsHeader.Count; i++)
            {
                strProblemsString = strProblemsString + lstProblemsHeader[i] + ",";
            }

            if (strProblemsString.Length > 0)
            {
                strProblemsString = "[" + strProblemsString.Substring(0, strProblemsString.LastIndexOf(',')) + "]";
            }
            // An empty list gets a single "无" entry, so the template's problem loop still renders
            // one line.
            if (lstProblems.Count == 0)
            {
                lstProblems.Add("无");
            }
            return lstProblems;
        }

        /// <summary>
        /// 获取英文问题列表
        /// </summary>
        /// <param name="lstEmailCondition"></param>
        /// <param name="strProblemsString"></param>
        /// <returns></returns>
        private List<string> GetEnglishProblemsList(List<Condition> lstEmailCondition, ref string strProblemsString)
        {
            List<string> lstProblems = new List<string>();
            List<string> lstProblemsHeader = new List<string>();
            //根据条件枚举内容
            string strProblemInfo = "";
            string strEnglishProblemInfo = "";

            // Clearing first means notes from a previous run are replaced, not merged. Every
            // condition that reaches AddProblemNote gets an entry, with "" when it did not
            // trigger.
            m_dicConst2ProblemNotes.Clear();

            for (int i = 0; i < m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct.Count; i++)
            {
                //英文注释
                strEnglishProblemInfo = "";

                //获得该问题指标的界限值
                Condition udtCondition = m_udtProblemAnalysisCondition.GetProbleCondition(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName);

                // Voice conditions without a configured limit are skipped here and get no note
                // entry at all.
                if (null == udtCondition)
                    continue;
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.CALL_DROP)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.CallDropMoreInfo, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_intDRopCount, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.CallDrop);
                        lstProblems.Add(strProblem);

                        //与上句相同
                        strEnglishProblemInfo = strProblem;
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.ACCESS_SUCCESS_RATE)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.LowCallSetupRateMoreInfo, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_dblAccessRate, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.LowCallSetupRate);
                        lstProblems.Add(strProblem);
                        //与上句相同
                        strEnglishProblemInfo = strProblem;
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.ConnectionAttemptFailureNum)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        strProblemInfo = String.Format(ProblemString.ConnectionAttemptFailureNumMoreInfo, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_intConnectionAttemptFailureNum, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.ConnectionAttemptFailureNum);
                        lstProblems.Add(strProblemInfo);
                        //与上句相同
                        strEnglishProblemInfo = strProblemInfo;
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.ConnectionReleaseFailureNum)
                {
                    if (m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        strProblemInfo = String.Format(ProblemString.ConnectionReleaseFailureMoreInfo, m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_intConnectionReleaseFailureNum, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.ConnectionReleaseFailure);
                        lstProblems.Add(strProblemInfo);
                        //与上句相同
                        strEnglishProblemInfo = strProblemInfo;
                    }
                }

                // The note is stored with its "[*]" and "<br>" markup intact. The static
                // GetProblemNotes(string) strips that markup on lookup.
                AddProblemNote(m_udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct[i].m_strConditionName, strEnglishProblemInfo);
            }

            for (int i = 0; i < m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct.Count; i++)
            {
                //英文注释
                strEnglishProblemInfo = "";
                // Unlike the voice loop, this loop has no skip for a missing limit. An untriggered
                // coverage condition therefore reaches AddProblemNote even when no limit is
                // configured.
                Condition udtCondition = m_udtProblemAnalysisCondition.GetProbleCondition(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName);
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.BASIC_COVERAGE_RATE)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.LowBasicCoverRateMoreInfo, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblCoverage1Rate, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.LowBasicCoverRate);
                        lstProblems.Add(strProblem);
                        //与上句相同
                        strEnglishProblemInfo = strProblem;
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.VOICE_QUALITY)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.LowVoiceQualityMoreInfo, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblNewVoiceQuality, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.LowVoiceQuality);
                        lstProblems.Add(strProblem);
                        strEnglishProblemInfo = strProblem;
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.CONNECT_ECIO_Rate)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.ConnectECIORateMoreInfo, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblECIOConnectRate, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.ConnectECIORate);
                        lstProblems.Add(strProblem);
                        strEnglishProblemInfo = strProblem;
                    }
                }
                if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName == ConditionConst.EVDO_CoverageRate)
                {
                    if (m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_ISTrue == 1)
                    {
                        string strProblem = String.Format(ProblemString.EVDO_CoverageMoreInfo, m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_dblEVDOCoverageRage, udtCondition.m_dblValue);
                        lstProblemsHeader.Add(ProblemString.EVDO_Coverage);
                        lstProblems.Add(strProblem);
                        strEnglishProblemInfo = strProblem;
                    }
                }

                AddProblemNote(m_udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct[i].m_strConditionName, strEnglishProblemInfo);
            }
            // Joined the same way as the Chinese list: "Call drop" and "Low call setup rate" give
            // "[Call drop,Low call setup rate]". Headers keep their own spaces, such as the
            // trailing one in the EVDO coverage header.
            for (int i = 0; i < lstProblemsHeader.Count; i++)
            {
                strProblemsString = strProblemsString + lstProblemsHeader[i] + ",";
            }

            if (strProblemsString.Length > 0)
            {
                strProblemsString = "[" + strProblemsString.Substring(0, strProblemsString.LastIndexOf(',')) + "]";
            }
            // "Null" is the English counterpart of the Chinese placeholder entry, keeping the
            // problem loop at one rendered line.
            if (lstProblems.Count == 0)
            {
                lstProblems.Add("Null");
            }
            return lstProblems;
        }

        /// <summary>
        /// 加问题注释 
        /// </summary>
        /// <param name="strProblemType"></param>
        /// <param name="strNote"></param>
        private void AddProblemNote(string strProblemType, string strNote)
        {
            // The indexer overwrites an existing key. If a condition name appears in both the
            // voice and the coverage lists, the later visit's note wins, even when it is "".
            m_dicConst2ProblemNotes[strProblemType] = strNote;
        }
        /// <summary>
        /// Header strings feed the mail subject. The MoreInfo strings are composite format strings
        /// with {0} as the measured value and {1} as the configured limit, wrapped in "[*]" and
        /// "&lt;br&gt;" markup. Counts are shown against "&gt;=" and rates against "&lt;=".
        /// </summary>
        public class ProblemString
        {
            public static readonly string CallDrop = "Call drop";
            public static readonly string LowCallSetupRate = "Low call setup rate";
            public static readonly string LowBasicCoverRate = "Poor coverage";
            public static readonly string LowVoiceQuality = "Low voice quality";

            /// <summary>
            /// Some headers carry leading or trailing spaces, which survive into the joined
            /// subject: a lone release-failure header gives "[ Connection Release Failure ]".
            /// </summary>
            public static readonly string ConnectECIORate = "Low Access EcIo Rate ";
            public static readonly string EVDO_Coverage = "Poor coverage ";
            public static readonly string ConnectionReleaseFailure = " Connection Release Failure ";
            public static readonly string ConnectionAttemptFailureNum = " Connection Attempt Failure ";

            public static readonly string CallDropMoreInfo = "[*]Call drop,Count = {0}( >= {1})<br>";
            public static readonly string LowCallSetupRateMoreInfo = "[*]Low call setup rate,Call setup success rate = {0}( <= {1})<br>";
            public static readonly string LowBasicCoverRateMoreInfo = "[*]Poor coverage,Basic Cover Rate = {0}( <= {1})<br>";
            public static readonly string LowVoiceQualityMoreInfo = "[*]Low voice quality,Voice quality = {0}( <= {1})<br>";
            public static readonly string ConnectECIORateMoreInfo = "[*]Low Access EcIo Rate,Rate= {0}( <= {1})<br>";
            public static readonly string EVDO_CoverageMoreInfo = "[*]Poor coverage,Cover Rate = {0}( <= {1})<br>";
            public static readonly string ConnectionReleaseFailureMoreInfo = "[*]Connection Release Failure,Count = {0}( >= {1})<br> ";
            /// <summary>
            /// The leading space before "[*]" and the trailing one after "&lt;br&gt;" are kept when
            /// GetProblemNotes strips the markup. With 2 failures against a limit of 1, the note
            /// reads " Connection Attempt Failure,Count = 2( &gt;= 1) ".
            /// </summary>
            public static readonly string ConnectionAttemptFailureNumMoreInfo = " [*]Connection Attempt Failure,Count = {0}( >= {1})<br> ";

            public static readonly string CallDropInChinese = "存在掉话";
            public static readonly string LowCallSetupRateInChinese = "接通率低";
            public static readonly string LowBasicCoverRateInChinese = "覆盖率低";
            public static readonly string LowVoiceQualityInChinese = "语音质量差";

            public static readonly string ConnectECIORateInChinese = "接入EcIo达标率低";
            public static readonly string EVDO_CoverageInChinese = "覆盖率低";
            public static readonly string ConnectionReleaseFailureInChinese = "连接释放失败次数多";
            public static readonly string ConnectionAttemptFailureNumMoreInChinese = "尝试连接失败次数多";

            /// <summary>
            /// The Chinese detail strings follow the same {0}/{1} layout. Only the Chinese list
            /// uses them, so they never enter the notes dictionary.
            /// </summary>
            public static readonly string CallDropMoreInfoInChinese = "[*]存在掉话,掉话次数   = {0}( >= {1})<br>";
            public static readonly string LowCallSetupRateMoreInfoInChinese = "[*]接通率低,接通率     = {0}( <={1})<br>";
            public static readonly string LowBasicCoverRateMoreInfoInChinese = "[*]覆盖率低,基本覆盖率 = {0}( <= {1})<br>";
            public static readonly string LowVoiceQualityMoreInfoInChinese = "[*]语音质量差,语音质量 = {0}( <={1})<br>";

            public static readonly string ConnectECIORateMoreInfoInChinese = "[*]接入ECIO达标率,达标率 = {0}( <={1})<br>";
            public static readonly string EVDO_CoverageMoreInfoInChinese = "[*]覆盖率低,覆盖率 = {0}( <= {1})<br>";
            public static readonly string ConnectionReleaseFailureMoreInfoInChinese = "[*]连接释放失败次数多,次数 = {0}( >= {1})<br> ";
            public static readonly string ConnectionAttemptFailureNumMoreMoreInfoInChinese = " [*]尝试连接失败次数多,次数 = {0}( >= {1})<br> ";
        }
        #endregion
        #endregion
    }
}
