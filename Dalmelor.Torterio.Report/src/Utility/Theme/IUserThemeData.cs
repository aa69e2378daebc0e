using System;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Utility.Theme
{
    /// <summary>
    /// 一个指标的主题：按顺序排列的分级(区间)及其颜色
    /// </summary>
    public interface IUserThemeData
    {
        /// <summary>
        /// 每个分级一个分类项(过滤条件、区间文字、条件文字)
        /// </summary>
        List<CategoryItem> CreateCategoryItems();

        /// <summary>
        /// 按分级统计数值个数；每个分级一项，不在任何分级内的值不计
        /// </summary>
        List<CategoryStruct> GetCategorysByDtValue(List<Object> lstValue);
    }
}
