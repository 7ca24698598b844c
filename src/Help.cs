/*
 * Builds a window filled by one read-only, vertically scrolling text box whose text is joined from
 * fixed lines when the window is constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColumnKL
{
    /// <summary>
    /// The Help window that the main form's Help button opens: one read-only text that explains
    /// the inputs, the results and the buttons.
    /// </summary>
    public class Help : Form
    {
        private TextBox txtHelp;

        public Help()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtHelp = new TextBox();
            base.SuspendLayout();
            this.txtHelp.BackColor = Color.White;
            this.txtHelp.Dock = DockStyle.Fill;
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = ScrollBars.Vertical;
            this.txtHelp.TabIndex = 0;
            this.txtHelp.TabStop = false;
            this.txtHelp.Text = string.Join(Environment.NewLine, new string[]
            {
                "Column Effective Length",
                "",
                "The program finds the buckling load Cf of one segment of a column and its effective length KL. It raises that segment's axial load step by step and runs a second-order finite-element analysis at each step, until the sway passes the Deflection Limit.",
                "",
                "Units",
                "Metric: mm, mm^2, 10^6 mm^4, kN and MPa. Imperial: in., in.^2, in.^4, kips and ksi. Switching converts every box and the segment table.",
                "",
                "General Information",
                "E0: modulus of elasticity.",
                "Selected Segment: the segment whose load is raised and whose Cf and KL are found.",
                "Deflection Limit: the sway at which the column counts as buckled, about H/500.",
                "Force Step: the load added to the selected segment at each step.",
                "",
                "Support at Ends",
                "Top: Free, Pin or Fix. Bottom: Pin or Fix. One segment with a Free top and a Pin bottom is unstable, and Apply stays off.",
                "",
                "Segments (up to 10, numbered from the top)",
                "Si: length of the segment; it must be at least twice hi.",
                "Ai: area of the cross section.",
                "Ii: moment of inertia of the section.",
                "hi: height of the section.",
                "Fi: axial load at the top of the segment (+ tension, - compression).",
                "Support: 1 = a lateral support at the top of the segment, 0 = none. Segment 1 always has 0; its top is the column top.",
                "Pick a segment in the # box or click its row in the table to show its values. Add inserts the boxes' values as that segment and shifts the rest down, or appends them after the last one; Update changes it; Delete removes it (segment 1 stays). A box that is not valid shows \"Input N/A\".",
                "",
                "Apply",
                "The selected segment sways together with its neighbours up to the nearest supports. A small lateral load (0.5 kN, or 0.1 kips) sits at mid-height of each segment. The load step where the largest sway of those segments first passes the Deflection Limit gives the buckling load Cf, and KL = 3.14 * (E0 * Ii / Cf)^0.5. If the limit is not reached in 3000 steps, no result is given: change the Force Step or the Deflection Limit, or read the graph to find a limit.",
                "After a run the inputs are locked; UnLock clears Cf and KL and lets you edit the model again.",
                "",
                "Graph",
                "Input draws the column, its supports and loads. Deflection draws the deflected shape and the Cf/Dmax versus Force Step graph. Buckling Shape: Before Buckle is the last shape within the limit, After Buckle the first one past it.",
                "First and Second Step Number mark two steps on the graph; the largest deflection between them is reported. A first step above the second is set back to 1.",
                "",
                "Save and Open",
                "Save writes the model to a text file, one value a line; Open reads such a file back, in the units it was saved in."
            });
            base.AutoScaleBaseSize = new Size(6, 15);
            base.ClientSize = new Size(640, 600);
            base.Controls.Add(this.txtHelp);
            base.Name = "Help";
            this.Text = "Help - Column Effective Length";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
