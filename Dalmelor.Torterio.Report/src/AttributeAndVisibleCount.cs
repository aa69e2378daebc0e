/*
 * Holds two pairs of counts and totals for one named attribute, and derives an average for each
 * pair. Callers set the counts and totals through properties, and each average divides a total by
 * its visible count, with a guard for zero.
 */
namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 条件对应的统计数据。
    /// </summary>
    public class AttributeAndVisibleCount
    {
        #region Methods

        /// <summary>
        /// 取从服务器取得的第一个可视统计数据的均值。由FirstTotalValue/FirstVisibleCount计算。
        /// </summary>
        /// <returns></returns>
        public double GetFirstVisibleAverage()
        {
            // For example, FirstTotalValue 150.0 with FirstVisibleCount 3 gives 50.0. A count of 0
            // returns 0 instead of a double division result such as NaN or infinity.
            return FirstVisibleCount == 0 ? 0 : FirstTotalValue / FirstVisibleCount;
        }

        /// <summary>
        /// 取从服务器取得的第二个可视统计数据的均值。由SecondTotalValue/SecondVisibleCount计算。
        /// </summary>
        /// <returns></returns>
        public double GetSecondVisibleAverage()
        {
            // Same rule for the second pair: SecondTotalValue 9.0 over 4 gives 2.25, and a count
            // of 0 gives 0.
            return SecondVisibleCount == 0 ? 0 : SecondTotalValue / SecondVisibleCount;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Stored as given with no checks, and starts as an empty string.
        /// </summary>
        public string AttibuteName
        {
            get { return m_strAttributeName; }
            set { m_strAttributeName = value; }
        }

        /// <summary>
        /// 从服务器取得的第一个总数据的总个数。
        /// </summary>
        public int FirstTotalCount
        {
            get { return m_intFirstTotalCount; }
            set { m_intFirstTotalCount = value; }
        }

        /// <summary>
        /// 从服务器取得的第二个总数据的总个数。
        /// </summary>
        public int SecondTotalCount
        {
            get { return m_intSecondTotalCount; }
            set { m_intSecondTotalCount = value; }
        }

        /// <summary>
        /// 从服务器取得的第一个可视数据的总个数。当计数为SUM合统计数据平均值为AVG时有效。
        /// </summary>
        public int FirstVisibleCount
        {
            get { return m_intFirstVisibleCount; }
            set { m_intFirstVisibleCount = value; }
        }

        /// <summary>
        /// 从服务器取得的第二个可视数据的总个数。当计数为SUM合统计数据平均值为AVG时有效。
        /// </summary>
        public int SecondVisibleCount
        {
            get { return m_intSecondVisibleCount; }
            set { m_intSecondVisibleCount = value; }
        }
        #endregion

        #region Data Members

        private string m_strAttributeName = "";
        private int m_intFirstTotalCount = 0;
        private int m_intFirstVisibleCount = 0;
        private int m_intSecondTotalCount = 0;
        private int m_intSecondVisibleCount = 0;
        #endregion

        #region Properties
        /// <summary>
        /// The numerator for GetFirstVisibleAverage; it is kept apart from FirstTotalCount, which
        /// the averages do not use.
        /// </summary>
        public double FirstTotalValue
        {
            get { return m_dblFirstTotalValue; }
            set { m_dblFirstTotalValue = value; }
        }

        /// <summary>
        /// The numerator for GetSecondVisibleAverage.
        /// </summary>
        public double SecondTotalValue
        {
            get { return m_dblSecondTotalValue; }
            set { m_dblSecondTotalValue = value; }
        }

        private double m_dblFirstTotalValue = 0;
        private double m_dblSecondTotalValue = 0;
        #endregion
    }
}
