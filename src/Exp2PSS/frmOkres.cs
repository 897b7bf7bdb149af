/*
 * Dialog that works in one of two modes chosen at construction: month mode shows month and year
 * pickers, range mode shows two date pickers. Both sets of controls are seeded from the given
 * dates. GetDateFrom and GetDateTo compute the result from whichever set is in use.
 */
using System;
using System.Windows.Forms;

namespace Exp2PSS
{
    /// <summary>
    /// Wybór dowolnego miesiąca albo dowolnego okresu
    /// </summary>
    public class frmOkres : Form
    {
        bool m_bMonth;

        private Label lMiesiac;
        private ComboBox cmbMiesiac;
        private Label lRok;
        private NumericUpDown nudRok;
        private Label lOd;
        private DateTimePicker dtpOd;
        private Label lDo;
        private DateTimePicker dtpDo;
        private Button cmdOK;
        private Button cmdCancel;

        public frmOkres(bool A_bMonth, DateTime A_dtFrom, DateTime A_dtTo)
        {
            InitializeComponent();

            m_bMonth = A_bMonth;
            lMiesiac.Visible = cmbMiesiac.Visible = lRok.Visible = nudRok.Visible = m_bMonth;
            lOd.Visible = dtpOd.Visible = lDo.Visible = dtpDo.Visible = !m_bMonth;
            Text = (m_bMonth ? "Wybierz miesiąc" : "Wybierz okres");
            // The combo is zero-based, so January maps to index 0.
            cmbMiesiac.SelectedIndex = A_dtFrom.Month - 1;
            // nudRok allows only 1990 to 2100, so a start date outside that range throws here.
            nudRok.Value = A_dtFrom.Year;
            dtpOd.Value = A_dtFrom;
            dtpDo.Value = A_dtTo;
        }

        /// <summary>
        /// Pierwszy dzień wybranego okresu
        /// </summary>
        public DateTime GetDateFrom()
        {
            if(m_bMonth)
            {
                return new DateTime((int)nudRok.Value, cmbMiesiac.SelectedIndex + 1, 1);
            }
            // The time of day is stripped, so the bound is midnight.
            return dtpOd.Value.Date;
        }

        /// <summary>
        /// Ostatni dzień wybranego okresu
        /// </summary>
        public DateTime GetDateTo()
        {
            if(m_bMonth)
            {
                // Steps to the first day of the next month and back one day; for February 2024
                // this gives 2024-03-01 minus one day, which is 2024-02-29.
                return GetDateFrom().AddMonths(1).AddDays(-1);
            }
            return dtpDo.Value.Date;
        }

        private void InitializeComponent()
        {
            this.lMiesiac = new System.Windows.Forms.Label();
            this.cmbMiesiac = new System.Windows.Forms.ComboBox();
            this.lRok = new System.Windows.Forms.Label();
            this.nudRok = new System.Windows.Forms.NumericUpDown();
            this.lOd = new System.Windows.Forms.Label();
            this.dtpOd = new System.Windows.Forms.DateTimePicker();
            this.lDo = new System.Windows.Forms.Label();
            this.dtpDo = new System.Windows.Forms.DateTimePicker();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudRok)).BeginInit();
            this.SuspendLayout();
            //
            // lMiesiac
            //
            this.lMiesiac.AutoSize = true;
            this.lMiesiac.Location = new System.Drawing.Point(8, 15);
            this.lMiesiac.Name = "lMiesiac";
            this.lMiesiac.Text = "Miesiąc:";
            //
            // cmbMiesiac
            //
            this.cmbMiesiac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMiesiac.Items.AddRange(new object[] {
                "styczeń", "luty", "marzec", "kwiecień", "maj", "czerwiec",
                "lipiec", "sierpień", "wrzesień", "październik", "listopad", "grudzień"});
            this.cmbMiesiac.Location = new System.Drawing.Point(60, 12);
            this.cmbMiesiac.Name = "cmbMiesiac";
            this.cmbMiesiac.Size = new System.Drawing.Size(110, 21);
            this.cmbMiesiac.TabIndex = 0;
            //
            // lRok
            //
            this.lRok.AutoSize = true;
            this.lRok.Location = new System.Drawing.Point(180, 15);
            this.lRok.Name = "lRok";
            this.lRok.Text = "Rok:";
            //
            // nudRok
            //
            this.nudRok.Location = new System.Drawing.Point(215, 12);
            this.nudRok.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.nudRok.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
            this.nudRok.Name = "nudRok";
            this.nudRok.Size = new System.Drawing.Size(60, 20);
            this.nudRok.TabIndex = 1;
            this.nudRok.Value = new decimal(new int[] { 1990, 0, 0, 0 });
            //
            // lOd
            //
            this.lOd.AutoSize = true;
            this.lOd.Location = new System.Drawing.Point(8, 15);
            this.lOd.Name = "lOd";
            this.lOd.Text = "od:";
            //
            // dtpOd
            //
            this.dtpOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOd.Location = new System.Drawing.Point(35, 12);
            this.dtpOd.Name = "dtpOd";
            this.dtpOd.Size = new System.Drawing.Size(95, 20);
            this.dtpOd.TabIndex = 2;
            //
            // lDo
            //
            this.lDo.AutoSize = true;
            this.lDo.Location = new System.Drawing.Point(150, 15);
            this.lDo.Name = "lDo";
            this.lDo.Text = "do:";
            //
            // dtpDo
            //
            this.dtpDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDo.Location = new System.Drawing.Point(180, 12);
            this.dtpDo.Name = "dtpDo";
            this.dtpDo.Size = new System.Drawing.Size(95, 20);
            this.dtpDo.TabIndex = 3;
            //
            // cmdOK
            //
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(119, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            //
            // cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(200, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            //
            // frmOkres
            //
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(285, 76);
            this.Controls.Add(this.lMiesiac);
            this.Controls.Add(this.cmbMiesiac);
            this.Controls.Add(this.lRok);
            this.Controls.Add(this.nudRok);
            this.Controls.Add(this.lOd);
            this.Controls.Add(this.dtpOd);
            this.Controls.Add(this.lDo);
            this.Controls.Add(this.dtpDo);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOkres";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.nudRok)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
