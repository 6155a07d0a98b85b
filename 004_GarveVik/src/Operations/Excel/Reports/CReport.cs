/*
 * Base class for Excel reports. Subclasses register their pages with AddPage and may set
 * TemplateFileName, and Create drives Excel through COM to fill and save a workbook. When the
 * template file exists, each page is built on the template sheet with the same name. Otherwise
 * each page gets a new sheet added after the last one, and the first sheet is removed at the end.
 * Pages are built in the order they were added, each with the same connection and filter, and the
 * workbook is saved only when every page was built.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using BELRATIA.Common;
using Microsoft.Office.Interop.Excel2000;

namespace GarveVik.Operations.Excel.Reports
{
    internal abstract class CReport
    {

        private COperator _Operator;
        private List<CPage> _Pages;
        /// <summary>
        /// Empty by default, which File.Exists reports as missing, so a report without a template
        /// builds a fresh workbook.
        /// </summary>
        private string _TemplateFileName = "";

        protected CReport()
        {
            _Pages = new List<CPage>();
        }

        //-----------------------------------------------------------------------
        public void Create(IDbConnection Connection, string FileName, CFilter Filter)
        {

            Microsoft.Office.Interop.Excel2000.Application app = null;
            Workbook wb = null;
            Worksheet ws = null;
            // Becomes true only after every page and the sheet selection succeeded, and it decides
            // whether the finally block saves.
            bool Built = false;

            try
            {

                // Checked once, so both the workbook source and how each sheet is found depend on
                // this single result.
                bool UseTemplate = File.Exists(_TemplateFileName);

                app = new Microsoft.Office.Interop.Excel2000.ApplicationClass();
                if (app == null)
                {
                    throw new Exception("Unable to create a new Excel Application!");
                }

                // Excel stays hidden with alerts off, so closing and overwriting the target file
                // raise no prompts.
                app.Visible = false;
                app.DisplayAlerts = false;

                if (UseTemplate)
                {
                    // The template is opened read-only, so filling it never changes the template
                    // file. The result is saved under FileName instead.
                    wb = app.Workbooks.Open(_TemplateFileName, 0, true, Type.Missing, Type.Missing, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    if (wb == null)
                    {
                        throw new Exception("Unable to open the Excel Workbook Template!");
                    }
                }
                else
                {
                    wb = app.Workbooks.Add(true);
                    if (wb == null)
                    {
                        throw new Exception("Unable to create a new Excel Workbook!");
                    }
                }

                foreach (CPage Page in _Pages)
                {

                    if (UseTemplate)
                    {
                        // In template mode, each page name must match an existing sheet, or the
                        // report fails.
                        ws = wb.Worksheets[Page.Name] as Worksheet;
                        if (ws == null)
                        {
                            throw new Exception("Unable to retrieve the Excel Worksheet");
                        }
                    }
                    else
                    {
                        // The new sheet goes after the current last sheet, so sheets end up in
                        // page order.
                        Worksheet LastSheet = wb.Worksheets.Count > 0 ? wb.Worksheets[wb.Worksheets.Count] as Worksheet : null;
                        ws = wb.Worksheets.Add(Type.Missing, LastSheet != null ? LastSheet : Type.Missing, Type.Missing, Type.Missing) as Worksheet;
                        if (ws == null)
                        {
                            throw new Exception("Unable to create a new Excel Worksheet");
                        }
                    }

                    // Also applied to template sheets, where the name already matches.
                    ws.Name = Page.Name;

                    // Each page fills its own sheet using the shared connection and the caller's
                    // filter. The template flag is passed on.
                    Page.Build(ws, Connection, Filter, UseTemplate);

                }

                if (!UseTemplate)
                {

                    // delete first empty sheet
                    Worksheet FirstSheet = wb.Worksheets.Count > 0 ? wb.Worksheets[1] as Worksheet : null;
                    if (FirstSheet != null)
                    {
                        FirstSheet.Delete();
                    }
                }

                // The first sheet, which after the deletion above is the first page's sheet in the
                // non-template case, is selected so the file opens on it.
                Worksheet FocusSheet = wb.Worksheets.Count > 0 ? wb.Worksheets[1] as Worksheet : null;
                if (FocusSheet != null)
                {
                    FocusSheet.Select(Type.Missing);
                }

                Built = true;
            }
            finally
            {
                if (wb != null)
                {
                    // Saves to FileName only when every page was built; a failed build closes
                    // without saving, so no partial workbook is written.
                    wb.Close(Built, FileName, Type.Missing);
                }

            }
            
        }

        //-----------------------------------------------------------------------
        protected CPage AddPage(CPage Page)
        {
            // Returns the same page, so a subclass can add it and keep configuring it in one
            // expression.
            _Pages.Add(Page);
            return Page;
        }

        //-----------------------------------------------------------------------
        protected CPage AddPage(string Name)
        {
            // Makes a page with the given name. That name also becomes the worksheet name when
            // Create runs.
            return this.AddPage(new CPage(Name));
        }

        #region Properties

        //-----------------------------------------------------------------------
        public COperator Operator
        {
            get { return _Operator; }

            set
            {
                // CExcel sets this before calling Create.
                _Operator = value;
            }

        }

        //-----------------------------------------------------------------------
        protected string TemplateFileName
        {
            get { return _TemplateFileName; }

            set
            {
                // Checked with File.Exists on each Create, so a path that does not exist falls
                // back to a new workbook instead of failing.
                _TemplateFileName = value;
            }

        }

        #endregion Properties

    }
}
