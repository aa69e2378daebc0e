/*
 * Lease sponsor that extends any lease it is asked about by
 * RemotingReadOnly.Renew_On_Call_Time_Minutes minutes each time, keeping the remote object alive
 * while the sponsor stays registered.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;

namespace Dalmelor.Torterio.Framework.Remoting
{
    public class RemotingClientSponsor : ISponsor
    {
        public RemotingClientSponsor()
        { }

        #region ISponsor 成员
        ///<exclude/>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
        public TimeSpan Renewal(ILease lease)
        {
            return(TimeSpan.FromMinutes(RemotingReadOnly.Renew_On_Call_Time_Minutes));
        }
        #endregion
    }
}
