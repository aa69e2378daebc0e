/*
 * Pairs one category item, a label with its condition, with a list of statistics to compute for
 * that category. Both parts can be replaced through properties.
 */
using System.Collections.Generic;
using Dalmelor.Torterio.Utility.Theme;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 分类统计类。通过包含“分类项(类别的Label和条件)”和“统计项”组成。
    /// </summary>
    class CategoryStatisticsItem
    {
        #region Constructors

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <param name="udtCategoryItem"></param>
        public CategoryStatisticsItem(CategoryItem udtCategoryItem)
        {
            // Only the category is set here; the statistics list starts empty and callers fill it
            // through StatisticsItems.
            m_udtCategoryItem = udtCategoryItem;
        }
        #endregion

        #region Properties

        /// <summary>
        /// 类别及条件，CategoryItem类型。
        /// </summary>
        public CategoryItem CategoryItem
        {
            get { return m_udtCategoryItem; }
            set { m_udtCategoryItem = value; }
        }

        /// <summary>
        /// StatisticsItem类型列表。
        /// </summary>
        public List<StatisticsItem> StatisticsItems
        {
            get { return m_lstStatisticsItem; }
            set { m_lstStatisticsItem = value; }
        }
        #endregion

        #region Data Members

        private CategoryItem m_udtCategoryItem = null;
        /// <summary>
        /// Created with the object, so StatisticsItems is not null unless a caller assigns null.
        /// </summary>
        private List<StatisticsItem> m_lstStatisticsItem = new List<StatisticsItem>();
        #endregion
    }
}
