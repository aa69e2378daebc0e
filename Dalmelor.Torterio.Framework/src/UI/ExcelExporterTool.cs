/*
 * Adds an "Export to Excel..." item to a context menu and, on click, hands a GridEX or a DataTable
 * to FormDataExcelExporter with a template name and a timestamped file name, then shows that form
 * modally. Each InitExportInformation overload adds the menu item and stores the suffix and
 * template. With the callback overload, the callback can set GridexData or DataTableData just
 * before Export reads them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace Dalmelor.Torterio.Framework.UI
{
    public class ExcelExporterTool
    {
        private string m_strFileNameSuffix = "";
        private string m_strTemplateName = "";
        /// <summary>
        /// Called with this tool on every menu click, before Export runs.
        /// </summary>
        private GetExportData m_udtGetExportData = null;
        private GridEX m_gridExExport = null;
        private DataTable m_dtbData = null;

        public void InitExportInformation(ContextMenuStrip cntmsMenu, string strFileNameSuffix, string strTemplateName, GetExportData udtGetExportData)
        {
            AddMenuStrip(cntmsMenu);
            m_strFileNameSuffix = strFileNameSuffix;
            m_udtGetExportData = udtGetExportData;
            m_strTemplateName = strTemplateName;
        }

        public void InitExportInformation(ContextMenuStrip cntmsMenu, string strFileNameSuffix, string strTemplateName, GridEX gridExExport, DataTable dtbData)
        {
            AddMenuStrip(cntmsMenu);
            m_gridExExport = gridExExport;
            m_dtbData = dtbData;
            m_strFileNameSuffix = strFileNameSuffix;
            m_strTemplateName = strTemplateName;
        }

        public GridEX GridexData
        {
            set
            {
                m_gridExExport = value;
            }
        }

        public DataTable DataTableData
        {
            set
            {
                m_dtbData = value;
            }
        }

        public void Export()
        {
            using (FormDataExcelExporter formDataExcelExporter = new FormDataExcelExporter())
            {
                string strFileName = GetDefaultFileName();
                // A grid wins over a table when both are set. If neither is set, the dialog still
                // opens with nothing passed to it.
                if (null != m_gridExExport)
                {
                    formDataExcelExporter.Export(m_gridExExport, m_strTemplateName, strFileName);
                }
                else if (null != m_dtbData)
                {
                    formDataExcelExporter.Export(m_dtbData, m_strTemplateName, strFileName);
                }
                formDataExcelExporter.ShowDialog();
            }
        }

        private void AddMenuStrip(ContextMenuStrip cntmsMenu)
        {
            // With a null menu no item is added, but the caller's fields are still stored, so
            // Export can be called directly.
            if (null == cntmsMenu) { return; }
            ToolStripMenuItem mnuExport = new ToolStripMenuItem();
            mnuExport.Name = "mnuExport";
            mnuExport.Size = new System.Drawing.Size(178, 22);
            mnuExport.Text = "Export to Excel...";
            mnuExport.Click += new System.EventHandler(mnuExport_Click);
            cntmsMenu.Items.Add(mnuExport);
        }

        void mnuExport_Click(object sender, EventArgs e)
        {
            if (null != m_udtGetExportData)
            {
                m_udtGetExportData(this);
                // Lets pending window messages be handled before the modal exporter form opens.
                Application.DoEvents();
            }

            Export();
        }

        private string GetDefaultFileName()
        {
            // Local time as fourteen digits, year through second, followed by the suffix as given.
            // An empty suffix leaves just the timestamp.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + m_strFileNameSuffix;
        }

    }
}
