/*
 * Filter dialog for a document list whose input fields are public, so the caller reads them after
 * ShowDialog returns OK. The form itself only selects text on entry and limits the number fields
 * to digits.
 */
using System;
using System.Windows.Forms;

namespace Exp2PSS
{
    /// <summary>
    /// Warunki filtrowania listy dokumentów; puste pole nie ogranicza listy
    /// </summary>
    public class frmFilter : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Starts unchecked; the checkbox tells whether this date bound applies at all.
        /// </summary>
        public DateTimePicker dtpDataOd;
        public DateTimePicker dtpDataDo;
        public TextBox txtNumerOd;
        public TextBox txtNumerDo;
        public TextBox txtKontrahent;
        /// <summary>
        /// Comparison operator for the value field; index 0, "=", is preselected.
        /// </summary>
        public ComboBox cmbWartosc;
        public TextBox txtWartosc;
        private Button cmdOK;
        private Button cmdCancel;

        public frmFilter()
        {
            InitializeComponent();
        }

        void TextBoxEnter(object sender, EventArgs e)
        {
            ControlTools.TextBox_Enter(sender, e);
        }

        /// <summary>
        /// Pola numerów przyjmują tylko cyfry
        /// </summary>
        void TextBoxNumerKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through; every other non-digit keystroke
            // is discarded.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDataOd = new System.Windows.Forms.DateTimePicker();
            this.dtpDataDo = new System.Windows.Forms.DateTimePicker();
            this.txtNumerOd = new System.Windows.Forms.TextBox();
            this.txtNumerDo = new System.Windows.Forms.TextBox();
            this.txtKontrahent = new System.Windows.Forms.TextBox();
            this.cmbWartosc = new System.Windows.Forms.ComboBox();
            this.txtWartosc = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Data od - do:";
            //
            // dtpDataOd
            //
            this.dtpDataOd.Checked = false;
            this.dtpDataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataOd.Location = new System.Drawing.Point(90, 12);
            this.dtpDataOd.Name = "dtpDataOd";
            this.dtpDataOd.ShowCheckBox = true;
            this.dtpDataOd.Size = new System.Drawing.Size(110, 20);
            this.dtpDataOd.TabIndex = 0;
            //
            // dtpDataDo
            //
            this.dtpDataDo.Checked = false;
            this.dtpDataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDataDo.Location = new System.Drawing.Point(210, 12);
            this.dtpDataDo.Name = "dtpDataDo";
            this.dtpDataDo.ShowCheckBox = true;
            this.dtpDataDo.Size = new System.Drawing.Size(110, 20);
            this.dtpDataDo.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Numer od - do:";
            //
            // txtNumerOd
            //
            this.txtNumerOd.Location = new System.Drawing.Point(90, 38);
            this.txtNumerOd.Name = "txtNumerOd";
            this.txtNumerOd.Size = new System.Drawing.Size(110, 20);
            this.txtNumerOd.TabIndex = 2;
            this.txtNumerOd.Enter += new System.EventHandler(this.TextBoxEnter);
            this.txtNumerOd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumerKeyPress);
            //
            // txtNumerDo
            //
            this.txtNumerDo.Location = new System.Drawing.Point(210, 38);
            this.txtNumerDo.Name = "txtNumerDo";
            this.txtNumerDo.Size = new System.Drawing.Size(110, 20);
            this.txtNumerDo.TabIndex = 3;
            this.txtNumerDo.Enter += new System.EventHandler(this.TextBoxEnter);
            this.txtNumerDo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxNumerKeyPress);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Kontrahent:";
            //
            // txtKontrahent
            //
            this.txtKontrahent.Location = new System.Drawing.Point(90, 64);
            this.txtKontrahent.Name = "txtKontrahent";
            this.txtKontrahent.Size = new System.Drawing.Size(230, 20);
            this.txtKontrahent.TabIndex = 4;
            this.txtKontrahent.Enter += new System.EventHandler(this.TextBoxEnter);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Wartość:";
            //
            // cmbWartosc
            //
            this.cmbWartosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWartosc.Items.AddRange(new object[] {
                "=", "<>", "<", "<=", ">", ">="});
            this.cmbWartosc.Location = new System.Drawing.Point(90, 90);
            this.cmbWartosc.Name = "cmbWartosc";
            this.cmbWartosc.Size = new System.Drawing.Size(50, 21);
            this.cmbWartosc.TabIndex = 5;
            this.cmbWartosc.SelectedIndex = 0;
            //
            // txtWartosc
            //
            this.txtWartosc.Location = new System.Drawing.Point(150, 90);
            this.txtWartosc.Name = "txtWartosc";
            this.txtWartosc.Size = new System.Drawing.Size(170, 20);
            this.txtWartosc.TabIndex = 6;
            this.txtWartosc.Enter += new System.EventHandler(this.TextBoxEnter);
            //
            // cmdOK
            //
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(164, 124);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            //
            // cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(245, 124);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            //
            // frmFilter
            //
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(330, 156);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpDataOd);
            this.Controls.Add(this.dtpDataDo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumerOd);
            this.Controls.Add(this.txtNumerDo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtKontrahent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbWartosc);
            this.Controls.Add(this.txtWartosc);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtrowanie dokumentów";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
