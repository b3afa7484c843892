using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using Manager;
using Xunit;

namespace SeltaTro.Tests
{
    public class ReportDesignerTests
    {
        // Designing a print format: the layout loaded from the format is edited in the designer, the
        // designer marks each change saved, and SaveLayout gives back the edited text for the format.
        [Fact]
        public void DesignReport_GivesBackTheEditedLayout()
        {
            XtraReport report = new XtraReport();
            using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes("old layout")))
                report.LoadLayout(stream);
            ReportState state = ReportState.None;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.OfType<ReportDesigner>().Single();
                XRDesignPanel panel = form.Controls.OfType<XRDesignMdiController>().Single().ActiveDesignPanel;
                panel.Controls.OfType<TextBox>().Single().Text = "new layout";
                state = panel.ReportState;
                form.Close();
            };
            timer.Start();

            ReportDesigner.DesignReport(report);

            using (MemoryStream stream = new MemoryStream())
            {
                report.SaveLayout(stream);
                stream.Seek(0, SeekOrigin.Begin);
                Assert.Equal("new layout", new StreamReader(stream).ReadToEnd());
            }
            Assert.Equal(ReportState.Saved, state);
        }
    }
}
