/*
 * Appends text lines to a file, creating the file when it does not exist, and pushes each line to
 * disk as soon as it is written. Open must be called first. Before that, WriteLine and Close only
 * log an error, and Dispose releases the writer.
 */
using System.IO;

using Dalmelor.Torterio.Framework.Db;


namespace Dalmelor.Torterio.Framework.Common
{
    public class KeepAliveFileWriter : System.IDisposable
    {
        readonly log4net.ILog m_logLogger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        string m_strFileName = "";
        /// <summary>
        /// Stays null until Open, so WriteLine and Close check it and log an error instead of
        /// throwing.
        /// </summary>
        StreamWriter m_swWriter = null;

        #region 应用级别，不能删除！
        public void Open(string strFileName)
        {
            m_strFileName = strFileName;
            if (File.Exists(strFileName))
            {
                // An existing file keeps its content, and new lines are added after it.
                m_swWriter = File.AppendText(strFileName); 
            }
            else
            {
                m_swWriter = File.CreateText(strFileName);
            }
            
            if (m_swWriter == null)
            {
                m_logLogger.Error("Open file error~~~");
            }
        }

        public void WriteLine(string strText)
        {
            if (m_swWriter == null)
            {
                m_logLogger.Error("Write file error~~~");
                return;
            }

            m_swWriter.WriteLine(strText);
            // Flushing after every line puts the text in the file at once, so it is there even if
            // the writer is never closed.
            m_swWriter.Flush();
        }

        public void Close()
        {
            if (m_swWriter == null)
            {
                m_logLogger.Error("Close file error~~~");
                return;
            }
            m_swWriter.Close();
        }

        public void Dispose()
        {
            if (m_swWriter != null)
            {
                m_swWriter.Dispose();
            }
        }
        #endregion
    }
}
