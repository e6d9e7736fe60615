// Stand-in for the report engine: a report of bands kept in an XML layout, bound to a table, previewed, printed and exported as rows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrinting
{
    public class CsvExportOptions
    {
        public CsvExportOptions()
        {
            Encoding = Encoding.UTF8;
            Separator = ",";
        }
        public Encoding Encoding { get; set; }
        public string Separator { get; set; }
    }

    public class ExportOptions
    {
        readonly CsvExportOptions csv = new CsvExportOptions();
        public CsvExportOptions Csv { get { return csv; } }
    }
}

namespace DevExpress.XtraReports.UI
{
    public abstract class Band
    {
        public int Height { get; set; }
    }
    public class PageHeaderBand : Band { }
    public class DetailBand : Band { }
    public class PageFooterBand : Band { }
    public class BandCollection : Collection<Band> { }

    public class XtraReport : IDisposable
    {
        static readonly Type[] bandTypes = { typeof(PageHeaderBand), typeof(DetailBand), typeof(PageFooterBand) };
        readonly BandCollection bands = new BandCollection();
        readonly ExportOptions exportOptions = new ExportOptions();

        public BandCollection Bands { get { return bands; } }
        public object DataAdapter { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string PrinterName { get; set; }
        public ExportOptions ExportOptions { get { return exportOptions; } }
        public bool IsDisposed { get; private set; }

        // The layout: <XtraReport><Bands><DetailBand Height="100" />...</Bands></XtraReport>; anything else is refused.
        public void LoadLayout(string fileName)
        {
            XElement root = XElement.Load(fileName);
            List<Band> loaded = new List<Band>();
            if (root.Name != "XtraReport" || root.HasAttributes)
                throw new FormatException("Not a report layout: " + root.Name);
            foreach (XElement element in root.Elements())
            {
                if (element.Name != "Bands" || element.HasAttributes)
                    throw new FormatException("Unknown layout element: " + element.Name);
                foreach (XElement bandElement in element.Elements())
                {
                    Type type = bandTypes.FirstOrDefault(t => t.Name == bandElement.Name.LocalName);
                    if (type == null || bandElement.Attributes().Any(a => a.Name != "Height"))
                        throw new FormatException("Unknown band or band property: " + bandElement);
                    Band band = (Band)Activator.CreateInstance(type);
                    band.Height = (int?)bandElement.Attribute("Height") ?? 0;
                    loaded.Add(band);
                }
            }
            bands.Clear();
            loaded.ForEach(bands.Add);
        }

        public void SaveLayout(string fileName)
        {
            new XElement("XtraReport", new XElement("Bands",
                bands.Select(b => new XElement(b.GetType().Name, new XAttribute("Height", b.Height))))).Save(fileName);
        }

        // The bound table: DataMember's table of the DataSource, or its first table.
        public DataTable GetData()
        {
            DataSet dataSet = DataSource as DataSet;
            if (dataSet != null && !string.IsNullOrEmpty(DataMember) && dataSet.Tables.Contains(DataMember))
                return dataSet.Tables[DataMember];
            if (dataSet != null && dataSet.Tables.Count > 0)
                return dataSet.Tables[0];
            return DataSource as DataTable ?? new DataTable();
        }

        IEnumerable<string[]> GetLines()
        {
            DataTable table = GetData();
            yield return table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            foreach (DataRow row in table.Rows)
                yield return row.ItemArray.Select(v => Convert.ToString(v)).ToArray();
        }

        void ExportAsTextLines(string fileName)
        {
            File.WriteAllLines(fileName, GetLines().Select(cells => string.Join("\t", cells)));
        }

        /// <summary>
        /// These four formats all get the same tab-separated lines of the bound table, a header row
        /// of column names followed by one line per data row, instead of a real PDF, Excel, MHT or
        /// RTF file of the rendered report.
        /// </summary>
        public void ExportToPdf(string fileName) { ExportAsTextLines(fileName); }
        public void ExportToText(string fileName) { ExportAsTextLines(fileName); }
        public void ExportToXls(string fileName) { ExportAsTextLines(fileName); }
        public void ExportToMht(string fileName) { ExportAsTextLines(fileName); }
        public void ExportToRtf(string fileName) { ExportAsTextLines(fileName); }

        public void ExportToCsv(string fileName, CsvExportOptions options)
        {
            File.WriteAllLines(fileName, GetLines().Select(cells => string.Join(options.Separator, cells.Select(v =>
                v.Contains(options.Separator) || v.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0 ? "\"" + v.Replace("\"", "\"\"") + "\"" : v))),
                options.Encoding);
        }

        public void ExportToHtml(string fileName)
        {
            StringBuilder html = new StringBuilder("<html><body><table>\n");
            string tag = "th";
            foreach (string[] cells in GetLines())
            {
                html.Append("<tr>");
                foreach (string cell in cells)
                    html.Append('<').Append(tag).Append('>').Append(WebUtility.HtmlEncode(cell)).Append("</").Append(tag).Append('>');
                html.Append("</tr>\n");
                tag = "td";
            }
            File.WriteAllText(fileName, html.Append("</table></body></html>\n").ToString());
        }

        void DrawRows(Graphics graphics, Font font, float left, float top)
        {
            foreach (string[] cells in GetLines())
            {
                graphics.DrawString(string.Join("    ", cells), font, Brushes.Black, left, top);
                top += font.GetHeight(graphics) + 4;
            }
        }

        /// <summary>
        /// The picture is only the table's lines drawn as text on an 800-pixel-wide bitmap, not
        /// rendered report pages; its height is 20 plus 22 per line, header included, so three data
        /// rows give 20 + 4 × 22 = 108 pixels.
        /// </summary>
        public void ExportToImage(string fileName, ImageFormat format)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            using (Bitmap bitmap = new Bitmap(800, 20 + (GetData().Rows.Count + 1) * 22))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                DrawRows(graphics, font, 10, 10);
                bitmap.Save(fileName, format);
            }
        }

        /// <summary>
        /// A plain read-only grid of the bound table takes the place of the report engine's print
        /// preview.
        /// </summary>
        public void ShowPreviewDialog()
        {
            using (Form preview = new Form())
            using (DataGridView grid = new DataGridView())
            {
                preview.Text = "Preview";
                preview.ClientSize = new Size(800, 500);
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.DataSource = GetData();
                preview.Controls.Add(grid);
                preview.ShowDialog();
            }
        }

        // Prints the rows on the printer named by PrinterName; on a machine without that printer nothing is printed.
        public void Print()
        {
            using (PrintDocument document = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(PrinterName))
                    document.PrinterSettings.PrinterName = PrinterName;
                if (!document.PrinterSettings.IsValid)
                    return;
                // Every line is drawn on a single page, because HasMorePages is never set, whereas
                // the report engine paginates the document.
                document.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    using (Font font = new Font(FontFamily.GenericSansSerif, 10))
                        DrawRows(e.Graphics, font, e.MarginBounds.Left, e.MarginBounds.Top);
                };
                document.Print();
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
