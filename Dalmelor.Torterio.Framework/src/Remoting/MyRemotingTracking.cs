using System;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Remoting
{
    /// <summary>
    /// Remoting的trace信息
    /// </summary>
    public class MyRemotingTracking : ITrackingHandler
    {
        #region ITrackingHandler 成员

        /// <summary>
        /// Logs when an object is disconnected
        /// </summary>
        /// <param name="obj"></param>
        public void DisconnectedObject(object obj)
        {
            LogConsole.LogDebug(string.Format("Object {0} is disconnected at {1}", obj, System.DateTime.Now));
        }

        /// <summary>
        /// The MarshaledObject method is called when a new ObjRef instance is created for an object.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="or"></param>
        public void MarshaledObject(object obj, ObjRef or)
        {
            LogConsole.LogDebug(string.Format("Object {0} is marshaled at {1}", obj, System.DateTime.Now));
        }

        /// <summary>
        /// Unmarshaled object
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="or"></param>
        public void UnmarshaledObject(object obj, ObjRef or)
        {
            LogConsole.LogDebug(string.Format("Object {0} is unmarshaled at {1}", obj, System.DateTime.Now));
        }

        #endregion
    }
}
