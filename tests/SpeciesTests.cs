using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using PelvoVik;
using Xunit;

// The program keeps its settings and the laser box in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class SpeciesTests
    {
        private static readonly string Library = Path.Combine(Path.GetDirectoryName(typeof(SpeciesTests).Assembly.Location), "Basic.spe");

        public SpeciesTests()
        {
            // SpeciesForm starts from these settings.
            PelvoVikOptions.species_start_wavelength = PelvoVikOptions.species_end_wavelength = 0;
            PelvoVikOptions.species_primary_line = false;
        }

        private static object Private(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// A main window with a spectrum from 380 to 780 nm: a baseline of 100 counts and narrow
        /// peaks at the given wavelengths, and its element identification with a library loaded
        /// as the Load Library button does it.
        /// </summary>
        private static SpeciesForm Identification(MainForm main, string library, params double[] peaks)
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, Enumerable.Range(0, 8001).Select(i => 380 + i * 0.05).Select(w =>
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00}\t{1}", w,
                    100 + peaks.Sum(p => 2000 * Math.Exp(-Math.Pow((w - p) / 0.08, 2))))));
            main.OpenSpectrum(file);
            File.Delete(file);

            var species = (SpeciesForm)Private(main, "speciesForm");
            species.GetType().GetField("library_filename", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(species, library);
            species.GetType().GetField("elements", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(species, SpeciesForm.LoadElementLibrary(library));
            Call(species, "UpdateView");
            return species;
        }

        [Fact]
        public void AnalyzeMarksTheLibraryLinesFoundInTheOpenSpectrum()
        {
            using (var main = new MainForm())
            {
                var species = Identification(main, Library, 588.995, 589.592, 393.366);

                species.ButtonAnalyze_Click(null, EventArgs.Empty);

                Assert.Equal(new[] { "Ca II", "Na", "Na" }, species.lines.Select(l => l.name));
                Assert.Equal(new[] { 393.35, 589.0, 589.6 }, species.lines.Select(l => l.wavelength).ToArray(), new Tolerance(0.051));
                var results = (ListView)Private(species, "listViewResults");
                Assert.Equal(new[] { "Na", "Na", "Ca II" }, results.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void ResultsMoveAndZoomTheCursorAndSortAndAnElementShowsOnlyItsLines()
        {
            using (var main = new MainForm())
            {
                var species = Identification(main, Library, 588.995, 589.592, 393.366, 396.847);
                Call(main, "MenuElementIdentification_Click", null, EventArgs.Empty);
                species.ButtonAnalyze_Click(null, EventArgs.Empty);
                var results = (ListView)Private(species, "listViewResults");

                results.Items[1].Selected = true;
                Assert.Equal(589.592, main.GetCursorWavelength(), 3);
                Call(species, "ListViewResults_DoubleClick", null, EventArgs.Empty);
                Assert.Equal(584.592, (double)Private(main, "view_start"), 3);

                // The wavelength column sorts ascending, then descending on a second click.
                Call(species, "ListViewResults_ColumnClick", null, new ColumnClickEventArgs(2));
                Assert.Equal("393.366", results.Items[0].SubItems[2].Text);
                Call(species, "ListViewResults_ColumnClick", null, new ColumnClickEventArgs(2));
                Assert.Equal("589.592", results.Items[0].SubItems[2].Text);

                var elements = (ListView)Private(species, "listViewElement");
                elements.Items.Cast<ListViewItem>().First(i => i.Text == "Ca").Selected = true;
                Assert.Equal(new[] { "Ca", "Ca" }, species.lines.Select(l => l.name));
            }
        }

        /// <summary>
        /// One library line against a spectrum of 1 nm steps from 400 to 499 nm: a baseline of 100
        /// with a single-point peak of 400 at 420 nm, at 450 nm a peak of 400 that falls only
        /// to 360 on its right, and at 460 nm a peak of 400 with a higher one of 500 at 462 nm.
        /// </summary>
        [Theory]
        [InlineData(420.0, 1, 0, 100, false, 0.0, 0.0, true)]
        [InlineData(418.0, 1, 3, 100, false, 0.0, 0.0, true)]    // within the search width
        [InlineData(418.0, 1, 1, 100, false, 0.0, 0.0, false)]   // outside it
        [InlineData(420.0, 1, 0, 301, false, 0.0, 0.0, false)]   // lower than the peak height
        [InlineData(450.0, 1, 0, 100, false, 0.0, 0.0, false)]   // high enough on the left only
        [InlineData(450.0, 1, 0, 40, false, 0.0, 0.0, true)]
        [InlineData(458.0, 1, 2, 40, false, 0.0, 0.0, true)]     // the highest within the width only
        [InlineData(420.0, 2, 0, 100, true, 0.0, 0.0, false)]    // an ion line, primary only
        [InlineData(420.0, 2, 0, 100, false, 0.0, 0.0, true)]
        [InlineData(420.0, 1, 0, 100, false, 421.0, 0.0, false)] // before start
        [InlineData(420.0, 1, 0, 100, false, 0.0, 419.0, false)] // after end
        [InlineData(420.0, 1, 0, 100, false, 419.0, 421.0, true)]
        [InlineData(399.0, 1, 3, 1, false, 0.0, 0.0, false)]     // outside the spectrum
        [InlineData(500.0, 1, 3, 1, false, 0.0, 0.0, false)]
        public void PeakSearch(double value, int state, int width, int height, bool primary, double start, double end, bool hit)
        {
            var wavelengths = Enumerable.Range(400, 100).Select(w => (double)w).ToArray();
            var data = Enumerable.Repeat(100.0, 100).ToArray();
            data[20] = 400;
            data[50] = 400;
            data[51] = 380;
            for (var i = 52; i < 100; i++) data[i] = 360;
            data[60] = 400;
            data[61] = 300;
            data[62] = 500;
            var line = new WavelengthInfo { value = value, state = state, hitted = !hit };

            using (var main = new MainForm())
            {
                var species = (SpeciesForm)Private(main, "speciesForm");
                species.GetType().GetField("elements", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(species, new List<ElementInfo> { new ElementInfo { name = "X", wavelengths = { line } } });

                species.SpeciesIdentify(wavelengths, data, width, height, primary, start, end, "");
            }

            Assert.Equal(hit, line.hitted);
            if (hit) Assert.Equal(Math.Round(value / 10) * 10, line.wave);
        }

        [Fact]
        public void AddedLinesComeBackFromTheLibrary()
        {
            var library = Path.GetTempFileName();
            File.Copy(Library, library, true);
            try
            {
                SpeciesForm.AddElementLibrary(library, "Na", new WavelengthInfo { value = 568.819, state = 1 });
                SpeciesForm.AddElementLibrary(library, "Li", new WavelengthInfo { value = 670.776, state = 1 });

                var elements = SpeciesForm.LoadElementLibrary(library);
                Assert.Equal(568.819, elements.Single(e => e.name == "Na").wavelengths.Last().value, 6);
                Assert.Equal(670.776, elements.Single(e => e.name == "Li").wavelengths.Single().value, 6);
                Assert.Equal("15", XDocument.Load(library).Root.Attribute("count").Value);

                // A line without its attributes ends loading with the elements read so far.
                File.WriteAllText(library, "<species count=\"2\"><specie name=\"H\"><wavelength state=\"1\" power=\"1\" power2=\"0\" arc=\"0\">6562.8</wavelength></specie><specie name=\"O\"><wavelength>7771.9</wavelength></specie></species>");
                Assert.Equal(new[] { "H" }, SpeciesForm.LoadElementLibrary(library).Select(e => e.name));
            }
            finally
            {
                File.Delete(library);
            }
        }

        private class Tolerance : IEqualityComparer<double>
        {
            private readonly double tolerance;
            public Tolerance(double tolerance) { this.tolerance = tolerance; }
            public bool Equals(double x, double y) => Math.Abs(x - y) <= tolerance;
            public int GetHashCode(double obj) => 0;
        }
    }
}
