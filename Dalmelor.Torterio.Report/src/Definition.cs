using System;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 关系类型:无，等于， 大于等于， 小于等于
    /// </summary>
    enum RelationType
    {
        None = 0,
        Equal = 1,
        LessAndEqual = 2,
        GreatAndEqual = 3
    }

    /// <summary>
    /// 数据类型：只有两种情况，Int，Double
    /// </summary>
    enum DataType
    {
        Double = 0,
        Int = 1
    }

    /// <summary>
    /// Tells which part of a statistics item an argument fills.
    /// </summary>
    enum StatisticsArgsType
    {
        AttributeName = 0, // 属性名称
        Filter = 1, // 过滤条件， 如果此参数存在，则本统计项为过滤条件不为空
        FilterAttribute = 2, // 过滤条件使用的属性
        FilterFilter = 3, // 过滤条件
        Category = 4
    }

    /// <summary>
    /// 数据生产类型
    /// </summary>
    public enum StatisticsType
    {
        Minimum = 0, // 最小值
        Maximum = 1, // 最大值
        Median = 2, // 中位数
        Average = 3, // 平均值
        Sum = 4, // 求和
        Count = 5, // 计数
        Percentage = 6, // 比率(汇总表)

        Variance = 7, // 方差
        StandardDeviation = 8, // 标准差
        Complex = 9 // 厂家个数
    }

    // 窗体参数改变
    public delegate void FormParamersChanged(FormDataStatisticsReport sender);

    // 统计
    delegate object Statistics(System.Data.DataTable dtbSourceData, string strFirstArgument, string strSecondArgument);
}
