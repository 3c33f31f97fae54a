/*
 * Matches a library of element emission lines against the spectrum that MainForm holds, and shows
 * which lines and elements were found. A library XML file is read into ElementInfo objects.
 * Analyze then calls SpeciesIdentify, which uses Hunt to find the sample nearest each line and
 * FindWavelength to climb to a local maximum and test its rise above the valleys on both sides.
 * The hit flag, measured wavelength and counts are written into the shared WavelengthInfo objects.
 * ReloadView or UpdateView turns these into the two list views and the public lines list, then
 * calls mainForm.RefreshChart. The search settings are read from PelvoVikOptions and written back
 * to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PelvoVik
{
    /// <summary>
    /// One instance is reused across showings, because closing by the user only hides it. The
    /// library, the hit flags and the sort state therefore survive between uses.
    /// </summary>
    public class SpeciesForm : Form
    {
        /// <summary>
        /// Supplies the spectrum arrays and the cursor wavelength, and redraws the chart, which
        /// reads lines.
        /// </summary>
        private readonly MainForm mainForm;

        private System.ComponentModel.IContainer components = null;
        private Button buttonLoad;
        private Button buttonAdd;
        private ListView listViewResults;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ListView listViewElement;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private CheckBox checkBoxPrimary;
        private Button buttonAnalyze;
        private Button buttonSave;
        private Label labelElement;
        private Label labelDetected;
        private Label label1;
        /// <summary>
        /// numStart and numEnd bound which library wavelengths are tested. numWidth is the +/-
        /// sample search radius and numHeight the minimum rise in counts, both passed to
        /// FindWavelength.
        /// </summary>
        private NumericUpDown numStart;
        private NumericUpDown numEnd;
        private Label label2;
        private NumericUpDown numWidth;
        private Label label3;
        private NumericUpDown numHeight;
        private Label label4;
        private Button buttonStart;
        private Button buttonEnd;

        /// <summary>
        /// The loaded library. The list views hold these same ElementInfo and WavelengthInfo
        /// objects in their Tags, so flags set by SpeciesIdentify are what the views and the
        /// sorters read.
        /// </summary>
        private List<ElementInfo> elements = new List<ElementInfo>();

        /// <summary>
        /// Name and wavelength pairs, kept sorted by wavelength, rebuilt before each
        /// mainForm.RefreshChart call.
        /// </summary>
        public readonly List<LineInfo> lines = new List<LineInfo>();

        /// <summary>
        /// Sorter for the results list. The argument selects the column rules in CCompare: 1 for
        /// results, 0 for elements.
        /// </summary>
        private readonly CCompare compare = new CCompare(1); // results
        /// <summary>
        /// Each list has its own sorter, so column and direction are tracked separately per list.
        /// </summary>
        private readonly CCompare compareElement = new CCompare(0); // elements

        private string library_filename = "";

        public SpeciesForm(MainForm form)
        {
            InitializeComponent();

            mainForm = form;
            listViewResults.ListViewItemSorter = compare;
            listViewElement.ListViewItemSorter = compareElement;

            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
            // Stored options must therefore fit 0..10000 for start and end, 0..10 for width and
            // 1..1000000 for height.
            numStart.Value = Convert.ToDecimal(PelvoVikOptions.species_start_wavelength);
            numEnd.Value = Convert.ToDecimal(PelvoVikOptions.species_end_wavelength);
            numWidth.Value = Convert.ToDecimal(PelvoVikOptions.species_width);
            numHeight.Value = Convert.ToDecimal(PelvoVikOptions.species_peak);
            // Set after the numeric fields, because changing Checked fires CheckedChanged. That
            // runs ButtonAnalyze_Click, which copies the control values back into PelvoVikOptions.
            checkBoxPrimary.Checked = PelvoVikOptions.species_primary_line;
        }

        #region UI Handler

        /// <summary>
        /// Hides instead of closing when the user closes the form, so the loaded library and
        /// results stay. Other close reasons proceed.
        /// </summary>
        private void SpeciesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
            }
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            // InitialDirectory is built from the current directory. RestoreDirectory puts that
            // directory back after the dialog, so browsing elsewhere does not move later lookups.
            using (var dialog = new OpenFileDialog
            {
                Filter = "PelvoVik Species Library (*.spe)|*.spe",
                AddExtension = true,
                CheckFileExists = true,
                Multiselect = false,
                InitialDirectory = Path.Combine(Environment.CurrentDirectory, "Element Libraries"),
                RestoreDirectory = true
            })
            {
                if (DialogResult.OK != dialog.ShowDialog())
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                library_filename = dialog.FileName;
                // Replaces the whole element list, so hits from any earlier analysis are dropped
                // together with the old objects.
                elements = LoadElementLibrary(dialog.FileName);
                UpdateView();

                Cursor = Cursors.Default;
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            using (var dialog = new WavelengthForm())
            {
                if (DialogResult.OK != dialog.ShowDialog())
                {
                    return;
                }

                // The name and the line come from WavelengthForm and are stored both on disk and
                // in memory.
                var name = dialog.WaveName;
                var info = dialog.GetWavelengthInfo();

                // Does nothing when no library file is loaded, so the line then exists only in
                // memory.
                AddElementLibrary(library_filename, name, info);

                // Exact, case-sensitive name match, the same test AddElementLibrary uses for the
                // specie in the file.
                var element = elements.Find(x => x.name == name);
                if (element == null)
                {
                    element = new ElementInfo
                    {
                        name = name,
                    };
                    element.wavelengths.Add(info);
                    elements.Add(element);

                    var item = new ListViewItem(name);
                    // A new element has no hits yet, and its one line counts as the other rows do.
                    item.SubItems.Add(string.Format("0/{0}", element.wavelengths.Count(w => !checkBoxPrimary.Checked || w.state <= 1)));
                    item.Tag = element;
                    listViewElement.Items.Add(item);
                }
                else
                {
                    element.wavelengths.Add(info);
                    // Rows are matched to the element by reference through Tag, not by their text.
                    foreach (ListViewItem iter in listViewElement.Items)
                    {
                        if (iter.Tag as ElementInfo == element)
                        {
                            // The denominator counts only state 0 and 1 lines while primary-only
                            // is checked.
                            iter.SubItems[1].Text = string.Format("{0}/{1}", element.wavelengths.Count(w => w.hitted),
                                element.wavelengths.Count(w => !checkBoxPrimary.Checked || w.state <= 1));
                            break;
                        }
                    }
                }
            }
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // Converting the cursor wavelength throws if it falls outside the control's 0..10000
            // range. Setting the value does not start an analysis.
            numStart.Value = Convert.ToDecimal(mainForm.GetCursorWavelength());
        }

        private void ButtonEnd_Click(object sender, EventArgs e)
        {
            numEnd.Value = Convert.ToDecimal(mainForm.GetCursorWavelength());
        }

        private void CheckBoxPrimary_CheckedChanged(object sender, EventArgs e)
        {
            // Reruns the analysis so the counts reflect the new primary-line filter.
            ButtonAnalyze_Click(sender, e);
        }

        /// <summary>
        /// Public, so other code can trigger a full run with the current control values.
        /// </summary>
        public void ButtonAnalyze_Click(object sender, EventArgs e)
        {
            // Options are saved before the early returns, so the settings persist even with no
            // elements or spectrum.
            PelvoVikOptions.species_start_wavelength = Convert.ToDouble(numStart.Value);
            PelvoVikOptions.species_end_wavelength = Convert.ToDouble(numEnd.Value);
            PelvoVikOptions.species_width = Convert.ToInt32(numWidth.Value);
            PelvoVikOptions.species_peak = Convert.ToInt32(numHeight.Value);
            PelvoVikOptions.species_primary_line = checkBoxPrimary.Checked;

            // An empty element list means no library is loaded and no line has been added, so
            // there is nothing to match.
            if (listViewElement.Items.Count == 0) return;

            var wavelengths = mainForm.GetSpectrumWavelengths();
            var data = mainForm.GetSpectrumData();
            if (wavelengths == null || data == null) return;

            Cursor = Cursors.WaitCursor;

            // The empty element name makes SpeciesIdentify test every element.
            SpeciesIdentify(wavelengths, data,
                Convert.ToInt32(numWidth.Value),
                Convert.ToInt32(numHeight.Value),
                checkBoxPrimary.Checked,
                Convert.ToDouble(numStart.Value),
                Convert.ToDouble(numEnd.Value),
                "");
            // ReloadView keeps the existing element rows, their order and the selection.
            // UpdateView would rebuild them.
            ReloadView();

            Cursor = Cursors.Default;
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = "PelvoVik ID Results (*.txt)|*.txt";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            // Defaults the file name to today's date.
            dialog.FileName = string.Format("Results-{0:yyyy-MM-dd}.txt", DateTime.Now);

            using (var sfd = dialog)
            {
                if (DialogResult.OK != sfd.ShowDialog())
                {
                    return;
                }

                // The second argument false overwrites an existing file instead of appending.
                using (var sw = new StreamWriter(sfd.FileName, false, System.Text.Encoding.UTF8))
                {
                    sw.WriteLine("PelvoVik Elemental Analysis Results");
                    sw.WriteLine("Version: 1.0");
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine("User: " + Environment.UserName);
                    sw.WriteLine("Machine: " + Environment.MachineName);
                    sw.WriteLine();
                    // Writes the list texts as shown, so counts keep two decimals and wavelengths
                    // three.
                    sw.WriteLine(String.Format("Lines Detected: {0}", listViewResults.Items.Count));
                    sw.WriteLine("Element\tCounts\tWavelength");
                    for (int i = 0; i < listViewResults.Items.Count; i++)
                    {
                        sw.WriteLine(listViewResults.Items[i].Text + "\t"
                            + listViewResults.Items[i].SubItems[1].Text + "\t"
                            + listViewResults.Items[i].SubItems[2].Text);
                    }
                    sw.WriteLine();
                    // This count covers every row of the element list, including elements whose
                    // hit count is 0.
                    sw.WriteLine(String.Format("Elements Detected: {0}", listViewElement.Items.Count));
                    sw.WriteLine("Element\tLines");
                    for (int i = 0; i < listViewElement.Items.Count; i++)
                    {
                        sw.WriteLine(listViewElement.Items[i].Text + "\t" + listViewElement.Items[i].SubItems[1].Text);
                    }
                }
            }
        }

        private void ListViewResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewResults.SelectedItems.Count == 0) return;

            // value is the library wavelength, not the measured peak wavelength.
            mainForm.SetCursorTool((listViewResults.SelectedItems[0].Tag as WavelengthInfo).value, 0, 0);
        }

        private void ListViewResults_DoubleClick(object sender, EventArgs e)
        {
            if (listViewResults.SelectedItems.Count == 0) return;

            mainForm.SetCursorTool((listViewResults.SelectedItems[0].Tag as WavelengthInfo).value, 5, 5);
        }

        private void ListViewResults_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Columns are stored 1-based so that the sign can carry the sort direction.
            compare.SetColumn(e.Column + 1);
            listViewResults.Sort();
        }

        private void ListViewElement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows only the selected element's hits on the chart. Names here carry no II or III
            // suffix. With no selection, lines stays empty.
            lines.Clear();
            if (listViewElement.SelectedItems.Count > 0)
            {
                foreach (var wavelengthInfo in (listViewElement.SelectedItems[0].Tag as ElementInfo).wavelengths.FindAll(x => x.hitted))
                {
                    lines.Add(new LineInfo
                    {
                        name = (listViewElement.SelectedItems[0].Tag as ElementInfo).name,
                        wavelength = wavelengthInfo.wave,
                    });
                }
            }
            // Sorted by measured wavelength, the same order ReloadView leaves before RefreshChart.
            lines.Sort((x, y) => x.wavelength.CompareTo(y.wavelength));
            mainForm.RefreshChart();
        }

        private void ListViewElement_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Same 1-based, signed column scheme as the results list.
            compareElement.SetColumn(e.Column + 1);
            listViewElement.Sort();
        }

        #endregion

        /// <summary>
        /// Marks each library line hit or not against the spectrum. An empty element name searches
        /// every element.
        /// </summary>
        public void SpeciesIdentify(double[] wavelengths, double[] data, int width, int height, bool primary,
            double start, double end, string element)
        {
            // Without a filter this is the same list object as elements. FindAll returns a new
            // list holding the same ElementInfo objects, so flags set in the loop land on the
            // shared objects in both cases.
            var elementList = elements; // all

            if (!string.IsNullOrEmpty(element))
            {
                elementList = elements.FindAll(item => item.name == element);
            }

            foreach (var item in elementList)
            {
                foreach (var wave in item.wavelengths)
                {
                    // Cleared first so a hit from an earlier run does not survive a miss now.
                    wave.hitted = false;

                    // Each line is tested on its own. Several library lines can resolve to the
                    // same spectrum index and all be marked hit.
                    var index = FindWavelength(wavelengths, data, wave,
                        width, height, primary, start, end);

                    if (index != -1)
                    {
                        wave.hitted = true;
                        // Stores the measured wavelength and counts of the peak. value keeps the
                        // library wavelength.
                        wave.wave = wavelengths[index];
                        wave.counts = data[index];
                    }
                }
            }
        }

        /// <summary>
        /// Returns the spectrum index of the peak matching the library line, or -1. The peak must
        /// rise at least height counts above the valley on each side.
        /// </summary>
        private int FindWavelength(double[] wavelengths, double[] data, WavelengthInfo info,
            int width, int height, bool primary, double start, double end)
        {
            // skip information
            if (primary && info.state > 1)
            {
                // With primary-only on, lines with state 2 or 3 are never tested, so they stay
                // unhit after the reset above.
                return -1;
            }

            // A start or end of zero means that side is unbounded.
            if (start != 0.0 && info.value < start)
            {
                return -1;
            }

            if (end != 0.0 && info.value > end)
            {
                return -1;
            }

            // locate the middle point
            var index = Hunt(wavelengths, info.value);
            // Also rejects Hunt's -1 and -2 results for lines outside the spectrum.
            if (index < 0 || index > data.Length - 1)
                return -1;

            // find the peak max
            if (width > 0)
            {
                // Moves index to the highest sample within +/-width points. Because data[index] is
                // re-read as index moves, ties keep the leftmost. With index 50 and width 3 it
                // scans 47..53.
                var middle = index;
                // Indices outside the array are skipped, so a window near either end simply
                // shrinks.
                for (var j = middle - width; j <= middle + width; j++)
                {
                    if (j >= 0 && j < data.Length && data[j] > data[index])
                    {
                        index = j;
                    }
                }
            }

            var bottom = data[index];
            // Walks left only while values keep falling strictly, so bottom is the nearest valley.
            // For 500 with 400, 300, 320 to its left, bottom is 300 and the rise is 200.
            for (var i = index - 1; i >= 0; i--)
            {
                if (data[i] < bottom)
                {
                    bottom = data[i];
                }
                else break;
            }

            // With height 100, a rise of 200 passes. A peak on the first sample has no left
            // neighbour, so its rise is 0 and, for any height of 1 or more, it never matches.
            if (data[index] - bottom < height)
            { // wavelength not match
                return -1;
            }

            // Resets bottom before repeating the walk on the right side.
            bottom = data[index];
            // The walk stops at the first sample that is not strictly lower. A flat top, two equal
            // samples after the leftmost chosen maximum, gives a right rise of 0 and fails.
            for (var i = index + 1; i < data.Length; i++)
            {
                if (data[i] < bottom)
                {
                    bottom = data[i];
                }
                else break;
            }

            if (data[index] - bottom < height)
            { // wavelength not match
                return -1;
            }

            // The same index is used for both the measured wavelength and the counts in
            // SpeciesIdentify, so the two stay paired.
            return index;
        }

        /// <summary>
        /// Binary search over x, which must be sorted ascending. Returns -1 below the range, -2
        /// above it, otherwise the index of whichever probed midpoint came closest to val. With
        /// fewer than three points the loop never runs and -1 is returned.
        /// </summary>
        public static int Hunt(double[] x, double val)
        {
            // An empty x throws IndexOutOfRangeException here.
            if (val < x[0]) return -1;

            if (val > x[x.Length - 1]) return -2;

            var cl = 0;
            var cu = x.Length - 1;
            // For x = {1,2,3,4,5} and val 3.2: ch is 2 and x[2] is 3, so df_index becomes 2 and cl
            // moves to 2. Next ch is 3, x[3] is 4 and 0.8 is no closer, so cu becomes 3. Then ch
            // is 2 again, equal to cl, and the loop stops with 2.
            var ch = (cu - cl) / 2 + cl;
            var df = double.MaxValue;
            var df_index = -1;

            // Stops once the bracket has narrowed to neighbours, because ch then equals cl or cu.
            while (Math.Abs(cu - cl) > 0 && cl != ch && cu != ch)
            {
                if (Math.Abs(val - x[ch]) < df)
                {
                    df_index = ch;
                    df = Math.Abs(val - x[ch]);
                }

                // A val equal to x[ch] moves the lower bound up.
                if (val < x[ch])
                {
                    cu = ch;
                }
                else
                {
                    cl = ch;
                }

                // Index 0 and the last index are never probed. For x = {1,2,3} and val 1, the only
                // probe is index 1, so 1 is returned.
                ch = (cu - cl) / 2 + cl;
            };

            return df_index;
        }

        #region Species List

        /// <summary>
        /// Keeps the existing element rows and refreshes their hit counts. The results list and
        /// lines are rebuilt from the hitted flags.
        /// </summary>
        private void ReloadView()
        {
            // Results and lines are rebuilt in full each time, so a line that is no longer hit
            // disappears from both.
            listViewResults.Items.Clear();
            lines.Clear();

            foreach (ListViewItem iter in listViewElement.Items)
            {
                var element = iter.Tag as ElementInfo;

                // Shown as hits/total, for example "3/7". Hits count all hitted lines. While
                // primary-only is checked, state 2 and 3 lines are reset to unhit, so they add to
                // neither side.
                iter.SubItems[1].Text = string.Format("{0}/{1}", element.wavelengths.Count(w => w.hitted),
                    element.wavelengths.Count(w => !checkBoxPrimary.Checked || w.state <= 1));

                foreach (var wave in element.wavelengths)
                {
                    if (!wave.hitted) continue;

                    var name = element.name;
                    // State 2 and 3 lines get ion stage suffixes. State 0 and 1 keep the bare
                    // name.
                    if (wave.state == 2)
                    {
                        name += " II";
                    }
                    else if (wave.state == 3)
                    {
                        name += " III";
                    }

                    var item = new ListViewItem(name);
                    item.SubItems.Add((wave.counts).ToString("0.00"));
                    // The results table shows the library wavelength with three decimals, while
                    // the chart entry below uses the measured wave.
                    item.SubItems.Add(wave.value.ToString("0.000"));
                    item.Tag = wave;

                    listViewResults.Items.Add(item);
                    lines.Add(new LineInfo
                    {
                        name = name,
                        wavelength = wave.wave,
                    });
                }
            }

            labelElement.Text = "Elements List: " + listViewElement.Items.Count.ToString();
            labelDetected.Text = "Lines Detected: " + listViewResults.Items.Count.ToString();

            lines.Sort((x, y) => x.wavelength.CompareTo(y.wavelength));
            mainForm.RefreshChart();
        }

        /// <summary>
        /// Rebuilds both lists from elements, as needed after a new library replaces them.
        /// </summary>
        private void UpdateView()
        {
            // Clearing all three first keeps the lists and the chart in step with the new elements
            // list.
            listViewElement.Items.Clear();
            listViewResults.Items.Clear();
            lines.Clear();

            foreach (var element in elements)
            {
                var elementItem = new ListViewItem(element.name);
                // Hits are whatever the hitted flags already hold. A freshly loaded library has
                // not been analysed by this form yet.
                elementItem.SubItems.Add(string.Format("{0}/{1}", element.wavelengths.Count(w => w.hitted),
                    element.wavelengths.Count(w => !checkBoxPrimary.Checked || w.state <= 1)));
                elementItem.Tag = element;
                listViewElement.Items.Add(elementItem);

                foreach (var wave in element.wavelengths)
                {
                    if (!wave.hitted) continue;

                    var name = element.name;
                    if (wave.state == 2)
                    {
                        name += " II";
                    }
                    else if (wave.state == 3)
                    {
                        name += " III";
                    }

                    var item = new ListViewItem(name);
                    item.SubItems.Add((wave.counts).ToString("0.00"));
                    item.SubItems.Add(wave.value.ToString("0.000"));
                    item.Tag = wave;

                    listViewResults.Items.Add(item);
                    lines.Add(new LineInfo
                    {
                        name = name,
                        wavelength = wave.wave,
                    });
                }
            }

            labelElement.Text = "Elements List: " + listViewElement.Items.Count.ToString();
            labelDetected.Text = "Lines Detected: " + listViewResults.Items.Count.ToString();

            lines.Sort((x, y) => x.wavelength.CompareTo(y.wavelength));
            mainForm.RefreshChart();
        }

        /// <summary>
        /// Column-click sorter. column is the 1-based column index, and its sign is the sort
        /// direction. It starts at 0, so the first click sorts ascending.
        /// </summary>
        class CCompare : IComparer
        {
            /// <summary>
            /// 0 means no column chosen. Compare then returns 0 for every pair.
            /// </summary>
            int column;
            readonly int view;
            /// <summary>
            /// 1 for the results list and 0 for the element list. The value changes how columns 2
            /// and 3 are parsed.
            /// </summary>
            public CCompare(int v) { view = v; }
            public void SetColumn(int c)
            {
                // Clicking the same column again flips the direction.
                if (c == Math.Abs(column))
                    column = -column;
                else
                    column = c;
            }

            public int Compare(object x, object y)
            {
                var item1 = x as ListViewItem;
                var item2 = y as ListViewItem;

                if (Math.Abs(column) == 1)
                {
                    // String.CompareTo uses the current culture. Multiplying by column, which is
                    // +1 or -1 here, reverses the order for a descending sort.
                    return item1.SubItems[0].Text.CompareTo(item2.SubItems[0].Text) * column;
                }

                if (Math.Abs(column) == 2)
                {
                    if (view == 1)
                    {
                        // CompareTo gives -1, 0 or 1, and column / 2 on +/-2 gives +/-1, so only
                        // the sign of column applies.
                        return System.Convert.ToDouble(item1.SubItems[1].Text).CompareTo(
                                System.Convert.ToDouble(item2.SubItems[1].Text)) * column / 2;
                    }
                    else
                    {
                        // The element view sorts on the hit count, the number before the slash in
                        // "hits/total".
                        return System.Convert.ToInt32(item1.SubItems[1].Text.Split('/')[0]).CompareTo(
                                System.Convert.ToInt32(item2.SubItems[1].Text.Split('/')[0])) * column / 2;
                    }
                }

                if (Math.Abs(column) == 3)
                {
                    // The element list has no third column, so column 3 sorts only in the results
                    // view.
                    if (view == 1)
                        return Convert.ToDouble(item1.SubItems[2].Text).CompareTo(
                                Convert.ToDouble(item2.SubItems[2].Text)) * column / 3;
                    else
                        return 0;
                }

                // Reached only while column is still 0, or for a column index above 3.
                return 0;
            }
        }

        /// <summary>
        /// Reads specie elements with their wavelength children from the library XML. Any exception
        /// ends loading, and the elements completed so far are returned. A missing attribute throws
        /// inside the try and is handled the same way.
        /// </summary>
        public static List<ElementInfo> LoadElementLibrary(string filename)
        {
            // Returned even when an exception cuts loading short, so the caller never receives
            // null.
            var elements = new List<ElementInfo>();

            try
            {
                var doc = XDocument.Load(filename);
                // Only direct children of the root named specie are read. Each wavelength is a
                // direct child of its specie.
                var list = doc.Root.Elements("specie");
                foreach (var specie in list)
                {
                    var elem = new ElementInfo
                    {
                        name = specie.Attribute("name").Value,
                    };

                    var iterlist = specie.Elements("wavelength");
                    foreach (var lambda in iterlist)
                    {
                        var info = new WavelengthInfo
                        {
                            value = Convert.ToDouble(lambda.Value) / 10.0,
                            state = Convert.ToInt32(lambda.Attribute("state").Value),
                            power = Convert.ToDouble(lambda.Attribute("power").Value),
                            power2 = Convert.ToDouble(lambda.Attribute("power2").Value),
                            arc = Convert.ToByte(lambda.Attribute("arc").Value),
                        };
                        elem.wavelengths.Add(info);
                    }
                    elements.Add(elem);
                }
            }
            catch (Exception) { }
            return elements;
        }

        /// <summary>
        /// Appends a wavelength to the named specie, creating the specie if absent. The root must
        /// carry a count attribute, which goes up by one per added line.
        /// </summary>
        public static void AddElementLibrary(string filename, string name, WavelengthInfo info)
        {
            // Changes only an existing file. Otherwise the line lives only in memory.
            if (!File.Exists(filename))
            {
                return;
            }

            var doc = XDocument.Load(filename);
            // Every specie must carry a name attribute, or this lambda throws. No exception is
            // caught in this method.
            var elm = doc.Root.Elements("specie").ToList().Find(e => e.Attribute("name").Value == name);
            if (elm == null)
            {
                elm = new XElement("specie");
                elm.SetAttributeValue("name", name);
                doc.Root.Add(elm);
            }
            var item = new XElement("wavelength")
            {
                Value = (info.value * 10).ToString(),
            };
            item.SetAttributeValue("state", info.state);
            item.SetAttributeValue("power", info.power);
            item.SetAttributeValue("power2", info.power2);
            item.SetAttributeValue("arc", info.arc);
            elm.Add(item);

            // Save runs last, so any exception above, such as a missing count attribute, leaves
            // the file on disk unchanged.
            doc.Root.SetAttributeValue("count", Convert.ToInt32(doc.Root.Attribute("count").Value) + 1);
            doc.Save(filename);
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container when it was created. The controls themselves
        /// are disposed through the Controls collection by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two list views and the settings panel. Design-time values such as width 3 and
        /// height 100 are overwritten by the constructor from PelvoVikOptions. The handlers wired
        /// here run every action of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLoad = new Button();
            this.buttonAdd = new Button();
            this.listViewResults = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.listViewElement = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.checkBoxPrimary = new CheckBox();
            this.buttonAnalyze = new Button();
            this.buttonSave = new Button();
            this.labelElement = new Label();
            this.labelDetected = new Label();
            this.label1 = new Label();
            this.numStart = new NumericUpDown();
            this.numEnd = new NumericUpDown();
            this.label2 = new Label();
            this.numWidth = new NumericUpDown();
            this.label3 = new Label();
            this.numHeight = new NumericUpDown();
            this.label4 = new Label();
            this.buttonStart = new Button();
            this.buttonEnd = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            this.SuspendLayout();
            //
            // buttonLoad
            //
            this.buttonLoad.Location = new Point(537, 54);
            this.buttonLoad.Margin = new Padding(4);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new Size(199, 29);
            this.buttonLoad.TabIndex = 3;
            this.buttonLoad.Text = "Load Library";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new EventHandler(this.ButtonLoad_Click);
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new Point(537, 91);
            this.buttonAdd.Margin = new Padding(4);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(199, 29);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add Specie";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.ButtonAdd_Click);
            //
            // listViewResults
            //
            this.listViewResults.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5});
            this.listViewResults.FullRowSelect = true;
            this.listViewResults.GridLines = true;
            this.listViewResults.HideSelection = false;
            this.listViewResults.Location = new Point(220, 52);
            this.listViewResults.Margin = new Padding(4);
            this.listViewResults.MultiSelect = false;
            this.listViewResults.Name = "listViewResults";
            this.listViewResults.Size = new Size(303, 388);
            this.listViewResults.TabIndex = 2;
            this.listViewResults.UseCompatibleStateImageBehavior = false;
            this.listViewResults.View = View.Details;
            this.listViewResults.ColumnClick += new ColumnClickEventHandler(this.ListViewResults_ColumnClick);
            this.listViewResults.SelectedIndexChanged += new EventHandler(this.ListViewResults_SelectedIndexChanged);
            this.listViewResults.DoubleClick += new EventHandler(this.ListViewResults_DoubleClick);
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "Element";
            this.columnHeader3.Width = 77;
            //
            // columnHeader4
            //
            this.columnHeader4.Text = "Counts";
            this.columnHeader4.Width = 66;
            //
            // columnHeader5
            //
            this.columnHeader5.Text = "Wavelength";
            this.columnHeader5.Width = 101;
            //
            // listViewElement
            //
            this.listViewElement.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2});
            this.listViewElement.FullRowSelect = true;
            this.listViewElement.GridLines = true;
            this.listViewElement.HideSelection = false;
            this.listViewElement.Location = new Point(20, 52);
            this.listViewElement.Margin = new Padding(4);
            this.listViewElement.MultiSelect = false;
            this.listViewElement.Name = "listViewElement";
            this.listViewElement.Size = new Size(176, 388);
            this.listViewElement.TabIndex = 1;
            this.listViewElement.UseCompatibleStateImageBehavior = false;
            this.listViewElement.View = View.Details;
            this.listViewElement.ColumnClick += new ColumnClickEventHandler(this.ListViewElement_ColumnClick);
            this.listViewElement.SelectedIndexChanged += new EventHandler(this.ListViewElement_SelectedIndexChanged);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Element";
            this.columnHeader1.Width = 75;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Lines";
            this.columnHeader2.Width = 66;
            //
            // checkBoxPrimary
            //
            this.checkBoxPrimary.AutoSize = true;
            this.checkBoxPrimary.Location = new Point(537, 349);
            this.checkBoxPrimary.Margin = new Padding(4);
            this.checkBoxPrimary.Name = "checkBoxPrimary";
            this.checkBoxPrimary.Size = new Size(170, 19);
            this.checkBoxPrimary.TabIndex = 9;
            this.checkBoxPrimary.Text = "Primary lines only";
            this.checkBoxPrimary.UseVisualStyleBackColor = true;
            this.checkBoxPrimary.CheckedChanged += new EventHandler(this.CheckBoxPrimary_CheckedChanged);
            //
            // buttonAnalyze
            //
            this.buttonAnalyze.Location = new Point(537, 376);
            this.buttonAnalyze.Margin = new Padding(4);
            this.buttonAnalyze.Name = "buttonAnalyze";
            this.buttonAnalyze.Size = new Size(199, 29);
            this.buttonAnalyze.TabIndex = 10;
            this.buttonAnalyze.Text = "Analyze";
            this.buttonAnalyze.UseVisualStyleBackColor = true;
            this.buttonAnalyze.Click += new EventHandler(this.ButtonAnalyze_Click);
            //
            // buttonSave
            //
            this.buttonSave.Location = new Point(537, 412);
            this.buttonSave.Margin = new Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(199, 29);
            this.buttonSave.TabIndex = 11;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.ButtonSave_Click);
            //
            // labelElement
            //
            this.labelElement.AutoSize = true;
            this.labelElement.Location = new Point(17, 16);
            this.labelElement.Margin = new Padding(4, 0, 4, 0);
            this.labelElement.Name = "labelElement";
            this.labelElement.Size = new Size(135, 15);
            this.labelElement.TabIndex = 7;
            this.labelElement.Text = "Elements List: 0";
            //
            // labelDetected
            //
            this.labelDetected.AutoSize = true;
            this.labelDetected.Location = new Point(217, 16);
            this.labelDetected.Margin = new Padding(4, 0, 4, 0);
            this.labelDetected.Name = "labelDetected";
            this.labelDetected.Size = new Size(143, 15);
            this.labelDetected.TabIndex = 8;
            this.labelDetected.Text = "Lines Detected: 0";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(537, 131);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(167, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Start wavelength(nm)";
            //
            // numStart
            //
            this.numStart.DecimalPlaces = 3;
            this.numStart.Location = new Point(537, 151);
            this.numStart.Margin = new Padding(4);
            this.numStart.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numStart.Name = "numStart";
            this.numStart.Size = new Size(89, 25);
            this.numStart.TabIndex = 5;
            //
            // numEnd
            //
            this.numEnd.DecimalPlaces = 3;
            this.numEnd.Location = new Point(537, 205);
            this.numEnd.Margin = new Padding(4);
            this.numEnd.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numEnd.Name = "numEnd";
            this.numEnd.Size = new Size(89, 25);
            this.numEnd.TabIndex = 6;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(537, 185);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(151, 15);
            this.label2.TabIndex = 11;
            this.label2.Text = "End wavelength(nm)";
            //
            // numWidth
            //
            this.numWidth.Location = new Point(537, 262);
            this.numWidth.Margin = new Padding(4);
            this.numWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new Size(199, 25);
            this.numWidth.TabIndex = 7;
            this.numWidth.Value = new decimal(new int[] { 3, 0, 0, 0 });
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new Point(537, 244);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(199, 15);
            this.label3.TabIndex = 14;
            this.label3.Text = "Search Width (+/-pixels)";
            //
            // numHeight
            //
            this.numHeight.Location = new Point(537, 315);
            this.numHeight.Margin = new Padding(4);
            this.numHeight.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new Size(199, 25);
            this.numHeight.TabIndex = 8;
            this.numHeight.Value = new decimal(new int[] { 100, 0, 0, 0 });
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new Point(537, 296);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(159, 15);
            this.label4.TabIndex = 15;
            this.label4.Text = "Peak Height(counts)";
            //
            // buttonStart
            //
            this.buttonStart.Location = new Point(636, 150);
            this.buttonStart.Margin = new Padding(4);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(100, 29);
            this.buttonStart.TabIndex = 16;
            this.buttonStart.Text = "Cursor";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new EventHandler(this.ButtonStart_Click);
            //
            // buttonEnd
            //
            this.buttonEnd.Location = new Point(636, 204);
            this.buttonEnd.Margin = new Padding(4);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new Size(100, 29);
            this.buttonEnd.TabIndex = 17;
            this.buttonEnd.Text = "Cursor";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new EventHandler(this.ButtonEnd_Click);
            //
            // SpeciesForm
            //
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(753, 452);
            this.Controls.Add(this.buttonEnd);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.numEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numStart);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelDetected);
            this.Controls.Add(this.labelElement);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonAnalyze);
            this.Controls.Add(this.checkBoxPrimary);
            this.Controls.Add(this.listViewElement);
            this.Controls.Add(this.listViewResults);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonLoad);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpeciesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Element Identification";
            this.FormClosing += new FormClosingEventHandler(this.SpeciesForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
