/*
 * Dialog that asks for one line. The OK and Cancel buttons close it through their DialogResult,
 * and the caller then reads WaveName and GetWavelengthInfo. The wavelength box allows 0 to 10000
 * nm with three decimals, and the ion state runs from 0 to 3, starting at 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelvoVik
{
    /// <summary>
    /// Asks for one library line: the element's name, its wavelength in nm and its ion state.
    /// </summary>
    public class WavelengthForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelName;
        private TextBox textName;
        private Label labelWavelength;
        private NumericUpDown numWavelength;
        private Label labelState;
        private NumericUpDown numState;
        private Button buttonOK;
        private Button buttonCancel;

        public WavelengthForm()
        {
            InitializeComponent();
        }

        public string WaveName
        {
            get { return textName.Text; }
        }

        public WavelengthInfo GetWavelengthInfo()
        {
            // Only value and state are filled. The other fields keep their defaults, and the
            // element's name comes separately from WaveName.
            return new WavelengthInfo
            {
                value = Convert.ToDouble(numWavelength.Value),
                state = Convert.ToInt32(numState.Value),
            };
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
            this.labelName = new Label();
            this.textName = new TextBox();
            this.labelWavelength = new Label();
            this.numWavelength = new NumericUpDown();
            this.labelState = new Label();
            this.numState = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWavelength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numState)).BeginInit();
            this.SuspendLayout();
            //
            // labelName
            //
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(17, 16);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Element";
            //
            // textName
            //
            this.textName.Location = new Point(180, 13);
            this.textName.Name = "textName";
            this.textName.Size = new Size(120, 25);
            this.textName.TabIndex = 0;
            //
            // labelWavelength
            //
            this.labelWavelength.AutoSize = true;
            this.labelWavelength.Location = new Point(17, 51);
            this.labelWavelength.Name = "labelWavelength";
            this.labelWavelength.Text = "Wavelength(nm)";
            //
            // numWavelength
            //
            this.numWavelength.DecimalPlaces = 3;
            this.numWavelength.Location = new Point(180, 48);
            this.numWavelength.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numWavelength.Name = "numWavelength";
            this.numWavelength.Size = new Size(120, 25);
            this.numWavelength.TabIndex = 1;
            //
            // labelState
            //
            this.labelState.AutoSize = true;
            this.labelState.Location = new Point(17, 86);
            this.labelState.Name = "labelState";
            this.labelState.Text = "Ion state";
            //
            // numState
            //
            this.numState.Location = new Point(180, 83);
            this.numState.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numState.Name = "numState";
            this.numState.Size = new Size(120, 25);
            this.numState.TabIndex = 2;
            this.numState.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(100, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(95, 29);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(205, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(95, 29);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // WavelengthForm
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(317, 166);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.numState);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.numWavelength);
            this.Controls.Add(this.labelWavelength);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WavelengthForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Specie";
            ((System.ComponentModel.ISupportInitialize)(this.numWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numState)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
