/*
 * Estimates the buckling load Cf and effective length KL of a column made of up to ten stacked
 * segments, each with its own length, area, inertia, depth, axial load and optional lateral
 * support. bnApply_Click meshes the column with getNeElement and marks the segments that sway with
 * the selected one through getDispList. It then adds compression to that segment one force step at
 * a time, and each step action0 solves a beam-column stiffness with an axial-force term. The first
 * step whose peak sway passes the limit gives Cf, and OutputCr turns it into KL. Form fields carry
 * all state between handlers, and drawSection0 paints the results.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace ColumnKL
{
	public class ColumnKL : Form
	{
        /// <summary>
        /// Number of mesh joints built by getNeElement; joint j (1-based) owns degrees of freedom
        /// 3j-3, 3j-2 and 3j-1 in Def0, Def1 and the stiffness matrix.
        /// </summary>
        private int Njt;
        /// <summary>
        /// Joint positions measured down from the top of the column, rising from 0 to the total of
        /// all segment lengths; drawSection0 adds them to the top pixel to place joints.
        /// </summary>
        private float[] Xjt;
        /// <summary>
        /// Displacements from the latest action0 solve, three per joint in the order axial,
        /// transverse, rotation; index 3j-2 is the sway that is drawn and compared with Limit.
        /// </summary>
        private double[] Def0;
        /// <summary>
        /// Largest absolute sway found by action0 among joints in segments marked by Dispi;
        /// bnApply_Click stops stepping once it exceeds Limit.
        /// </summary>
        private float Dmax;
        /// <summary>
        /// Axial force in the selected segment at the current step, found by getFemax; negative
        /// values are compression, so OutputCr negates it to get Cr.
        /// </summary>
        private float Femax;
        /// <summary>
        /// Copy of Def0 taken before each new solve, so it holds the previous step; drawSection0
        /// shows it for "Before Buckle" and Def0 for "After Buckle".
        /// </summary>
        private double[] Def1;
        private float Dmax1;
        /// <summary>
        /// Per-segment length, area, inertia, depth and applied axial load, index 0 being the top
        /// segment. Only the first Ns entries are in use, and the rest are kept at zero by addBeam0
        /// and DeleteBeam0.
        /// </summary>
        private float[] Si;
        private float[] Ai;
        private float[] Ii;
        private float[] Hi;
        private float[] Fi;
        /// <summary>
        /// 1 when a lateral support sits at the top of that segment, else 0; bnAdd_Click and
        /// bnUpdate_Click force it to 0 for segment 1, whose top is the column end.
        /// </summary>
        private int[] YNi;
        /// <summary>
        /// 1 for each segment that sways together with the selected segment, as set by getDispList;
        /// sway is measured, summed into the Euler length and drawn only over these segments.
        /// </summary>
        private int[] Dispi;
        /// <summary>
        /// Count of segments in use, between 1 and 10; every per-segment loop runs to Ns - 1.
        /// </summary>
        private int Ns;
        private int NLoad;
        /// <summary>
        /// Buckling load and effective length from OutputCr for the selected segment, in kN and mm
        /// or kips and inches.
        /// </summary>
        private float Cr;
        private float KL;
        /// <summary>
        /// Modulus read from txtE0 when Apply is pressed; GetExpectCrKL and OutputCr use it, while
        /// getKL reads txtE0.Text itself.
        /// </summary>
        private float Es;
        /// <summary>
        /// Force added to the selected segment each step, and the sway above which the column
        /// counts as buckled; both are read in bnApply_Click.
        /// </summary>
        private float FStep;
        private float Limit;
        /// <summary>
        /// Current force-step index, 0 at the first solve; 0 also means no results exist, which
        /// stops the deflection and graph drawing.
        /// </summary>
        private int istep;
        /// <summary>
        /// Signed peak sway and selected-segment axial force for each step index, filled by action0
        /// and bnApply_Click and plotted in the graph view.
        /// </summary>
        private float[] Dpeak;
        private float[] Fpeak;
        /// <summary>
        /// 1 for metric, 0 for imperial; the unit handlers compare it with the new choice before
        /// changing it, so values are converted only once.
        /// </summary>
        private int Unit0;
        /// <summary>
        /// Step numbers read from txtjStep1 and txtjStep2; the graph reports the largest sway
        /// between them.
        /// </summary>
        private int jStep1;
        private int jStep2;
        /// <summary>
        /// Euler buckling load, the step index expected to reach it and the length/500 sway, all
        /// from GetExpectCrKL; the graph uses them to size its axes.
        /// </summary>
        private float Crex;
        private int istepEx;
        private float Limitex;
        /// <summary>
        /// 1 once an Apply run has finished and the step-number panel is shown; the graph draws the
        /// step marks only then.
        /// </summary>
        private int P3;
        private IContainer components;

        private Panel _Panel10;
        private Label _Label17;
        private Label _Label46;
        private Label _Label45;
        private TextBox _txthi;
        private TextBox _txtIi;
        private TextBox _txtAi;
        private Label _Label41;
        private Label _Label42;
        private Label _Label43;
        private Label _Label44;
        private Label _Label47;
        private TextBox _txtSi;
        private Label _Label1;
        private Label _Label2;
        private Button _bnAdd;
        private Button _bnDelete;
        private Button _bnUpdate;
        private Panel _Panel1;
        private Label _Label4;
        private Label _Label7;
        private TextBox _txtLimit;
        private Label _Label10;
        private Label _Label11;
        private Label _Label12;
        private TextBox _txtE0;
        private Button _bnApply;
        private RadioButton _optMetric;
        private RadioButton _optImp;
        private Panel _Panel2;
        private Label _Label16;
        private ComboBox _ddlLeft;
        private ComboBox _ddlRight;
        private Label _Label3;
        private Label _Label5;
        private Button _bnUn;
        private ComboBox _ddlShow;
        private PictureBox _picPlan0;
        private ComboBox _ddlBeam;
        private ListView _lvSpan;
        private Label _mess0;
        private ToolTip _ToolTip1;
        private Label _Label28;
        private Label _Label29;
        private Button _bnHelp;
        private Label _Label13;
        private Label _Label6;
        private TextBox _txtFi;
        private Label _Label15;
        private TextBox _txtYNi;
        private Label _Label14;
        private ComboBox _ddlSelSeg;
        private Label _Label19;
        private Label _Label18;
        private TextBox _txtFStep;
        private Label _Label23;
        private Label _Label22;
        private Label _Label21;
        private Label _Label20;
        private TextBox _txtKL;
        private TextBox _txtCr;
        private TextBox _txtjStep1;
        private OpenFileDialog _OpenFileDialog1;
        private Button _bnSave;
        private SaveFileDialog _SaveFileDialog1;
        private Button _bnOpen;
        private Label _Label9;
        private ComboBox _ddlShowBuckle;
        private Label _Label8;
        private TextBox _txtjStep2;
        private Label _Label24;
        private Label _Label25;
        private Panel _Panel3;
        private Panel _Panel4;

        /// <summary>
        /// The Load handler is attached before InitializeComponent, so defaults and combo box items
        /// are set once the form is about to be shown, after all controls exist.
        /// </summary>
        public ColumnKL()
        {
            this.Load += ColumnKL_Load;
            // Xjt holds the mesh of up to 10 segments of 40 points (391 joints), and Def0 and Def1
            // hold 3 DOFs for each of up to 300 joints. The segment arrays hold 10 segments, and
            // Dpeak and Fpeak hold 3000 steps. bnApply_Click and bnAdd_Click keep to these sizes.
            Xjt = new float[391];
            Def0 = new double[901];
            Def1 = new double[901];
            Si = new float[11];
            Ai = new float[11];
            Ii = new float[11];
            Hi = new float[11];
            Fi = new float[11];
            YNi = new int[11];
            Dispi = new int[11];
            Dpeak = new float[3001];
            Fpeak = new float[3001];
            InitializeComponent();
        }

        /// <summary>
        /// Runs the form through the project's default-instance accessor, on a single-threaded
        /// apartment thread as Windows Forms requires.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(global::ColumnKL.My.MyProject.Forms.ColumnKL);
        }

        /// <summary>
        /// Disposes the components container, which holds the tool tip, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control properties below wrap their backing fields; Synchronized makes each setter
        /// lock on the form instance while it assigns.
        /// </summary>
        internal virtual Panel Panel10
        {
            get
            {
                return this._Panel10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel10 = value;
            }
        }

        internal virtual Label Label17
        {
            get
            {
                return this._Label17;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label17 = value;
            }
        }

        internal virtual Label Label46
        {
            get
            {
                return this._Label46;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label46 = value;
            }
        }

        internal virtual Label Label45
        {
            get
            {
                return this._Label45;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label45 = value;
            }
        }

        internal virtual TextBox txthi
        {
            get
            {
                return this._txthi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txthi = value;
            }
        }

        internal virtual TextBox txtIi
        {
            get
            {
                return this._txtIi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtIi = value;
            }
        }

        internal virtual TextBox txtAi
        {
            get
            {
                return this._txtAi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtAi = value;
            }
        }

        internal virtual Label Label41
        {
            get
            {
                return this._Label41;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label41 = value;
            }
        }

        internal virtual Label Label42
        {
            get
            {
                return this._Label42;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label42 = value;
            }
        }

        internal virtual Label Label43
        {
            get
            {
                return this._Label43;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label43 = value;
            }
        }

        internal virtual Label Label44
        {
            get
            {
                return this._Label44;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label44 = value;
            }
        }

        internal virtual Label Label47
        {
            get
            {
                return this._Label47;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label47 = value;
            }
        }

        internal virtual TextBox txtSi
        {
            get
            {
                return this._txtSi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtSi = value;
            }
        }

        internal virtual Label Label1
        {
            get
            {
                return this._Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label1 = value;
            }
        }

        internal virtual Label Label2
        {
            get
            {
                return this._Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label2 = value;
            }
        }

        internal virtual Button bnAdd
        {
            get
            {
                return this._bnAdd;
            }
            // Setters that wire events first detach the handler from the old control and then
            // attach it to the new one, so a control is never left with two copies of the handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnAdd_Click);
                Button button = this._bnAdd;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnAdd = value;
                button = this._bnAdd;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual Button bnDelete
        {
            get
            {
                return this._bnDelete;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnDelete_Click);
                Button button = this._bnDelete;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnDelete = value;
                button = this._bnDelete;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual Button bnUpdate
        {
            get
            {
                return this._bnUpdate;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnUpdate_Click);
                Button button = this._bnUpdate;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnUpdate = value;
                button = this._bnUpdate;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual Panel Panel1
        {
            get
            {
                return this._Panel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel1 = value;
            }
        }

        internal virtual Label Label4
        {
            get
            {
                return this._Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label4 = value;
            }
        }

        internal virtual Label Label7
        {
            get
            {
                return this._Label7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label7 = value;
            }
        }

        internal virtual TextBox txtLimit
        {
            get
            {
                return this._txtLimit;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtLimit = value;
            }
        }

        internal virtual Label Label10
        {
            get
            {
                return this._Label10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label10 = value;
            }
        }

        internal virtual Label Label11
        {
            get
            {
                return this._Label11;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label11 = value;
            }
        }

        internal virtual Label Label12
        {
            get
            {
                return this._Label12;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label12 = value;
            }
        }

        internal virtual TextBox txtE0
        {
            get
            {
                return this._txtE0;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtE0 = value;
            }
        }

        internal virtual Button bnApply
        {
            get
            {
                return this._bnApply;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnApply_Click);
                Button button = this._bnApply;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnApply = value;
                button = this._bnApply;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual RadioButton optMetric
        {
            get
            {
                return this._optMetric;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.optMetric_CheckedChanged);
                RadioButton radioButton = this._optMetric;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged -= eventHandler;
                }
                this._optMetric = value;
                radioButton = this._optMetric;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged += eventHandler;
                }
            }
        }

        internal virtual RadioButton optImp
        {
            get
            {
                return this._optImp;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.optImp_CheckedChanged);
                RadioButton radioButton = this._optImp;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged -= eventHandler;
                }
                this._optImp = value;
                radioButton = this._optImp;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged += eventHandler;
                }
            }
        }

        internal virtual Panel Panel2
        {
            get
            {
                return this._Panel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel2 = value;
            }
        }

        internal virtual Label Label16
        {
            get
            {
                return this._Label16;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label16 = value;
            }
        }

        internal virtual ComboBox ddlLeft
        {
            get
            {
                return this._ddlLeft;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.ddlLeft_SelectedIndexChanged);
                ComboBox comboBox = this._ddlLeft;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= eventHandler;
                }
                this._ddlLeft = value;
                comboBox = this._ddlLeft;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual ComboBox ddlRight
        {
            get
            {
                return this._ddlRight;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.ddlRight_SelectedIndexChanged);
                ComboBox comboBox = this._ddlRight;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= eventHandler;
                }
                this._ddlRight = value;
                comboBox = this._ddlRight;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual Label Label3
        {
            get
            {
                return this._Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label3 = value;
            }
        }

        internal virtual Label Label5
        {
            get
            {
                return this._Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label5 = value;
            }
        }

        internal virtual Button bnUn
        {
            get
            {
                return this._bnUn;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnUn_Click);
                Button button = this._bnUn;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnUn = value;
                button = this._bnUn;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual ComboBox ddlShow
        {
            get
            {
                return this._ddlShow;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.ddlShow_SelectedIndexChanged);
                ComboBox comboBox = this._ddlShow;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= eventHandler;
                }
                this._ddlShow = value;
                comboBox = this._ddlShow;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual PictureBox picPlan0
        {
            get
            {
                return this._picPlan0;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._picPlan0 = value;
            }
        }

        internal virtual ComboBox ddlBeam
        {
            get
            {
                return this._ddlBeam;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.ddlBeam_SelectedIndexChanged);
                ComboBox comboBox = this._ddlBeam;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= eventHandler;
                }
                this._ddlBeam = value;
                comboBox = this._ddlBeam;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual ListView lvSpan
        {
            get
            {
                return this._lvSpan;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.lvSpan_SelectedIndexChanged);
                ListView listView = this._lvSpan;
                if (listView != null)
                {
                    listView.SelectedIndexChanged -= eventHandler;
                }
                this._lvSpan = value;
                listView = this._lvSpan;
                if (listView != null)
                {
                    listView.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual Label mess0
        {
            get
            {
                return this._mess0;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._mess0 = value;
            }
        }

        internal virtual ToolTip ToolTip1
        {
            get
            {
                return this._ToolTip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ToolTip1 = value;
            }
        }

        internal virtual Label Label28
        {
            get
            {
                return this._Label28;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label28 = value;
            }
        }

        internal virtual Label Label29
        {
            get
            {
                return this._Label29;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label29 = value;
            }
        }

        internal virtual Button bnHelp
        {
            get
            {
                return this._bnHelp;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnHelp_Click);
                Button button = this._bnHelp;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnHelp = value;
                button = this._bnHelp;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual Label Label13
        {
            get
            {
                return this._Label13;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label13 = value;
            }
        }

        internal virtual Label Label6
        {
            get
            {
                return this._Label6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label6 = value;
            }
        }

        internal virtual TextBox txtFi
        {
            get
            {
                return this._txtFi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtFi = value;
            }
        }

        internal virtual Label Label15
        {
            get
            {
                return this._Label15;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label15 = value;
            }
        }

        internal virtual TextBox txtYNi
        {
            get
            {
                return this._txtYNi;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtYNi = value;
            }
        }

        internal virtual Label Label14
        {
            get
            {
                return this._Label14;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label14 = value;
            }
        }

        internal virtual ComboBox ddlSelSeg
        {
            get
            {
                return this._ddlSelSeg;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.ddlSelSeg_SelectedIndexChanged);
                ComboBox comboBox = this._ddlSelSeg;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= eventHandler;
                }
                this._ddlSelSeg = value;
                comboBox = this._ddlSelSeg;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual Label Label19
        {
            get
            {
                return this._Label19;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label19 = value;
            }
        }

        internal virtual Label Label18
        {
            get
            {
                return this._Label18;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label18 = value;
            }
        }

        internal virtual TextBox txtFStep
        {
            get
            {
                return this._txtFStep;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtFStep = value;
            }
        }

        internal virtual Label Label23
        {
            get
            {
                return this._Label23;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label23 = value;
            }
        }

        internal virtual Label Label22
        {
            get
            {
                return this._Label22;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label22 = value;
            }
        }

        internal virtual Label Label21
        {
            get
            {
                return this._Label21;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label21 = value;
            }
        }

        internal virtual Label Label20
        {
            get
            {
                return this._Label20;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label20 = value;
            }
        }

        internal virtual TextBox txtKL
        {
            get
            {
                return this._txtKL;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtKL = value;
            }
        }

        internal virtual TextBox txtCr
        {
            get
            {
                return this._txtCr;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._txtCr = value;
            }
        }

        internal virtual TextBox txtjStep1
        {
            get
            {
                return this._txtjStep1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.txtjStep1_LostFocus);
                TextBox textBox = this._txtjStep1;
                if (textBox != null)
                {
                    textBox.LostFocus -= eventHandler;
                }
                this._txtjStep1 = value;
                textBox = this._txtjStep1;
                if (textBox != null)
                {
                    textBox.LostFocus += eventHandler;
                }
            }
        }

        internal virtual OpenFileDialog OpenFileDialog1
        {
            get
            {
                return this._OpenFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._OpenFileDialog1 = value;
            }
        }

        internal virtual Button bnSave
        {
            get
            {
                return this._bnSave;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnSave_Click);
                Button button = this._bnSave;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnSave = value;
                button = this._bnSave;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual SaveFileDialog SaveFileDialog1
        {
            get
            {
                return this._SaveFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._SaveFileDialog1 = value;
            }
        }

        internal virtual Button bnOpen
        {
            get
            {
                return this._bnOpen;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.bnOpen_Click);
                Button button = this._bnOpen;
                if (button != null)
                {
                    button.Click -= eventHandler;
                }
                this._bnOpen = value;
                button = this._bnOpen;
                if (button != null)
                {
                    button.Click += eventHandler;
                }
            }
        }

        internal virtual Label Label9
        {
            get
            {
                return this._Label9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label9 = value;
            }
        }

        internal virtual ComboBox ddlShowBuckle
        {
            get
            {
                return this._ddlShowBuckle;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.ddlShowBuckle_SelectedIndexChanged);
                ComboBox comboBox = this._ddlShowBuckle;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged -= eventHandler;
                }
                this._ddlShowBuckle = value;
                comboBox = this._ddlShowBuckle;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        internal virtual Label Label8
        {
            get
            {
                return this._Label8;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label8 = value;
            }
        }

        internal virtual TextBox txtjStep2
        {
            get
            {
                return this._txtjStep2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.txtjStep2_LostFocus);
                TextBox textBox = this._txtjStep2;
                if (textBox != null)
                {
                    textBox.LostFocus -= eventHandler;
                }
                this._txtjStep2 = value;
                textBox = this._txtjStep2;
                if (textBox != null)
                {
                    textBox.LostFocus += eventHandler;
                }
            }
        }

        internal virtual Label Label24
        {
            get
            {
                return this._Label24;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label24 = value;
            }
        }

        internal virtual Label Label25
        {
            get
            {
                return this._Label25;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Label25 = value;
            }
        }

        internal virtual Panel Panel3
        {
            get
            {
                return this._Panel3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel3 = value;
            }
        }

        internal virtual Panel Panel4
        {
            get
            {
                return this._Panel4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._Panel4 = value;
            }
        }

        /// <summary>
        /// Creates every control, nests the segment, general, support, step-number and result boxes
        /// in bordered panels, and sets sizes, positions and default texts. Layout is suspended
        /// while children are added and resumed at the end so the form lays out only once.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Panel10 = new Panel();
            this.Label15 = new Label();
            this.txtYNi = new TextBox();
            this.Label13 = new Label();
            this.Label6 = new Label();
            this.txtFi = new TextBox();
            this.Label2 = new Label();
            this.Label1 = new Label();
            this.Label17 = new Label();
            this.bnAdd = new Button();
            this.bnDelete = new Button();
            this.Label46 = new Label();
            this.Label45 = new Label();
            this.txthi = new TextBox();
            this.txtIi = new TextBox();
            this.txtAi = new TextBox();
            this.Label41 = new Label();
            this.Label42 = new Label();
            this.Label43 = new Label();
            this.Label44 = new Label();
            this.ddlBeam = new ComboBox();
            this.bnUpdate = new Button();
            this.Label47 = new Label();
            this.txtSi = new TextBox();
            this.Panel1 = new Panel();
            this.Label19 = new Label();
            this.Label18 = new Label();
            this.txtFStep = new TextBox();
            this.Label14 = new Label();
            this.ddlSelSeg = new ComboBox();
            this.Label4 = new Label();
            this.Label7 = new Label();
            this.txtLimit = new TextBox();
            this.Label10 = new Label();
            this.Label11 = new Label();
            this.Label12 = new Label();
            this.txtE0 = new TextBox();
            this.mess0 = new Label();
            this.txtjStep2 = new TextBox();
            this.Label24 = new Label();
            this.Label23 = new Label();
            this.Label8 = new Label();
            this.Label22 = new Label();
            this.Label21 = new Label();
            this.Label20 = new Label();
            this.txtKL = new TextBox();
            this.txtjStep1 = new TextBox();
            this.txtCr = new TextBox();
            this.Label9 = new Label();
            this.ddlShowBuckle = new ComboBox();
            this.bnApply = new Button();
            this.optMetric = new RadioButton();
            this.optImp = new RadioButton();
            this.ddlShow = new ComboBox();
            this.Panel2 = new Panel();
            this.Label5 = new Label();
            this.Label3 = new Label();
            this.ddlRight = new ComboBox();
            this.ddlLeft = new ComboBox();
            this.Label16 = new Label();
            this.bnUn = new Button();
            this.picPlan0 = new PictureBox();
            this.lvSpan = new ListView();
            this.ToolTip1 = new ToolTip(this.components);
            this.Label28 = new Label();
            this.Label29 = new Label();
            this.bnHelp = new Button();
            this.OpenFileDialog1 = new OpenFileDialog();
            this.bnSave = new Button();
            this.SaveFileDialog1 = new SaveFileDialog();
            this.bnOpen = new Button();
            this.Label25 = new Label();
            this.Panel3 = new Panel();
            this.Panel4 = new Panel();
            this.Panel10.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            ((ISupportInitialize)this.picPlan0).BeginInit();
            this.Panel3.SuspendLayout();
            this.Panel4.SuspendLayout();
            base.SuspendLayout();
            this.Panel10.BorderStyle = BorderStyle.FixedSingle;
            this.Panel10.Controls.Add(this.Label15);
            this.Panel10.Controls.Add(this.txtYNi);
            this.Panel10.Controls.Add(this.Label13);
            this.Panel10.Controls.Add(this.Label6);
            this.Panel10.Controls.Add(this.txtFi);
            this.Panel10.Controls.Add(this.Label2);
            this.Panel10.Controls.Add(this.Label1);
            this.Panel10.Controls.Add(this.Label17);
            this.Panel10.Controls.Add(this.bnAdd);
            this.Panel10.Controls.Add(this.bnDelete);
            this.Panel10.Controls.Add(this.Label46);
            this.Panel10.Controls.Add(this.Label45);
            this.Panel10.Controls.Add(this.txthi);
            this.Panel10.Controls.Add(this.txtIi);
            this.Panel10.Controls.Add(this.txtAi);
            this.Panel10.Controls.Add(this.Label41);
            this.Panel10.Controls.Add(this.Label42);
            this.Panel10.Controls.Add(this.Label43);
            this.Panel10.Controls.Add(this.Label44);
            this.Panel10.Controls.Add(this.ddlBeam);
            this.Panel10.Controls.Add(this.bnUpdate);
            this.Panel10.Controls.Add(this.Label47);
            this.Panel10.Controls.Add(this.txtSi);
            this.Panel10.Location = new Point(26, 409);
            this.Panel10.Name = "Panel10";
            this.Panel10.Size = new Size(665, 141);
            this.Panel10.TabIndex = 64;
            this.Label15.Location = new Point(427, 103);
            this.Label15.Name = "Label15";
            this.Label15.Size = new Size(64, 22);
            this.Label15.TabIndex = 64;
            this.Label15.Text = "Support";
            this.txtYNi.Location = new Point(497, 104);
            this.txtYNi.Name = "txtYNi";
            this.txtYNi.Size = new Size(68, 22);
            this.txtYNi.TabIndex = 63;
            this.txtYNi.Text = "0";
            this.Label13.Location = new Point(333, 103);
            this.Label13.Name = "Label13";
            this.Label13.Size = new Size(42, 22);
            this.Label13.TabIndex = 62;
            this.Label13.Text = "kN";
            this.Label6.Location = new Point(233, 108);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(20, 18);
            this.Label6.TabIndex = 61;
            this.Label6.Text = "Fi";
            this.txtFi.Location = new Point(259, 107);
            this.txtFi.Name = "txtFi";
            this.txtFi.Size = new Size(68, 22);
            this.txtFi.TabIndex = 60;
            this.txtFi.Text = "-500";
            this.Label2.Location = new Point(569, 69);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(86, 18);
            this.Label2.TabIndex = 59;
            this.Label2.Text = "x10^6  mm^4";
            this.Label1.Location = new Point(333, 68);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(42, 22);
            this.Label1.TabIndex = 58;
            this.Label1.Text = "mm";
            this.Label17.Location = new Point(10, 67);
            this.Label17.Name = "Label17";
            this.Label17.Size = new Size(18, 19);
            this.Label17.TabIndex = 57;
            this.Label17.Text = "#";
            this.bnAdd.Location = new Point(122, 103);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new Size(66, 28);
            this.bnAdd.TabIndex = 56;
            this.bnAdd.Text = "Add";
            this.bnDelete.Location = new Point(122, 26);
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Size = new Size(66, 28);
            this.bnDelete.TabIndex = 55;
            this.bnDelete.Text = "Delete";
            this.Label46.Location = new Point(469, 65);
            this.Label46.Name = "Label46";
            this.Label46.Size = new Size(20, 18);
            this.Label46.TabIndex = 54;
            this.Label46.Text = "Ii";
            this.Label45.Location = new Point(229, 68);
            this.Label45.Name = "Label45";
            this.Label45.Size = new Size(24, 22);
            this.Label45.TabIndex = 53;
            this.Label45.Text = "hi";
            this.txthi.Location = new Point(259, 67);
            this.txthi.Name = "txthi";
            this.txthi.Size = new Size(68, 22);
            this.txthi.TabIndex = 50;
            this.txthi.Text = "310";
            this.txtIi.Location = new Point(495, 65);
            this.txtIi.Name = "txtIi";
            this.txtIi.Size = new Size(68, 22);
            this.txtIi.TabIndex = 49;
            this.txtIi.Text = "222.84";
            this.txtAi.Location = new Point(497, 26);
            this.txtAi.Name = "txtAi";
            this.txtAi.Size = new Size(68, 22);
            this.txtAi.TabIndex = 40;
            this.txtAi.Text = "12300";
            this.Label41.Location = new Point(469, 28);
            this.Label41.Name = "Label41";
            this.Label41.Size = new Size(20, 18);
            this.Label41.TabIndex = 38;
            this.Label41.Text = "Ai";
            this.Label42.Location = new Point(569, 24);
            this.Label42.Name = "Label42";
            this.Label42.Size = new Size(48, 18);
            this.Label42.TabIndex = 36;
            this.Label42.Text = "mm^2";
            this.Label43.Location = new Point(333, 25);
            this.Label43.Name = "Label43";
            this.Label43.Size = new Size(42, 22);
            this.Label43.TabIndex = 35;
            this.Label43.Text = "mm";
            this.Label44.Location = new Point(229, 29);
            this.Label44.Name = "Label44";
            this.Label44.Size = new Size(24, 22);
            this.Label44.TabIndex = 33;
            this.Label44.Text = "Si";
            this.ddlBeam.Location = new Point(34, 65);
            this.ddlBeam.Name = "ddlBeam";
            this.ddlBeam.Size = new Size(58, 24);
            this.ddlBeam.TabIndex = 27;
            this.bnUpdate.Location = new Point(122, 65);
            this.bnUpdate.Name = "bnUpdate";
            this.bnUpdate.Size = new Size(66, 28);
            this.bnUpdate.TabIndex = 22;
            this.bnUpdate.Text = "Update";
            this.Label47.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label47.ForeColor = Color.Blue;
            this.Label47.Location = new Point(10, 4);
            this.Label47.Name = "Label47";
            this.Label47.Size = new Size(90, 32);
            this.Label47.TabIndex = 12;
            this.Label47.Text = "Segments";
            this.txtSi.Location = new Point(259, 27);
            this.txtSi.Name = "txtSi";
            this.txtSi.Size = new Size(68, 22);
            this.txtSi.TabIndex = 5;
            this.txtSi.Text = "4000";
            this.Panel1.BorderStyle = BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.Label19);
            this.Panel1.Controls.Add(this.Label18);
            this.Panel1.Controls.Add(this.txtFStep);
            this.Panel1.Controls.Add(this.Label14);
            this.Panel1.Controls.Add(this.ddlSelSeg);
            this.Panel1.Controls.Add(this.Label4);
            this.Panel1.Controls.Add(this.Label7);
            this.Panel1.Controls.Add(this.txtLimit);
            this.Panel1.Controls.Add(this.Label10);
            this.Panel1.Controls.Add(this.Label11);
            this.Panel1.Controls.Add(this.Label12);
            this.Panel1.Controls.Add(this.txtE0);
            this.Panel1.Location = new Point(26, 135);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(665, 118);
            this.Panel1.TabIndex = 65;
            this.Label19.Location = new Point(428, 80);
            this.Label19.Name = "Label19";
            this.Label19.Size = new Size(85, 28);
            this.Label19.TabIndex = 80;
            this.Label19.Text = "Force Step";
            this.Label18.Location = new Point(589, 80);
            this.Label18.Name = "Label18";
            this.Label18.Size = new Size(42, 22);
            this.Label18.TabIndex = 79;
            this.Label18.Text = "kN";
            this.txtFStep.Location = new Point(517, 80);
            this.txtFStep.Name = "txtFStep";
            this.txtFStep.Size = new Size(66, 22);
            this.txtFStep.TabIndex = 78;
            this.txtFStep.Text = "80";
            this.Label14.Location = new Point(384, 36);
            this.Label14.Name = "Label14";
            this.Label14.Size = new Size(129, 24);
            this.Label14.TabIndex = 77;
            this.Label14.Text = "Selected Segment";
            this.ddlSelSeg.Location = new Point(515, 36);
            this.ddlSelSeg.Name = "ddlSelSeg";
            this.ddlSelSeg.Size = new Size(68, 24);
            this.ddlSelSeg.TabIndex = 76;
            this.Label4.Location = new Point(238, 80);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(66, 18);
            this.Label4.TabIndex = 58;
            this.Label4.Text = "mm";
            this.Label7.Location = new Point(41, 80);
            this.Label7.Name = "Label7";
            this.Label7.Size = new Size(113, 22);
            this.Label7.TabIndex = 53;
            this.Label7.Text = "Deflection Limit";
            this.txtLimit.Location = new Point(160, 80);
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.Size = new Size(68, 22);
            this.txtLimit.TabIndex = 50;
            this.txtLimit.Text = "15";
            this.Label10.Location = new Point(236, 42);
            this.Label10.Name = "Label10";
            this.Label10.Size = new Size(48, 18);
            this.Label10.TabIndex = 35;
            this.Label10.Text = "MPa";
            this.Label11.Location = new Point(128, 43);
            this.Label11.Name = "Label11";
            this.Label11.Size = new Size(28, 18);
            this.Label11.TabIndex = 33;
            this.Label11.Text = "E0";
            this.Label12.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label12.ForeColor = Color.Blue;
            this.Label12.Location = new Point(10, 9);
            this.Label12.Name = "Label12";
            this.Label12.Size = new Size(169, 27);
            this.Label12.TabIndex = 12;
            this.Label12.Text = "General Information";
            this.txtE0.Location = new Point(160, 39);
            this.txtE0.Name = "txtE0";
            this.txtE0.Size = new Size(68, 22);
            this.txtE0.TabIndex = 5;
            this.txtE0.Text = "200000";
            this.mess0.ForeColor = Color.Red;
            this.mess0.Location = new Point(12, 101);
            this.mess0.Name = "mess0";
            this.mess0.Size = new Size(698, 31);
            this.mess0.TabIndex = 75;
            this.txtjStep2.BackColor = Color.White;
            this.txtjStep2.Location = new Point(499, 22);
            this.txtjStep2.Name = "txtjStep2";
            this.txtjStep2.Size = new Size(66, 22);
            this.txtjStep2.TabIndex = 88;
            this.txtjStep2.Text = "138";
            this.Label24.Location = new Point(345, 25);
            this.Label24.Name = "Label24";
            this.Label24.Size = new Size(147, 24);
            this.Label24.TabIndex = 87;
            this.Label24.Text = "Second Step Number";
            this.Label23.Location = new Point(378, 17);
            this.Label23.Name = "Label23";
            this.Label23.Size = new Size(135, 22);
            this.Label23.TabIndex = 86;
            this.Label23.Text = "Effective Length KL";
            this.Label8.Location = new Point(31, 22);
            this.Label8.Name = "Label8";
            this.Label8.Size = new Size(128, 24);
            this.Label8.TabIndex = 86;
            this.Label8.Text = "First Step Number";
            this.Label22.Location = new Point(28, 17);
            this.Label22.Name = "Label22";
            this.Label22.Size = new Size(125, 22);
            this.Label22.TabIndex = 85;
            this.Label22.Text = "Buckling Load  Cf";
            this.Label21.Location = new Point(236, 17);
            this.Label21.Name = "Label21";
            this.Label21.Size = new Size(42, 22);
            this.Label21.TabIndex = 84;
            this.Label21.Text = "kN";
            this.Label20.Location = new Point(583, 17);
            this.Label20.Name = "Label20";
            this.Label20.Size = new Size(39, 22);
            this.Label20.TabIndex = 83;
            this.Label20.Text = "mm";
            this.txtKL.BackColor = Color.FromArgb(192, 192, 255);
            this.txtKL.Location = new Point(511, 17);
            this.txtKL.Name = "txtKL";
            this.txtKL.Size = new Size(68, 22);
            this.txtKL.TabIndex = 82;
            this.txtKL.Text = "0";
            this.txtjStep1.BackColor = Color.White;
            this.txtjStep1.Location = new Point(159, 22);
            this.txtjStep1.Name = "txtjStep1";
            this.txtjStep1.Size = new Size(66, 22);
            this.txtjStep1.TabIndex = 83;
            this.txtjStep1.Text = "20";
            this.txtCr.BackColor = Color.FromArgb(192, 192, 255);
            this.txtCr.Location = new Point(162, 17);
            this.txtCr.Name = "txtCr";
            this.txtCr.Size = new Size(68, 22);
            this.txtCr.TabIndex = 81;
            this.txtCr.Text = "0";
            this.Label9.Location = new Point(454, 57);
            this.Label9.Name = "Label9";
            this.Label9.Size = new Size(113, 28);
            this.Label9.TabIndex = 90;
            this.Label9.Text = "Buckling Shape";
            this.ddlShowBuckle.Location = new Point(569, 57);
            this.ddlShowBuckle.Name = "ddlShowBuckle";
            this.ddlShowBuckle.Size = new Size(122, 24);
            this.ddlShowBuckle.TabIndex = 87;
            this.bnApply.Location = new Point(263, 12);
            this.bnApply.Name = "bnApply";
            this.bnApply.Size = new Size(68, 28);
            this.bnApply.TabIndex = 66;
            this.bnApply.Text = "Apply";
            this.optMetric.Location = new Point(26, 60);
            this.optMetric.Name = "optMetric";
            this.optMetric.Size = new Size(68, 19);
            this.optMetric.TabIndex = 67;
            this.optMetric.Text = "Metric";
            this.optImp.Location = new Point(115, 55);
            this.optImp.Name = "optImp";
            this.optImp.Size = new Size(100, 28);
            this.optImp.TabIndex = 68;
            this.optImp.Text = "Imperial";
            this.ddlShow.Location = new Point(263, 57);
            this.ddlShow.Name = "ddlShow";
            this.ddlShow.Size = new Size(158, 24);
            this.ddlShow.TabIndex = 69;
            this.Panel2.BorderStyle = BorderStyle.FixedSingle;
            this.Panel2.Controls.Add(this.Label5);
            this.Panel2.Controls.Add(this.Label3);
            this.Panel2.Controls.Add(this.ddlRight);
            this.Panel2.Controls.Add(this.ddlLeft);
            this.Panel2.Controls.Add(this.Label16);
            this.Panel2.Location = new Point(26, 259);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(665, 63);
            this.Panel2.TabIndex = 70;
            this.Label5.Location = new Point(430, 22);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(62, 21);
            this.Label5.TabIndex = 59;
            this.Label5.Text = "Bottom";
            this.Label3.Location = new Point(159, 27);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(40, 19);
            this.Label3.TabIndex = 58;
            this.Label3.Text = "Top";
            this.ddlRight.Location = new Point(498, 19);
            this.ddlRight.Name = "ddlRight";
            this.ddlRight.Size = new Size(107, 24);
            this.ddlRight.TabIndex = 29;
            this.ddlLeft.Location = new Point(205, 24);
            this.ddlLeft.Name = "ddlLeft";
            this.ddlLeft.Size = new Size(107, 24);
            this.ddlLeft.TabIndex = 28;
            this.Label16.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label16.ForeColor = Color.Blue;
            this.Label16.Location = new Point(10, 19);
            this.Label16.Name = "Label16";
            this.Label16.Size = new Size(154, 24);
            this.Label16.TabIndex = 12;
            this.Label16.Text = "Support at Ends";
            this.bnUn.Location = new Point(390, 12);
            this.bnUn.Name = "bnUn";
            this.bnUn.Size = new Size(68, 28);
            this.bnUn.TabIndex = 71;
            this.bnUn.Text = "UnLock";
            this.picPlan0.BackColor = Color.White;
            this.picPlan0.Location = new Point(716, 12);
            this.picPlan0.Name = "picPlan0";
            this.picPlan0.Size = new Size(900, 850);
            this.picPlan0.TabIndex = 73;
            this.picPlan0.TabStop = false;
            this.lvSpan.Location = new Point(26, 556);
            this.lvSpan.Name = "lvSpan";
            this.lvSpan.Size = new Size(665, 213);
            this.lvSpan.TabIndex = 75;
            this.lvSpan.UseCompatibleStateImageBehavior = false;
            this.Label28.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label28.ForeColor = Color.Blue;
            this.Label28.Location = new Point(252, 884);
            this.Label28.Name = "Label28";
            this.Label28.Size = new Size(192, 19);
            this.Label28.TabIndex = 78;
            this.Label28.Text = "www.structcalc.example";
            this.Label29.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Label29.ForeColor = Color.Black;
            this.Label29.Location = new Point(454, 884);
            this.Label29.Name = "Label29";
            this.Label29.Size = new Size(433, 25);
            this.Label29.TabIndex = 79;
            this.Label29.Text = "Sample Engineering Ltd.  Anytown";
            this.bnHelp.Location = new Point(613, 12);
            this.bnHelp.Name = "bnHelp";
            this.bnHelp.Size = new Size(68, 28);
            this.bnHelp.TabIndex = 80;
            this.bnHelp.Text = "Help";
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            this.bnSave.Location = new Point(138, 12);
            this.bnSave.Name = "bnSave";
            this.bnSave.Size = new Size(68, 28);
            this.bnSave.TabIndex = 84;
            this.bnSave.Text = "Save";
            this.bnOpen.Location = new Point(26, 12);
            this.bnOpen.Name = "bnOpen";
            this.bnOpen.Size = new Size(68, 28);
            this.bnOpen.TabIndex = 85;
            this.bnOpen.Text = "Open";
            this.Label25.Location = new Point(212, 60);
            this.Label25.Name = "Label25";
            this.Label25.Size = new Size(51, 21);
            this.Label25.TabIndex = 91;
            this.Label25.Text = "Graph";
            this.Panel3.BorderStyle = BorderStyle.FixedSingle;
            this.Panel3.Controls.Add(this.Label24);
            this.Panel3.Controls.Add(this.txtjStep2);
            this.Panel3.Controls.Add(this.txtjStep1);
            this.Panel3.Controls.Add(this.Label8);
            this.Panel3.Location = new Point(26, 328);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new Size(665, 63);
            this.Panel3.TabIndex = 92;
            this.Panel4.BorderStyle = BorderStyle.FixedSingle;
            this.Panel4.Controls.Add(this.Label20);
            this.Panel4.Controls.Add(this.Label23);
            this.Panel4.Controls.Add(this.txtCr);
            this.Panel4.Controls.Add(this.Label21);
            this.Panel4.Controls.Add(this.txtKL);
            this.Panel4.Controls.Add(this.Label22);
            this.Panel4.Location = new Point(26, 787);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new Size(665, 63);
            this.Panel4.TabIndex = 93;
            base.AutoScaleBaseSize = new Size(6, 15);
            base.ClientSize = new Size(1659, 912);
            base.Controls.Add(this.Panel4);
            base.Controls.Add(this.Panel3);
            base.Controls.Add(this.Label25);
            base.Controls.Add(this.Label9);
            base.Controls.Add(this.ddlShowBuckle);
            base.Controls.Add(this.mess0);
            base.Controls.Add(this.bnOpen);
            base.Controls.Add(this.bnSave);
            base.Controls.Add(this.bnHelp);
            base.Controls.Add(this.Label29);
            base.Controls.Add(this.Label28);
            base.Controls.Add(this.lvSpan);
            base.Controls.Add(this.picPlan0);
            base.Controls.Add(this.bnUn);
            base.Controls.Add(this.Panel2);
            base.Controls.Add(this.ddlShow);
            base.Controls.Add(this.optImp);
            base.Controls.Add(this.optMetric);
            base.Controls.Add(this.bnApply);
            base.Controls.Add(this.Panel1);
            base.Controls.Add(this.Panel10);
            base.Name = "ColumnKL";
            this.Text = "Column Effective Length";
            this.Panel10.ResumeLayout(false);
            this.Panel10.PerformLayout();
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.picPlan0).EndInit();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.Panel4.ResumeLayout(false);
            this.Panel4.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the combo boxes, loads a default single-segment column and selects metric units.
        /// Setting selections here runs their handlers, which can call drawSection0 before the
        /// segment data exists; while ddlShow has no selection, drawSection0 only clears the
        /// picture.
        /// </summary>
        private void ColumnKL_Load(object sender, EventArgs e)
        {
            this.ToolTip1.SetToolTip(this.txtE0, "Modulus of Elasticity");
            this.ToolTip1.SetToolTip(this.txtLimit, "Column Buckling Displacement Limit (H/500)");
            this.ToolTip1.SetToolTip(this.txtFStep, "Force Step for Iteration");
            this.ToolTip1.SetToolTip(this.txtSi, "Length of Segment of column");
            this.ToolTip1.SetToolTip(this.txtAi, "Area of Cross Section");
            this.ToolTip1.SetToolTip(this.txthi, "Height of section");
            this.ToolTip1.SetToolTip(this.txtIi, "Moment Inertia of Section");
            this.ToolTip1.SetToolTip(this.txtFi, "Axial Load (+ tension, - Compression)");
            this.ToolTip1.SetToolTip(this.txtYNi, "Support at top of this segment (1=with support, 0= no)");
            this.ToolTip1.SetToolTip(this.txtCr, "Buckling Capacity for Selected Segment");
            this.ToolTip1.SetToolTip(this.txtKL, "Effective Length for Selected Segment from Euler Equation");
            this.ToolTip1.SetToolTip(this.txtjStep1, "first force step number ");
            this.ToolTip1.SetToolTip(this.txtjStep2, "second force step number ");
            // Index 0 Free, 1 Pin, 2 Fix; action0 and drawBeam0 test these indices, so reordering
            // the items changes the top support.
            this.ddlLeft.Items.Add("Free");
            this.ddlLeft.Items.Add("Pin");
            this.ddlLeft.Items.Add("Fix");
            this.ddlLeft.SelectedIndex = 1;
            // Index 0 Pin, 1 Fix for the bottom end; CheckSupport0 treats a single segment with a
            // free top and index 0 here as unstable.
            this.ddlRight.Items.Add("Pin");
            this.ddlRight.Items.Add("Fix");
            this.ddlRight.SelectedIndex = 0;
            this.ddlShowBuckle.Items.Add("Before Buckle");
            this.ddlShowBuckle.Items.Add("After Buckle");
            this.ddlShowBuckle.SelectedIndex = 0;
            checked
            {
                for (int i = 1; i <= 10; i++)
                {
                    this.ddlBeam.Items.Add(i);
                }
                this.ddlBeam.SelectedIndex = 0;
                // Default segment of 8000 mm under -200 kN compression, replacing the designer
                // text once extractBeam0 copies it into the boxes.
                this.Si[0] = 8000f;
                this.Ai[0] = 12300f;
                this.Ii[0] = 222.84f;
                this.Hi[0] = 310f;
                this.Fi[0] = -200f;
                this.YNi[0] = 0;
                this.Ns = 1;
                this.Unit0 = 1;
                // Unit0 is already 1, so the CheckedChanged handler finds no unit change and
                // converts nothing.
                this.optMetric.Checked = true;
                this.extractBeam0();
                this.showLV0();
                this.ddlShow.Items.Add("Input");
                this.ddlShow.Items.Add("Deflection");
                this.ddlShow.SelectedIndex = 0;
                this.ddlShow.Visible = true;
                // Filling the selected-segment list selects segment 1, whose handler fills Dispi
                // through getDispList.
                this.SetDDLSelSeg();
                this.bnUn.Visible = false;
                this.Panel3.Visible = false;
                this.P3 = 0;
                this.Dmax = 0f;
                this.istep = 0;
                this.Cr = 0f;
                this.KL = 0f;
            }
        }

        /// <summary>
        /// Lists segment numbers 1 to Ns and selects the first; the change of selection runs
        /// ddlSelSeg_SelectedIndexChanged, which rebuilds Dispi and redraws.
        /// </summary>
        private void SetDDLSelSeg()
        {
            this.ddlSelSeg.Items.Clear();
            checked
            {
                for (int i = 1; i <= this.Ns; i++)
                {
                    this.ddlSelSeg.Items.Add(i);
                }
                this.ddlSelSeg.SelectedIndex = 0;
                this.ddlSelSeg.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds the segment table with unit-specific headers each time, so it follows the radio
        /// buttons and the current arrays.
        /// </summary>
        private void showLV0()
        {
            this.lvSpan.View = View.Details;
            this.lvSpan.GridLines = true;
            this.lvSpan.FullRowSelect = true;
            this.lvSpan.Columns.Clear();
            this.lvSpan.Columns.Add("#", 50, HorizontalAlignment.Center);
            checked
            {
                if (this.optMetric.Checked)
                {
                    this.lvSpan.Columns.Add("Si (mm)", 70, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("Ai (mm^2)", 100, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("Ii (x10^6 mm^4)", 110, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("hi (mm)", 90, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("Fi (kN)", 110, HorizontalAlignment.Center);
                }
                else
                {
                    this.lvSpan.Columns.Add("Si (in.)", 70, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("Ai (in.^2)", 100, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("Ii (in.^4)", 110, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("hi (in.)", 90, HorizontalAlignment.Center);
                    this.lvSpan.Columns.Add("Fi (kips)", 110, HorizontalAlignment.Center);
                }
                this.lvSpan.Columns.Add("Support(1/0)", 90, HorizontalAlignment.Center);
                this.lvSpan.Items.Clear();
                // One row per segment, with the 1-based segment number in the first column;
                // lvSpan_SelectedIndexChanged maps a row index back to ddlBeam.
                for (int i = 1; i <= this.Ns; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = Conversions.ToString(i);
                    item.SubItems.Add(Conversions.ToString(this.Si[i - 1]));
                    item.SubItems.Add(Conversions.ToString(this.Ai[i - 1]));
                    item.SubItems.Add(Conversions.ToString(this.Ii[i - 1]));
                    item.SubItems.Add(Conversions.ToString(this.Hi[i - 1]));
                    item.SubItems.Add(Conversions.ToString(this.Fi[i - 1]));
                    item.SubItems.Add(Conversions.ToString(this.YNi[i - 1]));
                    this.lvSpan.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Splits each segment into at most 40 joints no farther apart than about half the smallest
        /// section depth, then joins the segments into one list in Xjt with Njt joints. points
        /// holds each segment's local positions from 0 to its length.
        /// </summary>
        private void getNeElement()
        {
            float[,] points = new float[11, 501];
            int[] ne = new int[11];
            float[] added = new float[501];
            float[] segStart = new float[11];
            checked
            {
                float minH = this.Hi[0];
                int lastSeg = this.Ns - 1;
                for (int i = 0; i <= lastSeg; i++)
                {
                    if (this.Hi[i] < minH)
                    {
                        minH = this.Hi[i];
                    }
                }
                // Starting element length; for the default depth of 310 it is 155.
                float maxLen = minH / 2f;
                bool retry = true;
                while (retry)
                {
                    retry = false;
                    for (int i = 0; i <= lastSeg; i++)
                    {
                        ne[i] = 2;
                        points[i, 0] = 0f;
                        points[i, 1] = this.Si[i];
                    }
                    for (int i = 0; i <= lastSeg; i++)
                    {
                        int count = 0;
                        // ne[i] is 2 here, so only the span from 0 to the segment length is split,
                        // into equal parts.
                        for (int j = 0; j <= ne[i] - 2; j++)
                        {
                            if (points[i, j + 1] - points[i, j] > maxLen)
                            {
                                // Example: 8000 / 155 rounds to 52 parts, which gives 53 points
                                // and forces a retry; after three 10% growths maxLen is about
                                // 206.3, giving 39 parts of 205.13 and 40 points.
                                int parts = (int)Math.Round((points[i, j + 1] - points[i, j]) / maxLen);
                                float step = (points[i, j + 1] - points[i, j]) / parts;
                                if (parts > 1)
                                {
                                    for (int k = 1; k <= parts - 1; k++)
                                    {
                                        added[count] = points[i, j] + step * k;
                                        count++;
                                    }
                                }
                            }
                        }
                        if (count > 0)
                        {
                            for (int k = 1; k <= count; k++)
                            {
                                if (this.AddPoint0(added[k - 1], i, ne, points))
                                {
                                    ne[i]++;
                                }
                            }
                        }
                        // Too many points in any segment restarts the whole mesh with a 10% longer
                        // element, so every segment is rebuilt with the same length.
                        if (ne[i] > 40)
                        {
                            maxLen = (float)(maxLen * 1.1);
                            retry = true;
                            break;
                        }
                    }
                }
                // Segment start offsets are accumulated so local positions can be shifted into
                // column coordinates.
                this.Njt = 0;
                for (int i = 0; i <= lastSeg; i++)
                {
                    segStart[i] = 0f;
                }
                for (int i = 1; i <= lastSeg; i++)
                {
                    segStart[i] = segStart[i - 1] + this.Si[i - 1];
                }
                this.Xjt[0] = 0f;
                this.Njt++;
                for (int i = 0; i <= lastSeg; i++)
                {
                    // Each segment's first point is skipped because it equals the previous
                    // segment's last joint, or the top joint Xjt[0], so shared joints appear once.
                    for (int j = 2; j <= ne[i]; j++)
                    {
                        this.Xjt[this.Njt] = segStart[i] + points[i, j - 1];
                        this.Njt++;
                    }
                }
            }
        }

        /// <summary>
        /// Flags only one case: a single segment with a free top and index 0 (Pin) at the bottom.
        /// All callers disable Apply when it returns false.
        /// </summary>
        private bool CheckSupport0()
        {
            bool result = true;
            checked
            {
                if (this.Ns == 1 && this.ddlLeft.SelectedIndex == 0 && this.ddlRight.SelectedIndex == 0)
                {
                    this.mess0.Text = " unstable...";
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns 1 when x1 lies within the closed range of any segment marked in Dispi, else 0; a
        /// joint on the boundary of a marked segment counts.
        /// </summary>
        private int CheckJointinList(float x1)
        {
            checked
            {
                int result = 0;
                float[] bounds = new float[11];
                int count = this.Ns;
                for (int i = 0; i <= count; i++)
                {
                    bounds[i] = 0f;
                }
                for (int i = 1; i <= count; i++)
                {
                    bounds[i] = bounds[i - 1] + this.Si[i - 1];
                }
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    if (x1 >= bounds[i] && x1 <= bounds[i + 1] && this.Dispi[i] > 0)
                    {
                        result = 1;
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Computes the Euler load π²·E·I/L² for the selected segment's inertia, with L the total
        /// length of the Dispi segments, plus a matching step count and sway limit. Es and FStep
        /// must be set first.
        /// </summary>
        private void GetExpectCrKL()
        {
            this.Crex = 0f;
            checked
            {
                float length = 0f;
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    if (this.Dispi[i] > 0)
                    {
                        length += this.Si[i];
                    }
                }
                int selectedIndex = this.ddlSelSeg.SelectedIndex;
                if (this.Unit0 == 1)
                {
                    // Metric: inertia is in 10^6 mm^4 and E in MPa, so the result in N is divided
                    // by 1000. Example: E 200000, I 222.84, L 8000 gives about 6873 kN.
                    this.Crex = (float)(9.869587728099999 * this.Es * this.Ii[selectedIndex] * 1000000.0 / Math.Pow(length, 2.0) / 1000.0);
                }
                else
                {
                    this.Crex = (float)(9.869587728099999 * this.Es * this.Ii[selectedIndex] / Math.Pow(length, 2.0));
                }
                // Steps needed to go from the segment's own load to the Euler load; with Fi -200
                // and step 80, (6873 - 200) / 80 rounds to 83.
                this.istepEx = (int)Math.Round((this.Crex + this.Fi[selectedIndex]) / this.FStep);
                // Example: a swaying length of 8000 gives 16, the graph's minimum sway scale.
                this.Limitex = (float)(length / 500.0);
            }
        }

        /// <summary>
        /// Area of the segment whose closed range contains both element ends; the loop does not
        /// stop early, so the last such segment wins, and 0 means no match.
        /// </summary>
        private float getA0(float x1, float x2)
        {
            checked
            {
                float result = 0f;
                float[] bounds = new float[11];
                int count = this.Ns;
                for (int i = 0; i <= count; i++)
                {
                    bounds[i] = 0f;
                }
                for (int i = 1; i <= count; i++)
                {
                    bounds[i] = bounds[i - 1] + this.Si[i - 1];
                }
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    if (x1 >= bounds[i] && x1 <= bounds[i + 1] && x2 >= bounds[i] && x2 <= bounds[i + 1])
                    {
                        result = this.Ai[i];
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Adds istep force steps of compression to the selected segment, then accumulates loads
        /// from the top down. Example: Fi [-200, -100], selected 1, step 3 of 80: forces become
        /// [-440, -540], so Femax is -440.
        /// </summary>
        private void getFemax()
        {
            checked
            {
                float[] forces = new float[11];
                int lastSeg = this.Ns - 1;
                for (int i = 0; i <= lastSeg; i++)
                {
                    forces[i] = this.Fi[i];
                }
                int selectedIndex = this.ddlSelSeg.SelectedIndex;
                forces[selectedIndex] -= this.istep * this.FStep;
                for (int i = 1; i <= lastSeg; i++)
                {
                    forces[i] += forces[i - 1];
                }
                this.Femax = forces[selectedIndex];
            }
        }

        /// <summary>
        /// Axial force in the element between x1 and x2, worked out as in getFemax for every
        /// segment; the first segment containing both ends supplies it, else 0.
        /// </summary>
        private float getF0(float x1, float x2)
        {
            checked
            {
                float result = 0f;
                float[] bounds = new float[11];
                float[] forces = new float[11];
                int count = this.Ns;
                for (int i = 0; i <= count; i++)
                {
                    bounds[i] = 0f;
                }
                for (int i = 1; i <= count; i++)
                {
                    bounds[i] = bounds[i - 1] + this.Si[i - 1];
                }
                int lastSeg = this.Ns - 1;
                for (int i = 0; i <= lastSeg; i++)
                {
                    forces[i] = this.Fi[i];
                }
                int selectedIndex = this.ddlSelSeg.SelectedIndex;
                forces[selectedIndex] -= this.istep * this.FStep;
                for (int i = 1; i <= lastSeg; i++)
                {
                    forces[i] += forces[i - 1];
                }
                for (int i = 0; i <= lastSeg; i++)
                {
                    if (x1 >= bounds[i] && x1 <= bounds[i + 1] && x2 >= bounds[i] && x2 <= bounds[i + 1])
                    {
                        result = forces[i];
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Inertia looked up like getA0, in the units of Ii; action0 scales it for metric.
        /// </summary>
        private float getI0(float x1, float x2)
        {
            checked
            {
                float result = 0f;
                float[] bounds = new float[11];
                int count = this.Ns;
                for (int i = 0; i <= count; i++)
                {
                    bounds[i] = 0f;
                }
                for (int i = 1; i <= count; i++)
                {
                    bounds[i] = bounds[i - 1] + this.Si[i - 1];
                }
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    if (x1 >= bounds[i] && x1 <= bounds[i + 1] && x2 >= bounds[i] && x2 <= bounds[i + 1])
                    {
                        result = this.Ii[i];
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Inserts x0 into segment row i of Array0 in ascending order unless it lies within 0.001
        /// of an existing point, returning true only when inserted. The caller increments Ne[i] on
        /// true.
        /// </summary>
        private bool AddPoint0(float x0, int i, int[] Ne, float[,] Array0)
        {
            checked
            {
                int insertAt = 0;
                float[,] temp = new float[11, 501];
                int last = Ne[i] - 1;
                for (int j = 0; j <= last; j++)
                {
                    // A near-duplicate makes no change, so the caller's point count stays correct.
                    if (Math.Abs(x0 - Array0[i, j]) < 0.001)
                    {
                        return false;
                    }
                }
                // insertAt ends as the index of the upper neighbour of the gap holding x0; if x0
                // lies outside every gap it stays 0 and x0 goes first.
                for (int j = 1; j <= last; j++)
                {
                    if (x0 > Array0[i, j - 1] && x0 < Array0[i, j])
                    {
                        insertAt = j;
                    }
                }
                // Points below insertAt keep their index and the rest move up one, leaving index
                // insertAt free for x0.
                for (int j = 1; j <= Ne[i]; j++)
                {
                    if (j <= insertAt)
                    {
                        temp[i, j - 1] = Array0[i, j - 1];
                    }
                    if (j > insertAt)
                    {
                        temp[i, j] = Array0[i, j - 1];
                    }
                }
                temp[i, insertAt] = x0;
                int newCount = Ne[i] + 1;
                for (int j = 1; j <= newCount; j++)
                {
                    Array0[i, j - 1] = 0f;
                }
                for (int j = 1; j <= newCount; j++)
                {
                    Array0[i, j - 1] = temp[i, j - 1];
                }
                return true;
            }
        }

        /// <summary>
        /// Repaints picPlan0 from current state: view 0 shows the input column, view 1 the
        /// deflected shape, and with results a step graph to its right. Inputs are checked first,
        /// and an invalid value stops all drawing.
        /// </summary>
        private void drawSection0()
        {
            checked
            {
                if (!this.ckInput0())
                {
                    return;
                }
                Font fontText = new Font("times new roman", 8f, FontStyle.Regular);
                Font fontTitle = new Font("arial", 10f, FontStyle.Bold);
                Font fontSmall = new Font("times new roman", 7f, FontStyle.Regular);
                Pen penGreen = new Pen(Color.Green);
                Pen penBlack2 = new Pen(Color.Black, 2f);
                Pen penMagenta = new Pen(Color.Magenta);
                Pen penRed2 = new Pen(Color.Red, 2f);
                Pen penBlue = new Pen(Color.Blue);
                Pen penGray = new Pen(Color.LightGray);
                float totalLength = 0f;
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    totalLength += this.Si[i];
                }
                // Drawing goes straight to the control surface, so anything that repaints the
                // picture box erases it until this method runs again.
                Graphics graphics = this.picPlan0.CreateGraphics();
                graphics.Clear(Color.White);
                if (this.ddlShow.SelectedIndex == 0)
                {
                    // Pixels per length unit so the column spans about 714 px centred at y 400; an
                    // 8000 mm column gives 0.0893, with its top at about 43 and its bottom at
                    // about 757.
                    float scale = (float)(1000f / totalLength / 1.4);
                    float centerX = 200f;
                    float centerY = 400f;
                    float xTop = centerX;
                    float yTop = centerY - totalLength * scale / 2f;
                    float xBottom = centerX;
                    float yBottom = centerY + totalLength * scale / 2f;
                    this.drawBeam0(graphics, scale, totalLength, xTop, yTop, xBottom, yBottom);
                    graphics.DrawLine(penBlack2, xTop, yTop, xBottom, yBottom);
                    graphics.DrawString("Column Effetive Length", fontTitle, new SolidBrush(Color.Black), centerX - 100f, 780f);
                    float xJoint = xTop;
                    float yJoint = yTop;
                    int count = this.Ns;
                    for (int i = 1; i <= count; i++)
                    {
                        // A small circle marks each interior segment boundary that has no support.
                        if (i > 1 && this.YNi[i - 1] < 1)
                        {
                            graphics.DrawArc(penBlack2, xJoint - 2f, yJoint - 2f, 4f, 4f, 0f, 360f);
                        }
                        if (Math.Abs(this.Fi[i - 1]) > 0f)
                        {
                            this.drawAxial0(graphics, xJoint, yJoint, this.Fi[i - 1]);
                        }
                        yJoint += this.Si[i - 1] * scale;
                    }
                    xJoint = xTop;
                    yJoint = yTop;
                    for (int i = 1; i <= count; i++)
                    {
                        // The selected segment is traced in red over the black column line.
                        if (i == this.ddlSelSeg.SelectedIndex + 1)
                        {
                            graphics.DrawLine(penRed2, xJoint, yJoint, xJoint, yJoint + this.Si[i - 1] * scale);
                        }
                        // An arrow at mid-height marks each segment that gets the lateral load in
                        // action0.
                        if (this.Dispi[i - 1] > 0)
                        {
                            this.drawVertical0(graphics, xJoint, yJoint + this.Si[i - 1] * scale / 2f);
                        }
                        yJoint += this.Si[i - 1] * scale;
                    }
                }
                if (this.ddlShow.SelectedIndex == 1)
                {
                    float scale = (float)(1000f / totalLength / 1.4);
                    float centerX = 200f;
                    float centerY = 400f;
                    float xTop = centerX;
                    float yTop = centerY - totalLength * scale / 2f;
                    float xBottom = centerX;
                    float yBottom = centerY + totalLength * scale / 2f;
                    this.drawBeam0(graphics, scale, totalLength, xTop, yTop, xBottom, yBottom);
                    graphics.DrawLine(penBlack2, xTop, yTop, xBottom, yBottom);
                    float xJoint = xTop;
                    float yJoint = yTop;
                    for (int i = 1; i <= this.Ns; i++)
                    {
                        if (i > 1 && this.YNi[i - 1] < 1)
                        {
                            graphics.DrawArc(penBlack2, xJoint - 2f, yJoint - 2f, 4f, 4f, 0f, 360f);
                        }
                        yJoint += this.Si[i - 1] * scale;
                    }
                    if (this.optMetric.Checked)
                    {
                        graphics.DrawString("Deflection (mm)", fontTitle, new SolidBrush(Color.Black), centerX - 50f, 780f);
                    }
                    else
                    {
                        graphics.DrawString("Deflection (in.)", fontTitle, new SolidBrush(Color.Black), centerX - 50f, 780f);
                    }
                    // Deflections are drawn only after a solve; istep is 0 before Apply and after
                    // UnLock.
                    if (this.istep > 0)
                    {
                        float maxDef = 0f;
                        int maxJoint = 0;
                        int lastJoint = this.Njt - 1;
                        for (int i = 0; i <= lastJoint; i++)
                        {
                            if (this.CheckJointinList(this.Xjt[i]) > 0)
                            {
                                // Only joints inside the swaying segments are searched for the
                                // largest sway to label.
                                double value = (this.ddlShowBuckle.SelectedIndex == 0) ? this.Def1[3 * (i + 1) - 2] : this.Def0[3 * (i + 1) - 2];
                                if (maxDef < Math.Abs(value))
                                {
                                    maxDef = (float)Math.Abs(value);
                                    maxJoint = i;
                                }
                            }
                        }
                        // Sways are scaled against the larger of Limit and the peak, so the drawn
                        // offset stays within 100 px and small shapes are not enlarged beyond the
                        // limit.
                        float defScale = this.Limit;
                        if (maxDef > defScale)
                        {
                            defScale = maxDef;
                        }
                        for (int i = 0; i <= lastJoint; i++)
                        {
                            float def;
                            if (this.ddlShowBuckle.SelectedIndex == 0)
                            {
                                def = (float)this.Def1[3 * (i + 1) - 2];
                            }
                            else
                            {
                                def = (float)this.Def0[3 * (i + 1) - 2];
                            }
                            xJoint = xTop;
                            yJoint = yTop + scale * this.Xjt[i];
                            // Example: Limit 15 and a sway of 7.5 put the joint 50 px to the right
                            // of the column line.
                            float xDef = xJoint + 100f * def / defScale;
                            float yDef = yJoint;
                            graphics.DrawLine(penMagenta, xDef, yDef, xJoint, yJoint);
                            if (i < this.Njt - 1)
                            {
                                float xNext = xTop;
                                float yNext = yTop + scale * this.Xjt[i + 1];
                                float xDefNext;
                                float yDefNext;
                                if (this.ddlShowBuckle.SelectedIndex == 0)
                                {
                                    xDefNext = (float)(xNext + 100.0 * this.Def1[3 * (i + 2) - 2] / defScale);
                                    yDefNext = yNext;
                                }
                                else
                                {
                                    xDefNext = (float)(xNext + 100.0 * this.Def0[3 * (i + 2) - 2] / defScale);
                                    yDefNext = yNext;
                                }
                                graphics.DrawLine(penMagenta, xDef, yDef, xDefNext, yDefNext);
                            }
                            // The red circle and Dmax text mark the joint found above, showing the
                            // signed value from the chosen state.
                            if (i == maxJoint)
                            {
                                graphics.DrawArc(new Pen(Color.Red, 2f), xDef - 2f, yDef - 2f, 4f, 4f, 0f, 360f);
                                graphics.DrawString("Dmax=" + Module1.Format0(def, 2), fontText, new SolidBrush(Color.Black), xDef + 2f, yDef);
                            }
                        }
                    }
                }
                // Graph of force and sway against step number, drawn to the right with steps
                // running downward.
                if (this.ddlShow.SelectedIndex == 1 && this.istep > 0)
                {
                    int stepsPerTick;
                    // Ten ticks cover the larger of the expected and actual step counts; with
                    // istepEx 83 and istep 50, each tick is 9 steps and a step is 700 / 90 ≈ 7.78
                    // px.
                    if (this.istepEx > this.istep)
                    {
                        stepsPerTick = (int)Math.Ceiling(this.istepEx / 10.0);
                    }
                    else
                    {
                        stepsPerTick = (int)Math.Ceiling(this.istep / 10.0);
                    }
                    float scale = (float)(700.0 / (10 * stepsPerTick));
                    float centerX = 600f;
                    float centerY = 400f;
                    float xTop = centerX;
                    float yTop = centerY - 10 * stepsPerTick * scale / 2f;
                    float xBottom = centerX;
                    float yBottom = centerY + 10 * stepsPerTick * scale / 2f;
                    graphics.DrawLine(penBlack2, xTop, yTop, xBottom, yBottom);
                    graphics.DrawString("Cf/Dmax vs Force Step", fontTitle, new SolidBrush(Color.Black), centerX - 80f, 780f);
                    graphics.DrawString(" Force Step Number", fontSmall, new SolidBrush(Color.Blue), xTop - 210f, yTop - 15f);
                    if (this.optMetric.Checked)
                    {
                        graphics.DrawString("Cf (kN)", fontText, new SolidBrush(Color.Blue), xBottom - 170f, yBottom + 30f);
                        graphics.DrawString("Dmax (mm)", fontText, new SolidBrush(Color.Blue), xBottom + 130f, yBottom + 30f);
                    }
                    else
                    {
                        graphics.DrawString("Cf (kips)", fontText, new SolidBrush(Color.Blue), xBottom - 170f, yBottom + 30f);
                        graphics.DrawString("Dmax (in.)", fontText, new SolidBrush(Color.Blue), xBottom + 130f, yBottom + 30f);
                    }
                    float xLine = xTop;
                    float yLine = yTop;
                    int tick = 0;
                    // Eleven grid lines, at tick 0 through tick 10, each labelled with its step
                    // number.
                    do
                    {
                        string label = (stepsPerTick * tick).ToString();
                        graphics.DrawString(label, fontSmall, new SolidBrush(Color.Black), xLine - 200f, yLine);
                        graphics.DrawLine(penGray, xLine - 200f, yLine, xLine + 200f, yLine);
                        yLine += scale * stepsPerTick;
                        tick++;
                    } while (tick <= 10);
                    // Sway is scaled by its largest absolute value, or Limitex if that is larger,
                    // to at most 200 px either side.
                    float peak = Math.Abs(this.Dpeak[0]);
                    int lastStep = this.istep - 1;
                    for (int i = 1; i <= lastStep; i++)
                    {
                        if (Math.Abs(this.Dpeak[i]) > peak)
                        {
                            peak = Math.Abs(this.Dpeak[i]);
                        }
                    }
                    if (peak < this.Limitex)
                    {
                        peak = this.Limitex;
                    }
                    // Steps 0 to istep - 1 are joined; the step that passed the limit, stored at
                    // index istep, is not plotted.
                    for (int i = 0; i <= lastStep; i++)
                    {
                        float xPoint = xTop + 200f * this.Dpeak[i] / peak;
                        float yPoint = yTop + scale * i;
                        if (i < this.istep - 1)
                        {
                            float xNext = xTop + 200f * this.Dpeak[i + 1] / peak;
                            float yNext = yTop + scale * (i + 1);
                            graphics.DrawLine(penMagenta, xPoint, yPoint, xNext, yNext);
                        }
                    }
                    // Force uses a 100 px scale against the larger of its peak and Crex;
                    // compression is negative, so the blue curve runs left of the axis.
                    peak = Math.Abs(this.Fpeak[0]);
                    for (int i = 1; i <= lastStep; i++)
                    {
                        if (Math.Abs(this.Fpeak[i]) > peak)
                        {
                            peak = Math.Abs(this.Fpeak[i]);
                        }
                    }
                    if (peak < this.Crex)
                    {
                        peak = this.Crex;
                    }
                    for (int i = 0; i <= lastStep; i++)
                    {
                        float xPoint = xTop + 100f * this.Fpeak[i] / peak;
                        float yPoint = yTop + scale * i;
                        if (i < this.istep - 1)
                        {
                            float xNext = xTop + 100f * this.Fpeak[i + 1] / peak;
                            float yNext = yTop + scale * (i + 1);
                            graphics.DrawLine(penBlue, xPoint, yPoint, xNext, yNext);
                        }
                    }
                    // The two step-number marks appear only after a run has finished (P3 = 1) and
                    // while both boxes hold a number. The largest Dmax between those steps, clamped
                    // to the steps actually run, is reported. If the first step is set above the
                    // second, it is reset to 1.
                    if (this.P3 > 0 && Module1.ckMore0(this.txtjStep1.Text) && Module1.ckMore0(this.txtjStep2.Text))
                    {
                        // Module1.Format0 with 0 places is applied to each box before it becomes a
                        // step number.
                        this.jStep1 = Conversions.ToInteger(Module1.Format0(Conversions.ToDouble(this.txtjStep1.Text), 0));
                        this.jStep2 = Conversions.ToInteger(Module1.Format0(Conversions.ToDouble(this.txtjStep2.Text), 0));
                        xLine = xTop;
                        yLine = yTop + this.jStep1 * scale;
                        graphics.DrawLine(penGreen, xLine - 200f, yLine, xLine + 200f, yLine);
                        graphics.DrawString("first step number", fontSmall, new SolidBrush(Color.Green), xLine - 150f, yLine);
                        yLine = yTop + this.jStep2 * scale;
                        graphics.DrawLine(penGreen, xLine - 200f, yLine, xLine + 200f, yLine);
                        graphics.DrawString("second step number", fontSmall, new SolidBrush(Color.Green), xLine - 150f, yLine);
                        if (this.jStep1 > this.jStep2)
                        {
                            this.jStep1 = 1;
                            this.txtjStep1.Text = Conversions.ToString(this.jStep1);
                        }
                        int fromStep;
                        if (this.jStep1 > this.istep)
                        {
                            fromStep = this.istep;
                        }
                        else
                        {
                            fromStep = this.jStep1;
                        }
                        int toStep;
                        if (this.jStep2 > this.istep)
                        {
                            toStep = this.istep;
                        }
                        else
                        {
                            toStep = this.jStep2;
                        }
                        float maxPeak = 0f;
                        int maxStep = 0;
                        // Step numbers are 1-based, so step i reads Dpeak[i - 1]; with steps 20
                        // and 138 and istep 90, Dpeak[19] to Dpeak[89] are searched.
                        for (int i = fromStep; i <= toStep; i++)
                        {
                            if (maxPeak < Math.Abs(this.Dpeak[i - 1]))
                            {
                                maxPeak = Math.Abs(this.Dpeak[i - 1]);
                                maxStep = i;
                            }
                        }
                        xLine = xTop;
                        yLine = yTop + maxStep * scale;
                        graphics.DrawLine(penRed2, xLine - 200f, yLine, xLine + 200f, yLine);
                        graphics.DrawString("Max Def. at step number =" + Conversions.ToString(maxStep), fontSmall, new SolidBrush(Color.Red), xLine + 80f, yLine);
                        string text;
                        if (this.optMetric.Checked)
                        {
                            text = "max deflection=" + Module1.Format0(maxPeak, 0) + "mm";
                        }
                        else
                        {
                            text = "max deflection=" + Module1.Format0(maxPeak, 2) + "in.";
                        }
                        graphics.DrawString(text, fontSmall, new SolidBrush(Color.Red), 580f, 15f);
                    }
                }
                // Pens, fonts and the graphics object are released at the end of each call, since
                // each call creates new ones.
                penGreen.Dispose();
                penBlack2.Dispose();
                penMagenta.Dispose();
                penRed2.Dispose();
                penBlue.Dispose();
                penGray.Dispose();
                fontText.Dispose();
                fontTitle.Dispose();
                fontSmall.Dispose();
                graphics.Dispose();
            }
        }

        /// <summary>
        /// Draws the segment dimensions, intermediate supports and end supports around the column;
        /// k is the pixel scale, and the ends are (x1, y1) at the top and (x2, y2) at the bottom.
        /// </summary>
        private void drawBeam0(Graphics picPlan, float k, float Lt, float x1, float y1, float x2, float y2)
        {
            checked
            {
                float x = x1;
                float y = y1;
                int lastSeg = this.Ns - 1;
                for (int i = 0; i <= lastSeg; i++)
                {
                    // Each dimension is centred on its segment, 150 px left of the column, with
                    // the length as text and an angle of 270.
                    Module1.Dimen1(picPlan, x - 150f, y + k * this.Si[i] / 2f, this.Si[i] * k, Conversions.ToString(this.Si[i]), 270f, 1f);
                    y += this.Si[i] * k;
                }
                x = x1;
                y = y1;
                // Intermediate supports appear only on multi-segment columns, at the top of each
                // segment with YNi set.
                if (this.Ns > 1)
                {
                    for (int i = 0; i <= lastSeg; i++)
                    {
                        if (this.YNi[i] > 0)
                        {
                            this.drawLink(picPlan, k, Lt, x, y);
                        }
                        y += this.Si[i] * k;
                    }
                }
                // The top end draws a fixed support for Fix and a link for Pin; a Free top draws
                // nothing.
                if (this.ddlLeft.SelectedIndex == 2)
                {
                    this.drawFix(picPlan, k, Lt, x1, y1, "L");
                }
                else if (this.ddlLeft.SelectedIndex == 1)
                {
                    this.drawLink(picPlan, k, Lt, x1, y1);
                }
                // The bottom end draws a fixed support for Fix and a triangle for any other index.
                if (this.ddlRight.SelectedIndex == 1)
                {
                    this.drawFix(picPlan, k, Lt, x2, y2, "R");
                }
                else
                {
                    this.drawTri(picPlan, k, Lt, x2, y2);
                }
            }
        }

        /// <summary>
        /// Draws a 30 px vertical arrow 25 px left of the joint, with the load value to its left.
        /// Equal x and y offsets of 5.656 give 45-degree arrowhead legs.
        /// </summary>
        private void drawAxial0(Graphics picPlan, float x1, float y1, float load)
        {
            x1 -= 25f;
            Pen pen = new Pen(Color.Green);
            float xEnd;
            float yEnd;
            float xArrow;
            float yArrow;
            // Tension puts the head at the upper end, pointing away from the joint; compression
            // puts it at the joint, pointing down into the column.
            if (load > 0f)
            {
                xEnd = x1;
                yEnd = y1 - 30f;
                picPlan.DrawLine(pen, x1, y1, xEnd, yEnd);
                xArrow = (float)(xEnd - 5.656);
                yArrow = (float)(yEnd + 5.656);
                picPlan.DrawLine(pen, xArrow, yArrow, xEnd, yEnd);
                xArrow = (float)(xEnd + 5.656);
                yArrow = (float)(yEnd + 5.656);
                picPlan.DrawLine(pen, xArrow, yArrow, xEnd, yEnd);
            }
            else
            {
                xEnd = x1;
                yEnd = y1 - 30f;
                picPlan.DrawLine(pen, x1, y1, xEnd, yEnd);
                xArrow = (float)(x1 - 5.656);
                yArrow = (float)(y1 - 5.656);
                picPlan.DrawLine(pen, xArrow, yArrow, x1, y1);
                xArrow = (float)(x1 + 5.656);
                yArrow = (float)(y1 - 5.656);
                picPlan.DrawLine(pen, xArrow, yArrow, x1, y1);
            }
            Font font = new Font("times new roman", 8f, FontStyle.Italic);
            if (this.optMetric.Checked)
            {
                picPlan.DrawString(Module1.Format0(load, 1) + " kN", font, Brushes.Black, xEnd - 80f, yEnd);
            }
            else
            {
                picPlan.DrawString(Module1.Format0(load, 1) + " kips", font, Brushes.Black, xEnd - 80f, yEnd);
            }
            pen.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Draws a 20 px arrow pointing right toward the column, 60 px to its left, labelled with
        /// the lateral load size action0 applies: 0.5 in metric, 0.1 in imperial.
        /// </summary>
        private void drawVertical0(Graphics picPlan, float x1, float y1)
        {
            x1 -= 60f;
            Pen pen = new Pen(Color.Green);
            float xEnd = x1 + 20f;
            float yEnd = y1;
            picPlan.DrawLine(pen, x1, y1, xEnd, yEnd);
            float xArrow = (float)(xEnd - 5.656);
            float yArrow = (float)(yEnd - 5.656);
            picPlan.DrawLine(pen, xArrow, yArrow, xEnd, yEnd);
            xArrow = (float)(xEnd - 5.656);
            yArrow = (float)(yEnd + 5.656);
            picPlan.DrawLine(pen, xArrow, yArrow, xEnd, yEnd);
            Font font = new Font("times new roman", 8f, FontStyle.Italic);
            if (this.optMetric.Checked)
            {
                picPlan.DrawString("0.5 kN", font, Brushes.Black, x1 + 2f, yEnd + 8f);
            }
            else
            {
                picPlan.DrawString("0.1 kips", font, Brushes.Black, x1 + 2f, yEnd + 8f);
            }
            pen.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Draws a small blue circle at the joint and a short horizontal bar with an end tick to
        /// its left, marking a pinned lateral support.
        /// </summary>
        private void drawLink(Graphics picL, float k0, float L, float x1, float y1)
        {
            float xStart = x1 - 3f;
            float yStart = y1;
            float xEnd = xStart - 10f;
            float yEnd = yStart;
            picL.DrawArc(new Pen(Color.Blue, 2f), x1 - 3f, y1 - 3f, 6f, 6f, 0f, 360f);
            Pen pen = new Pen(Color.Blue, 2f);
            picL.DrawLine(pen, xStart, yStart, xEnd, yEnd);
            picL.DrawLine(pen, xEnd, yEnd, xEnd, yEnd - 5f);
            picL.DrawLine(pen, xEnd, yEnd, xEnd, yEnd + 5f);
            pen.Dispose();
        }

        /// <summary>
        /// Draws a 20 px wide triangle with its apex at the bottom joint, marking a pinned base.
        /// </summary>
        private void drawTri(Graphics picL, float k0, float L, float x1, float y1)
        {
            k0 = (float)(k0 * 0.45);
            float xLeft = x1 - 10f;
            float yBase = y1 + 10f;
            float xRight = x1 + 10f;
            float yRight = yBase;
            Pen pen = new Pen(Color.Blue, 2f);
            picL.DrawLine(pen, xLeft, yBase, x1, y1);
            picL.DrawLine(pen, x1, y1, xRight, yRight);
            picL.DrawLine(pen, xLeft, yBase, xRight, yRight);
            pen.Dispose();
        }

        /// <summary>
        /// Draws a horizontal line with six hatch ticks whose size grows with L·k0. Example: L 8000
        /// and k 0.0893 give k0 ≈ 0.0298, a half-width of about 7.9 px and tick spacing of about 3
        /// px.
        /// </summary>
        private void drawFix(Graphics picL, float k0, float L, float x2, float y2, string side)
        {
            checked
            {
                k0 /= 3f;
                Pen pen = new Pen(Color.Blue, 2f);
                float xStart;
                float yStart;
                float xEnd;
                float yEnd;
                // "R", the bottom end, hatches downward; any other side hatches upward.
                if (side == "R")
                {
                    xStart = x2 + L * k0 / 30f;
                    yStart = y2;
                    xEnd = x2 - L * k0 / 30f;
                    yEnd = y2;
                    int n = 0;
                    do
                    {
                        float xTick = xStart - n * L * k0 / 80f;
                        float yTick = yStart;
                        float xTickEnd = (float)(xTick - 0.707 * L * k0 / 50.0);
                        float yTickEnd = (float)(yTick + 0.707 * L * k0 / 50.0);
                        picL.DrawLine(pen, xTick, yTick, xTickEnd, yTickEnd);
                        n++;
                    }
                    while (n <= 5);
                }
                else
                {
                    xStart = x2 + L * k0 / 30f;
                    yStart = y2;
                    xEnd = x2 - L * k0 / 30f;
                    yEnd = y2;
                    int n = 0;
                    do
                    {
                        float xTick = xStart - n * L * k0 / 80f;
                        float yTick = yStart;
                        float xTickEnd = (float)(xTick - 0.707 * L * k0 / 50.0);
                        float yTickEnd = (float)(yTick - 0.707 * L * k0 / 50.0);
                        picL.DrawLine(pen, xTick, yTick, xTickEnd, yTickEnd);
                        n++;
                    }
                    while (n <= 5);
                }
                picL.DrawLine(pen, xStart, yStart, xEnd, yEnd);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Checks E0, Limit and force step in that order; the first that Module1.ckMore0 rejects
        /// gets "Input N/A" and the later fields are not checked.
        /// </summary>
        private bool ckInput0()
        {
            bool result = false;
            if (!Module1.ckMore0(this.txtE0.Text))
            {
                this.txtE0.Text = "Input N/A";
            }
            else if (!Module1.ckMore0(this.txtLimit.Text))
            {
                this.txtLimit.Text = "Input N/A";
            }
            else if (!Module1.ckMore0(this.txtFStep.Text))
            {
                this.txtFStep.Text = "Input N/A";
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Runs the buckling search: validate, mesh, mark the swaying segments, read E, step and
        /// limit, then step the load until the sway passes Limit or 3000 steps are used.
        /// </summary>
        private void bnApply_Click(object sender, EventArgs e)
        {
            this.mess0.Text = "";
            this.istep = 0;
            this.Dmax = 0f;
            this.Dmax1 = 0f;
            if (!this.ckInput0())
            {
                return;
            }
            // The mesh must exist before Njt can be checked; more than 300 joints would overflow
            // Def0, Def1 and action0's arrays.
            this.getNeElement();
            if (this.Njt > 300)
            {
                this.mess0.Text = "too many joints, reduce segments";
                return;
            }
            checked
            {
                // Dispi is cleared first because getDispList only sets marks.
                for (int i = 1; i <= this.Ns; i++)
                {
                    this.Dispi[i - 1] = 0;
                }
                this.getDispList();
                // Each value is passed through Module1.Format0 before conversion; E and the force
                // step use 0 places, so an imperial step of 17.99 becomes 18.
                this.Es = Conversions.ToSingle(Module1.Format0(Conversions.ToDouble(this.txtE0.Text), 0));
                this.FStep = Conversions.ToSingle(Module1.Format0(Conversions.ToDouble(this.txtFStep.Text), 0));
                this.Limit = Conversions.ToSingle(Module1.Format0(Conversions.ToDouble(this.txtLimit.Text), 2));
                this.GetExpectCrKL();
                this.Panel3.Visible = false;
                this.P3 = 0;
                // istep doubles as the index into Fpeak and Dpeak, whose 3001 entries cover this
                // bound.
                while (this.istep < 3000)
                {
                    this.getFemax();
                    this.Fpeak[this.istep] = this.Femax;
                    // From the second step on, the previous solution is kept in Def1 and drawn
                    // before the next solve, so the screen follows the search.
                    if (this.istep > 0)
                    {
                        for (int i = 1; i <= 3 * this.Njt; i++)
                        {
                            this.Def1[i - 1] = this.Def0[i - 1];
                        }
                        this.Dmax1 = this.Dmax;
                        this.ddlShowBuckle.SelectedIndex = 0;
                        this.ddlShow.SelectedIndex = 1;
                        this.ddlShowBuckle.Enabled = true;
                        this.drawSection0();
                    }
                    // Solves the current step; action0 also locks the input controls until UnLock
                    // is pressed.
                    this.action0();
                    // The force of the first step whose sway passes Limit is the buckling load;
                    // istep stays at that step for the graph.
                    if (this.Dmax > this.Limit)
                    {
                        this.mess0.Text = "Column buckle, Damx > limit, OK ";
                        this.OutputCr(this.Femax, 1);
                        this.Panel3.Visible = true;
                        this.P3 = 1;
                        return;
                    }
                    this.istep++;
                }
                // Reaching 3000 steps without passing the limit clears the result boxes, while the
                // step panel still opens for the graph.
                if (this.istep >= 3000)
                {
                    this.mess0.Text = " No result, adjust force step and Deflection Limit, or go to Cf/Dmax vs Step of Graph to find Deflection Limit";
                    this.txtCr.Text = Conversions.ToString(0);
                    this.txtKL.Text = Conversions.ToString(0);
                }
                this.Panel3.Visible = true;
                this.P3 = 1;
            }
        }

        /// <summary>
        /// Sets Cr to the compression of Fe and inverts the Euler form with 3.14 as π to get KL;
        /// iOut above 0 also writes both to the boxes. Example: Cr 6873 kN, E 200000 and I 222.84
        /// give about 7996 mm.
        /// </summary>
        private void OutputCr(float Fe, int iOut)
        {
            this.Cr = -1f * Fe;
            int selectedIndex = this.ddlSelSeg.SelectedIndex;
            if (this.Unit0 == 1)
            {
                this.KL = (float)(3.14 * Math.Pow(this.Es * this.Ii[selectedIndex] * 1000000.0 / (this.Cr * 1000.0), 0.5));
            }
            else
            {
                this.KL = (float)(3.14 * Math.Pow(this.Es * this.Ii[selectedIndex] / this.Cr, 0.5));
            }
            if (iOut > 0)
            {
                this.txtCr.Text = Module1.Format0(this.Cr, 1);
                this.txtKL.Text = Module1.Format0(this.KL, 0);
            }
        }

        /// <summary>
        /// Marks in Dispi the run of segments between supports that contains the selected one; YNi
        /// puts a support at a segment's top, so going down stops before a supported segment and
        /// going up stops after one. Example: three segments with YNi [0, 1, 0]: selecting 1 gives
        /// [1, 0, 0], selecting 3 gives [0, 1, 1].
        /// </summary>
        private void getDispList()
        {
            checked
            {
                int selected = this.ddlSelSeg.SelectedIndex + 1;
                if (selected == 1)
                {
                    for (int i = 1; i <= this.Ns; i++)
                    {
                        if (this.YNi[i - 1] > 0)
                        {
                            break;
                        }
                        this.Dispi[i - 1] = 1;
                    }
                }
                else if (selected == this.Ns)
                {
                    for (int i = this.Ns; i >= 1; i--)
                    {
                        this.Dispi[i - 1] = 1;
                        if (this.YNi[i - 1] > 0)
                        {
                            break;
                        }
                    }
                }
                else if (this.Ns > 2)
                {
                    for (int i = selected; i >= 1; i--)
                    {
                        this.Dispi[i - 1] = 1;
                        if (this.YNi[i - 1] > 0)
                        {
                            break;
                        }
                    }
                    for (int i = selected + 1; i <= this.Ns; i++)
                    {
                        if (this.YNi[i - 1] > 0)
                        {
                            break;
                        }
                        this.Dispi[i - 1] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the global stiffness for the current step, applies supports by penalty, loads
        /// each segment sideways, solves for Def0 and records the peak sway. The working arrays are
        /// allocated fresh on each call.
        /// </summary>
        private void action0()
        {
            checked
            {
                double[,] stiffness = new double[901, 901];
                double[,] elementK = new double[6, 6];
                double[] loads = new double[901];
                double[] rhs = new double[901];
                double[,] fullK = new double[901, 901];
                double[,] band = new double[901, 7];
                float[] segStart = new float[11];
                this.Dmax = 0f;
                int lastDof = 3 * this.Njt - 1;
                for (int i = 0; i <= lastDof; i++)
                {
                    for (int j = 0; j <= lastDof; j++)
                    {
                        stiffness[i, j] = 0.0;
                    }
                }
                // Each element joins consecutive joints; its area, axial force and inertia come
                // from the segment containing both ends, and the force includes the current step's
                // extra compression.
                for (int element = 1; element <= this.Njt - 1; element++)
                {
                    int first = element;
                    int second = element + 1;
                    float x1 = this.Xjt[first - 1];
                    float y1 = 0f;
                    float x2 = this.Xjt[second - 1];
                    float y2 = 0f;
                    float area = this.getA0(x1, x2);
                    float force = this.getF0(x1, x2);
                    float inertia;
                    // Metric inertia is stored in 10^6 mm^4, so it is scaled to mm^4 to match the
                    // kN/mm² modulus in getKL.
                    if (this.optMetric.Checked)
                    {
                        inertia = (float)(1000000.0 * this.getI0(x1, x2));
                    }
                    else
                    {
                        inertia = this.getI0(x1, x2);
                    }
                    this.getKK(x1, y1, x2, y2, area, inertia, force, elementK);
                    // Adds the 6x6 element matrix to the rows and columns of its two joints' three
                    // DOFs each, which are six consecutive global indices.
                    stiffness[3 * first - 3, 3 * first - 3] += elementK[0, 0];
                    stiffness[3 * first - 3, 3 * first - 2] += elementK[0, 1];
                    stiffness[3 * first - 3, 3 * first - 1] += elementK[0, 2];
                    stiffness[3 * first - 2, 3 * first - 3] += elementK[1, 0];
                    stiffness[3 * first - 2, 3 * first - 2] += elementK[1, 1];
                    stiffness[3 * first - 2, 3 * first - 1] += elementK[1, 2];
                    stiffness[3 * first - 1, 3 * first - 3] += elementK[2, 0];
                    stiffness[3 * first - 1, 3 * first - 2] += elementK[2, 1];
                    stiffness[3 * first - 1, 3 * first - 1] += elementK[2, 2];
                    stiffness[3 * second - 3, 3 * first - 3] += elementK[3, 0];
                    stiffness[3 * second - 3, 3 * first - 2] += elementK[3, 1];
                    stiffness[3 * second - 3, 3 * first - 1] += elementK[3, 2];
                    stiffness[3 * second - 2, 3 * first - 3] += elementK[4, 0];
                    stiffness[3 * second - 2, 3 * first - 2] += elementK[4, 1];
                    stiffness[3 * second - 2, 3 * first - 1] += elementK[4, 2];
                    stiffness[3 * second - 1, 3 * first - 3] += elementK[5, 0];
                    stiffness[3 * second - 1, 3 * first - 2] += elementK[5, 1];
                    stiffness[3 * second - 1, 3 * first - 1] += elementK[5, 2];
                    stiffness[3 * first - 3, 3 * second - 3] += elementK[0, 3];
                    stiffness[3 * first - 3, 3 * second - 2] += elementK[0, 4];
                    stiffness[3 * first - 3, 3 * second - 1] += elementK[0, 5];
                    stiffness[3 * first - 2, 3 * second - 3] += elementK[1, 3];
                    stiffness[3 * first - 2, 3 * second - 2] += elementK[1, 4];
                    stiffness[3 * first - 2, 3 * second - 1] += elementK[1, 5];
                    stiffness[3 * first - 1, 3 * second - 3] += elementK[2, 3];
                    stiffness[3 * first - 1, 3 * second - 2] += elementK[2, 4];
                    stiffness[3 * first - 1, 3 * second - 1] += elementK[2, 5];
                    stiffness[3 * second - 3, 3 * second - 3] += elementK[3, 3];
                    stiffness[3 * second - 3, 3 * second - 2] += elementK[3, 4];
                    stiffness[3 * second - 3, 3 * second - 1] += elementK[3, 5];
                    stiffness[3 * second - 2, 3 * second - 3] += elementK[4, 3];
                    stiffness[3 * second - 2, 3 * second - 2] += elementK[4, 4];
                    stiffness[3 * second - 2, 3 * second - 1] += elementK[4, 5];
                    stiffness[3 * second - 1, 3 * second - 3] += elementK[5, 3];
                    stiffness[3 * second - 1, 3 * second - 2] += elementK[5, 4];
                    stiffness[3 * second - 1, 3 * second - 1] += elementK[5, 5];
                }
                for (int i = 0; i <= lastDof; i++)
                {
                    loads[i] = 0.0;
                }
                int segCount = this.Ns;
                for (int i = 0; i <= segCount; i++)
                {
                    segStart[i] = 0f;
                }
                for (int i = 1; i <= segCount; i++)
                {
                    segStart[i] = segStart[i - 1] + this.Si[i - 1];
                }
                int jointCount = this.Njt;
                int lastSeg = this.Ns - 1;
                // A joint at the top of a segment with YNi set gets zero sideways load and a
                // diagonal multiplied by 1e15, holding its sway near zero.
                for (int joint = 1; joint <= jointCount; joint++)
                {
                    for (int seg = 0; seg <= lastSeg; seg++)
                    {
                        if (Math.Abs(this.Xjt[joint - 1] - segStart[seg]) < 0.001 && this.YNi[seg] > 0)
                        {
                            loads[3 * joint - 2] = 0.0;
                            stiffness[3 * joint - 2, 3 * joint - 2] *= 1000000000000000.0;
                        }
                    }
                }
                // Each segment's 0.5 (or 0.1) lateral load goes on the first joint, counted from
                // the top, more than half that segment's length from its start. Example: for an
                // 8000 mm top segment meshed at 205.13, joint 21 at 4102.6 is chosen.
                for (int seg = 0; seg <= lastSeg; seg++)
                {
                    int joint = 1;
                    while (joint <= jointCount)
                    {
                        if (Math.Abs(this.Xjt[joint - 1] - segStart[seg]) > this.Si[seg] / 2.0)
                        {
                            break;
                        }
                        joint++;
                    }
                    if (this.Unit0 == 1)
                    {
                        loads[3 * joint - 2] = 0.5;
                    }
                    else
                    {
                        loads[3 * joint - 2] = 0.1;
                    }
                }
                // A pinned or fixed top holds joint 1's sway; Fix also holds its rotation.
                if (this.ddlLeft.SelectedIndex > 0)
                {
                    loads[1] = 0.0;
                    stiffness[1, 1] *= 1000000000000000.0;
                }
                if (this.ddlLeft.SelectedIndex == 2)
                {
                    loads[2] = 0.0;
                    stiffness[2, 2] *= 1000000000000000.0;
                }
                // A fixed bottom also holds the last joint's rotation.
                if (this.ddlRight.SelectedIndex == 1)
                {
                    loads[3 * this.Njt - 1] = 0.0;
                    stiffness[3 * this.Njt - 1, 3 * this.Njt - 1] *= 1000000000000000.0;
                }
                // The bottom joint's sway and axial movement are always held; only the bottom is
                // held axially, so the column can shorten under load.
                loads[3 * this.Njt - 2] = 0.0;
                stiffness[3 * this.Njt - 2, 3 * this.Njt - 2] *= 1000000000000000.0;
                loads[3 * this.Njt - 3] = 0.0;
                stiffness[3 * this.Njt - 3, 3 * this.Njt - 3] *= 1000000000000000.0;
                for (int i = 0; i <= lastDof; i++)
                {
                    this.Def0[i] = 0.0;
                }
                // rhs, fullK and band are indexed from 1, as passed to the Module1 solver.
                int dofs = 3 * this.Njt;
                for (int i = 1; i <= dofs; i++)
                {
                    rhs[i] = loads[i - 1];
                }
                for (int i = 1; i <= dofs; i++)
                {
                    for (int j = 1; j <= dofs; j++)
                    {
                        fullK[i, j] = stiffness[i - 1, j - 1];
                    }
                }
                for (int i = 1; i <= dofs; i++)
                {
                    for (int j = 1; j <= 6; j++)
                    {
                        band[i, j] = 0.0;
                    }
                }
                // Keeps the diagonal and the next five columns of each row; one element spans six
                // consecutive DOFs, so nothing lies farther out. Near the end the row is cut
                // short: with 120 DOFs, row 116 keeps five entries.
                for (int i = 1; i <= dofs; i++)
                {
                    if (i - 1 + 6 < 3 * this.Njt)
                    {
                        for (int j = i; j <= i - 1 + 6; j++)
                        {
                            band[i, j - i + 1] = fullK[i, j];
                        }
                    }
                    else
                    {
                        for (int j = i; j <= dofs; j++)
                        {
                            band[i, j - i + 1] = fullK[i, j];
                        }
                    }
                }
                // Module1.DeComp0 works on the band and Module1.BackSub0 then works on rhs, which
                // is read back as the displacements.
                Module1.DeComp0(3 * this.Njt, 6, ref band);
                Module1.BackSub0(3 * this.Njt, 6, band, ref rhs);
                for (int i = 1; i <= dofs; i++)
                {
                    this.Def0[i - 1] = rhs[i];
                }
                // Only joints in swaying segments count; Dpeak keeps the signed sway of the
                // largest one for this step.
                for (int i = 1; i <= jointCount; i++)
                {
                    if (this.CheckJointinList(this.Xjt[i - 1]) > 0 && Math.Abs(this.Def0[3 * i - 2]) > this.Dmax)
                    {
                        this.Dmax = (float)Math.Abs(this.Def0[3 * i - 2]);
                        this.Dpeak[this.istep] = (float)this.Def0[3 * i - 2];
                    }
                }
                // Inputs stay locked after a run so the shown results match them; bnUn_Click
                // unlocks them.
                this.optMetric.Enabled = false;
                this.optImp.Enabled = false;
                this.txtE0.Enabled = false;
                this.txtLimit.Enabled = false;
                this.txtFStep.Enabled = false;
                this.ddlSelSeg.Enabled = false;
                this.ddlShow.Visible = true;
                this.bnUn.Visible = true;
                this.bnApply.Enabled = false;
                this.txtSi.Enabled = false;
                this.txthi.Enabled = false;
                this.txtAi.Enabled = false;
                this.txtIi.Enabled = false;
                this.txtFi.Enabled = false;
                this.txtYNi.Enabled = false;
                this.bnAdd.Enabled = false;
                this.bnDelete.Enabled = false;
                this.bnUpdate.Enabled = false;
                this.ddlBeam.Enabled = false;
                this.ddlLeft.Enabled = false;
                this.ddlRight.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the element stiffness in global axes as Trᵀ·k·Tr from getKL, getTr and getTrT.
        /// action0 passes y1 = y2 = 0 and increasing x, so Tr is the identity and the result equals
        /// the local matrix.
        /// </summary>
        private void getKK(float x1, float y1, float x2, float y2, float Ae, float Ie, float Fe, double[,] kk0)
        {
            for (int i = 0; i <= 5; i++)
            {
                for (int j = 0; j <= 5; j++)
                {
                    kk0[i, j] = 0.0;
                }
            }
            float length = (float)Math.Pow(Math.Pow(x2 - x1, 2.0) + Math.Pow(y2 - y1, 2.0), 0.5);
            double[,] kl = new double[6, 6];
            this.getKL(Ae, Ie, length, Fe, kl);
            double[,] tr = new double[6, 6];
            this.getTr(x1, y1, x2, y2, tr);
            double[,] trT = new double[6, 6];
            this.getTrT(x1, y1, x2, y2, trT);
            double[,] temp = new double[6, 6];
            this.Multiply(trT, kl, 6, 6, 6, temp);
            this.Multiply(temp, tr, 6, 6, 6, kk0);
        }

        /// <summary>
        /// Fills the 6x6 beam-column stiffness: axial EA/L, bending terms 12EI/L³, 6EI/L², 4EI/L
        /// and 2EI/L, and the axial-force matrix (Fe/30L) with 36, 3L, 4L² and -L². A negative Fe
        /// lowers the bending stiffness and so drives the sway up.
        /// </summary>
        private void getKL(float Ae, float Ie, float Le, float Fe, double[,] KL)
        {
            float modulus;
            if (this.optMetric.Checked)
            {
                // Metric E in MPa is scaled by 0.001 to kN/mm², matching kN forces and mm lengths;
                // imperial values are already consistent.
                modulus = (float)(0.001 * Conversions.ToDouble(this.txtE0.Text));
            }
            else
            {
                modulus = (float)Conversions.ToDouble(this.txtE0.Text);
            }
            for (int i = 0; i <= 5; i++)
            {
                for (int j = 0; j <= 5; j++)
                {
                    KL[i, j] = 0.0;
                }
            }
            KL[0, 0] = modulus * Ae / Le;
            KL[3, 0] = -1.0 * KL[0, 0];
            // Example: E 200 kN/mm², I 222.84e6 mm^4, L 205.13 and Fe -440 give about 62,000 from
            // bending less about 2.6 from the axial force.
            KL[1, 1] = 12f * modulus * Ie / Math.Pow(Le, 3.0) + 36f * (Fe / Le / 30f);
            KL[2, 1] = 6f * modulus * Ie / Math.Pow(Le, 2.0) + 3f * Le * (Fe / Le / 30f);
            KL[4, 1] = -1.0 * KL[1, 1];
            KL[5, 1] = KL[2, 1];
            KL[1, 2] = KL[2, 1];
            KL[2, 2] = 4f * modulus * Ie / Le + 4.0 * Math.Pow(Le, 2.0) * (Fe / Le / 30f);
            KL[4, 2] = -1.0 * KL[1, 2];
            KL[5, 2] = 2f * modulus * Ie / Le - Math.Pow(Le, 2.0) * (Fe / Le / 30f);
            KL[0, 3] = -1.0 * KL[0, 0];
            KL[3, 3] = KL[0, 0];
            KL[1, 4] = -1.0 * KL[1, 1];
            KL[2, 4] = -1.0 * KL[2, 1];
            KL[4, 4] = KL[1, 1];
            KL[5, 4] = KL[2, 4];
            KL[1, 5] = KL[2, 1];
            KL[2, 5] = KL[5, 2];
            KL[4, 5] = KL[5, 4];
            KL[5, 5] = KL[2, 2];
        }

        /// <summary>
        /// Rotation matrix for a planar frame element with three DOFs per end: cosine and sine of
        /// the element's direction on the two translations of each end, and 1 on each rotation.
        /// </summary>
        private void getTr(float x1, float y1, float x2, float y2, double[,] Tr)
        {
            checked
            {
                float length = (float)Math.Pow(Math.Pow(x2 - x1, 2.0) + Math.Pow(y2 - y1, 2.0), 0.5);
                for (int i = 0; i <= 5; i++)
                {
                    for (int j = 0; j <= 5; j++)
                    {
                        Tr[i, j] = 0.0;
                    }
                }
                float cos = (x2 - x1) / length;
                float sin = (y2 - y1) / length;
                Tr[0, 0] = cos;
                Tr[1, 1] = cos;
                Tr[0, 1] = sin;
                Tr[1, 0] = -1f * sin;
                Tr[2, 2] = 1.0;
                Tr[3, 3] = cos;
                Tr[4, 4] = cos;
                Tr[5, 5] = 1.0;
                Tr[3, 4] = sin;
                Tr[4, 3] = -1f * sin;
            }
        }

        /// <summary>
        /// Transpose of getTr's matrix, rebuilt from the same coordinates.
        /// </summary>
        private void getTrT(float x1, float y1, float x2, float y2, double[,] TrT)
        {
            double[,] Tr = new double[6, 6];
            this.getTr(x1, y1, x2, y2, Tr);
            for (int i = 0; i <= 5; i++)
            {
                for (int j = 0; j <= 5; j++)
                {
                    TrT[i, j] = Tr[j, i];
                }
            }
        }

        /// <summary>
        /// Writes the m×k product of AA (m×n) and BB (n×k) into CC, clearing each entry before
        /// summing; CC must not be one of the inputs.
        /// </summary>
        private void Multiply(double[,] AA, double[,] BB, int m, int n, int k, double[,] CC)
        {
            checked
            {
                for (int i = 0; i <= m - 1; i++)
                {
                    for (int j = 0; j <= k - 1; j++)
                    {
                        CC[i, j] = 0.0;
                        for (int l = 0; l <= n - 1; l++)
                        {
                            CC[i, j] += AA[i, l] * BB[l, j];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the inputs after a run and clears the results; istep set to 0 means drawSection0
        /// will no longer draw deflections or the graph.
        /// </summary>
        private void bnUn_Click(object sender, EventArgs e)
        {
            this.optMetric.Enabled = true;
            this.optImp.Enabled = true;
            this.txtE0.Enabled = true;
            this.txtLimit.Enabled = true;
            this.txtFStep.Enabled = true;
            this.ddlSelSeg.Enabled = true;
            this.txtCr.Text = Conversions.ToString(0);
            this.txtKL.Text = Conversions.ToString(0);
            this.Cr = 0f;
            this.KL = 0f;
            this.istep = 0;
            this.bnApply.Enabled = true;
            this.ddlShow.SelectedIndex = 0;
            this.ddlShow.Visible = true;
            this.bnSave.Enabled = true;
            this.bnOpen.Enabled = true;
            this.txtAi.Enabled = true;
            this.txthi.Enabled = true;
            this.txtSi.Enabled = true;
            this.txtIi.Enabled = true;
            this.txtFi.Enabled = true;
            this.txtYNi.Enabled = true;
            this.bnAdd.Enabled = true;
            this.bnDelete.Enabled = true;
            this.bnUpdate.Enabled = true;
            this.ddlBeam.Enabled = true;
            this.ddlLeft.Enabled = true;
            this.ddlRight.Enabled = true;
            this.bnUn.Visible = false;
            this.mess0.Text = "";
            this.Panel3.Visible = false;
            this.P3 = 0;
            this.showLV0();
            this.drawSection0();
        }

        /// <summary>
        /// Removes 1-based segment i by copying the others into temporary arrays, shifting later
        /// segments up one place, then clearing Ns + 1 slots and copying back.
        /// </summary>
        private void DeleteBeam0(int i)
        {
            float[] newSi = new float[11];
            float[] newAi = new float[11];
            float[] newIi = new float[11];
            float[] newHi = new float[11];
            float[] newFi = new float[11];
            checked
            {
                int[] newYNi = new int[11];
                for (int j = 1; j <= this.Ns; j++)
                {
                    if (j < i)
                    {
                        newSi[j - 1] = this.Si[j - 1];
                        newAi[j - 1] = this.Ai[j - 1];
                        newIi[j - 1] = this.Ii[j - 1];
                        newHi[j - 1] = this.Hi[j - 1];
                        newFi[j - 1] = this.Fi[j - 1];
                        newYNi[j - 1] = this.YNi[j - 1];
                    }
                    if (j > i)
                    {
                        newSi[j - 2] = this.Si[j - 1];
                        newAi[j - 2] = this.Ai[j - 1];
                        newIi[j - 2] = this.Ii[j - 1];
                        newHi[j - 2] = this.Hi[j - 1];
                        newFi[j - 2] = this.Fi[j - 1];
                        newYNi[j - 2] = this.YNi[j - 1];
                    }
                }
                this.Ns--;
                for (int j = 1; j <= this.Ns + 1; j++)
                {
                    this.Si[j - 1] = 0f;
                    this.Ai[j - 1] = 0f;
                    this.Ii[j - 1] = 0f;
                    this.Hi[j - 1] = 0f;
                    this.Fi[j - 1] = 0f;
                    this.YNi[j - 1] = 0;
                }
                for (int j = 1; j <= this.Ns; j++)
                {
                    this.Si[j - 1] = newSi[j - 1];
                    this.Ai[j - 1] = newAi[j - 1];
                    this.Ii[j - 1] = newIi[j - 1];
                    this.Hi[j - 1] = newHi[j - 1];
                    this.Fi[j - 1] = newFi[j - 1];
                    this.YNi[j - 1] = newYNi[j - 1];
                }
            }
        }

        /// <summary>
        /// Inserts a segment at 1-based position i, or appends it when i is past the end; callers
        /// keep i at most Ns + 1 and Ns below 10.
        /// </summary>
        private void addBeam0(int i, float Si0, float Ai0, float Ii0, float Hi0, float Fi0, int YNi0)
        {
            checked
            {
                float[] newSi = new float[11];
                float[] newAi = new float[11];
                float[] newIi = new float[11];
                float[] newHi = new float[11];
                float[] newFi = new float[11];
                int[] newYNi = new int[11];
                if (i > this.Ns)
                {
                    this.Ns++;
                    this.Si[i - 1] = Si0;
                    this.Ai[i - 1] = Ai0;
                    this.Ii[i - 1] = Ii0;
                    this.Hi[i - 1] = Hi0;
                    this.Fi[i - 1] = Fi0;
                    this.YNi[i - 1] = YNi0;
                }
                else
                {
                    // Segments before i keep their places, the rest move down one index, and the
                    // new values fill index i - 1.
                    for (int j = 1; j <= this.Ns; j++)
                    {
                        if (j < i)
                        {
                            newSi[j - 1] = this.Si[j - 1];
                            newAi[j - 1] = this.Ai[j - 1];
                            newIi[j - 1] = this.Ii[j - 1];
                            newHi[j - 1] = this.Hi[j - 1];
                            newFi[j - 1] = this.Fi[j - 1];
                            newYNi[j - 1] = this.YNi[j - 1];
                        }
                        if (j >= i)
                        {
                            newSi[j] = this.Si[j - 1];
                            newAi[j] = this.Ai[j - 1];
                            newIi[j] = this.Ii[j - 1];
                            newHi[j] = this.Hi[j - 1];
                            newFi[j] = this.Fi[j - 1];
                            newYNi[j] = this.YNi[j - 1];
                        }
                    }
                    newSi[i - 1] = Si0;
                    newAi[i - 1] = Ai0;
                    newIi[i - 1] = Ii0;
                    newHi[i - 1] = Hi0;
                    newFi[i - 1] = Fi0;
                    newYNi[i - 1] = YNi0;
                    int newCount = this.Ns + 1;
                    for (int j = 1; j <= newCount; j++)
                    {
                        this.Si[j - 1] = 0f;
                        this.Ai[j - 1] = 0f;
                        this.Ii[j - 1] = 0f;
                        this.Hi[j - 1] = 0f;
                        this.Fi[j - 1] = 0f;
                        this.YNi[j - 1] = 0;
                    }
                    for (int j = 1; j <= newCount; j++)
                    {
                        this.Si[j - 1] = newSi[j - 1];
                        this.Ai[j - 1] = newAi[j - 1];
                        this.Ii[j - 1] = newIi[j - 1];
                        this.Hi[j - 1] = newHi[j - 1];
                        this.Fi[j - 1] = newFi[j - 1];
                        this.YNi[j - 1] = newYNi[j - 1];
                    }
                    this.Ns++;
                }
            }
        }

        /// <summary>
        /// With j = 1, caps Ns at 10. The list always offers positions 1 to 10, so a segment can be
        /// appended one past the end.
        /// </summary>
        private void updateBeamList0(int j)
        {
            checked
            {
                if (j == 1)
                {
                    if (this.Ns + 1 > 10)
                    {
                        this.Ns = 10;
                    }
                }
                this.ddlBeam.Items.Clear();
                for (int i = 0; i <= 9; i++)
                {
                    string value = Conversions.ToString(i + 1);
                    this.ddlBeam.Items.Add(value);
                }
                // Selecting the first item after the clear runs ddlBeam_SelectedIndexChanged,
                // which reloads the boxes from segment 1.
                this.ddlBeam.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Deletes the segment chosen in ddlBeam, then rechecks stability, rebuilds Dispi, the
        /// table, the drawing and the selected-segment list.
        /// </summary>
        private void bnDelete_Click(object sender, EventArgs e)
        {
            checked
            {
                int segment = Conversions.ToInteger(this.ddlBeam.SelectedItem.ToString());
                // Segment 1 and positions past Ns are never deleted; the refresh below still runs.
                if (segment >= 2 && segment <= this.Ns)
                {
                    this.DeleteBeam0(segment);
                }
                this.updateBeamList0(3);
                if (!this.CheckSupport0())
                {
                    this.bnApply.Enabled = false;
                }
                else
                {
                    this.bnApply.Enabled = true;
                    this.mess0.Text = "";
                }
                for (int i = 1; i <= this.Ns; i++)
                {
                    this.Dispi[i - 1] = 0;
                }
                this.getDispList();
                this.showLV0();
                this.drawSection0();
                this.SetDDLSelSeg();
            }
        }

        /// <summary>
        /// Switching between the two deflection states only needs a redraw.
        /// </summary>
        private void ddlShowBuckle_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.drawSection0();
        }

        /// <summary>
        /// Validates the boxes in order, stopping at the first bad one, then writes them into the
        /// segment chosen in ddlBeam and refreshes the table, support marks and drawing.
        /// </summary>
        private void bnUpdate_Click(object sender, EventArgs e)
        {
            checked
            {
                if (!Module1.ckMore0(this.txtSi.Text))
                {
                    this.txtSi.Text = "Input N/A";
                }
                else if (!Module1.ckMore0(this.txtAi.Text))
                {
                    this.txtAi.Text = "Input N/A";
                }
                else if (!Module1.ckMore0(this.txtIi.Text))
                {
                    this.txtIi.Text = "Input N/A";
                }
                else if (!Module1.ckMore0(this.txthi.Text))
                {
                    this.txthi.Text = "Input N/A";
                }
                else if (!Versioned.IsNumeric(this.txtFi.Text))
                {
                    this.txtFi.Text = "Input N/A";
                }
                else if (!Module1.ckMoreE0(this.txtYNi.Text))
                {
                    this.txtYNi.Text = "Input N/A";
                }
                else
                {
                    // Any positive support value becomes 1, so YNi only holds 0 or 1.
                    if (Conversions.ToDouble(this.txtYNi.Text) > 0.0)
                    {
                        this.txtYNi.Text = Conversions.ToString(1);
                    }
                    // A segment shorter than twice its depth is refused; with depth 310, lengths
                    // under 620 are marked "Input N/A".
                    if (Conversions.ToSingle(this.txtSi.Text) < 2f * Conversions.ToSingle(this.txthi.Text))
                    {
                        this.txtSi.Text = "Input N/A";
                    }
                    else
                    {
                        int segment = Conversions.ToInteger(this.ddlBeam.SelectedItem.ToString());
                        // Segment 1's top is the column top, whose support comes from ddlLeft, so
                        // its flag is cleared.
                        if (segment == 1)
                        {
                            this.txtYNi.Text = Conversions.ToString(0);
                        }
                        if (segment <= this.Ns)
                        {
                            this.Si[segment - 1] = Conversions.ToSingle(this.txtSi.Text);
                            this.Ai[segment - 1] = Conversions.ToSingle(this.txtAi.Text);
                            this.Ii[segment - 1] = Conversions.ToSingle(this.txtIi.Text);
                            this.Hi[segment - 1] = Conversions.ToSingle(this.txthi.Text);
                            this.Fi[segment - 1] = Conversions.ToSingle(this.txtFi.Text);
                            this.YNi[segment - 1] = (int)Math.Round(Conversions.ToSingle(this.txtYNi.Text));
                        }
                        this.updateBeamList0(3);
                        if (!this.CheckSupport0())
                        {
                            this.bnApply.Enabled = false;
                        }
                        else
                        {
                            this.bnApply.Enabled = true;
                            this.mess0.Text = "";
                        }
                        for (int i = 1; i <= this.Ns; i++)
                        {
                            this.Dispi[i - 1] = 0;
                        }
                        this.getDispList();
                        this.showLV0();
                        this.drawSection0();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a plain text file with one value per line: unit flag, E0, limit, force step, top
        /// and bottom support indices, segment count, then length, area, depth, inertia, load and
        /// support flag for each segment. bnOpen_Click reads the same order.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = this.SaveFileDialog1.ShowDialog();
            checked
            {
                if (dialogResult == DialogResult.OK)
                {
                    string fileName = this.SaveFileDialog1.FileName;
                    // The file is emptied first because the writer is opened in append mode.
                    File.WriteAllText(fileName, string.Empty);
                    StreamWriter streamWriter = My.MyProject.Computer.FileSystem.OpenTextFileWriter(fileName, true);
                    streamWriter.WriteLine(this.Unit0);
                    streamWriter.WriteLine(this.txtE0.Text);
                    streamWriter.WriteLine(this.txtLimit.Text);
                    streamWriter.WriteLine(this.txtFStep.Text);
                    streamWriter.WriteLine(this.ddlLeft.SelectedIndex);
                    streamWriter.WriteLine(this.ddlRight.SelectedIndex);
                    streamWriter.WriteLine(this.Ns);
                    for (int i = 1; i <= this.Ns; i++)
                    {
                        streamWriter.WriteLine(this.Si[i - 1]);
                        streamWriter.WriteLine(this.Ai[i - 1]);
                        streamWriter.WriteLine(this.Hi[i - 1]);
                        streamWriter.WriteLine(this.Ii[i - 1]);
                        streamWriter.WriteLine(this.Fi[i - 1]);
                        streamWriter.WriteLine(this.YNi[i - 1]);
                    }
                    streamWriter.Close();
                    this.mess0.Text = " Saved to: " + fileName;
                }
            }
        }

        /// <summary>
        /// Reads a file in bnSave_Click's format, switches units if needed, loads the settings and
        /// segments, then refreshes the table, boxes, selected-segment list and drawing.
        /// </summary>
        private void bnOpen_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = this.OpenFileDialog1.ShowDialog();
            checked
            {
                if (dialogResult == DialogResult.OK)
                {
                    string fileName = this.OpenFileDialog1.FileName;
                    StreamReader streamReader = My.MyProject.Computer.FileSystem.OpenTextFileReader(fileName);
                    int unit = Conversions.ToInteger(streamReader.ReadLine());
                    // Checking a radio button can run its CheckedChanged handler, which converts
                    // and updates Unit0; the explicit conversion runs only if Unit0 still holds
                    // the other unit.
                    if (unit > 0)
                    {
                        this.optMetric.Checked = true;
                        if (this.Unit0 == 0)
                        {
                            this.inTOmm();
                        }
                    }
                    else
                    {
                        this.optImp.Checked = true;
                        if (this.Unit0 == 1)
                        {
                            this.mmTOin();
                        }
                    }
                    this.Unit0 = unit;
                    this.txtE0.Text = streamReader.ReadLine();
                    this.txtLimit.Text = streamReader.ReadLine();
                    this.txtFStep.Text = streamReader.ReadLine();
                    this.ddlLeft.SelectedIndex = Conversions.ToInteger(streamReader.ReadLine());
                    this.ddlRight.SelectedIndex = Conversions.ToInteger(streamReader.ReadLine());
                    // Ns comes from the file, and the segment arrays hold at most 10 entries.
                    this.Ns = Conversions.ToInteger(streamReader.ReadLine());
                    for (int i = 1; i <= this.Ns; i++)
                    {
                        this.Si[i - 1] = Conversions.ToSingle(streamReader.ReadLine());
                        this.Ai[i - 1] = Conversions.ToSingle(streamReader.ReadLine());
                        this.Hi[i - 1] = Conversions.ToSingle(streamReader.ReadLine());
                        this.Ii[i - 1] = Conversions.ToSingle(streamReader.ReadLine());
                        this.Fi[i - 1] = Conversions.ToSingle(streamReader.ReadLine());
                        this.YNi[i - 1] = Conversions.ToInteger(streamReader.ReadLine());
                    }
                    streamReader.Close();
                    this.mess0.Text = "open file: " + fileName;
                    this.showLV0();
                    this.extractBeam0();
                    this.SetDDLSelSeg();
                    this.drawSection0();
                }
            }
        }

        /// <summary>
        /// A new selected segment changes which segments sway together, so Dispi is rebuilt before
        /// redrawing.
        /// </summary>
        private void ddlSelSeg_SelectedIndexChanged(object sender, EventArgs e)
        {
            checked
            {
                for (int i = 1; i <= this.Ns; i++)
                {
                    this.Dispi[i - 1] = 0;
                }
                this.getDispList();
                this.drawSection0();
            }
        }

        /// <summary>
        /// Validates the boxes like bnUpdate_Click, then inserts a new segment at the position
        /// chosen in ddlBeam and refreshes the table, Dispi, drawing and selected-segment list.
        /// </summary>
        private void bnAdd_Click(object sender, EventArgs e)
        {
            checked
            {
                if (!Module1.ckMore0(this.txtSi.Text))
                {
                    this.txtSi.Text = "Input N/A";
                }
                else if (!Module1.ckMore0(this.txtAi.Text))
                {
                    this.txtAi.Text = "Input N/A";
                }
                else if (!Module1.ckMore0(this.txtIi.Text))
                {
                    this.txtIi.Text = "Input N/A";
                }
                else if (!Module1.ckMore0(this.txthi.Text))
                {
                    this.txthi.Text = "Input N/A";
                }
                else if (!Versioned.IsNumeric(this.txtFi.Text))
                {
                    this.txtFi.Text = "Input N/A";
                }
                else if (!Module1.ckMoreE0(this.txtYNi.Text))
                {
                    this.txtYNi.Text = "Input N/A";
                }
                else
                {
                    if (Conversions.ToDouble(this.txtYNi.Text) > 0.0)
                    {
                        this.txtYNi.Text = Conversions.ToString(1);
                    }
                    if (Conversions.ToSingle(this.txtSi.Text) < 2f * Conversions.ToSingle(this.txthi.Text))
                    {
                        this.txtSi.Text = "Input N/A";
                    }
                    else
                    {
                        int segment = Conversions.ToInteger(this.ddlBeam.SelectedItem.ToString());
                        if (segment == 1)
                        {
                            this.txtYNi.Text = Conversions.ToString(0);
                        }
                        // Adding is skipped at 10 segments or when the position leaves a gap past
                        // Ns + 1; the refresh below still runs.
                        if (this.Ns < 10 && segment <= this.Ns + 1)
                        {
                            this.addBeam0(segment, Conversions.ToSingle(this.txtSi.Text), Conversions.ToSingle(this.txtAi.Text), Conversions.ToSingle(this.txtIi.Text), Conversions.ToSingle(this.txthi.Text), Conversions.ToSingle(this.txtFi.Text), Conversions.ToInteger(this.txtYNi.Text));
                        }
                        this.updateBeamList0(1);
                        if (!this.CheckSupport0())
                        {
                            this.bnApply.Enabled = false;
                        }
                        else
                        {
                            this.bnApply.Enabled = true;
                            this.mess0.Text = "";
                        }
                        for (int i = 1; i <= this.Ns; i++)
                        {
                            this.Dispi[i - 1] = 0;
                        }
                        this.getDispList();
                        this.showLV0();
                        this.drawSection0();
                        this.SetDDLSelSeg();
                    }
                }
            }
        }

        /// <summary>
        /// Choosing a segment number loads that segment into the boxes; numbers past Ns leave the
        /// boxes unchanged.
        /// </summary>
        private void ddlBeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.extractBeam0();
            this.showLV0();
        }

        /// <summary>
        /// A change of end support can make a single segment unstable, so Apply is enabled or
        /// disabled before redrawing.
        /// </summary>
        private void ddlLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.CheckSupport0())
            {
                this.bnApply.Enabled = false;
            }
            else
            {
                this.bnApply.Enabled = true;
                this.mess0.Text = "";
            }
            this.drawSection0();
        }

        /// <summary>
        /// Same check as the top support, for the bottom.
        /// </summary>
        private void ddlRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.CheckSupport0())
            {
                this.bnApply.Enabled = false;
            }
            else
            {
                this.bnApply.Enabled = true;
                this.mess0.Text = "";
            }
            this.drawSection0();
        }

        /// <summary>
        /// setUnit0 compares the old Unit0 with the new unit, so it runs before Unit0 is updated.
        /// When both radio handlers fire, the second finds Unit0 already changed and converts
        /// nothing.
        /// </summary>
        private void optMetric_CheckedChanged(object sender, EventArgs e)
        {
            this.mess0.Text = "";
            int unit;
            if (this.optMetric.Checked)
            {
                unit = 1;
            }
            else
            {
                unit = 0;
            }
            this.setUnit0(unit);
            this.Unit0 = unit;
            this.drawSection0();
        }

        /// <summary>
        /// Mirror of the metric handler with the unit values swapped.
        /// </summary>
        private void optImp_CheckedChanged(object sender, EventArgs e)
        {
            this.mess0.Text = "";
            int unit;
            if (this.optImp.Checked)
            {
                unit = 0;
            }
            else
            {
                unit = 1;
            }
            this.setUnit0(unit);
            this.Unit0 = unit;
            this.drawSection0();
        }

        /// <summary>
        /// Converts only on a real change of unit, so repeat calls with the same unit leave values
        /// as they are.
        /// </summary>
        private void setUnit0(int Unit1)
        {
            if (this.Unit0 == 0 && Unit1 == 1)
            {
                this.inTOmm();
            }
            if (this.Unit0 == 1 && Unit1 == 0)
            {
                this.mmTOin();
            }
        }

        /// <summary>
        /// Converts the boxes and every segment from inches, kips and ksi to mm, kN and MPa, and
        /// relabels the units. Lengths use 25.4, forces 4.448, areas 645.16 and E 6.895.
        /// </summary>
        private void inTOmm()
        {
            checked
            {
                this.txtLimit.Text = Module1.Format0(Conversions.ToSingle(this.txtLimit.Text) * 25.4, 1);
                this.Label4.Text = "mm";
                this.txtFStep.Text = Module1.Format0(Conversions.ToSingle(this.txtFStep.Text) * 4.448, 1);
                this.Label18.Text = "kN";
                this.txtE0.Text = Module1.Format0(Conversions.ToSingle(this.txtE0.Text) * 6.895, 0);
                this.Label10.Text = "MPa";
                this.txtSi.Text = Module1.Format0(Conversions.ToSingle(this.txtSi.Text) * 25.4, 0);
                this.Label43.Text = "mm";
                this.txtAi.Text = Module1.Format0(Conversions.ToSingle(this.txtAi.Text) * 645.16, 0);
                this.Label42.Text = "mm^2";
                // Inertia is multiplied by 25.4 to the fourth power, then divided by 10^6 for the
                // 10^6 mm^4 unit.
                this.txtIi.Text = Module1.Format0(Conversions.ToSingle(this.txtIi.Text) * 416231.4255999999 / 1000000.0, 2);
                this.Label2.Text = "10^6 mm^4";
                this.txthi.Text = Module1.Format0(Conversions.ToSingle(this.txthi.Text) * 25.4, 0);
                this.Label1.Text = "mm";
                this.txtFi.Text = Module1.Format0(Conversions.ToSingle(this.txtFi.Text) * 4.448, 1);
                this.Label13.Text = "kN";
                this.txtCr.Text = Module1.Format0(Conversions.ToSingle(this.txtCr.Text) * 4.448, 1);
                this.Label21.Text = "kN";
                this.txtKL.Text = Module1.Format0(Conversions.ToSingle(this.txtKL.Text) * 25.4, 0);
                this.Label20.Text = "mm";
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    // Converted values are rounded through Module1.Format0; 8000 mm becomes 314.96
                    // in. and returns as 7999.98, rounded to 8000.
                    this.Si[i] = Conversions.ToSingle(Module1.Format0(this.Si[i] * 25.4, 0));
                    this.Ai[i] = Conversions.ToSingle(Module1.Format0(this.Ai[i] * 645.16, 0));
                    this.Ii[i] = Conversions.ToSingle(Module1.Format0(this.Ii[i] * 416231.4255999999 / 1000000.0, 2));
                    this.Hi[i] = Conversions.ToSingle(Module1.Format0(this.Hi[i] * 25.4, 0));
                    this.Fi[i] = Conversions.ToSingle(Module1.Format0(this.Fi[i] * 4.448, 0));
                }
                this.showLV0();
            }
        }

        /// <summary>
        /// Converts boxes and segments from metric to imperial with the inverse factors; E uses
        /// 0.145, so 200000 MPa becomes 29000 ksi.
        /// </summary>
        private void mmTOin()
        {
            checked
            {
                this.txtLimit.Text = Module1.Format0(Conversions.ToSingle(this.txtLimit.Text) / 25.4, 2);
                this.Label4.Text = "in.";
                this.txtFStep.Text = Module1.Format0(Conversions.ToSingle(this.txtFStep.Text) / 4.448, 2);
                this.Label18.Text = "kips";
                this.txtE0.Text = Module1.Format0(Conversions.ToSingle(this.txtE0.Text) * 0.145, 1);
                this.Label10.Text = "ksi";
                this.txtSi.Text = Module1.Format0(Conversions.ToSingle(this.txtSi.Text) / 25.4, 2);
                this.Label43.Text = "in.";
                this.txtAi.Text = Module1.Format0(Conversions.ToSingle(this.txtAi.Text) / 645.16, 2);
                this.Label42.Text = "in.^2";
                this.txtIi.Text = Module1.Format0(Conversions.ToSingle(this.txtIi.Text) * 1000000.0 / 416231.4255999999, 2);
                this.Label2.Text = "in.^4";
                this.txthi.Text = Module1.Format0(Conversions.ToSingle(this.txthi.Text) / 25.4, 2);
                this.Label1.Text = "in.";
                this.txtFi.Text = Module1.Format0(Conversions.ToSingle(this.txtFi.Text) / 4.448, 1);
                this.Label13.Text = "kips";
                this.txtCr.Text = Module1.Format0(Conversions.ToSingle(this.txtCr.Text) / 4.448, 1);
                this.Label21.Text = "kips";
                this.txtKL.Text = Module1.Format0(Conversions.ToSingle(this.txtKL.Text) / 25.4, 2);
                this.Label20.Text = "in.";
                for (int i = 0; i <= this.Ns - 1; i++)
                {
                    this.Si[i] = Conversions.ToSingle(Module1.Format0(this.Si[i] / 25.4, 2));
                    this.Ai[i] = Conversions.ToSingle(Module1.Format0(this.Ai[i] / 645.16, 2));
                    this.Ii[i] = Conversions.ToSingle(Module1.Format0(this.Ii[i] * 1000000.0 / 416231.4255999999, 2));
                    this.Hi[i] = Conversions.ToSingle(Module1.Format0(this.Hi[i] / 25.4, 2));
                    this.Fi[i] = Conversions.ToSingle(Module1.Format0(this.Fi[i] / 4.448, 1));
                }
                this.showLV0();
            }
        }

        /// <summary>
        /// The buckle-state chooser only applies to the deflection view, so it is enabled only
        /// there.
        /// </summary>
        private void ddlShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlShow.SelectedIndex == 1)
            {
                this.ddlShowBuckle.Enabled = true;
            }
            else
            {
                this.ddlShowBuckle.Enabled = false;
            }
            this.drawSection0();
        }

        /// <summary>
        /// Copies the segment chosen in ddlBeam into the boxes; a choice past the last segment
        /// leaves them as they are, ready for adding.
        /// </summary>
        private void extractBeam0()
        {
            int selectedIndex = this.ddlBeam.SelectedIndex;
            if (selectedIndex > checked(this.Ns - 1))
            {
                return;
            }
            this.txtSi.Text = Conversions.ToString(this.Si[selectedIndex]);
            this.txtAi.Text = Conversions.ToString(this.Ai[selectedIndex]);
            this.txtIi.Text = Conversions.ToString(this.Ii[selectedIndex]);
            this.txthi.Text = Conversions.ToString(this.Hi[selectedIndex]);
            this.txtFi.Text = Conversions.ToString(this.Fi[selectedIndex]);
            this.txtYNi.Text = Conversions.ToString(this.YNi[selectedIndex]);
        }

        /// <summary>
        /// Clicking a table row selects the same segment in ddlBeam, whose handler loads it into
        /// the boxes.
        /// </summary>
        private void lvSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvSpan.SelectedIndices.Count > 0 && this.lvSpan.SelectedIndices[0] >= 0)
            {
                this.ddlBeam.SelectedIndex = this.lvSpan.SelectedIndices[0];
            }
        }

        /// <summary>
        /// Opens the help form as a separate window without blocking this form.
        /// </summary>
        private void bnHelp_Click(object sender, EventArgs e)
        {
            Help help = new Help();
            help.Show();
        }

        /// <summary>
        /// Marks a bad step number and redraws when results exist, so the step marks and the
        /// reported maximum follow the new value.
        /// </summary>
        private void txtjStep1_LostFocus(object sender, EventArgs e)
        {
            if (!Module1.ckMore0(this.txtjStep1.Text))
            {
                this.txtjStep1.Text = "Input N/A";
            }
            if (this.istep > 0)
            {
                this.drawSection0();
            }
        }

        /// <summary>
        /// Same check and redraw for the second step number.
        /// </summary>
        private void txtjStep2_LostFocus(object sender, EventArgs e)
        {
            if (!Module1.ckMore0(this.txtjStep2.Text))
            {
                this.txtjStep2.Text = "Input N/A";
            }
            if (this.istep > 0)
            {
                this.drawSection0();
            }
        }
    }
}
