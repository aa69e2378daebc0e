/*
 * Declares the export contract: IExportSource supplies Columns, Formats and a two-dimensional Rows
 * array, and IExportSourceMethod writes them to a destination file, with or without a template. It
 * can export synchronously or through the Begin/End asynchronous pattern and exposes Progress and
 * cancellation.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace Dalmelor.Torterio.Framework.Common
{
    //导出数据委托定义
    delegate bool ExportDataHandler(IExportSource udtExportSource, string strTemplateFileFullName, string strDestFileFullName);

    //Excel数据源接口
    public interface IExportSource
    {

        object[] Columns
        {
            get;
        }

        object[] Formats
        {
            get;
        }

        object[,] Rows
        {
            get;
        }
    }

    //导出方法接口
    public interface IExportSourceMethod
    {

        int Progress
        {
            get;
        }

        bool Export(IExportSource udtExportSource, string strDestFileFullName);

        bool Export(IExportSource udtExportSource, string strTemplateFileFullName, string strDestFileFullName);

        /// <summary>
        /// The returned IAsyncResult is passed to EndExport to get the bool outcome.
        /// </summary>
        IAsyncResult BeginExport(IExportSource udtExportSource, string strDestFileFullName, AsyncCallback aynCallBack, Object objState);

        IAsyncResult BeginExport(IExportSource udtExportSource, string strTemplateFileFullName, string strDestFileFullName, AsyncCallback aynCallBack, Object objState);

        bool EndExport(IAsyncResult aynResult);

        void Cancel();

        bool TaskCancel
        {
            get;
            set;
        }
    }
}
