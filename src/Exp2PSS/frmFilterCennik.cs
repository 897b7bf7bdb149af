/*
 * Price-list filter dialog whose public text boxes and operator combo are read by the caller after
 * OK. Unlike frmFilter, none of its fields restricts keystrokes.
 */
using System;
using System.Windows.Forms;

namespace Exp2PSS
{
    /// <summary>
    /// Warunki filtrowania cennika; puste pole nie ogranicza listy
    /// </summary>
    public class frmFilterCennik : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        public TextBox txtKodKreskowy;
        public TextBox txtNazwa;
        /// <summary>
        /// Operator for comparing the price, one of six symbols, with "=" preselected.
        /// </summary>
        public ComboBox cmbCena;
        public TextBox txtCena;
        private Button cmdOK;
        private Button cmdCancel;

        public frmFilterCennik()
        {
            InitializeComponent();
        }

        void TextBoxEnter(object sender, EventArgs e)
        {
            ControlTools.TextBox_Enter(sender, e);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKodKreskowy = new System.Windows.Forms.TextBox();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.cmbCena = new System.Windows.Forms.ComboBox();
            this.txtCena = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Kod kreskowy:";
            //
            // txtKodKreskowy
            //
            this.txtKodKreskowy.Location = new System.Drawing.Point(90, 12);
            this.txtKodKreskowy.Name = "txtKodKreskowy";
            this.txtKodKreskowy.Size = new System.Drawing.Size(230, 20);
            this.txtKodKreskowy.TabIndex = 0;
            this.txtKodKreskowy.Enter += new System.EventHandler(this.TextBoxEnter);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Nazwa:";
            //
            // txtNazwa
            //
            this.txtNazwa.Location = new System.Drawing.Point(90, 38);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(230, 20);
            this.txtNazwa.TabIndex = 1;
            this.txtNazwa.Enter += new System.EventHandler(this.TextBoxEnter);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Cena:";
            //
            // cmbCena
            //
            this.cmbCena.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCena.Items.AddRange(new object[] {
                "=", "<>", "<", "<=", ">", ">="});
            this.cmbCena.Location = new System.Drawing.Point(90, 64);
            this.cmbCena.Name = "cmbCena";
            this.cmbCena.Size = new System.Drawing.Size(50, 21);
            this.cmbCena.TabIndex = 2;
            this.cmbCena.SelectedIndex = 0;
            //
            // txtCena
            //
            this.txtCena.Location = new System.Drawing.Point(150, 64);
            this.txtCena.Name = "txtCena";
            this.txtCena.Size = new System.Drawing.Size(170, 20);
            this.txtCena.TabIndex = 3;
            this.txtCena.Enter += new System.EventHandler(this.TextBoxEnter);
            //
            // cmdOK
            //
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(164, 98);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            //
            // cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(245, 98);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            //
            // frmFilterCennik
            //
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(330, 130);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtKodKreskowy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbCena);
            this.Controls.Add(this.txtCena);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterCennik";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtrowanie cennika";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
