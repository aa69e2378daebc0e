namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Row labels of the KPI report sheets: one text per statistics type and the labels of the
    /// KPI, statistics and category rows.
    /// </summary>
    public static class StaticReadOnly
    {
        #region 统计方式
        public static readonly string StatisticsType_Minimum = "Minimum";
        public static readonly string StatisticsType_Maximum = "Maximum";
        public static readonly string StatisticsType_Median = "Median";
        public static readonly string StatisticsType_Average = "Average";
        public static readonly string StatisticsType_Sum = "Sum";
        public static readonly string StatisticsType_Count = "Count";
        public static readonly string StatisticsType_Percentage = "Percentage";
        public static readonly string StatisticsType_Variance = "Variance";
        public static readonly string StatisticsType_StandardDeviation = "Standard Deviation";
        public static readonly string StatisticsType_Complex = "Complex";
        #endregion

        #region 行标签
        public static readonly string Statistics_Kpi_En = "KPI";
        public static readonly string Statistics_Text_En = "Statistics";
        public static readonly string Statistics_Category_En = "Category";
        #endregion
    }
}
