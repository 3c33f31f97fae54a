/*
 * Shows one spectrum on a hand-drawn chart, lets the user place a wavelength cursor and zoom
 * around it, and drives the laser box through MasterBoard. OpenSpectrum fills the wavelengths and
 * data arrays, then SetCursorTool sets the cursor and the view range. Each change ends in
 * RefreshChart, which only invalidates the chart, so Chart_Paint redraws everything from these
 * fields. Chart_Paint and Chart_MouseClick both use PlotArea and the view range, so pixels map to
 * wavelengths the same way in both directions. The species window gets this form at construction,
 * and the public Get methods and SetCursorTool expose the spectrum, cursor and view.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PelvoVik
{
    /// <summary>
    /// Main window: the spectrum chart with its cursor and the lines that the element
    /// identification found.
    /// </summary>
    public class MainForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuOpenSpectrum;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuElementIdentification;
        private ToolStripMenuItem menuLaserBox;
        private ToolStripMenuItem menuConnect;
        private ToolStripMenuItem menuStartScan;
        private ToolStripMenuItem menuStopScan;
        private ToolStripMenuItem menuReset;
        private PictureBox chart;

        /// <summary>
        /// Created once in the constructor and afterwards only shown or activated. Chart_Paint
        /// reads its lines list on every redraw.
        /// </summary>
        private readonly SpeciesForm speciesForm;

        /// <summary>
        /// The open spectrum: wavelengths in nm, ascending, and their counts. Null while none is
        /// open.
        /// </summary>
        private double[] wavelengths;
        private double[] data;
        private string spectrum_name;

        /// <summary>
        /// Set by SetCursorTool and by chart clicks. It may lie outside view_start to view_end, and
        /// then ToX places the red line outside the plot area.
        /// </summary>
        private double cursor_wavelength;

        /// <summary>
        /// Wavelengths in nm at the chart's left and right edges.
        /// </summary>
        private double view_start, view_end;

        public MainForm()
        {
            InitializeComponent();

            speciesForm = new SpeciesForm(this);
            // As owner, this form keeps the species window above itself and closes it along with
            // itself.
            speciesForm.Owner = this;
        }

        public double[] GetSpectrumWavelengths()
        {
            return wavelengths;
        }

        public double[] GetSpectrumData()
        {
            return data;
        }

        public double GetCursorWavelength()
        {
            return cursor_wavelength;
        }

        /// <summary>
        /// Moves the cursor to wavelength and shows left and right nm either side of it. Zero for
        /// both shows the whole spectrum.
        /// </summary>
        public void SetCursorTool(double wavelength, double left, double right)
        {
            cursor_wavelength = wavelength;
            // For wavelength 500 with left 2 and right 3, the view becomes 498 to 503 nm. If both
            // are zero and no spectrum is open, the view range keeps its old values.
            if (left != 0 || right != 0)
            {
                view_start = wavelength - left;
                view_end = wavelength + right;
            }
            else if (wavelengths != null)
            {
                view_start = wavelengths[0];
                view_end = wavelengths[wavelengths.Length - 1];
            }
            RefreshChart();
        }

        public void RefreshChart()
        {
            chart.Invalidate();
        }

        /// <summary>
        /// Reads a spectrum file: one point a line, the wavelength in nm and the counts separated
        /// by white space.
        /// </summary>
        public void OpenSpectrum(string filename)
        {
            // Blank lines are dropped and each other line is split on any run of white space. Only
            // the first two fields are read, so extra columns are ignored. A line with one field
            // throws IndexOutOfRangeException, and a number that does not parse throws
            // FormatException.
            var points = File.ReadAllLines(filename)
                .Where(line => line.Trim().Length > 0)
                .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .ToList();
            // InvariantCulture makes the decimal separator a period whatever the user's regional
            // settings.
            wavelengths = points.Select(p => double.Parse(p[0], CultureInfo.InvariantCulture)).ToArray();
            data = points.Select(p => double.Parse(p[1], CultureInfo.InvariantCulture)).ToArray();

            spectrum_name = Path.GetFileName(filename);
            UpdateTitle();
            // The cursor starts midway, for example 550 nm for a file running from 200 to 900 nm,
            // and the zero margins show the whole file. A file with no data lines throws here at
            // wavelengths[0].
            SetCursorTool((wavelengths[0] + wavelengths[wavelengths.Length - 1]) / 2, 0, 0);
        }

        /// <summary>
        /// The title names the open spectrum and tells whether the laser box is connected.
        /// </summary>
        private void UpdateTitle()
        {
            // Example: with sample.txt open and the box connected, the title reads "PelvoVik -
            // sample.txt (laser box connected)".
            Text = "PelvoVik" + (spectrum_name == null ? "" : " - " + spectrum_name)
                + (MasterBoard.IsConnected ? " (laser box connected)" : "");
        }

        #region UI Handler

        private void MenuOpenSpectrum_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog
            {
                Filter = "Spectrum (*.txt)|*.txt|All files (*.*)|*.*",
                CheckFileExists = true,
                Multiselect = false,
            })
            {
                // Cancelling the dialog keeps the current spectrum and view unchanged.
                if (DialogResult.OK != dialog.ShowDialog())
                {
                    return;
                }

                OpenSpectrum(dialog.FileName);
            }
        }

        private void MenuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MenuElementIdentification_Click(object sender, EventArgs e)
        {
            speciesForm.Show();
            // Activate brings the window forward when it is already visible, where Show alone
            // would leave it behind other windows.
            speciesForm.Activate();
        }

        /// <summary>
        /// A refused Connect tells why itself and leaves the title as it was.
        /// </summary>
        private void MenuConnect_Click(object sender, EventArgs e)
        {
            if (!MasterBoard.Connect())
            {
                return;
            }

            // The options and the Q-switch delay are sent only after Connect succeeds. The title
            // is rebuilt last, so it reads MasterBoard.IsConnected after the connection.
            MasterBoard.SetOptions();
            MasterBoard.SetQSwitchDelay();
            UpdateTitle();
        }

        private void MenuStartScan_Click(object sender, EventArgs e)
        {
            // The Q-switch is enabled before the scan mode is set.
            MasterBoard.EnableQSwitch(true);
            MasterBoard.SetScanMode(0);
        }

        private void MenuStopScan_Click(object sender, EventArgs e)
        {
            MasterBoard.StopScan();
        }

        private void MenuReset_Click(object sender, EventArgs e)
        {
            MasterBoard.Reset();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reset is issued before Close on every way the window closes.
            MasterBoard.Reset();
            MasterBoard.Close();
        }

        private void Chart_MouseClick(object sender, MouseEventArgs e)
        {
            if (wavelengths == null) return;

            var area = PlotArea();
            // Inverse of ToX. With the area starting at 10 and 880 pixels wide and a 400 to 500 nm
            // view, a click at X = 450 gives 400 + 440 × 100 / 880 = 450 nm.
            cursor_wavelength = view_start + (e.X - area.Left) * (view_end - view_start) / area.Width;
            RefreshChart();
        }

        private void Chart_Resize(object sender, EventArgs e)
        {
            RefreshChart();
        }

        /// <summary>
        /// Draws the part of the spectrum between view_start and view_end, scaled to its highest
        /// point there, then the marked lines and the cursor.
        /// </summary>
        private void Chart_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            var area = PlotArea();
            g.DrawRectangle(Pens.Gray, area);
            if (wavelengths == null) return;

            var shown = Enumerable.Range(0, wavelengths.Length)
                .Where(i => wavelengths[i] >= view_start && wavelengths[i] <= view_end).ToList();
            // DrawLines needs at least two points. With fewer, only the frame, the edge labels,
            // the marked lines and the cursor are drawn.
            if (shown.Count > 1)
            {
                double low = shown.Min(i => data[i]);
                // Forcing high to at least low + 1 keeps the divisor nonzero. If every shown count
                // is 500, high becomes 501 and the trace runs along the bottom edge.
                double high = Math.Max(shown.Max(i => data[i]), low + 1);
                g.DrawLines(Pens.Blue, shown.Select(i => new PointF(ToX(wavelengths[i], area),
                    (float)(area.Bottom - (data[i] - low) / (high - low) * area.Height))).ToArray());
            }
            g.DrawString(view_start.ToString("0.000"), Font, Brushes.Black, area.Left, area.Bottom + 2);
            var end = view_end.ToString("0.000");
            g.DrawString(end, Font, Brushes.Black, area.Right - g.MeasureString(end, Font).Width, area.Bottom + 2);

            // Labels are staggered so that neighbouring lines stay readable.
            for (int i = 0; i < speciesForm.lines.Count; i++)
            {
                var line = speciesForm.lines[i];
                if (line.wavelength < view_start || line.wavelength > view_end) continue;

                var x = ToX(line.wavelength, area);
                g.DrawLine(Pens.Green, x, area.Top, x, area.Bottom);
                g.DrawString(line.name, Font, Brushes.Green, x + 2, area.Top + 2 + (i % 4) * Font.Height);
            }

            var cursor = ToX(cursor_wavelength, area);
            g.DrawLine(Pens.Red, cursor, area.Top, cursor, area.Bottom);
            var label = cursor_wavelength.ToString("0.000") + " nm";
            // The cursor label is centred under the plot, between the two edge wavelengths.
            g.DrawString(label, Font, Brushes.Red, (area.Left + area.Right - g.MeasureString(label, Font).Width) / 2, area.Bottom + 2);
        }

        #endregion

        private Rectangle PlotArea()
        {
            // Leaves a 10-pixel margin on each side and one font height more at the bottom, where
            // the edge and cursor labels are drawn at area.Bottom + 2.
            return new Rectangle(10, 10, chart.ClientSize.Width - 20, chart.ClientSize.Height - 20 - Font.Height);
        }

        private float ToX(double wavelength, Rectangle area)
        {
            // Maps view_start to area.Left and view_end to area.Right in a straight line, so 450
            // nm in a 400 to 500 nm view lands at the middle of the area.
            return (float)(area.Left + (wavelength - view_start) / (view_end - view_start) * area.Width);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.menuFile = new ToolStripMenuItem();
            this.menuOpenSpectrum = new ToolStripMenuItem();
            this.menuExit = new ToolStripMenuItem();
            this.menuElementIdentification = new ToolStripMenuItem();
            this.menuLaserBox = new ToolStripMenuItem();
            this.menuConnect = new ToolStripMenuItem();
            this.menuStartScan = new ToolStripMenuItem();
            this.menuStopScan = new ToolStripMenuItem();
            this.menuReset = new ToolStripMenuItem();
            this.chart = new PictureBox();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.menuFile,
                this.menuElementIdentification,
                this.menuLaserBox});
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.TabIndex = 0;
            //
            // menuFile
            //
            this.menuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuOpenSpectrum,
                this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "&File";
            //
            // menuOpenSpectrum
            //
            this.menuOpenSpectrum.Name = "menuOpenSpectrum";
            this.menuOpenSpectrum.Text = "&Open spectrum...";
            this.menuOpenSpectrum.Click += new EventHandler(this.MenuOpenSpectrum_Click);
            //
            // menuExit
            //
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "E&xit";
            this.menuExit.Click += new EventHandler(this.MenuExit_Click);
            //
            // menuElementIdentification
            //
            this.menuElementIdentification.Name = "menuElementIdentification";
            this.menuElementIdentification.Text = "&Element Identification";
            this.menuElementIdentification.Click += new EventHandler(this.MenuElementIdentification_Click);
            //
            // menuLaserBox
            //
            this.menuLaserBox.DropDownItems.AddRange(new ToolStripItem[] {
                this.menuConnect,
                this.menuStartScan,
                this.menuStopScan,
                this.menuReset});
            this.menuLaserBox.Name = "menuLaserBox";
            this.menuLaserBox.Text = "&Laser box";
            //
            // menuConnect
            //
            this.menuConnect.Name = "menuConnect";
            this.menuConnect.Text = "&Connect";
            this.menuConnect.Click += new EventHandler(this.MenuConnect_Click);
            //
            // menuStartScan
            //
            this.menuStartScan.Name = "menuStartScan";
            this.menuStartScan.Text = "&Start scan";
            this.menuStartScan.Click += new EventHandler(this.MenuStartScan_Click);
            //
            // menuStopScan
            //
            this.menuStopScan.Name = "menuStopScan";
            this.menuStopScan.Text = "S&top scan";
            this.menuStopScan.Click += new EventHandler(this.MenuStopScan_Click);
            //
            // menuReset
            //
            this.menuReset.Name = "menuReset";
            this.menuReset.Text = "&Reset";
            this.menuReset.Click += new EventHandler(this.MenuReset_Click);
            //
            // chart
            //
            this.chart.BackColor = Color.White;
            this.chart.Dock = DockStyle.Fill;
            this.chart.Name = "chart";
            this.chart.TabIndex = 1;
            this.chart.TabStop = false;
            this.chart.Paint += new PaintEventHandler(this.Chart_Paint);
            this.chart.MouseClick += new MouseEventHandler(this.Chart_MouseClick);
            this.chart.Resize += new EventHandler(this.Chart_Resize);
            //
            // MainForm
            //
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(this.chart);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PelvoVik";
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
