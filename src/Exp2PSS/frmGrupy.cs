/*
 * Check-list dialog filled on Load by one query: each row's second column becomes the displayed
 * text and its first column the value of a ComboItem. The public constructor uses the goods-group
 * table and plain ids, while the protected one lets a subclass supply its own query, id format and
 * title. After OK, the caller reads Wybrane and IloscWybranych.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Exp2PSS
{
    /// <summary>
    /// Wybór grup towarów z listy sl_GrupaTw
    /// </summary>
    public class frmGrupy : Form
    {
        SqlConnection m_Connection;
        string m_SelectCommand;
        /// <summary>
        /// Composite format that Wybrane applies to each checked id.
        /// </summary>
        string m_IdFormat;

        private CheckedListBox clbLista;
        private Button cmdOK;
        private Button cmdCancel;

        public frmGrupy(SqlConnection A_Connection) : this(A_Connection, "SELECT grt_Id, grt_Nazwa FROM sl_GrupaTw", "{0}", "Wybór grup towarów")
        {
        }

        protected frmGrupy(SqlConnection A_Connection, string A_SelectCommand, string A_IdFormat, string A_Title)
        {
            InitializeComponent();

            m_Connection = A_Connection;
            m_SelectCommand = A_SelectCommand;
            m_IdFormat = A_IdFormat;
            Text = A_Title;
        }

        /// <summary>
        /// Identyfikatory zaznaczonych pozycji oddzielone spacją
        /// </summary>
        public string Wybrane
        {
            get
            {
                // Stays empty when nothing is checked.
                string l_Result = "";
                foreach(ComboItem l_Item in clbLista.CheckedItems)
                {
                    if(l_Result.Length > 0)
                    {
                        l_Result += " ";
                    }
                    // With ids 3 and 7 checked, "{0}" gives "3 7" and "<{0}>" gives "<3> <7>".
                    l_Result += string.Format(m_IdFormat, l_Item.Value);
                }
                return l_Result;
            }
        }

        public int IloscWybranych
        {
            get
            {
                return clbLista.CheckedItems.Count;
            }
        }

        void FrmGrupyLoad(object sender, EventArgs e)
        {
            using(SqlCommand l_SqlCommand = new SqlCommand(m_SelectCommand, m_Connection))
            using(SqlDataReader l_SqlReader = l_SqlCommand.ExecuteReader())
            {
                // Clearing first keeps rows from being added twice if Load runs again on the same
                // instance.
                clbLista.Items.Clear();
                while(l_SqlReader.Read())
                {
                    clbLista.Items.Add(new ComboItem(l_SqlReader.GetValue(1).ToString(), l_SqlReader.GetValue(0)));
                }
            }
        }

        private void InitializeComponent()
        {
            this.clbLista = new System.Windows.Forms.CheckedListBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // clbLista
            //
            this.clbLista.CheckOnClick = true;
            this.clbLista.IntegralHeight = false;
            this.clbLista.Location = new System.Drawing.Point(8, 8);
            this.clbLista.Name = "clbLista";
            this.clbLista.Size = new System.Drawing.Size(262, 220);
            this.clbLista.TabIndex = 0;
            //
            // cmdOK
            //
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(114, 236);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            //
            // cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(195, 236);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            //
            // frmGrupy
            //
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(278, 267);
            this.Controls.Add(this.clbLista);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGrupy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmGrupyLoad);
            this.ResumeLayout(false);
        }
    }
}
