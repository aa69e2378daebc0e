/*
 * A mutable value type holding an event type, a reason text and a count; each property only reads
 * or writes its backing field. Because it is a struct, each copy taken from a list or a variable
 * is independent, so setting Count on a copy leaves the original unchanged.
 */
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Dtms.Common;

namespace Dalmelor.Torterio.Report
{
    internal struct EventItem
    {
        private EventType m_udtEventType;
        private string m_strReason;
        private int m_intCount;

        public EventType EventType
        {
            get
            {
                return m_udtEventType;
            }
            set
            {
                m_udtEventType = value;
            }
        }

        public string Reason
        {
            get
            {
                return m_strReason;
            }
            set
            {
                m_strReason = value;
            }
        }

        public int Count
        {
            get
            {
                return m_intCount;
            }
            set
            {
                m_intCount = value;
            }
        }
    }
}
