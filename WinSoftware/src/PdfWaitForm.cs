/*
 * Builds a PDF of a calculation on a BackgroundWorker while a small dialog shows a wait text, then
 * closes itself. The caller sets _docgen, _calc, _mode and _pdf before showing the form and reads
 * _success after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Tordalio;

namespace WinSoftware
{
    /// <summary>
    /// Creates the PDF of a calculation (DocuGenerator) while showing a wait message; closes when done.
    /// </summary>
    public class PdfWaitForm : Form
    {
        public DocuGenerator _docgen;
        public Stream _pdf;
        public DocuResultPageMode _mode;
        public CalculationBase _calc;
        public bool _success;

        private readonly BackgroundWorker worker = new BackgroundWorker();

        public PdfWaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "PDF ..." });
            worker.DoWork += (s, e) => e.Result = _docgen.CreatePDF(_calc, _mode, _pdf);
            worker.RunWorkerCompleted += (s, e) =>
            {
                // Checking e.Error first avoids reading e.Result, which throws when CreatePDF
                // threw; an exception or a false return both give false.
                _success = e.Error == null && (bool)e.Result;
                Close();
            };
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Controls[0] is the label added in the constructor, and _calc must already be set
            // here.
            Controls[0].Text = _calc.User.GetToken("WIN_CreatePDF") + " ...";
            // Starting in OnShown lets the dialog appear before the work begins.
            worker.RunWorkerAsync();
        }
    }
}
