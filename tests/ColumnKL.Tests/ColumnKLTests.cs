/*
 * Runs the column program end to end through its main window. Each test opens the default form,
 * sets boxes and lists, clicks buttons, and then checks the table, boxes, labels and messages the
 * form shows. Enter picks a segment before typing, because picking fills the boxes with that
 * segment's values. A run locks the inputs, so tests press UnLock before editing again. The file
 * tests answer the modal dialog from a timer that is started before the click. The last two tests
 * call the band solver and the number checks in Module1 directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ColumnKL.Tests
{
    /// <summary>
    /// Drives the main window through its own controls, as a user does, and reads what it shows.
    /// </summary>
    public class ColumnKLTests
    {
        // The window as Main starts it: the default instance, made anew once the last one is closed.
        private static ColumnKL Start()
        {
            // Each test disposes its form through using, so the next call gets a new window with
            // the default model. DoEvents lets the newly shown window handle its pending messages
            // before the test touches it.
            ColumnKL form = My.MyProject.Forms.ColumnKL;
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static string[] Row(ColumnKL form, int index)
        {
            // Column 0 holds the segment number, followed by Si, Ai, Ii, hi, Fi and Support, as
            // the expected rows show. The texts are compared exactly as they are displayed.
            return form.lvSpan.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        // Picks the segment in the # box, then types into its boxes.
        private static void Enter(ColumnKL form, int segment, string si, string fi, string support)
        {
            // Ai, Ii and hi are not typed here, so added or updated rows keep whatever section
            // values the boxes already hold.
            form.ddlBeam.SelectedIndex = segment - 1;
            form.txtSi.Text = si;
            form.txtFi.Text = fi;
            form.txtYNi.Text = support;
        }

        private static void Apply(ColumnKL form, out double cf, out double kl)
        {
            form.bnApply.PerformClick();
            // This assumes the run filled both boxes with numbers; a run without a result leaves
            // them at 0.
            cf = double.Parse(form.txtCr.Text);
            kl = double.Parse(form.txtKL.Text);
        }

        // Answers the modal file dialog that the next click opens: types the path into its plain
        // combo boxes and presses its Save or Open button.
        private static Timer AnswerFileDialog(string path, string button)
        {
            // A Windows Forms timer ticks on the UI thread. Its ticks still arrive while the modal
            // dialog runs its own message loop, every 200 ms, until the dialog is found.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (dialog == null)
                {
                    return;
                }
                // The timer stops before answering, so a later tick cannot answer the dialog a
                // second time.
                timer.Stop();
                foreach (Control control in dialog.Controls)
                {
                    // The exact type match skips combo box subclasses, and every plain combo box
                    // gets the path.
                    if (control.GetType() == typeof(ComboBox))
                    {
                        control.Text = path;
                    }
                }
                // First throws if no button has exactly this text.
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            // The timer is returned so the caller's using disposes it once the click has returned.
            return timer;
        }

        [Fact]
        public void StartShowsTheDefaultModel()
        {
            using (ColumnKL form = Start())
            {
                Assert.Equal("Column Effective Length", form.Text);
                Assert.Single(form.lvSpan.Items.Cast<ListViewItem>());
                // Default model: one 8000 mm segment with Ai 12300, Ii 222.84, hi 310, Fi -200 and
                // no support.
                Assert.Equal(new[] { "1", "8000", "12300", "222.84", "310", "-200", "0" }, Row(form, 0));
                Assert.Equal("Pin", form.ddlLeft.Text);
                Assert.Equal("Pin", form.ddlRight.Text);
                Assert.True(form.optMetric.Checked);
                Assert.True(form.bnApply.Enabled);
            }
        }

        [Fact]
        public void AddAppendsInsertsAndRefusesBadInput()
        {
            using (ColumnKL form = Start())
            {
                // The table has one row, so segment 2 is appended and keeps the typed support 1.
                Enter(form, 2, "4000", "-100", "1");
                form.bnAdd.PerformClick();
                Assert.Equal(new[] { "2", "4000", "12300", "222.84", "310", "-100", "1" }, Row(form, 1));

                // Segment 1 already exists, so these values are inserted as row 1 and the old rows
                // move down. The typed support 1 is stored as 0, because segment 1 never has a
                // support.
                Enter(form, 1, "3000", "-50", "1");
                form.bnAdd.PerformClick();
                Assert.Equal(3, form.lvSpan.Items.Count);
                Assert.Equal(new[] { "1", "3000", "12300", "222.84", "310", "-50", "0" }, Row(form, 0));
                Assert.Equal("8000", Row(form, 1)[1]);
                Assert.Equal("4000", Row(form, 2)[1]);
                // The list of selectable segments grows with the table.
                Assert.Equal(3, form.ddlSelSeg.Items.Count);

                Enter(form, 4, "", "0", "0");
                form.bnAdd.PerformClick();
                Assert.Equal("Input N/A", form.txtSi.Text);
                Enter(form, 4, "4000", "x", "0");
                form.bnAdd.PerformClick();
                Assert.Equal("Input N/A", form.txtFi.Text);
                // 500 is below twice hi, 2 × 310 = 620, so this length is refused as well. None of
                // the three refused adds creates a row.
                Enter(form, 4, "500", "0", "0");
                form.bnAdd.PerformClick();
                Assert.Equal("Input N/A", form.txtSi.Text);
                Assert.Equal(3, form.lvSpan.Items.Count);
            }
        }

        [Fact]
        public void UpdateChangesTheRow()
        {
            using (ColumnKL form = Start())
            {
                Enter(form, 1, "6000", "-300", "0");
                form.txtAi.Text = "9000";
                // Update rewrites the picked row in place from all the boxes, including the
                // changed Ai.
                form.bnUpdate.PerformClick();
                Assert.Equal(new[] { "1", "6000", "9000", "222.84", "310", "-300", "0" }, Row(form, 0));
            }
        }

        [Fact]
        public void DeleteRemovesASegmentButNeverTheFirst()
        {
            using (ColumnKL form = Start())
            {
                Enter(form, 2, "4000", "0", "0");
                form.bnAdd.PerformClick();
                form.ddlBeam.SelectedIndex = 1;
                // With two rows, deleting segment 2 leaves one. Deleting segment 1 afterwards
                // changes nothing, and its length stays 8000.
                form.bnDelete.PerformClick();
                Assert.Single(form.lvSpan.Items.Cast<ListViewItem>());
                form.ddlBeam.SelectedIndex = 0;
                form.bnDelete.PerformClick();
                Assert.Equal("8000", Row(form, 0)[1]);
            }
        }

        [Fact]
        public void PickingASegmentShowsItsValues()
        {
            using (ColumnKL form = Start())
            {
                Enter(form, 2, "4000", "-100", "1");
                form.bnAdd.PerformClick();
                form.ddlBeam.SelectedIndex = 1;
                Assert.Equal("4000", form.txtSi.Text);
                Assert.Equal("1", form.txtYNi.Text);
                // Selecting a table row moves the # box to that row and fills the boxes from it.
                form.lvSpan.Items[0].Selected = true;
                Application.DoEvents();
                Assert.Equal(0, form.ddlBeam.SelectedIndex);
                Assert.Equal("8000", form.txtSi.Text);
                Assert.Equal("-200", form.txtFi.Text);
            }
        }

        [Fact]
        public void FreeTopOverPinBottomIsUnstable()
        {
            using (ColumnKL form = Start())
            {
                // Index 0 of the top list is Free. With one segment and the default Pin bottom,
                // Apply turns off, and the message keeps its leading space.
                form.ddlLeft.SelectedIndex = 0;
                Assert.False(form.bnApply.Enabled);
                Assert.Equal(" unstable...", form.mess0.Text);
                // Index 1 of the bottom list is Fix, which makes the column stable and clears the
                // message.
                form.ddlRight.SelectedIndex = 1;
                Assert.True(form.bnApply.Enabled);
                Assert.Equal("", form.mess0.Text);
            }
        }

        [Fact]
        public void UnitsConvertBoxesTableAndLabels()
        {
            using (ColumnKL form = Start())
            {
                // 8000 mm / 25.4 = 314.96 in. Label43 carries the length unit, Label10 the stress
                // unit and Label13 the force unit.
                form.optImp.Checked = true;
                Assert.Equal("314.96", form.txtSi.Text);
                Assert.Equal("29000", form.txtE0.Text);
                Assert.Equal("in.", form.Label43.Text);
                Assert.Equal("ksi", form.Label10.Text);
                Assert.Equal("Si (in.)", form.lvSpan.Columns[1].Text);
                Assert.Equal("314.96", Row(form, 0)[1]);
                // Switching back gives exactly 8000 again, in both the box and the table.
                form.optMetric.Checked = true;
                Assert.Equal("8000", form.txtSi.Text);
                Assert.Equal("8000", Row(form, 0)[1]);
                Assert.Equal("mm", form.Label43.Text);
                Assert.Equal("kN", form.Label13.Text);
            }
        }

        [Fact]
        public void ApplyFindsTheBucklingLoadForEachEndSupport()
        {
            using (ColumnKL form = Start())
            {
                double cf, kl;
                // Pinned at both ends, K = 1. The Euler load is 3.1416^2 × 200000 × 222.84e6 /
                // 8000^2 ≈ 6.873e6 N = 6873 kN, which is the upper bound of the range, and KL
                // comes out near 8000 mm.
                Apply(form, out cf, out kl);
                Assert.InRange(cf, 6800, 6873);
                Assert.InRange(kl, 7990, 8040);
                Assert.StartsWith("Column buckle", form.mess0.Text);
                Assert.False(form.bnApply.Enabled);
                Assert.False(form.txtSi.Enabled);
                Assert.False(form.ddlLeft.Enabled);

                // UnLock comes first, because the boxes and lists stay disabled after a run.
                form.bnUn.PerformClick();
                // Index 2 at the top and index 1 at the bottom make both ends Fix, so KL is about
                // half of 8000.
                form.ddlLeft.SelectedIndex = 2;
                form.ddlRight.SelectedIndex = 1;
                form.txtFStep.Text = "300";
                Apply(form, out cf, out kl);
                Assert.InRange(kl, 3900, 4100);

                form.bnUn.PerformClick();
                // A Free top over a Fix bottom gives a KL of about twice 8000.
                form.ddlLeft.SelectedIndex = 0;
                form.txtFStep.Text = "20";
                Apply(form, out cf, out kl);
                Assert.InRange(kl, 15700, 16500);

                // Imperial: the 0.4 in. limit stays 0.4, and elements of about 1.5 in. keep their
                // own lengths. A 58 + 47 in. pinned column of a 3 in. section buckles near its
                // Euler load of 78 kips, at KL = 105 in.
                form.bnUn.PerformClick();
                // Both ends go back to Pin before the units are switched: 6873 kN is about 1545
                // kips, the top of the expected range.
                form.ddlLeft.SelectedIndex = 1;
                form.ddlRight.SelectedIndex = 0;
                form.optImp.Checked = true;
                form.txtLimit.Text = "0.4";
                form.txtFStep.Text = "18";
                Apply(form, out cf, out kl);
                Assert.InRange(cf, 1500, 1546);
                form.bnUn.PerformClick();
                // The 58 in. length passes the check against twice hi, since 58 ≥ 2 × 3.
                Enter(form, 1, "58", "-1", "0");
                form.txtAi.Text = "2.59";
                form.txthi.Text = "3";
                form.txtIi.Text = "3.02";
                form.bnUpdate.PerformClick();
                // Segment 2 has no support at its top, so both segments sway together as one
                // pinned 105 in. column.
                Enter(form, 2, "47", "0", "0");
                form.bnAdd.PerformClick();
                form.txtLimit.Text = "1";
                form.txtFStep.Text = "1";
                Apply(form, out cf, out kl);
                Assert.InRange(kl, 103, 108);
            }
        }

        [Fact]
        public void ApplyWithoutResultOrWithBadInput()
        {
            using (ColumnKL form = Start())
            {
                // A negative E0 is refused before any run: the box shows Input N/A, nothing gets
                // locked and no message is set.
                form.txtE0.Text = "-5";
                form.bnApply.PerformClick();
                Assert.Equal("Input N/A", form.txtE0.Text);
                Assert.True(form.txtSi.Enabled);
                Assert.Equal("", form.mess0.Text);

                form.txtE0.Text = "200000";
                // A 1 kN step can reach at most 3000 kN in 3000 steps, short of about 6873 kN. The
                // run therefore ends without a result, and Cf and KL read 0.
                form.txtFStep.Text = "1";
                form.bnApply.PerformClick();
                Assert.StartsWith(" No result", form.mess0.Text);
                Assert.Equal("0", form.txtCr.Text);
                Assert.Equal("0", form.txtKL.Text);

                form.bnUn.PerformClick();
                // Each pass appends the next segment, filling the table to ten 8000 mm segments,
                // which the run refuses as having too many joints.
                for (int segment = 2; segment <= 10; segment++)
                {
                    Enter(form, segment, "8000", "0", "0");
                    form.bnAdd.PerformClick();
                }
                form.bnApply.PerformClick();
                Assert.Equal("too many joints, reduce segments", form.mess0.Text);
            }
        }

        [Fact]
        public void SelectedSegmentDecidesTheLoadAndTheSwayingSegments()
        {
            using (ColumnKL form = Start())
            {
                // Two 4000 mm segments with a support between them.
                Enter(form, 2, "4000", "0", "1");
                form.bnAdd.PerformClick();
                // Segment 1 carries -200 and has no support. The support 1 at the top of segment 2
                // sits between the two segments.
                Enter(form, 1, "4000", "-200", "0");
                form.bnUpdate.PerformClick();
                form.txtLimit.Text = "1";
                form.txtFStep.Text = "100";
                double cf1, kl1, cf2, kl2;
                // The first run raises segment 1, the default selection. The second run raises
                // segment 2, chosen through ddlSelSeg index 1 after UnLock.
                Apply(form, out cf1, out kl1);
                form.bnUn.PerformClick();
                form.ddlSelSeg.SelectedIndex = 1;
                Apply(form, out cf2, out kl2);
                // Segment 1 spans 4000 mm between its supports, so KL is near 4000. Loading the
                // lower segment instead is expected to give a shorter KL and more than 1.3 times
                // the load.
                Assert.InRange(kl1, 3900, 4100);
                Assert.InRange(kl2, 3000, 3700);
                Assert.True(cf2 > 1.3 * cf1);
            }
        }

        [Fact]
        public void GraphStepNumbersAndViews()
        {
            using (ColumnKL form = Start())
            {
                form.bnApply.PerformClick();
                // Panel3 is shown after a run, and UnLock hides it again.
                Assert.True(form.Panel3.Visible);
                form.txtjStep1.Text = "200";
                // Changing the buckling shape view checks the step numbers: 200 lies above the
                // second step number, so it is set back to 1.
                form.ddlShowBuckle.SelectedIndex = 1;
                Assert.Equal("1", form.txtjStep1.Text);
                form.ddlShowBuckle.SelectedIndex = 0;
                // The first view turns the buckling shape list off, and index 1 turns it back on.
                form.ddlShow.SelectedIndex = 0;
                Assert.False(form.ddlShowBuckle.Enabled);
                form.txtjStep2.Focus();
                form.txtjStep2.Text = "0";
                // Leaving the second box is what checks its value. DoEvents lets the focus change
                // be handled, and 0 is refused.
                form.txtjStep1.Focus();
                Application.DoEvents();
                Assert.Equal("Input N/A", form.txtjStep2.Text);
                form.ddlShow.SelectedIndex = 1;
                Assert.True(form.ddlShowBuckle.Enabled);
            }
        }

        [Fact]
        public void UnLockClearsResultsAndEnablesInputs()
        {
            using (ColumnKL form = Start())
            {
                form.bnApply.PerformClick();
                // A run leaves a non-zero Cf. UnLock resets both results to 0, re-enables the
                // inputs and units, and hides Panel3.
                Assert.NotEqual("0", form.txtCr.Text);
                form.bnUn.PerformClick();
                Assert.Equal("0", form.txtCr.Text);
                Assert.Equal("0", form.txtKL.Text);
                Assert.True(form.bnApply.Enabled);
                Assert.True(form.txtSi.Enabled);
                Assert.True(form.optImp.Enabled);
                Assert.False(form.Panel3.Visible);
            }
        }

        [Fact]
        public void SaveWritesTheDocumentedOrder()
        {
            // A unique temp file is used and deleted in finally, even when an assert fails.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            try
            {
                using (ColumnKL form = Start())
                using (AnswerFileDialog(path, "Save"))
                {
                    // The timer has to be running before the click, because the click blocks until
                    // the modal dialog closes.
                    form.bnSave.PerformClick();
                    Assert.Equal(" Saved to: " + path, form.mess0.Text);
                }
                // The file has seven header lines, then six per segment. The header holds the
                // units flag (1 for metric), E0, two more settings, the top and bottom list
                // indexes, and the segment count. A 1 at the top and a 0 at the bottom both mean
                // Pin. Each segment then gives Si, Ai, hi, Ii, Fi and Support, with hi before Ii,
                // unlike the table.
                Assert.Equal(new[] { "1", "200000", "15", "80", "1", "0", "1", "8000", "12300", "310", "222.84", "-200", "0" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OpenLoadsAnImperialModel()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // Units flag 0 selects Imperial, and indexes 2 and 1 mean Fix at both ends. Two
            // segments follow, each six lines long with hi before Ii.
            File.WriteAllLines(path, new[] { "0", "29000", "0.6", "18", "2", "1", "2", "157.48", "19.07", "12.2", "535.4", "-45", "0", "100", "19.07", "12.2", "535.4", "0", "1" });
            try
            {
                using (ColumnKL form = Start())
                using (AnswerFileDialog(path, "Open"))
                {
                    form.bnOpen.PerformClick();
                    Assert.True(form.optImp.Checked);
                    Assert.Equal("in.", form.Label43.Text);
                    Assert.Equal("29000", form.txtE0.Text);
                    Assert.Equal("Fix", form.ddlLeft.Text);
                    Assert.Equal("Fix", form.ddlRight.Text);
                    // The rows read back put Ii before hi again, and the boxes show segment 1.
                    Assert.Equal(new[] { "1", "157.48", "19.07", "535.4", "12.2", "-45", "0" }, Row(form, 0));
                    Assert.Equal(new[] { "2", "100", "19.07", "535.4", "12.2", "0", "1" }, Row(form, 1));
                    Assert.Equal("157.48", form.txtSi.Text);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void HelpOpensItsWindow()
        {
            using (ColumnKL form = Start())
            {
                form.bnHelp.PerformClick();
                // Single also proves that exactly one Help window opened. Closing it keeps it out
                // of the list of open forms.
                Help help = Application.OpenForms.OfType<Help>().Single();
                Assert.True(help.Visible);
                help.Close();
            }
        }

        [Fact]
        public void BandSolverSolvesDefiniteAndIndefiniteSystems()
        {
            // Tridiagonal, 4 equations in a band of 2: x = (1, 2, 3, 4).
            double[,] a = new double[5, 3];
            // Row i holds equation i from the diagonal rightwards: column 1 is the diagonal 4 and
            // column 2 the entry to its right. Index 0 is unused, and the last row has nothing to
            // the right of its diagonal.
            for (int i = 1; i <= 4; i++)
            {
                a[i, 1] = 4.0;
                a[i, 2] = i < 4 ? 1.0 : 0.0;
            }
            // b[1..4] = A × (1, 2, 3, 4); for example, row 2 gives 1 + 8 + 3 = 12. b[0] is unused.
            double[] b = { 0, 6, 12, 18, 19 };
            // DeComp0 rewrites a in place, and BackSub0 then overwrites b with the solution, so
            // the two calls must come in this order.
            Module1.DeComp0(4, 2, ref a);
            Module1.BackSub0(4, 2, a, ref b);
            // Rounding to 9 places absorbs floating-point error.
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, b.Skip(1).Select(v => Math.Round(v, 9)));

            // [[2,1,1],[1,-2,1],[1,1,3]] has a negative second pivot; band wider than n as at the
            // end of action0's matrix: x = (1, 2, 3).
            a = new double[4, 7];
            // The upper band again: a[1,2] and a[1,3] are the two entries to the right of 2, and
            // a[2,2] is the one to the right of -2.
            a[1, 1] = 2; a[1, 2] = 1; a[1, 3] = 1;
            a[2, 1] = -2; a[2, 2] = 1;
            a[3, 1] = 3;
            // Row 2 gives 1 - 4 + 3 = 0. After the first elimination step, the second pivot is -2
            // - 1 × 1 / 2 = -2.5.
            b = new double[] { 0, 7, 0, 12 };
            // a has 7 columns, so indexes up to the band of 6 exist, though only the first 3 are
            // filled.
            Module1.DeComp0(3, 6, ref a);
            Module1.BackSub0(3, 6, a, ref b);
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, b.Skip(1).Select(v => Math.Round(v, 9)));
        }

        [Fact]
        public void NumberChecks()
        {
            // ckMore0 accepts only numbers above zero, while ckMoreE0 also accepts zero. Both
            // reject empty and non-numeric text.
            Assert.True(Module1.ckMore0("2.5"));
            Assert.False(Module1.ckMore0("0"));
            Assert.False(Module1.ckMore0("-1"));
            Assert.False(Module1.ckMore0(""));
            Assert.False(Module1.ckMore0("abc"));
            Assert.True(Module1.ckMoreE0("0"));
            Assert.False(Module1.ckMoreE0("-1"));
            Assert.False(Module1.ckMoreE0(""));
            Assert.False(Module1.ckMoreE0("abc"));
        }
    }
}
