// Stand-in for DevExpress XtraReports: a renderer, so a plain stand-in. It keeps the layout text it was given and prints one page of values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Parameters
{
    public enum ParameterType { String, DateTime, Int32, Int64, Float, Double, Decimal, Boolean }

    public class Parameter
    {
        public Parameter()
        {
            Type = typeof(string);
        }

        public string Name { get; set; }

        public Type Type { get; set; }

        public object Value { get; set; }

        /// <summary>Type, named as a ParameterType.</summary>
        public ParameterType ParameterType
        {
            get { return (ParameterType)Enum.Parse(typeof(ParameterType), Type == typeof(float) ? "Float" : Type.Name); }
        }
    }

    public class ParameterCollection : List<Parameter>
    {
    }
}

namespace DevExpress.XtraReports.UI
{
    public class Band
    {
        public float Height { get; set; }
    }

    public class DetailBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class BandCollection : List<Band>
    {
    }

    /// <summary>
    /// Keeps the layout text LoadLayout read and gives it back from SaveLayout. Export, print and preview
    /// show one page: the parameters' values, then the first row of each table of DataSource.
    /// </summary>
    public class XtraReport : Component, ISupportInitialize
    {
        public XtraReport()
        {
            Bands = new BandCollection();
            Parameters = new ParameterCollection();
            LayoutText = string.Empty;
        }

        public BandCollection Bands { get; private set; }

        public ParameterCollection Parameters { get; private set; }

        public object DataSource { get; set; }

        public string PrinterName { get; set; }

        public bool ShowPrintMarginsWarning { get; set; }

        public bool ShowPrintStatusDialog { get; set; }

        /// <summary>The layout as text, as loaded, edited in the designer and saved.</summary>
        internal string LayoutText { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void LoadLayout(Stream stream)
        {
            LayoutText = new StreamReader(stream, Encoding.Default).ReadToEnd();
        }

        /// <summary>Writes the layout text as UTF-8 and leaves the stream at its end.</summary>
        public void SaveLayout(Stream stream)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(LayoutText);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void ExportToPdf(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToPdf(stream);
        }

        public void ExportToPdf(Stream stream)
        {
            CreatePage().WritePdf(stream);
        }

        public void Print(string printerName)
        {
            using (PrintDocument document = CreateDocument())
            {
                document.PrinterSettings.PrinterName = printerName;
                if (!ShowPrintStatusDialog)
                    document.PrintController = new StandardPrintController();
                document.Print();
            }
        }

        /// <summary>
        /// Shows the page as printed (US Letter at 100 dots an inch, inch margins) on the calling thread until it is
        /// closed, without the printing system, which under Mono needs an installed printer. It stays above the other
        /// windows: a terminal in the same process waits on the call that shows it.
        /// </summary>
        public void ShowPreviewDialog()
        {
            TextPage page = CreatePage();
            using (Form dialog = new Form { Text = "Print Preview", Size = new Size(900, 700), StartPosition = FormStartPosition.CenterScreen, TopMost = true })
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                Panel view = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
                Panel sheet = new Panel { BackColor = Color.White, Bounds = new Rectangle(10, 10, 850, 1100) };
                sheet.Paint += (sender, e) => page.Draw(e.Graphics, new Rectangle(100, 100, 650, 900), font);
                view.Controls.Add(sheet);
                ToolStrip tools = new ToolStrip();
                tools.Items.Add("Close", null, (sender, e) => dialog.Close());
                dialog.Controls.Add(view);
                dialog.Controls.Add(tools);
                dialog.ShowDialog();
            }
        }

        /// <summary>The page's lines: "name: value" for each parameter, then each table's name and first row.</summary>
        internal TextPage CreatePage()
        {
            List<string> lines = new List<string>();
            foreach (Parameter parameter in Parameters)
                lines.Add(string.Format("{0}: {1}", parameter.Name, parameter.Value));
            DataSet dataSet = DataSource as DataSet;
            IEnumerable<DataTable> tables = dataSet != null ? (IEnumerable<DataTable>)dataSet.Tables.Cast<DataTable>()
                : DataSource is DataTable ? new[] { (DataTable)DataSource } : new DataTable[0];
            foreach (DataTable table in tables)
            {
                lines.Add(string.Empty);
                lines.Add(table.TableName);
                if (table.Rows.Count > 0)
                    foreach (DataColumn column in table.Columns)
                        lines.Add(string.Format("{0}: {1}", column.ColumnName, table.Rows[0][column]));
            }
            return new TextPage(lines);
        }

        private PrintDocument CreateDocument()
        {
            TextPage page = CreatePage();
            PrintDocument document = new PrintDocument();
            document.PrintPage += (sender, e) =>
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 10))
                    page.Draw(e.Graphics, e.MarginBounds, font);
            };
            return document;
        }
    }
}

namespace DevExpress.XtraReports.UserDesigner
{
    public enum ReportState { None, Opened, Changed, Saved }

    public class ReportStateEventArgs : EventArgs
    {
        internal ReportStateEventArgs()
        {
        }
    }

    public delegate void ReportStateEventHandler(object sender, ReportStateEventArgs e);

    /// <summary>Shows the report's layout text for editing; each edit goes into the report and makes it Changed.</summary>
    public class XRDesignPanel : UserControl
    {
        private readonly TextBox editor;
        private readonly Label status;
        private ReportState reportState;
        private bool opening;

        public XRDesignPanel()
        {
            editor = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
            status = new Label { Dock = DockStyle.Bottom, Height = 20 };
            editor.TextChanged += (sender, e) =>
            {
                if (opening || Report == null)
                    return;
                Report.LayoutText = editor.Text;
                ReportState = ReportState.Changed;
            };
            Controls.Add(editor);
            Controls.Add(status);
        }

        internal XtraReport Report { get; private set; }

        public event ReportStateEventHandler ReportStateChanged;

        /// <summary>Setting a new state raises ReportStateChanged.</summary>
        public ReportState ReportState
        {
            get { return reportState; }
            set
            {
                if (value == reportState)
                    return;
                reportState = value;
                status.Text = "Report state: " + value;
                if (ReportStateChanged != null)
                    ReportStateChanged(this, new ReportStateEventArgs());
            }
        }

        internal void OpenReport(XtraReport report)
        {
            Report = report;
            opening = true;
            editor.Text = report.LayoutText;
            opening = false;
            ReportState = ReportState.Opened;
        }
    }

    /// <summary>The report designer: one design panel, filling the control.</summary>
    public class XRDesignMdiController : UserControl
    {
        public XRDesignMdiController()
        {
            ActiveDesignPanel = new XRDesignPanel { Dock = DockStyle.Fill };
            Controls.Add(ActiveDesignPanel);
        }

        public XRDesignPanel ActiveDesignPanel { get; private set; }

        public void OpenReport(XtraReport report)
        {
            ActiveDesignPanel.OpenReport(report);
        }
    }
}
