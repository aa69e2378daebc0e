/*
 * Collects remoting configuration constants: the client settings file name, a slash-separated
 * path, and pairs of a setting key with its default value. The pairs cover channel, address, port,
 * formatter, type filter level, mode, library file, type and interface.
 */
using System;

namespace Dalmelor.Torterio.Framework.Remoting
{
    public static class RemotingReadOnly
    {
        /// <summary>
        /// Takes channel, address, port and interface in that order, joined by ://, : and /.
        /// </summary>
        public static readonly string RemotingServer_Address = "{0}://{1}:{2}/{3}";
        public static readonly string RemotingClient_File_name = "RemotingClient_Configure.xml";

        public static readonly string Remoting_Default_MapServerPath = "/Configure/DbServer";

        public static readonly string Remoting_Default_Channel = "Channel";
        /// <summary>
        /// Default and comparison constants differ in case (Tcp vs HTTP, Full vs FULL), so any
        /// match between them needs a case-insensitive comparison.
        /// </summary>
        public static readonly string Remoting_Default_Channel_Value = "Tcp";
        public static readonly string Remoting_Channel_Http = "HTTP";

        public static readonly string Remoting_Default_Address = "Address";
        public static readonly string Remoting_Default_Address_Value = "127.0.0.1";

        public static readonly string Remoting_Default_Port = "Port";
        /// <summary>
        /// Kept as a string like the other defaults; it must be parsed to an int before use as a
        /// port.
        /// </summary>
        public static readonly string Remoting_Default_Port_Value = "23235";

        public static readonly string Remoting_Default_Formatter = "Formatter";
        public static readonly string Remoting_Default_Formatter_Value = "Binary";
        public static readonly string Remoting_Formatter_Soap = "SOAP";

        public static readonly string Remoting_Default_TypeFilterLevel = "TypeFilterLevel";
        public static readonly string Remoting_Default_TypeFilterLevel_Value = "Full";
        public static readonly string Remoting_TypeFilterLevel_Full = "FULL";

        public static readonly string Remoting_Default_Mode = "Mode";
        public static readonly string Remoting_Default_Mode_Value = "Singleton";

        public static readonly string Remoting_Default_LibFileName = "LibFileName";
        public static readonly string Remoting_Default_LibFileName_Value = string.Empty;
        public static readonly string Remoting_Default_Type = "Type";
        public static readonly string Remoting_Default_Type_Value = string.Empty;
        public static readonly string Remoting_Default_Interface = "Interface";
        public static readonly string Remoting_Default_Interface_Value = string.Empty;

        /// <summary>
        /// Whole minutes: an initial lease of 10, renewed to 5 on each call.
        /// </summary>
        public static readonly int Initial_Lease_Time_Minutes = 10;
        public static readonly int Renew_On_Call_Time_Minutes = 5;
    }
}
