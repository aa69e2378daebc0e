/*
 * Decides whether a subscription item applies by testing its named conditions against a list of
 * known conditions given at construction. An item applies only when its subscribe flag is "1". It
 * also needs at least one condition that is either the NONE condition or a known condition marked
 * true.
 */
using System;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    public class UserSubscriptionChecker
    {
        /// <summary>
        /// Throws on a null list. The entries are copied into a list of the checker's own, so later
        /// adds or removals on the caller's list are not seen.
        /// </summary>
        public UserSubscriptionChecker(IList<ConditionStruct> lstConditionStruct)
        {
            if (null == lstConditionStruct)
            {
                throw new ArgumentNullException("lstConditionStruct");
            }
            m_lstConditionStruct.AddRange(lstConditionStruct);

        }

        public bool Check(SubscribeItem udtSubscribeItem)
        {
            //不允许订阅的，则直接返回false
            if ("1" != udtSubscribeItem.m_strISSubscribe)
            {
                return false;
            }
            else
            {
                //满足条件之一的，订阅
                return CheckCondition(udtSubscribeItem.m_lstSubscribeCondition);
            }
        }

        /// <summary>
        /// An empty list, or one naming only unknown or false conditions, gives false. When several
        /// known conditions share a name, only the first is checked.
        /// </summary>
        private bool CheckCondition(IList<string> lstSubscribeCondition)
        {
            foreach (string tmpCheckedCondition in lstSubscribeCondition)
            {
                //条件名为none的，不论是否满足，都允许订阅
                if (tmpCheckedCondition == ConditionConst.NONE)
                {
                    return true;
                }

                ConditionStruct ConditionItem =
                    m_lstConditionStruct.Find(delegate(ConditionStruct searchCondition)
                    { return searchCondition.m_strConditionName == tmpCheckedCondition; });
                //满足条件之一的，订阅
                if (ConditionItem != null && ConditionItem.m_ISTrue == 1)
                {
                    return true;
                }
            }

            return false;
        }

        private List<ConditionStruct> m_lstConditionStruct = new List<ConditionStruct>();
    }
}
