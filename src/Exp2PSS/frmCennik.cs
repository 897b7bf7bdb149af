/*
 * Builds a price list from the SQL Server connection it is given, shows it in a checkbox grid, and
 * writes the checked rows to a colon-delimited OFERTA.TXT file. On load the form reads its
 * settings row (GetParams), then loads articles, barcodes, prices, stock and feature ids into one
 * in-memory table (GetData), and then applies a RowFilter (DoFilter) built from the filter dialog
 * and the group and feature combos. Selection lives in the w_IsSelect column of that table, so
 * checking, select-all and export all read and write the same data. Window geometry, column widths
 * and row height persist under a per-user registry key ending in "\Cennik".
 */
using Microsoft.Win32;
using Sirius;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Exp2PSS
{
    /// <summary>
    /// Because GetData replaces the grid's DataSource, DoFilter must run after each GetData call,
    /// or the new view is left unfiltered.
    /// </summary>
    public class frmCennik : Form
    {
        /// <summary>
        /// Holds the same filter dialog across uses so earlier criteria stay filled in; null means
        /// no text or price filter, and DoFilter then skips those clauses.
        /// </summary>
        frmFilterCennik myFilter;
        /// <summary>
        /// Only the value 2 is honoured: barcodes then come from the first non-blank kk_Kod in
        /// tw_KodKreskowy instead of tw_PodstKodKresk.
        /// </summary>
        int m_nKodKreskowy = 1;
        /// <summary>
        /// Ranges over 1 to 6 and picks the price column in GetData: 1 to 3 select
        /// tc_CenaBrutto1..3 and 4 to 6 select tc_CenaNetto1..3. GetParams accepts no other value,
        /// so the switch always adds a column.
        /// </summary>
        int m_nTypCeny = 1;
        SqlConnection m_Connection;
        /// <summary>
        /// Set while the combos are filled and preselected, so their SelectedIndexChanged handlers
        /// return at once instead of filtering or opening the selection dialogs.
        /// </summary>
        bool m_bLoadForm;
        /// <summary>
        /// Reentrancy guard. GetData and export call Application.DoEvents, so menu or toolbar
        /// clicks can arrive mid-run; handlers that see this flag set return without acting.
        /// </summary>
        bool m_bProcessing;
        /// <summary>
        /// Space-separated ids from the group dialog, used only when the group combo shows "&gt;
        /// wybrane &lt;" (value -1).
        /// </summary>
        string m_strWybraneGrupy = "";
        string m_strWybraneCechy = "";
        /// <summary>
        /// When 1, GetData adds "tw_Zablokowany = 0" to the article query.
        /// </summary>
        int m_nTowaryNieaktywne;
        /// <summary>
        /// When 1, GetData keeps only articles whose summed tw_Stan is above zero.
        /// </summary>
        int m_nTowaryZerowe;
        /// <summary>
        /// Fallback size when the registry has no stored Width/Height. It equals MinimumSize, so a
        /// stored size below it is raised to it.
        /// </summary>
        const int m_StartWidth = 500;
        const int m_StartHeight = 360;
        /// <summary>
        /// Fixed width of the checkbox column. FormatGrid does not read it from the registry.
        /// </summary>
        const int m_MinColumnWidth = 20;
        private IContainer components;
        private ToolStripLabel lCecha;
        private ToolStripComboBox tcmbCecha;
        private ToolStripLabel toolStripLabel2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel lGrupa;
        private ToolStripComboBox tcmbGrupa;
        private ToolStripLabel toolStripLabel1;
        private ToolStrip myToolStrip2;
        private ToolStripMenuItem mnCena;
        private ToolStripMenuItem mnNazwa;
        private ToolStripMenuItem mnKodKreskowy;
        private ToolStripMenuItem mnOdznaczWszystkie;
        private ToolStripMenuItem mnZaznaczWszystkie;
        private ToolStripMenuItem mnEdycja;
        private ToolStripButton tbDeleteFilter;
        private ToolStripButton tbFilter;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnDeleteFilter;
        private ToolStripMenuItem mnFilter;
        private ToolStripProgressBar myProgressBar;
        private DataGridTableStyle dataGridTableStyle1;
        private GridView myResultGrid;
        private Label lWait;
        private ToolStripButton tbtnEksport;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnZestawienie;
        private ToolStripMenuItem mnWidok;
        private ToolStripMenuItem mnEksport;
        private ToolStripMenuItem mnZakoncz;
        private ToolStripMenuItem mnUporzadkuj;
        private ToolStripMenuItem mnRosnaco;
        private ToolStripMenuItem mnMalejaco;
        private ToolStripMenuItem mnOdswiez;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem1;
        private ImageList myImageList;
        private ToolStrip myToolStrip;
        private MenuStrip myMainMenu;


        /// <summary>
        /// The connection is used without being opened here, and SqlCommand.ExecuteReader needs an
        /// open connection, so it must already be open when Load fires.
        /// </summary>
        public frmCennik(SqlConnection A_Connection) { InitializeComponent(); m_Connection = A_Connection; }

        private void FrmCennikLoad(object sender, EventArgs e)
        {
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            String strSQL = "";
            RegistryKey myRegistryKey = null;
            String strPath = DataInterface.AppRegistryPath + "\\Cennik";
            int n = 0;
            try
            {
                // An empty table with the final schema is bound first, so FormatGrid, the table
                // style lookup in SortList, and DoFilter have columns and a style before any data
                // arrives.
                myResultGrid.DataSource = GetTableStructure();
                FormatGrid(myResultGrid);
                ActiveControl = myResultGrid;
                myResultGrid.Focus();
                myResultGrid.SortChanged += new EventHandler(SortChanged);
                // Passing the first "Uporządkuj wg" item sorts by the barcode column, which keeps
                // the menu check marks and the grid sort in step from the start.
                SortList(mnUporzadkuj.DropDownItems[0], null);
                using (myCommand = new SqlCommand())
                {
                    myCommand.Connection = m_Connection;
                    strSQL = "SELECT grt_Id, grt_Nazwa FROM sl_GrupaTw";
                    myCommand.CommandText = strSQL;
                    myReader = myCommand.ExecuteReader();
                    tcmbGrupa.Items.Clear();
                    // Value 0 means "no restriction" and -1 means "use the ids picked in the
                    // dialog". Database rows whose id is 0, or does not parse, are skipped so they
                    // cannot clash with the "all" entry.
                    tcmbGrupa.Items.Add(new ComboItem("> wszystkie <", 0));
                    tcmbGrupa.Items.Add(new ComboItem("> wybrane <", -1));
                    while (myReader.Read())
                    {
                        int nId = 0;
                        int.TryParse(myReader.GetValue(0).ToString(), out nId);
                        if (nId == 0) continue;
                        tcmbGrupa.Items.Add(new ComboItem(myReader.GetValue(1).ToString(), nId));
                    }
                    myReader.Close();
                    // The same command object is reused. The first reader is closed before this,
                    // because the connection can serve only one open reader at a time.
                    strSQL = "SELECT ctw_Id, ctw_Nazwa FROM sl_CechaTw";
                    myCommand.CommandText = strSQL;
                    myReader = myCommand.ExecuteReader();
                    tcmbCecha.Items.Clear();
                    tcmbCecha.Items.Add(new ComboItem("> wszystkie <", 0));
                    tcmbCecha.Items.Add(new ComboItem("> wybrane <", -1));
                    while (myReader.Read())
                    {
                        int nId = 0;
                        int.TryParse(myReader.GetValue(0).ToString(), out nId);
                        if (nId == 0) continue;
                        tcmbCecha.Items.Add(new ComboItem(myReader.GetValue(1).ToString(), nId));
                    }
                    myReader.Close();
                }
                // Selecting index 0 here would otherwise fire the handlers and run DoFilter before
                // the grid has data.
                m_bLoadForm = true;
                if (tcmbGrupa.Items.Count > 0) tcmbGrupa.SelectedIndex = 0;
                if (tcmbCecha.Items.Count > 0) tcmbCecha.SelectedIndex = 0;
                m_bLoadForm = false;
                // GetParams must come before GetData because GetData reads m_nKodKreskowy,
                // m_nTypCeny and the two article switches that it sets.
                GetParams();
                GetData();
                DoFilter();
                myRegistryKey = Registry.CurrentUser.OpenSubKey(strPath);
                if (myRegistryKey == null) myRegistryKey = Registry.CurrentUser.CreateSubKey(strPath);
                if (myRegistryKey != null)
                {
                    // A stored maximized state wins. Otherwise each stored value overrides a
                    // default, and a value that does not parse as an int sets n to 0 through
                    // TryParse.
                    if ((int)myRegistryKey.GetValue("State", (int)FormWindowState.Normal) == (int)FormWindowState.Maximized) WindowState = FormWindowState.Maximized;
                    else
                    {
                        n = m_StartWidth;
                        int.TryParse(myRegistryKey.GetValue("Width", n).ToString(), out n);
                        Width = n;
                        n = m_StartHeight;
                        int.TryParse(myRegistryKey.GetValue("Height", n).ToString(), out n);
                        Height = n;
                        // The default position centres the window on the primary screen. For
                        // example, a 1920-pixel-wide screen and a 500-pixel form give X = 710.
                        n = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
                        int.TryParse(myRegistryKey.GetValue("X", n).ToString(), out n);
                        Left = n;
                        n = (Screen.PrimaryScreen.Bounds.Height - Height) / 2;
                        int.TryParse(myRegistryKey.GetValue("Y", n).ToString(), out n);
                        Top = n;
                    }
                    // Called directly so the wait label is centred for the restored size before
                    // any resize happens.
                    FrmCennikResizeEnd(null, null);
                    myRegistryKey.Close();
                }
            }
            catch (Exception ex) { throw ex; }
        }
        private void FrmCennikFormClosed(object sender, FormClosedEventArgs e)
        {
            WriteToRegistry();
        }
        /// <summary>
        /// Centres the wait label over the grid. For example, a 492×252 grid at top 74 with a
        /// 166×33 label gives Top = 74 + 109 = 183 and Left = 163.
        /// </summary>
        private void FrmCennikResizeEnd(object sender, EventArgs e)
        {
            lWait.Top = myResultGrid.Top + (myResultGrid.Height - lWait.Height) / 2;
            lWait.Left = myResultGrid.Left + (myResultGrid.Width - lWait.Width) / 2;
        }
        /// <summary>
        /// Mouse clicks pass the coordinates so CheckUnCheckRow can hit-test for the checkbox
        /// column. The Space key toggles the current row without a hit test.
        /// </summary>
        private void MyResultGridMouseClick(object sender, MouseEventArgs e) { CheckUnCheckRow(true, e.X, e.Y); }
        private void MyResultGridKeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Space) CheckUnCheckRow(false, 0, 0); }
        private void MnOdswiezClick(object sender, EventArgs e)
        {
            // SortedColumn is read before GetData because GetData resets it to 1. It is 1-based
            // over the titled columns, so the value 3 (Cena) maps back to menu item index 2.
            int n = myResultGrid.SortedColumn - 1;
            if (m_bProcessing) return;
            GetData();
            DoFilter();
            SortList(mnUporzadkuj.DropDownItems[n], null);
        }
        private void MnEksportClick(object sender, EventArgs e)
        {
            DataView myTable = null;
            RegistryKey myRegistryKey = null;
            Cursor myCursor = Cursor;
            DateTime dt = DateTime.Today;
            String strSQL = "";
            String strPath = "";
            String strLine = "";
            String str = "";
            double lCena = 0;
            int n = 0;
            bool isSelect = false;
            bool isData = false;
            if (m_bProcessing) return;
            // Only rows visible through the current RowFilter count. If none of them is checked,
            // the export returns silently.
            for (n = 0; n < myResultGrid.dataView.Count; n++)
                if (myResultGrid.dataView[n]["w_IsSelect"].ToString() == "1")
                {
                    isSelect = true;
                    break;
                }
            if (isSelect == false) return;
            // CreateSubKey opens the key if it exists. The folder comes from the "FolderCennik"
            // value, and an empty value stops the export with a warning.
            myRegistryKey = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            if (myRegistryKey != null) strPath = myRegistryKey.GetValue("FolderCennik", "").ToString();
            if (myRegistryKey != null) myRegistryKey.Close();
            if (strPath.Length == 0)
            {
                MessageBox.Show(this, "Nie ustawiono w parametrach zestawienia katalogu, w którym należy stworzyć plik OFERTA.TXT", "Brak parametru",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!Directory.Exists(strPath))
            {
                MessageBox.Show(this, "Katalog ustawiony w parametrach zestawienia jest niepoprawny.", "Niepoprawny parametr",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Adds the separator only when missing, so both "C:\Out" and "C:\Out\" become
            // "C:\Out\OFERTA.TXT".
            if (strPath.Substring(strPath.Length - 1) != "\\") strPath += "\\";
            strPath += "OFERTA.TXT";
            FileStream fs = null;
            // FileMode.Create truncates an existing file. If opening fails with an I/O or access
            // error, fs stays null and the warning below is shown.
            try { fs = new FileStream(strPath, FileMode.Create, FileAccess.Write); }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            if (fs == null)
            {
                MessageBox.Show(this, "Nie można stworzyć pliku OFERTA.TXT", "Brak pliku", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The file is written as ISO-8859-2, so characters outside that code page cannot be
            // written as themselves.
            StreamWriter tw = new StreamWriter(fs, Encoding.GetEncoding("iso-8859-2"));
            using (frmDataObowiazywania frm = new frmDataObowiazywania())
            {
                frm.ShowDialog(this);
                // If the date dialog is cancelled, isData stays false and each article line gets
                // an empty date field, though the export still runs.
                if (frm.DialogResult == DialogResult.OK)
                {
                    dt = frm.DataObowiazywania;
                    isData = true;
                }
            }
            Cursor = Cursors.WaitCursor;
            m_bProcessing = true;
            lWait.Visible = true;
            Refresh();
            // Reads the issuer details for the header line. If no such adr__Ewid row exists, the
            // already-truncated file is closed empty and the method returns without a message.
            strSQL = "SELECT adr_NIP, adr_Nazwa, adr_Adres, adr_Miejscowosc, adr_Kod FROM adr__Ewid";
            strSQL += " WHERE (adr_TypAdresu = 8)";
            strSQL += " AND (adr_IdObiektu = 1)";
            myTable = DataInterface.GetDataView(m_Connection, strSQL, new string[] { "adr_NIP", "adr_Nazwa", "adr_Adres",
                "adr_Miejscowosc", "adr_Kod" });
            Application.DoEvents();
            if (myTable.Count == 0)
            {
                tw.Close();
                m_bProcessing = false;
                lWait.Visible = false;
                Cursor = myCursor;
                return;
            }
            // Colons are stripped from every field because the colon is the field separator of
            // OFERTA.TXT.
            strLine = myTable[0]["adr_NIP"].ToString().Replace(":", "").Trim();
            strLine += ":";
            strLine += myTable[0]["adr_Nazwa"].ToString().Replace(":", "").Trim();
            strLine += ":";
            str = "";
            // Postcode and town are joined with a space. When both are blank the trimmed result is
            // empty and no ", " is added before the street. For example, "00-001" and "X" give
            // "00-001 X, " followed by the address.
            str = myTable[0]["adr_Kod"].ToString().Replace(":", "").Trim() + " " + myTable[0]["adr_Miejscowosc"].ToString().Replace(":", "").Trim();
            str = str.Trim();
            if (str.Length > 0)
                strLine = strLine + str + ", ";
            strLine += myTable[0]["adr_Adres"].ToString().Replace(":", "").Trim();
            strLine += ":";
            // The header carries today's date, not the date chosen in the dialog, followed by the
            // fixed field "4".
            strLine += DateTime.Today.ToString("yyyyMMdd");
            strLine += ":";
            strLine += "4";
            strLine += ":";
            tw.WriteLine(strLine);
            myProgressBar.Minimum = 0;
            myProgressBar.Maximum = myResultGrid.dataView.Count;
            myProgressBar.Value = myProgressBar.Minimum;
            myProgressBar.Visible = true;
            // The loop walks the filtered view, so checked rows hidden by the current filter are
            // not exported.
            for (n = 0; n < myResultGrid.dataView.Count; n++)
            {
                isSelect = false;
                myProgressBar.Value = n + 1;
                if (myResultGrid.dataView[n]["w_IsSelect"].ToString() != "1") continue;
                strLine = myResultGrid.dataView[n]["w_KodKreskowy"].ToString().Replace(":", "").Trim();
                strLine += ":";
                strLine += myResultGrid.dataView[n]["w_Nazwa"].ToString().Replace(":", "").Trim();
                strLine += ":";
                lCena = 0;
                // The price is formatted with two decimals and any comma becomes a dot, so in any
                // culture 12.5 is written as "12.50". The format has no group separator, so 1234.5
                // becomes "1234.50".
                double.TryParse(myResultGrid.dataView[n]["w_Cena"].ToString(), out lCena);
                strLine += lCena.ToString("#0.00").Replace(",", ".").Trim();
                strLine += ":";
                if (isData) strLine += dt.ToString("yyyyMMdd");
                strLine += ":";
                tw.WriteLine(strLine);
            }
            tw.Close();
            m_bProcessing = false;
            lWait.Visible = false;
            myProgressBar.Visible = false;
            Cursor = myCursor;
            Refresh();
            MessageBox.Show(this, "Eksport do pliku (" + strPath + ") został zakończony pomyślnie.", "Koniec eksportu danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void MnDeleteFilterClick(object sender, EventArgs e)
        {
            // Already unfiltered means nothing to do. Otherwise the dialog is discarded, so
            // DoFilter stops adding its text and price clauses, and the selection is reset to the
            // rows now visible.
            if (mnDeleteFilter.Checked == true) return;
            mnFilter.Checked = false;
            mnDeleteFilter.Checked = true;
            tbFilter.Checked = false;
            tbDeleteFilter.Checked = true;
            if (myFilter != null)
            {
                myFilter.Close();
                myFilter = null;
            }
            DoFilter();
            MnZaznaczWszystkieClick(null, null);
        }
        /// <summary>
        /// Check marks are switched to "filtered" first, so the cancel path into
        /// MnDeleteFilterClick does not hit that method's early return.
        /// </summary>
        private void MnFilterClick(object sender, EventArgs e)
        {
            mnFilter.Checked = true;
            mnDeleteFilter.Checked = false;
            tbFilter.Checked = true;
            tbDeleteFilter.Checked = false;
            if (myFilter == null) myFilter = new frmFilterCennik();
            myFilter.ShowDialog(this);
            // OK applies the dialog's criteria and checks exactly the rows left visible. Cancel
            // removes the filter completely.
            if (myFilter.DialogResult == DialogResult.OK)
            {
                DoFilter();
                MnZaznaczWszystkieClick(null, null);
            }
            else MnDeleteFilterClick(null, null);
        }
        /// <summary>
        /// Every row in the table is cleared first, then only rows passing the current RowFilter
        /// are set to 1, so after this the checked set equals the visible set.
        /// </summary>
        private void MnZaznaczWszystkieClick(object sender, EventArgs e)
        {
            int n = 0;
            for (n = 0; n < myResultGrid.dataView.Table.Rows.Count; n++)
                myResultGrid.dataView.Table.Rows[n]["w_IsSelect"] = 0;
            for (n = 0; n < myResultGrid.dataView.Count; n++)
                myResultGrid.dataView[n]["w_IsSelect"] = 1;
            myResultGrid.Invalidate();
        }
        private void MnOdznaczWszystkieClick(object sender, EventArgs e)
        {
            int n = 0;
            for (n = 0; n < myResultGrid.dataView.Table.Rows.Count; n++)
                myResultGrid.dataView.Table.Rows[n]["w_IsSelect"] = 0;
            myResultGrid.Invalidate();
        }
        private void MnZakonczClick(object sender, EventArgs e) { Close(); }
        /// <summary>
        /// Value -1 opens the group picker. Cancelling it leaves the list empty, and DoFilter then
        /// narrows to w_IdGrupy = -1.
        /// </summary>
        private void TcmbGrupaSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bLoadForm) return;
            int nGroup = 0;
            int nCount = 0;
            lGrupa.Text = "";
            int.TryParse(((ComboItem)tcmbGrupa.Items[tcmbGrupa.SelectedIndex]).Value.ToString(), out nGroup);
            if (nGroup == -1)
            {
                m_strWybraneGrupy = "";
                nCount = 0;
                using (frmGrupy frm = new frmGrupy(m_Connection))
                {
                    frm.ShowDialog(this);
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        m_strWybraneGrupy = frm.Wybrane;
                        nCount = frm.IloscWybranych;
                    }
                }
                // The count gets its Polish plural form: 1 gives "1 grupa", 2 to 4 give for
                // example "3 grupy", and any other count, such as 0, 5 or 22, takes "grup".
                lGrupa.Text = nCount.ToString();
                switch (nCount)
                {
                    case 1: lGrupa.Text += " grupa"; break;
                    case 2:
                    case 3:
                    case 4: lGrupa.Text += " grupy"; break;
                    default: lGrupa.Text += " grup"; break;
                }
            }
            DoFilter();
        }
        /// <summary>
        /// Works like the group handler, with the feature picker and the cecha, cechy and cech
        /// endings for the count.
        /// </summary>
        private void TcmbCechaSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bLoadForm) return;
            int nFeature = 0;
            int nCount = 0;
            lCecha.Text = "";
            int.TryParse(((ComboItem)tcmbCecha.Items[tcmbCecha.SelectedIndex]).Value.ToString(), out nFeature);
            if (nFeature == -1)
            {
                m_strWybraneCechy = "";
                nCount = 0;
                using (frmCechy frm = new frmCechy(m_Connection))
                {
                    frm.ShowDialog(this);
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        m_strWybraneCechy = frm.Wybrane;
                        nCount = frm.IloscWybranych;
                    }
                }
                lCecha.Text = nCount.ToString();
                switch (nCount)
                {
                    case 1: lCecha.Text += " cecha"; break;
                    case 2:
                    case 3:
                    case 4: lCecha.Text += " cechy"; break;
                    default: lCecha.Text += " cech"; break;
                }
            }
            DoFilter();
        }
        /// <summary>
        /// Column order matters: GetData fills rows by position through myParams[0..6], and
        /// FormatGrid looks columns up by name. w_Id, w_IdGrupy and w_IdCechy get no column style,
        /// so they feed filtering only and are not shown.
        /// </summary>
        private DataView GetTableStructure()
        {
            DataView myResult = new DataView();
            DataColumn myCol = null;
            myResult.Table = new DataTable("tabela");
            myResult.Table.Columns.Add(new DataColumn("w_IsSelect", System.Type.GetType("System.Int32")));
            myCol = new DataColumn("w_KodKreskowy", System.Type.GetType("System.String"));
            myCol.Caption = "Kod kreskowy";
            myResult.Table.Columns.Add(myCol);
            myCol = new DataColumn("w_Nazwa", System.Type.GetType("System.String"));
            myCol.Caption = "Nazwa";
            myResult.Table.Columns.Add(myCol);
            myCol = new DataColumn("w_Cena", System.Type.GetType("System.Double"));
            myCol.Caption = "Cena";
            myResult.Table.Columns.Add(myCol);
            myResult.Table.Columns.Add(new DataColumn("w_Id", System.Type.GetType("System.Int32")));
            myResult.Table.Columns.Add(new DataColumn("w_IdGrupy", System.Type.GetType("System.Int32")));
            // A string column so that all of an article's feature ids can sit in one field, such
            // as "<3> <7>", and be matched with LIKE.
            myResult.Table.Columns.Add(new DataColumn("w_IdCechy", System.Type.GetType("System.String")));
            return myResult;
        }
        private void GetData()
        {
            DataView myResult = null;
            DataView myArticle = null;
            DataView myCode = null;
            DataView myStock = null;
            DataView myPrice = null;
            DataView myFeature = null;
            Cursor myCursor = Cursor;
            Object[] myParams = null;
            String strSQL = "";
            String strCode = "";
            String strCechy = "";
            double lPriceValue = 0;
            // Returns at once if another load or export is in progress. The flag is cleared only
            // at the end of this method, so any exception thrown before that point leaves it set.
            if (m_bProcessing == true) return;
            m_bProcessing = true;
            Cursor = Cursors.WaitCursor;
            myProgressBar.Visible = false;
            lWait.Visible = true;
            Refresh();
            // The constant (1) makes each newly loaded article start as checked.
            strSQL = "SELECT (1) AS w_IsSelect, tw_Id, tw_Nazwa, tw_PodstKodKresk, tw_IdGrupa FROM tw__Towar";
            strSQL += " WHERE (tw_Rodzaj <> 2)";
            if (m_nTowaryNieaktywne == 1) strSQL += " AND (tw_Zablokowany = 0)";
            strSQL += " AND (tw_Usuniety = 0)";
            myArticle = DataInterface.GetDataView(m_Connection, strSQL, new string[] { "w_IsSelect", "tw_Id", "tw_Nazwa", "tw_PodstKodKresk", "tw_IdGrupa" });
            Application.DoEvents();
            if (m_nTowaryZerowe == 1)
            {
                // Only articles whose summed stock over all tw_Stan rows is above zero appear, so
                // absence from this view means zero or negative stock.
                strSQL = "SELECT st_TowId, SUM(st_Stan) AS w_Stan FROM tw_Stan";
                strSQL += " GROUP BY st_TowId";
                strSQL += " HAVING SUM(st_Stan) > 0";
                myStock = DataInterface.GetDataView(m_Connection, strSQL, new string[] { "st_TowId", "w_Stan" });
            }
            Application.DoEvents();
            strSQL = "SELECT tc_IdTowar,";
            switch (m_nTypCeny)
            {
                case 1:
                    strSQL += " tc_CenaBrutto1 AS w_Cena";
                    break;
                case 2:
                    strSQL += " tc_CenaBrutto2 AS w_Cena";
                    break;
                case 3:
                    strSQL += " tc_CenaBrutto3 AS w_Cena";
                    break;
                case 4:
                    strSQL += " tc_CenaNetto1 AS w_Cena";
                    break;
                case 5:
                    strSQL += " tc_CenaNetto2 AS w_Cena";
                    break;
                case 6:
                    strSQL += " tc_CenaNetto3 AS w_Cena";
                    break;
            }
            strSQL += " FROM tw_Cena";
            myPrice = DataInterface.GetDataView(m_Connection, strSQL, new string[] { "tc_IdTowar", "w_Cena" });
            Application.DoEvents();
            strSQL = "SELECT cht_IdTowar, cht_IdCecha FROM tw_CechaTw";
            myFeature = DataInterface.GetDataView(m_Connection, strSQL, new string[] { "cht_IdTowar", "cht_IdCecha" });
            Application.DoEvents();
            if (m_nKodKreskowy == 2)
            {
                strSQL = "SELECT kk_IdTowar, kk_Kod FROM tw_KodKreskowy";
                // Ordered by kk_Id so that, below, the earliest non-blank barcode for an article
                // is the one chosen.
                strSQL += " ORDER BY kk_Id ASC";
                myCode = DataInterface.GetDataView(m_Connection, strSQL, new string[] { "kk_IdTowar", "kk_Kod" });
                Application.DoEvents();
            }
            myResult = GetTableStructure();
            myResult.Table.Clear();
            // BeginLoadData suspends notifications and constraint checks while rows are added in
            // the loop. EndLoadData turns them back on.
            myResult.Table.BeginLoadData();
            myProgressBar.Minimum = 0;
            myProgressBar.Maximum = myArticle.Count;
            myProgressBar.Value = myProgressBar.Minimum;
            myProgressBar.Visible = true;
            for (int n = 0; n < myArticle.Count; n++)
            {
                strCode = "";
                strCechy = "";
                lPriceValue = 0;
                // DoEvents keeps the window painting and the progress bar moving during the
                // per-article loop, since this runs on the UI thread.
                Application.DoEvents();
                myProgressBar.Value = n + 1;
                if (m_nKodKreskowy == 2)
                {
                    // Each article narrows the preloaded views with a RowFilter on its id instead
                    // of querying the database per row.
                    myCode.RowFilter = "kk_IdTowar = " + myArticle[n]["tw_Id"].ToString();
                    for (int i = 0; i < myCode.Count; i++)
                    {
                        if (Convert.IsDBNull(myCode[i]["kk_Kod"])) continue;
                        if (myCode[i]["kk_Kod"].ToString().Trim().Length == 0) continue;
                        strCode = myCode[i]["kk_Kod"].ToString();
                        break;
                    }
                }
                else strCode = myArticle[n]["tw_PodstKodKresk"].ToString();
                // Articles with no usable barcode, from either source, are left out of the list
                // entirely.
                if (strCode.Length == 0) continue;
                if (m_nTowaryZerowe == 1)
                {
                    myStock.RowFilter = "st_TowId = " + myArticle[n]["tw_Id"].ToString();
                    if (myStock.Count == 0) continue;
                }
                myPrice.RowFilter = "tc_IdTowar = " + myArticle[n]["tw_Id"].ToString();
                // An article with no tw_Cena row, or a price that does not parse, gets price 0
                // instead of being skipped.
                if (myPrice.Count > 0) double.TryParse(myPrice[0]["w_Cena"].ToString(), out lPriceValue);
                myParams = new object[myResult.Table.Columns.Count];
                myParams[0] = myArticle[n]["w_IsSelect"];
                myParams[1] = strCode;
                myParams[2] = myArticle[n]["tw_Nazwa"];
                myParams[3] = lPriceValue;
                myParams[4] = myArticle[n]["tw_Id"];
                myParams[5] = myArticle[n]["tw_IdGrupa"];
                myFeature.RowFilter = "cht_IdTowar = " + myArticle[n]["tw_Id"].ToString();
                // Feature ids are joined as "<id>" tokens separated by spaces. For example,
                // features 3 and 7 give "<3> <7>", and an article with none gets "".
                for (int i = 0; i < myFeature.Count; i++)
                {
                    if (strCechy.Length > 0) strCechy += " ";
                    strCechy = strCechy + "<" + myFeature[i]["cht_IdCecha"].ToString() + ">";
                }
                myParams[6] = strCechy;
                myResult.Table.Rows.Add(myParams);
            }
            myResult.Table.EndLoadData();
            Application.DoEvents();
            // The new view replaces the old one, which drops any RowFilter, so callers run
            // DoFilter afterwards. The grid is then sorted ascending by column 1, the barcode.
            myResultGrid.DataSource = myResult;
            FormatGrid(myResultGrid);
            myResultGrid.SortAscent = true;
            myResultGrid.SortedColumn = 1;
            myResultGrid.MakeSort();
            ActiveControl = myResultGrid;
            myResultGrid.Focus();
            Application.DoEvents();
            Cursor = myCursor;
            lWait.Visible = false;
            myProgressBar.Visible = false;
            m_bProcessing = false;
            Refresh();
            myResultGrid.Focus();
        }
        /// <summary>
        /// Rebuilds the grid's table style on every data bind. Widths are read from the registry
        /// under the column's header text, so renaming a header loses its stored width.
        /// </summary>
        private void FormatGrid(GridView gv)
        {
            DataGridTableStyle ts = new DataGridTableStyle();
            DataGridColumnStyle col;
            RegistryKey myRegistryKey = null;
            int n = 0;
            gv.RegisterPrefsPath = DataInterface.AppRegistryPath + "\\Cennik";
            myRegistryKey = Registry.CurrentUser.OpenSubKey(gv.RegisterPrefsPath);
            if (myRegistryKey == null) myRegistryKey = Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);
            // The checkbox maps 1 and 0 to checked and unchecked, matching the Int32 w_IsSelect
            // values that GetData and the select-all handlers write.
            col = new DataGridBoolColumn()
            {
                Width = m_MinColumnWidth,
                MappingName = "w_IsSelect",
                HeaderText = "",
                ReadOnly = false,
                AllowNull = false,
                TrueValue = 1,
                FalseValue = 0
            };
            ts.GridColumnStyles.Add(col);
            col = new TextColumn(gv, gv.Font) {ListNumber = gv.dataView.Table.Columns.IndexOf("w_KodKreskowy")};
            col.MappingName = "w_KodKreskowy";
            col.HeaderText = "Kod kreskowy";
            col.ReadOnly = false;
            // Stored widths override the defaults of 120, 210 and 80 pixels. A stored value that
            // does not parse yields width 0.
            n = 120;
            if (myRegistryKey != null) int.TryParse(myRegistryKey.GetValue(col.HeaderText, n).ToString(), out n);
            col.Width = n;
            ts.GridColumnStyles.Add(col);
            col = new TextColumn(gv, gv.Font) {ListNumber = gv.dataView.Table.Columns.IndexOf("w_Nazwa")};
            col.MappingName = "w_Nazwa";
            col.HeaderText = "Nazwa";
            col.ReadOnly = false;
            n = 210;
            if (myRegistryKey != null) int.TryParse(myRegistryKey.GetValue(col.HeaderText, n).ToString(), out n);
            col.Width = n;
            ts.GridColumnStyles.Add(col);
            col = new TextColumn(gv, gv.Font) {ListNumber = gv.dataView.Table.Columns.IndexOf("w_Cena")};
            col.MappingName = "w_Cena";
            col.HeaderText = "Cena";
            ((TextColumn)col).StringAlignment = StringAlignment.Far;
            ((TextColumn)col).StringFormat = "{0:#,##0.00}";
            col.ReadOnly = false;
            n = 80;
            if (myRegistryKey != null) int.TryParse(myRegistryKey.GetValue(col.HeaderText, n).ToString(), out n);
            col.Width = n;
            ts.GridColumnStyles.Add(col);
            // The default row height is the font height times 1.25, truncated, times RowLines. For
            // example, 13 × 1.25 = 16.25 gives 16 for one line. A stored RowHeight overrides it.
            n = (int)(Font.GetHeight() * 1.25) * gv.RowLines;
            int.TryParse(myRegistryKey.GetValue("RowHeight", n).ToString(), out n);
            myRegistryKey.Close();
            gv.RowHeight = n;
            gv.TableStyles.Clear();
            ts.AllowSorting = false;
            ts.AlternatingBackColor = Color.FromArgb(240, 240, 240);
            ts.BackColor = Color.White;
            ts.ColumnHeadersVisible = true;
            ts.DataGrid = gv;
            ts.ForeColor = gv.ForeColor;
            ts.GridLineColor = Color.FromArgb(231, 231, 234);
            ts.HeaderBackColor = Color.Gray;
            ts.HeaderForeColor = Color.FromArgb(255, 255, 255);
            // The style binds through the table name given in GetTableStructure, "tabela". A
            // different table name would leave the style unapplied.
            ts.MappingName = gv.dataView.Table.TableName;
            ts.RowHeadersVisible = false;
            ts.RowHeaderWidth = 0;
            ts.SelectionBackColor = Color.FromArgb(12, 7, 169);
            ts.SelectionForeColor = Color.FromArgb(255, 255, 255);
            gv.TableStyles.Add(ts);
        }
        private void DoFilter()
        {
            String filtr;
            double lCena = 0;
            int nIndex = 0;
            // This always-true base clause lets every later condition be appended as " AND (...)".
            filtr = "(w_Id <> -1)";
            if (myFilter != null)
            {
                // Text criteria match anywhere in the value, and single quotes are doubled so they
                // stay inside the RowFilter string literal.
                if (myFilter.txtKodKreskowy.Text.Trim().Length > 0) filtr = filtr + " AND (w_KodKreskowy LIKE '%" + myFilter.txtKodKreskowy.Text.Trim().Replace("'", "''") + "%')";
                if (myFilter.txtNazwa.Text.Trim().Length > 0) filtr = filtr + " AND (w_Nazwa LIKE '%" + myFilter.txtNazwa.Text.Trim().Replace("'", "''") + "%')";
                // A price that does not parse adds no clause. The operator comes from the combo
                // text, and a comma decimal becomes a dot, so ">=" with "10,5" gives "(w_Cena >=
                // 10.5)".
                if (myFilter.txtCena.Text.Trim().Length > 0)
                    if (double.TryParse(myFilter.txtCena.Text.Trim(), out lCena))
                        filtr = filtr + " AND (w_Cena " + myFilter.cmbCena.Text.Trim() + " " + lCena.ToString().Replace(',', '.') + ")";
            }
            nIndex = 0;
            if (tcmbGrupa.Items.Count > 0) int.TryParse(((ComboItem)tcmbGrupa.Items[tcmbGrupa.SelectedIndex]).Value.ToString(), out nIndex);
            // A positive value filters on one group. With a chosen list such as "4 9" the clause
            // becomes "((w_IdGrupy = -1) OR (w_IdGrupy = 4) OR (w_IdGrupy = 9))".
            if (nIndex > 0) filtr = filtr + " AND (w_IdGrupy = " + nIndex.ToString() + ")";
            else if (nIndex == -1)
            {
                if (m_strWybraneGrupy.Length == 0) filtr = filtr + " AND (w_IdGrupy = -1)";
                else
                {
                    string[] strGroup = m_strWybraneGrupy.Split(' ');
                    if (strGroup.Length > 0)
                    {
                        filtr = filtr + " AND ((w_IdGrupy = -1)";
                        for (int i = 0; i < strGroup.Length; i++)
                            filtr = filtr + " OR (w_IdGrupy = " + strGroup[i].Trim() + ")";
                        filtr = filtr + ")";
                    }
                }
            }
            nIndex = 0;
            if (tcmbCecha.Items.Count > 0) int.TryParse(((ComboItem)tcmbCecha.Items[tcmbCecha.SelectedIndex]).Value.ToString(), out nIndex);
            // The angle brackets stop a feature id from matching as part of a longer one, so "<5>"
            // does not match "<15>".
            if (nIndex > 0) filtr = filtr + " AND (w_IdCechy LIKE '%<" + nIndex.ToString() + ">%')";
            else if (nIndex == -1)
            {
                // An empty chosen list narrows to w_IdCechy LIKE '<>', which has no wildcard and
                // so matches only the literal value "<>".
                if (m_strWybraneCechy.Length == 0) filtr = filtr + " AND (w_IdCechy LIKE '<>')";
                else
                {
                    string[] strFeature = m_strWybraneCechy.Split(' ');
                    if (strFeature.Length > 0)
                    {
                        filtr = filtr + " AND ((w_IdCechy LIKE '<>')";
                        for (int i = 0; i < strFeature.Length; i++)
                            filtr = filtr + " OR (w_IdCechy LIKE '%" + strFeature[i].Trim() + "%')";
                        filtr = filtr + ")";
                    }
                }
            }
            // Setting RowFilter changes which rows dataView exposes, and the select-all, space and
            // export code all iterate that filtered view.
            myResultGrid.dataView.RowFilter = filtr;
        }
        /// <summary>
        /// Returns the named column's x offset as the sum of the widths of the columns before it,
        /// together with its width. Y and height are 0. If the name is not found, x is the total
        /// width and the width is 0.
        /// </summary>
        private Rectangle GetColumnBounds(String name)
        {
            int n = 0;
            int w = 0;
            foreach (DataGridColumnStyle gcs in myResultGrid.TableStyles[0].GridColumnStyles)
            {
                if (gcs.MappingName == name)
                {
                    w = gcs.Width;
                    break;
                }
                n += gcs.Width;
            }
            return new Rectangle(n, 0, w, 0);
        }
        private void SortList(object sender, EventArgs arg)
        {
            // The Rosnąco and Malejąco items change only the direction. Any other sender is
            // treated as a column item.
            if (sender.Equals(mnRosnaco))
            {
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
                myResultGrid.SortAscent = true;
            }
            else
                if (sender.Equals(mnMalejaco))
            {
                mnRosnaco.Checked = false;
                mnMalejaco.Checked = true;
                myResultGrid.SortAscent = false;
            }
            else
            {
                int n = 0;
                int index = 0;
                string str = ((ToolStripMenuItem)sender).Text;
                // Menu texts such as "&1 Kod kreskowy" lose their first three characters, giving
                // "Kod kreskowy", which is compared with the header text.
                str = str.Substring(3, str.Length - 3).Trim();
                foreach (DataGridColumnStyle gcs in myResultGrid.TableStyles[0].GridColumnStyles)
                {
                    // The checkbox column has an empty header and is not counted, so Kod kreskowy,
                    // Nazwa and Cena become columns 1, 2 and 3. No match leaves index 0.
                    if (gcs.HeaderText.Length == 0) continue;
                    n++;
                    if (gcs.HeaderText != str) continue;
                    ((ToolStripMenuItem)sender).Checked = true;
                    index = n;
                }
                myResultGrid.SortedColumn = index;
            }
            myResultGrid.MakeSort();
        }
        /// <summary>
        /// Keeps the menu check marks in step when the grid's sort changes. Item i is checked when
        /// it equals SortedColumn - 1.
        /// </summary>
        private void SortChanged(object sender, EventArgs arg)
        {
            for (int i = 0; i < mnUporzadkuj.DropDownItems.Count; i++)
                if (i == myResultGrid.SortedColumn - 1)
                    ((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = true;
                else
                    ((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked = false;
            if (myResultGrid.SortAscent)
            {
                mnRosnaco.Checked = true;
                mnMalejaco.Checked = false;
            }
            else
            {
                mnRosnaco.Checked = false;
                mnMalejaco.Checked = true;
            }
        }
        private void GetParams()
        {
            SqlCommand myCommand = null;
            SqlDataReader myReader = null;
            String strSQL = "";
            object obj = null;
            int n = 0;
            using (myCommand = new SqlCommand())
            {
                myCommand.Connection = m_Connection;
                // Reads a single adr__Ewid row matched by the AppId parameter, and only the first
                // row returned is used. Its four columns carry, in order, the barcode source, the
                // price type, the inactive-article switch and the zero-stock switch.
                strSQL = "SELECT adr_Skrytka, adr_NrLokalu, adr_Poczta, adr_Gmina FROM adr__Ewid";
                strSQL += " WHERE (adr_Symbol LIKE @symbol)";
                myCommand.CommandText = strSQL;
                myCommand.Parameters.AddWithValue("@symbol", DataInterface.AppId);
                myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    obj = myReader.GetValue(0);
                    // Values that are null, DBNull, non-numeric or out of range leave the field's
                    // default: barcode source 1, price type 1, both switches 0.
                    if (obj != null)
                        if (!Convert.IsDBNull(obj))
                            if (Int32.TryParse(obj.ToString(), out n) == true)
                                if (n == 2) m_nKodKreskowy = n;
                    obj = myReader.GetValue(1);
                    if (obj != null)
                        if (!Convert.IsDBNull(obj))
                            if (Int32.TryParse(obj.ToString(), out n) == true)
                                if (n > 0 && n < 7) m_nTypCeny = n;
                    obj = myReader.GetValue(2);
                    if (obj != null)
                        if (!Convert.IsDBNull(obj))
                            if (Int32.TryParse(obj.ToString(), out n) == true)
                                if (n == 1) m_nTowaryNieaktywne = 1;
                    obj = myReader.GetValue(3);
                    if (obj != null)
                        if (!Convert.IsDBNull(obj))
                            if (Int32.TryParse(obj.ToString(), out n) == true)
                                if (n == 1) m_nTowaryZerowe = 1;
                }
                myReader.Close();
            }
        }
        /// <summary>
        /// The mouse path toggles only when a click lands on a cell in column 0, the checkbox. The
        /// keyboard path toggles the current row in any column.
        /// </summary>
        private void CheckUnCheckRow(bool A_bHitTest, int A_x, int A_y)
        {
            //Wykonanie czynności dla myResultGrid
            if (A_bHitTest == true)
            {
                if (myResultGrid.HitTest(A_x, A_y).Type != DataGrid.HitTestType.Cell) return;
                if (myResultGrid.Count == 0) return;
                if (myResultGrid.CurrentCell.ColumnNumber != 0) return;

            }
            else
            {
                if (myResultGrid.Count == 0) return;
                if (myResultGrid.CurrentCell.RowNumber < 0) return;
            }
            // Toggles between 1 and 0 on the row at CurrentRowIndex in dataView, the same filtered
            // view that select-all and export read.
            if (myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"].ToString() == "1")
                myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 0;
            else myResultGrid.dataView[myResultGrid.CurrentRowIndex]["w_IsSelect"] = 1;
            myResultGrid.Invalidate();
        }
        private void WriteToRegistry()
        {
            RegistryKey myRegistryKey = null;
            String strPath = DataInterface.AppRegistryPath + "\\Cennik";
            // Geometry is skipped while minimized, and position and size are saved only in the
            // Normal state, so a maximized close keeps the last normal bounds for the next
            // restore.
            if (WindowState != FormWindowState.Minimized)
            {
                myRegistryKey = Registry.CurrentUser.OpenSubKey(strPath, true);
                if (myRegistryKey == null) myRegistryKey = Registry.CurrentUser.CreateSubKey(strPath);
                if (myRegistryKey != null)
                {
                    myRegistryKey.SetValue("State", (int)WindowState);
                    if (WindowState == FormWindowState.Normal)
                    {
                        myRegistryKey.SetValue("X", Left);
                        myRegistryKey.SetValue("Y", Top);
                        myRegistryKey.SetValue("Width", Width);
                        myRegistryKey.SetValue("Height", Height);
                    }
                    myRegistryKey.Close();
                }
            }
            // RowHeight is saved in every window state, since FormatGrid reads it back on each
            // data bind.
            myRegistryKey = Registry.CurrentUser.OpenSubKey(strPath, true);
            if (myRegistryKey == null) myRegistryKey = Registry.CurrentUser.CreateSubKey(strPath);
            if (myRegistryKey != null) myRegistryKey.SetValue("RowHeight", myResultGrid.RowHeight);
            if (myRegistryKey != null) myRegistryKey.Close();
        }
        /// <summary>
        /// Releases the designer-created components, such as the image list, before the base Form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-built layout. The export menu item and toolbar button share MnEksportClick, all
        /// five sort and direction items route to SortList, and shortcuts are F5 for refresh,
        /// Ctrl+A to check all, Ctrl+Z to uncheck all and Alt+F4 to close.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCennik));
            this.myMainMenu = new System.Windows.Forms.MenuStrip();
            this.mnZestawienie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEksport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnZaznaczWszystkie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOdznaczWszystkie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
            this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnKodKreskowy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNazwa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCena = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDeleteFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.tbtnEksport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbFilter = new System.Windows.Forms.ToolStripButton();
            this.tbDeleteFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.myProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.myImageList = new System.Windows.Forms.ImageList(this.components);
            this.lWait = new System.Windows.Forms.Label();
            this.myResultGrid = new Sirius.GridView();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.myToolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcmbGrupa = new System.Windows.Forms.ToolStripComboBox();
            this.lGrupa = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tcmbCecha = new System.Windows.Forms.ToolStripComboBox();
            this.lCecha = new System.Windows.Forms.ToolStripLabel();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
            this.myToolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // myMainMenu
            // 
            this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZestawienie,
            this.mnEdycja,
            this.mnWidok});
            this.myMainMenu.Location = new System.Drawing.Point(0, 0);
            this.myMainMenu.Name = "myMainMenu";
            this.myMainMenu.Size = new System.Drawing.Size(492, 24);
            this.myMainMenu.TabIndex = 0;
            this.myMainMenu.Text = "menuStrip1";
            // 
            // mnZestawienie
            // 
            this.mnZestawienie.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnEksport,
            this.toolStripMenuItem1,
            this.mnZakoncz});
            this.mnZestawienie.Name = "mnZestawienie";
            this.mnZestawienie.Size = new System.Drawing.Size(76, 20);
            this.mnZestawienie.Text = "&Zestawienie";
            // 
            // mnEksport
            // 
            this.mnEksport.Image = ((System.Drawing.Image)(resources.GetObject("mnEksport.Image")));
            this.mnEksport.Name = "mnEksport";
            this.mnEksport.Size = new System.Drawing.Size(164, 22);
            this.mnEksport.Text = "&Ekportuj";
            this.mnEksport.Click += new System.EventHandler(this.MnEksportClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
            // 
            // mnZakoncz
            // 
            this.mnZakoncz.Name = "mnZakoncz";
            this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.mnZakoncz.Size = new System.Drawing.Size(164, 22);
            this.mnZakoncz.Text = "&Zakończ";
            this.mnZakoncz.Click += new System.EventHandler(this.MnZakonczClick);
            // 
            // mnEdycja
            // 
            this.mnEdycja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnZaznaczWszystkie,
            this.mnOdznaczWszystkie});
            this.mnEdycja.Name = "mnEdycja";
            this.mnEdycja.Size = new System.Drawing.Size(51, 20);
            this.mnEdycja.Text = "&Edycja";
            // 
            // mnZaznaczWszystkie
            // 
            this.mnZaznaczWszystkie.Name = "mnZaznaczWszystkie";
            this.mnZaznaczWszystkie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnZaznaczWszystkie.Size = new System.Drawing.Size(213, 22);
            this.mnZaznaczWszystkie.Text = "&Zaznacz wszystkie";
            this.mnZaznaczWszystkie.Click += new System.EventHandler(this.MnZaznaczWszystkieClick);
            // 
            // mnOdznaczWszystkie
            // 
            this.mnOdznaczWszystkie.Name = "mnOdznaczWszystkie";
            this.mnOdznaczWszystkie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnOdznaczWszystkie.Size = new System.Drawing.Size(213, 22);
            this.mnOdznaczWszystkie.Text = "&Odznacz wszystkie";
            this.mnOdznaczWszystkie.Click += new System.EventHandler(this.MnOdznaczWszystkieClick);
            // 
            // mnWidok
            // 
            this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnUporzadkuj,
            this.mnRosnaco,
            this.mnMalejaco,
            this.toolStripMenuItem2,
            this.mnFilter,
            this.mnDeleteFilter,
            this.toolStripMenuItem3,
            this.mnOdswiez});
            this.mnWidok.Name = "mnWidok";
            this.mnWidok.Size = new System.Drawing.Size(48, 20);
            this.mnWidok.Text = "&Widok";
            // 
            // mnUporzadkuj
            // 
            this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnKodKreskowy,
            this.mnNazwa,
            this.mnCena});
            this.mnUporzadkuj.Name = "mnUporzadkuj";
            this.mnUporzadkuj.Size = new System.Drawing.Size(156, 22);
            this.mnUporzadkuj.Text = "&Uporządkuj wg";
            // 
            // mnKodKreskowy
            // 
            this.mnKodKreskowy.Checked = true;
            this.mnKodKreskowy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnKodKreskowy.Name = "mnKodKreskowy";
            this.mnKodKreskowy.Size = new System.Drawing.Size(160, 22);
            this.mnKodKreskowy.Text = "&1 Kod kreskowy";
            this.mnKodKreskowy.Click += new System.EventHandler(this.SortList);
            // 
            // mnNazwa
            // 
            this.mnNazwa.Name = "mnNazwa";
            this.mnNazwa.Size = new System.Drawing.Size(160, 22);
            this.mnNazwa.Text = "&2 Nazwa";
            this.mnNazwa.Click += new System.EventHandler(this.SortList);
            // 
            // mnCena
            // 
            this.mnCena.Name = "mnCena";
            this.mnCena.Size = new System.Drawing.Size(160, 22);
            this.mnCena.Text = "&3 Cena";
            this.mnCena.Click += new System.EventHandler(this.SortList);
            // 
            // mnRosnaco
            // 
            this.mnRosnaco.Checked = true;
            this.mnRosnaco.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnRosnaco.Name = "mnRosnaco";
            this.mnRosnaco.Size = new System.Drawing.Size(156, 22);
            this.mnRosnaco.Text = "&Rosnąco";
            this.mnRosnaco.Click += new System.EventHandler(this.SortList);
            // 
            // mnMalejaco
            // 
            this.mnMalejaco.Name = "mnMalejaco";
            this.mnMalejaco.Size = new System.Drawing.Size(156, 22);
            this.mnMalejaco.Text = "&Malejąco";
            this.mnMalejaco.Click += new System.EventHandler(this.SortList);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(153, 6);
            // 
            // mnFilter
            // 
            this.mnFilter.Name = "mnFilter";
            this.mnFilter.Size = new System.Drawing.Size(156, 22);
            this.mnFilter.Text = "&Filtruj...";
            this.mnFilter.Click += new System.EventHandler(this.MnFilterClick);
            // 
            // mnDeleteFilter
            // 
            this.mnDeleteFilter.Checked = true;
            this.mnDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnDeleteFilter.Name = "mnDeleteFilter";
            this.mnDeleteFilter.Size = new System.Drawing.Size(156, 22);
            this.mnDeleteFilter.Text = "Usuń filtr";
            this.mnDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(153, 6);
            // 
            // mnOdswiez
            // 
            this.mnOdswiez.Name = "mnOdswiez";
            this.mnOdswiez.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnOdswiez.Size = new System.Drawing.Size(156, 22);
            this.mnOdswiez.Text = "&Odśwież";
            this.mnOdswiez.Click += new System.EventHandler(this.MnOdswiezClick);
            // 
            // myToolStrip
            // 
            this.myToolStrip.CanOverflow = false;
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnEksport,
            this.toolStripSeparator1,
            this.tbFilter,
            this.tbDeleteFilter,
            this.toolStripSeparator4,
            this.myProgressBar});
            this.myToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(492, 25);
            this.myToolStrip.TabIndex = 1;
            // 
            // tbtnEksport
            // 
            this.tbtnEksport.Image = ((System.Drawing.Image)(resources.GetObject("tbtnEksport.Image")));
            this.tbtnEksport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnEksport.Name = "tbtnEksport";
            this.tbtnEksport.Size = new System.Drawing.Size(72, 22);
            this.tbtnEksport.Text = "Eksportuj";
            this.tbtnEksport.ToolTipText = "Eksportuj wybrane dokumenty do pliku";
            this.tbtnEksport.Click += new System.EventHandler(this.MnEksportClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbFilter
            // 
            this.tbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
            this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(23, 22);
            this.tbFilter.Text = "toolStripButton2";
            this.tbFilter.ToolTipText = "Włączenie filtrowania";
            this.tbFilter.Click += new System.EventHandler(this.MnFilterClick);
            // 
            // tbDeleteFilter
            // 
            this.tbDeleteFilter.Checked = true;
            this.tbDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tbDeleteFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbDeleteFilter.Image")));
            this.tbDeleteFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDeleteFilter.Name = "tbDeleteFilter";
            this.tbDeleteFilter.Size = new System.Drawing.Size(23, 22);
            this.tbDeleteFilter.Text = "toolStripButton1";
            this.tbDeleteFilter.ToolTipText = "Usunięcie filtrowania";
            this.tbDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // myProgressBar
            // 
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new System.Drawing.Size(100, 22);
            this.myProgressBar.Step = 1;
            this.myProgressBar.Visible = false;
            // 
            // myImageList
            // 
            this.myImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.myImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.myImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lWait
            // 
            this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lWait.Location = new System.Drawing.Point(163, 147);
            this.lWait.Name = "lWait";
            this.lWait.Size = new System.Drawing.Size(166, 33);
            this.lWait.TabIndex = 0;
            this.lWait.Text = "Proszę czekać ...";
            this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lWait.Visible = false;
            // 
            // myResultGrid
            // 
            this.myResultGrid.AllowSorting = false;
            this.myResultGrid.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.myResultGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.myResultGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.myResultGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myResultGrid.CaptionVisible = false;
            this.myResultGrid.DataMember = "";
            this.myResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myResultGrid.FlatMode = true;
            this.myResultGrid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myResultGrid.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.myResultGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this.myResultGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.myResultGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.myResultGrid.Location = new System.Drawing.Point(0, 74);
            this.myResultGrid.Name = "myResultGrid";
            this.myResultGrid.ReadOnly = true;
            this.myResultGrid.RowHeadersVisible = false;
            this.myResultGrid.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this.myResultGrid.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myResultGrid.Size = new System.Drawing.Size(492, 252);
            this.myResultGrid.TabIndex = 2;
            this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.myResultGrid.TabStop = false;
            this.myResultGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyResultGridMouseClick);
            this.myResultGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyResultGridKeyDown);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AllowSorting = false;
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.dataGridTableStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridTableStyle1.DataGrid = this.myResultGrid;
            this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
            this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.dataGridTableStyle1.ReadOnly = true;
            this.dataGridTableStyle1.RowHeadersVisible = false;
            this.dataGridTableStyle1.RowHeaderWidth = 0;
            this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.MediumOrchid;
            this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
            // 
            // myToolStrip2
            // 
            this.myToolStrip2.CanOverflow = false;
            this.myToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tcmbGrupa,
            this.lGrupa,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.tcmbCecha,
            this.lCecha});
            this.myToolStrip2.Location = new System.Drawing.Point(0, 49);
            this.myToolStrip2.Name = "myToolStrip2";
            this.myToolStrip2.Size = new System.Drawing.Size(492, 25);
            this.myToolStrip2.TabIndex = 3;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(40, 22);
            this.toolStripLabel1.Text = "Grupa:";
            // 
            // tcmbGrupa
            // 
            this.tcmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbGrupa.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tcmbGrupa.Name = "tcmbGrupa";
            this.tcmbGrupa.Size = new System.Drawing.Size(121, 25);
            this.tcmbGrupa.SelectedIndexChanged += new System.EventHandler(this.TcmbGrupaSelectedIndexChanged);
            // 
            // lGrupa
            // 
            this.lGrupa.Name = "lGrupa";
            this.lGrupa.Size = new System.Drawing.Size(0, 22);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(41, 22);
            this.toolStripLabel2.Text = "Cecha:";
            // 
            // tcmbCecha
            // 
            this.tcmbCecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbCecha.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tcmbCecha.Name = "tcmbCecha";
            this.tcmbCecha.Size = new System.Drawing.Size(160, 25);
            this.tcmbCecha.SelectedIndexChanged += new System.EventHandler(this.TcmbCechaSelectedIndexChanged);
            // 
            // lCecha
            // 
            this.lCecha.Name = "lCecha";
            this.lCecha.Size = new System.Drawing.Size(0, 22);
            // 
            // frmCennik
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 326);
            this.Controls.Add(this.lWait);
            this.Controls.Add(this.myResultGrid);
            this.Controls.Add(this.myToolStrip2);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.myMainMenu;
            this.MinimumSize = new System.Drawing.Size(500, 360);
            this.Name = "frmCennik";
            this.Text = "Eksport cennika do programu SKLEP";
            this.Load += new System.EventHandler(this.FrmCennikLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmCennikFormClosed);
            this.ResizeEnd += new System.EventHandler(this.FrmCennikResizeEnd);
            this.myMainMenu.ResumeLayout(false);
            this.myMainMenu.PerformLayout();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
            this.myToolStrip2.ResumeLayout(false);
            this.myToolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
