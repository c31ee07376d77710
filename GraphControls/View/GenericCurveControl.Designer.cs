using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GraphControls.Model;

namespace GraphControls.View
{
    partial class GenericCurveControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageCustom = new System.Windows.Forms.TabPage();
            this.radioButtonMove = new System.Windows.Forms.RadioButton();
            this.radioButtonRemove = new System.Windows.Forms.RadioButton();
            this.radioButtonAdd = new System.Windows.Forms.RadioButton();
            this.buttonClear = new System.Windows.Forms.Button();
            this.tabPageExponential = new System.Windows.Forms.TabPage();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.labelMinX = new System.Windows.Forms.Label();
            this.textBoxMinX = new System.Windows.Forms.TextBox();
            this.labelMaxX = new System.Windows.Forms.Label();
            this.textBoxMaxX = new System.Windows.Forms.TextBox();
            this.labelMinY = new System.Windows.Forms.Label();
            this.textBoxMinY = new System.Windows.Forms.TextBox();
            this.labelMaxY = new System.Windows.Forms.Label();
            this.textBoxMaxY = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.diagram = new GraphControls.View.GenericCurveDiagramControl();
            this.tabControl1.SuspendLayout();
            this.tabPageCustom.SuspendLayout();
            this.tabPageExponential.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageCustom);
            this.tabControl1.Controls.Add(this.tabPageExponential);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(592, 72);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageCustom
            // 
            this.tabPageCustom.Controls.Add(this.radioButtonMove);
            this.tabPageCustom.Controls.Add(this.radioButtonRemove);
            this.tabPageCustom.Controls.Add(this.radioButtonAdd);
            this.tabPageCustom.Controls.Add(this.buttonClear);
            this.tabPageCustom.Location = new System.Drawing.Point(4, 22);
            this.tabPageCustom.Name = "tabPageCustom";
            this.tabPageCustom.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCustom.Size = new System.Drawing.Size(584, 46);
            this.tabPageCustom.TabIndex = 0;
            this.tabPageCustom.Tag = "custom";
            this.tabPageCustom.Text = "Use Custom Curve";
            this.tabPageCustom.UseVisualStyleBackColor = true;
            // 
            // radioButtonMove
            // 
            this.radioButtonMove.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonMove.AutoSize = true;
            this.radioButtonMove.Location = new System.Drawing.Point(111, 10);
            this.radioButtonMove.Name = "radioButtonMove";
            this.radioButtonMove.Size = new System.Drawing.Size(44, 23);
            this.radioButtonMove.TabIndex = 2;
            this.radioButtonMove.TabStop = true;
            this.radioButtonMove.Tag = "move";
            this.radioButtonMove.Text = "Move";
            this.radioButtonMove.UseVisualStyleBackColor = true;
            this.radioButtonMove.CheckedChanged += new System.EventHandler(this.radioButtonAdd_CheckedChanged);
            // 
            // radioButtonRemove
            // 
            this.radioButtonRemove.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRemove.AutoSize = true;
            this.radioButtonRemove.Location = new System.Drawing.Point(48, 10);
            this.radioButtonRemove.Name = "radioButtonRemove";
            this.radioButtonRemove.Size = new System.Drawing.Size(57, 23);
            this.radioButtonRemove.TabIndex = 2;
            this.radioButtonRemove.TabStop = true;
            this.radioButtonRemove.Tag = "remove";
            this.radioButtonRemove.Text = "Remove";
            this.radioButtonRemove.UseVisualStyleBackColor = true;
            this.radioButtonRemove.CheckedChanged += new System.EventHandler(this.radioButtonAdd_CheckedChanged);
            // 
            // radioButtonAdd
            // 
            this.radioButtonAdd.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonAdd.AutoSize = true;
            this.radioButtonAdd.Location = new System.Drawing.Point(6, 10);
            this.radioButtonAdd.Name = "radioButtonAdd";
            this.radioButtonAdd.Size = new System.Drawing.Size(36, 23);
            this.radioButtonAdd.TabIndex = 2;
            this.radioButtonAdd.TabStop = true;
            this.radioButtonAdd.Tag = "add";
            this.radioButtonAdd.Text = "Add";
            this.radioButtonAdd.UseVisualStyleBackColor = true;
            this.radioButtonAdd.CheckedChanged += new System.EventHandler(this.radioButtonAdd_CheckedChanged);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(201, 10);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 1;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // tabPageExponential
            // 
            this.tabPageExponential.Controls.Add(this.trackBar1);
            this.tabPageExponential.Location = new System.Drawing.Point(4, 22);
            this.tabPageExponential.Name = "tabPageExponential";
            this.tabPageExponential.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExponential.Size = new System.Drawing.Size(584, 46);
            this.tabPageExponential.TabIndex = 1;
            this.tabPageExponential.Tag = "exponential";
            this.tabPageExponential.Text = "Use Exponential Curve";
            this.tabPageExponential.UseVisualStyleBackColor = true;
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(6, 6);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Minimum = -100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(247, 34);
            this.trackBar1.TabIndex = 0;
            this.trackBar1.TickFrequency = 10;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // labelMinX
            // 
            this.labelMinX.AutoSize = true;
            this.labelMinX.Location = new System.Drawing.Point(3, 6);
            this.labelMinX.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.labelMinX.Name = "labelMinX";
            this.labelMinX.Size = new System.Drawing.Size(34, 13);
            this.labelMinX.TabIndex = 2;
            this.labelMinX.Text = "Min X";
            // 
            // textBoxMinX
            // 
            this.textBoxMinX.Location = new System.Drawing.Point(43, 3);
            this.textBoxMinX.Name = "textBoxMinX";
            this.textBoxMinX.Size = new System.Drawing.Size(77, 20);
            this.textBoxMinX.TabIndex = 3;
            this.textBoxMinX.Tag = "minx";
            this.textBoxMinX.TextChanged += new System.EventHandler(this.textBoxMinX_TextChanged);
            this.textBoxMinX.Leave += new System.EventHandler(this.textBoxMinX_Leave);
            // 
            // labelMaxX
            // 
            this.labelMaxX.AutoSize = true;
            this.labelMaxX.Location = new System.Drawing.Point(133, 6);
            this.labelMaxX.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
            this.labelMaxX.Name = "labelMaxX";
            this.labelMaxX.Size = new System.Drawing.Size(37, 13);
            this.labelMaxX.TabIndex = 2;
            this.labelMaxX.Text = "Max X";
            // 
            // textBoxMaxX
            // 
            this.textBoxMaxX.Location = new System.Drawing.Point(176, 3);
            this.textBoxMaxX.Name = "textBoxMaxX";
            this.textBoxMaxX.Size = new System.Drawing.Size(77, 20);
            this.textBoxMaxX.TabIndex = 3;
            this.textBoxMaxX.Tag = "maxx";
            this.textBoxMaxX.TextChanged += new System.EventHandler(this.textBoxMinX_TextChanged);
            this.textBoxMaxX.Leave += new System.EventHandler(this.textBoxMinX_Leave);
            // 
            // labelMinY
            // 
            this.labelMinY.AutoSize = true;
            this.labelMinY.Location = new System.Drawing.Point(266, 6);
            this.labelMinY.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
            this.labelMinY.Name = "labelMinY";
            this.labelMinY.Size = new System.Drawing.Size(34, 13);
            this.labelMinY.TabIndex = 2;
            this.labelMinY.Text = "Min Y";
            // 
            // textBoxMinY
            // 
            this.textBoxMinY.Location = new System.Drawing.Point(306, 3);
            this.textBoxMinY.Name = "textBoxMinY";
            this.textBoxMinY.Size = new System.Drawing.Size(77, 20);
            this.textBoxMinY.TabIndex = 3;
            this.textBoxMinY.Tag = "miny";
            this.textBoxMinY.TextChanged += new System.EventHandler(this.textBoxMinX_TextChanged);
            this.textBoxMinY.Leave += new System.EventHandler(this.textBoxMinX_Leave);
            // 
            // labelMaxY
            // 
            this.labelMaxY.AutoSize = true;
            this.labelMaxY.Location = new System.Drawing.Point(396, 6);
            this.labelMaxY.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
            this.labelMaxY.Name = "labelMaxY";
            this.labelMaxY.Size = new System.Drawing.Size(37, 13);
            this.labelMaxY.TabIndex = 2;
            this.labelMaxY.Text = "Max Y";
            // 
            // textBoxMaxY
            // 
            this.textBoxMaxY.Location = new System.Drawing.Point(439, 3);
            this.textBoxMaxY.Name = "textBoxMaxY";
            this.textBoxMaxY.Size = new System.Drawing.Size(77, 20);
            this.textBoxMaxY.TabIndex = 3;
            this.textBoxMaxY.Tag = "maxy";
            this.textBoxMaxY.TextChanged += new System.EventHandler(this.textBoxMinX_TextChanged);
            this.textBoxMaxY.Leave += new System.EventHandler(this.textBoxMinX_Leave);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.labelMinX);
            this.flowLayoutPanel1.Controls.Add(this.textBoxMinX);
            this.flowLayoutPanel1.Controls.Add(this.labelMaxX);
            this.flowLayoutPanel1.Controls.Add(this.textBoxMaxX);
            this.flowLayoutPanel1.Controls.Add(this.labelMinY);
            this.flowLayoutPanel1.Controls.Add(this.textBoxMinY);
            this.flowLayoutPanel1.Controls.Add(this.labelMaxY);
            this.flowLayoutPanel1.Controls.Add(this.textBoxMaxY);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(7, 78);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(585, 28);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // diagram
            // 
            this.diagram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diagram.DescriptionMaxX = null;
            this.diagram.DescriptionMaxY = null;
            this.diagram.DescriptionMinX = null;
            this.diagram.DescriptionMinY = null;
            this.diagram.Location = new System.Drawing.Point(7, 112);
            this.diagram.MaxX = 1D;
            this.diagram.MaxY = 1D;
            this.diagram.MinX = 0D;
            this.diagram.MinY = 0D;
            this.diagram.Name = "diagram";
            this.diagram.Size = new System.Drawing.Size(584, 355);
            this.diagram.TabIndex = 5;
            // 
            // GenericCurveControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.diagram);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.tabControl1);
            this.Name = "GenericCurveControl";
            this.Size = new System.Drawing.Size(595, 470);
            this.tabControl1.ResumeLayout(false);
            this.tabPageCustom.ResumeLayout(false);
            this.tabPageCustom.PerformLayout();
            this.tabPageExponential.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPageCustom;
        private TabPage tabPageExponential;
        private Button buttonClear;
        private TrackBar trackBar1;
        private RadioButton radioButtonMove;
        private RadioButton radioButtonRemove;
        private RadioButton radioButtonAdd;
        private Label labelMinX;
        private TextBox textBoxMinX;
        private Label labelMaxX;
        private TextBox textBoxMaxX;
        private Label labelMinY;
        private TextBox textBoxMinY;
        private Label labelMaxY;
        private TextBox textBoxMaxY;
        private FlowLayoutPanel flowLayoutPanel1;
        private GenericCurveDiagramControl diagram;
    }
}
