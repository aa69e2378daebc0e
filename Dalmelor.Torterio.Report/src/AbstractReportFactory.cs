/*
 * Builds the trees of statistics items that reports use. Subclasses must supply the basic items
 * and may override the event items, which default to null. For KPI statistics, each attribute name
 * is looked up as a theme in the drive-test theme file. The theme's categories, plus one catch-all
 * range, each get one StatisticsItem per requested statistics type. The result is a tree of
 * attribute, then category, then statistics type.
 */
using System.Collections.Generic;
using Dalmelor.Torterio.Report;
using Dalmelor.Torterio.Framework;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility.Theme;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    abstract class AbstractReportFactory
    {
        public abstract List<StatisticsItem> CreateBasicStatisticsItems();

        /// <summary>
        /// Returns null unless overridden, so callers must treat null as meaning no event
        /// statistics.
        /// </summary>
        public virtual List<StatisticsItem> CreateEventStatisticsItems() { return null; }

        public virtual List<KpiStatisticsItem> CreateKpiStatisticsItems(List<string> lstStatisticsAttribute, List<StatisticsType> lstStatisticsType)
        {
            List<KpiStatisticsItem> lstKpiStatisticsItems = new List<KpiStatisticsItem>();
            // One loader is built per call and shared by every attribute, so all lookups in this
            // call go through the same loader instance.
            IThemeDataLoader udtThemeDataLoader = new RouteTestThemeDataLoader(PathReadonly.m_strDriveTestThemeFile);
            foreach (string strStatisticsAttribute in lstStatisticsAttribute)
            {
                lstKpiStatisticsItems.Add(CreateKpiStatisticsItem(strStatisticsAttribute, lstStatisticsType, udtThemeDataLoader));
            }
            return lstKpiStatisticsItems;
        }

        private KpiStatisticsItem CreateKpiStatisticsItem(string strAttributeName, List<StatisticsType> lstStatisticsType, IThemeDataLoader udtThemeDataLoader)
        {
            KpiStatisticsItem udtKpiStatisticsItem = new KpiStatisticsItem(strAttributeName);
            IUserThemeData udtThemeData = udtThemeDataLoader.GetThemeDataByThemeName(strAttributeName);
            List<CategoryItem> lstCategoryItems = new List<CategoryItem>();
            // An attribute without a theme keeps the empty list and ends up with only the
            // catch-all category added below.
            if (udtThemeData != null)
                lstCategoryItems = udtThemeData.CreateCategoryItems();
            // The catch-all range is appended last and is always present. Example: a theme with
            // three ranges and two requested statistics types yields four categories and eight
            // StatisticsItems.
            lstCategoryItems.Add(new CategoryItem(string.Format(MySql.Filter_Attribute_NotNull, strAttributeName), " (-INF,+INF) ", string.Format("-INF < [{0}] < +INF", strAttributeName))); // All
            foreach (CategoryItem udtCategoryItem in lstCategoryItems) // for each category, create "CategoryItem"
            {
                udtKpiStatisticsItem.CategoryStatisticsItems.Add(CreateCategoryStatisticsItem(strAttributeName, udtCategoryItem, lstStatisticsType));
            }
            return udtKpiStatisticsItem;
        }

        private CategoryStatisticsItem CreateCategoryStatisticsItem(string strAttributeName, CategoryItem udtCategoryItem, List<StatisticsType> lstStatisticsType)  // for each Stat type (percentage, min, max, average), create "StatisticsItem"
        {
            CategoryStatisticsItem udtCategoryStatisticsItem = new CategoryStatisticsItem(udtCategoryItem);
            foreach (StatisticsType enumType in lstStatisticsType)
            {
                if (enumType == StatisticsType.Percentage)// 1) For percentage
                {
                    // Percentage passes two filters: the category query, and the attribute's
                    // filter built by filling MySql.Filter_Attribute_NotNull with the attribute
                    // name.
                    udtCategoryStatisticsItem.StatisticsItems.Add(new StatisticsItem(strAttributeName, enumType, StatisticsArgsType.FilterFilter, udtCategoryItem.QueryText, strAttributeName, string.Format(MySql.Filter_Attribute_NotNull, strAttributeName)));
                }
                else // 2) For Min, Max, Average
                {
                    // Every other type passes the category query plus the attribute itself, with
                    // an empty second filter.
                    udtCategoryStatisticsItem.StatisticsItems.Add(new StatisticsItem(strAttributeName, enumType, StatisticsArgsType.FilterAttribute, udtCategoryItem.QueryText, strAttributeName, ""));
                }
            }
            return udtCategoryStatisticsItem;
        }
    }
}
