/*
 * Holds one remoting channel description together with the type descriptions that belong to it.
 * The list object is created once and kept; the TypeInfos setter copies the given items into it
 * rather than replacing the list.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Remoting
{
    public class RemotingServiceInfo
    {
        private RemotingChannelInfo m_udtRemotingChannelInfo;
        private List<RemotingTypeInfo> m_lstTypeInfo = new List<RemotingTypeInfo>();

        public RemotingServiceInfo()
        {
        }

        public RemotingServiceInfo(RemotingChannelInfo udtRemotingChannelInfo, IEnumerable<RemotingTypeInfo> lstRemotingTypeInfo)
        {
            m_udtRemotingChannelInfo = udtRemotingChannelInfo;
            // A null sequence makes AddRange throw ArgumentNullException.
            m_lstTypeInfo.AddRange(lstRemotingTypeInfo);
        }

        #region properties
        public RemotingChannelInfo ChannelInfo
        {
            get { return m_udtRemotingChannelInfo; }
            set { m_udtRemotingChannelInfo = value; }
        }

        public List<RemotingTypeInfo> TypeInfos
        {
            get { return m_lstTypeInfo; }
            set 
            {
                // Assigning null empties the list. Assigning the list's own instance clears it
                // before copying, which leaves it empty.
                m_lstTypeInfo.Clear();
                if (null != value)
                {
                    m_lstTypeInfo.AddRange(value);
                }
            }
        }
        #endregion
    }
}
