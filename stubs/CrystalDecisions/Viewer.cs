// Stand-in for SAPBusinessObjects.WPF.Viewer, the Crystal Reports viewer control for WPF. It
// renders nothing: it shows the report as the stand-in's print and export write it (name,
// parameters, rows of its tables), and its Print and Export buttons print the report (a file in
// the "ReportOutput" folder) or export it to the disk file the user picks.
using System.Windows;
using System.Windows.Controls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.Win32;

namespace SAPBusinessObjects.WPF.Viewer
{
    public class CrystalReportsViewer : UserControl
    {
        private readonly TextBox txtReport = new TextBox() { IsReadOnly = true, FontFamily = new System.Windows.Media.FontFamily("Consolas"), HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };

        public CrystalReportsViewer()
        {
            ViewerCore = new ViewerCore(this);
            Button btnPrint = new Button() { Content = "Print", Margin = new Thickness(2), Padding = new Thickness(8, 2, 8, 2) };
            Button btnExport = new Button() { Content = "Export", Margin = new Thickness(2), Padding = new Thickness(8, 2, 8, 2) };
            btnPrint.Click += (sender, e) => Print();
            btnExport.Click += (sender, e) => Export();
            StackPanel toolbar = new StackPanel() { Orientation = Orientation.Horizontal };
            toolbar.Children.Add(btnPrint);
            toolbar.Children.Add(btnExport);
            DockPanel.SetDock(toolbar, Dock.Top);
            DockPanel panel = new DockPanel();
            panel.Children.Add(toolbar);
            panel.Children.Add(txtReport);
            Content = panel;
        }

        public ViewerCore ViewerCore { get; }

        internal void Show(ReportDocument report)
        {
            txtReport.Text = report == null ? string.Empty : report.ViewText();
        }

        private void Print()
        {
            ReportDocument report = ViewerCore.ReportSource as ReportDocument;
            if (report != null)
                report.PrintToPrinter(1, true, 0, 0);
        }

        private void Export()
        {
            ReportDocument report = ViewerCore.ReportSource as ReportDocument;
            SaveFileDialog dialog = new SaveFileDialog() { Filter = "PDF (*.pdf)|*.pdf|Text (*.txt)|*.txt" };
            if (report == null || dialog.ShowDialog() != true)
                return;
            report.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            report.ExportOptions.ExportFormatType = dialog.FilterIndex == 1 ? ExportFormatType.PortableDocFormat : ExportFormatType.Text;
            report.ExportOptions.DestinationOptions = new DiskFileDestinationOptions() { DiskFileName = dialog.FileName };
            report.Export();
        }
    }

    public class ViewerCore
    {
        private readonly CrystalReportsViewer viewer;
        private object reportSource;

        internal ViewerCore(CrystalReportsViewer owner)
        {
            viewer = owner;
        }

        /// <summary>The report shown; setting it shows the report.</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                viewer.Show(value as ReportDocument);
            }
        }
    }
}
