/*
 * Provides a modal settings dialog for two exports, a sales export and a price-list export. On
 * Load it reads both output folders from the current user's registry and fills the
 * recipient-symbol list from the contractor parameter table. It then resets every list to its
 * first item and overrides those defaults with values from the single adr__Ewid row whose
 * adr_Symbol matches DataInterface.AppId. That row's address columns are reused as setting slots.
 * OK writes the folders back to the registry and then updates that row, or inserts it with a new
 * negative id if it is missing. All SQL runs on the connection given to the constructor, which
 * these handlers never open or close.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Exp2PSS
{
    public class frmParametry : Form
    {

        /// <summary>
        /// Supplied by the caller and used by both Load and OK; the commands execute on it
        /// directly, so it must already be open when the dialog is shown.
        /// </summary>
        SqlConnection m_Connection;

        private System.ComponentModel.IContainer components;
        private CheckBox chTowaryNieaktywneCennik;
        private Label label14;
        private CheckBox chTowaryZeroweCennik;
        private Label label13;
        private CheckBox chTowaryNieaktywne;
        private Label label10;
        private CheckBox chTowaryZerowe;
        private Label label12;
        private ComboBox cmbSymbolOdbiorcy;
        private Label label9;
        private TextBox txtKatalogCennik;
        private Button btnKatalogCennik;
        private ComboBox cmbTypCenyCennik;
        private ComboBox cmbKodKreskowyCennik;
        private Label label11;
        private Label label8;
        private Label label7;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private ComboBox cmbTypCeny;
        private Label label6;
        private Label label5;
        private CheckBox chPrefix;
        private Label label4;
        private ComboBox cmbTypDok;
        private ComboBox cmbKodKreskowy;
        private Label label3;
        private TextBox txtSkrot;
        private Label label2;
        private FolderBrowserDialog myFolderBrowser;
        private Button btnKatalog;
        private TextBox txtKatalog;
        private Label label1;
        private Button cmdOK;
        private Button cmdCancel;

        /// <summary>
        /// Only stores the connection; nothing is read until the Load event fires.
        /// </summary>
        public frmParametry(SqlConnection A_Connection)
        {
            InitializeComponent();

        m_Connection = A_Connection;
        }


        /// <summary>
        /// Fills the controls in a fixed order: registry folders, recipient list, first-item
        /// defaults, then stored values. The recipient list must be built before column 7 is
        /// matched against its item values further down.
        /// </summary>
        void FrmParametryLoad(object sender, EventArgs e)
        {
            // wczytanie lokalizacji plików eksportu

            SqlCommand           l_SqlCommand = null;
            SqlDataReader        l_SqlReader = null;
            RegistryKey          l_Key = null;
            object               l_Value = null;
            string               l_SelectCommand = "";
            int                  l_Int = 0;

            // CreateSubKey opens the key or creates an empty one, and GetValue with an empty
            // default turns a missing value into blank text rather than null.
            l_Key = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            if(l_Key != null)
            {
                l_Value = l_Key.GetValue("Folder", "");
                txtKatalog.Text = l_Value.ToString();
                l_Value = l_Key.GetValue("FolderCennik", "");
                txtKatalogCennik.Text = l_Value.ToString();
                l_Key.Close();
            }
            // wyznaczenie listy nazw pól parametrów kontrahenta

            using(l_SqlCommand = new SqlCommand())
            {
                l_SqlCommand.Connection = m_Connection;
                // Only the first row is read. Each non-empty name column becomes an item whose
                // value is its column position plus one, so khp_Nazwa3 is stored as 3. Clearing
                // first discards the placeholder price names that InitializeComponent put into
                // this list.
                l_SelectCommand = "SELECT khp_Nazwa1, khp_Nazwa2, khp_Nazwa3, khp_Nazwa4, khp_Nazwa5, khp_Nazwa6, khp_Nazwa7, khp_Nazwa8 FROM " + DataInterface.KhParametrTable;
                l_SqlCommand.CommandText = l_SelectCommand;
                l_SqlReader = l_SqlCommand.ExecuteReader();
                cmbSymbolOdbiorcy.Items.Clear();
                cmbSymbolOdbiorcy.Items.Add(new ComboItem("Symbol kontrahenta", 0));
                if(l_SqlReader.Read())
                {
                    for(int l_Index = 0; l_Index < l_SqlReader.FieldCount; l_Index++)
                    {
                        l_Value = l_SqlReader.GetValue(l_Index);
                        // Null, DBNull and empty names are skipped, so item values can have gaps.
                        // For example, items valued 0, 2 and 5 sit at indexes 0, 1 and 2, which is
                        // why a stored value is later found by search instead of being used as an
                        // index.
                        if(l_Value != null && Convert.IsDBNull(l_Value) == false && l_Value.ToString().Length > 0)
                        {
                            cmbSymbolOdbiorcy.Items.Add(new ComboItem(l_Value.ToString(), l_Index + 1));
                        }
                    }
                }
                l_SqlReader.Close();

                if(cmbSymbolOdbiorcy.Items.Count > 0)
                {
                    cmbSymbolOdbiorcy.SelectedIndex = 0;
                }
            }
            // These first-item selections are the result whenever no settings row exists or a
            // stored value is rejected below.
            if(cmbKodKreskowy.Items.Count > 0)
            {
                cmbKodKreskowy.SelectedIndex = 0;
            }
            if(cmbTypDok.Items.Count > 0)
            {
                cmbTypDok.SelectedIndex = 0;
            }
            if(cmbTypCeny.Items.Count > 0)
            {
                cmbTypCeny.SelectedIndex = 0;
            }
            chPrefix.Checked = true;

            if(cmbKodKreskowyCennik.Items.Count > 0)
            {
                cmbKodKreskowyCennik.SelectedIndex = 0;
            }
            if(cmbTypCenyCennik.Items.Count > 0)
            {
                cmbTypCenyCennik.SelectedIndex = 0;
            }

            // wczytanie ustawionych w bazie danych parametrów eksportu

            using(l_SqlCommand = new SqlCommand())
            {
                l_SqlCommand.Connection = m_Connection;
                // Columns 0 to 11 of this row hold, in order: the shop shortcut, the sales
                // barcode, the document type, the prefix flag, the sales price type, the
                // price-list barcode, the price-list price type, the recipient symbol, and four
                // item filters.
                l_SelectCommand = "SELECT adr_Nazwa, adr_Kod, adr_NrDomu, adr_Telefon, adr_Faks, adr_Skrytka,";
                l_SelectCommand += " adr_NrLokalu, adr_Powiat, adr_Ulica, adr_Miejscowosc, adr_Poczta, adr_Gmina FROM adr__Ewid";
                l_SelectCommand = l_SelectCommand + " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
                l_SqlCommand.CommandText = l_SelectCommand;
                l_SqlReader = l_SqlCommand.ExecuteReader();
                if(l_SqlReader.Read())
                {
                    l_Value = l_SqlReader.GetValue(0);
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false)
                    {
                        txtSkrot.Text = l_Value.ToString();
                        // Cut to 20 characters to match txtSkrot.MaxLength, then trimmed, so a
                        // stored name longer than the box can still be shown.
                        if(txtSkrot.Text.Length > 20)
                        {
                            txtSkrot.Text = txtSkrot.Text.Substring(0, 20);
                        }
                        txtSkrot.Text = txtSkrot.Text.Trim();
                    }
                    l_Value = l_SqlReader.GetValue(1);
                    // Codes are stored 1-based; only 2 selects the second entry, and any other
                    // value leaves the first.
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 2)
                    {
                        if(cmbKodKreskowy.Items.Count > 1)
                        {
                            cmbKodKreskowy.SelectedIndex = 1;
                        }
                    }
                    l_Value = l_SqlReader.GetValue(2);
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 2)
                    {
                        if(cmbTypDok.Items.Count > 1)
                        {
                            cmbTypDok.SelectedIndex = 1;
                        }
                    }
                    l_Value = l_SqlReader.GetValue(3);
                    // The prefix is stored as 0 or 1, and only an explicit 0 clears the box, so a
                    // missing or unparsable value keeps it checked.
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 0)
                    {
                        chPrefix.Checked = false;
                    }
                    l_Value = l_SqlReader.GetValue(4);
                    // Accepts 1 to 5 for the five sales price types, mapped to index code minus
                    // one. For example, a stored 3 selects "Cena brutto"; a stored 6 is ignored.
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int > 0 && l_Int < 6)
                    {
                        if(cmbTypCeny.Items.Count > 1)
                        {
                            cmbTypCeny.SelectedIndex = l_Int - 1;
                        }
                    }
                    l_Value = l_SqlReader.GetValue(5);
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 2)
                    {
                        if(cmbKodKreskowyCennik.Items.Count > 1)
                        {
                            cmbKodKreskowyCennik.SelectedIndex = 1;
                        }
                    }
                    l_Value = l_SqlReader.GetValue(6);
                    // The range is 1 to 6 here because the price-list list has six entries.
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int > 0 && l_Int < 7)
                    {
                        if(cmbTypCenyCennik.Items.Count > 1)
                        {
                            cmbTypCenyCennik.SelectedIndex = l_Int - 1;
                        }
                    }
                    l_Value = l_SqlReader.GetValue(7);
                    // Looks for the item whose value equals the stored code. If none matches, for
                    // instance when the stored 3 names a column that is now empty, selection falls
                    // back to item 0, the contractor symbol.
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true)
                    {
                        int l_Index = 0;
                        for(int l_Ind = 0; l_Ind < cmbSymbolOdbiorcy.Items.Count; l_Ind++)
                        {
                            Int32 l_IntItem = 0;
                            Int32.TryParse(((ComboItem)cmbSymbolOdbiorcy.Items[l_Ind]).Value.ToString(), out l_IntItem);
                            if(l_Int == l_IntItem)
                            {
                                l_Index = l_Ind;
                                break;
                            }
                        }

                        cmbSymbolOdbiorcy.SelectedIndex = l_Index;
                    }
                    l_Value = l_SqlReader.GetValue(8);
                    // The four filter boxes are only ever checked here, never cleared, so anything
                    // but 1 leaves the unchecked state set by InitializeComponent.
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 1)
                    {
                        chTowaryNieaktywne.Checked = true;
                    }
                    l_Value = l_SqlReader.GetValue(9);
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 1)
                    {
                        chTowaryZerowe.Checked = true;
                    }
                    l_Value = l_SqlReader.GetValue(10);
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 1)
                    {
                        chTowaryNieaktywneCennik.Checked = true;
                    }
                    l_Value = l_SqlReader.GetValue(11);
                    if(l_Value != null && Convert.IsDBNull(l_Value) == false && Int32.TryParse(l_Value.ToString(), out l_Int) == true && l_Int == 1)
                    {
                        chTowaryZeroweCennik.Checked = true;
                    }
                }
                l_SqlReader.Close();
            }
        }


        /// <summary>
        /// The button also has DialogResult Cancel, so the caller sees Cancel and nothing is saved.
        /// </summary>
        void CmdCancelClick(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Saves the registry folders first, then the database row. If the SQL fails, the folders
        /// are already stored.
        /// </summary>
        void CmdOKClick(object sender, EventArgs e)
        {
            // zapisanie danych

            SqlCommand           l_SqlCommand = null;
            RegistryKey          l_Key = null;
            object               l_Value = null;
            string               l_CommandText = "";
            // Adding one turns each list position into the 1-based code that Load expects. For
            // example, "Wydanie zewnętrzne - WZ" at index 1 is saved as 2.
            int                  l_KodKreskowy = cmbKodKreskowy.SelectedIndex + 1;
            int                  l_TypDok = cmbTypDok.SelectedIndex + 1;
            int                  l_Prefix = (chPrefix.Checked == true ? 1 : 0);
            int                  l_TypCeny = cmbTypCeny.SelectedIndex + 1;
            int                  l_KodKreskowyCennik = cmbKodKreskowyCennik.SelectedIndex + 1;
            int                  l_TypCenyCennik = cmbTypCenyCennik.SelectedIndex + 1;
            int                  l_Id = 0;


            // Writes under the same key Load reads, and CreateSubKey creates the key if it is
            // absent.
            l_Key = Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            if(l_Key != null)
            {
                l_Key.SetValue("Folder", txtKatalog.Text);
                l_Key.SetValue("FolderCennik", txtKatalogCennik.Text);
                l_Key.Close();
            }

            using(l_SqlCommand = new SqlCommand())
            {
                l_SqlCommand.Connection = m_Connection;

                // wyznaczenie najniższego unikalnego identyfikatora nowego rekordu parametrów eksportu

                l_CommandText = "SELECT MIN(adr_Id) AS w_Id FROM adr__Ewid";
                // Derives an id below every existing adr_Id that is never positive. A minimum of
                // 57 resets to 0 and gives -1; a minimum of -4 gives -5; an empty table returns
                // DBNull, leaves 0, and gives -1. Only the insert branch uses it.
                l_SqlCommand.CommandText = l_CommandText;
                l_Value = l_SqlCommand.ExecuteScalar();
                if(l_Value != null && Convert.IsDBNull(l_Value) == false)
                {
                    Int32.TryParse(l_Value.ToString(), out l_Id);
                }

                if(l_Id > 0)
                {
                    l_Id = 0;
                }

                l_Id--;

                // zbadanie, czy przed zapisem wprowadzić nową pozycję, czy zmodyfikować istniejącą

                l_CommandText = "SELECT COUNT(*) FROM adr__Ewid";
                l_CommandText = l_CommandText + " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
                l_SqlCommand.CommandText = l_CommandText;
                // The count of rows for DataInterface.AppId decides between updating and
                // inserting.
                l_Value = l_SqlCommand.ExecuteScalar();

                // The free-text shortcut goes in as a parameter and is added before the branch
                // because both statements use @Nazwa. All other values are integers or "0"/"1"
                // built into the text.
                l_SqlCommand.Parameters.AddWithValue("@Nazwa", txtSkrot.Text.Trim());

                if(l_Value != null && Convert.IsDBNull(l_Value) == false && Convert.ToInt64(l_Value) > 0)
                {
                    // istnieje -> update

                    l_CommandText = "UPDATE adr__Ewid SET adr_Nazwa = @Nazwa,";
                    l_CommandText = l_CommandText + " adr_Kod = '" + l_KodKreskowy.ToString() + "',";
                    l_CommandText = l_CommandText + " adr_NrDomu = '" + l_TypDok.ToString() + "',";
                    l_CommandText = l_CommandText + " adr_Telefon = '" + l_Prefix + "',";
                    l_CommandText = l_CommandText + " adr_Faks = '" + l_TypCeny.ToString() + "',";
                    l_CommandText = l_CommandText + " adr_Skrytka = '" + l_KodKreskowyCennik.ToString() + "',";
                    l_CommandText = l_CommandText + " adr_NrLokalu = '" + l_TypCenyCennik.ToString() + "',";
                    // Saves the selected item's value, not its position. Load always leaves at
                    // least item 0 selected, so SelectedIndex is valid here.
                    l_CommandText = l_CommandText + " adr_Powiat = '" + ((ComboItem)cmbSymbolOdbiorcy.Items[cmbSymbolOdbiorcy.SelectedIndex]).Value.ToString() + "',";
                    l_CommandText = l_CommandText + " adr_Ulica = '" + (chTowaryNieaktywne.Checked ? "1" : "0") + "',";
                    l_CommandText = l_CommandText + " adr_Miejscowosc = '" + (chTowaryZerowe.Checked ? "1" : "0") + "',";
                    l_CommandText = l_CommandText + " adr_Poczta = '" + (chTowaryNieaktywneCennik.Checked ? "1" : "0") + "',";
                    l_CommandText = l_CommandText + " adr_Gmina = '" + (chTowaryZeroweCennik.Checked ? "1" : "0") + "'";
                    // Every row whose adr_Symbol matches DataInterface.AppId receives the same
                    // values.
                    l_CommandText = l_CommandText + " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
                }
                else
                {
                    // nie istnieje -> insert

                    l_CommandText = "INSERT adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_Kod, adr_NrDomu, adr_Telefon, adr_Faks, adr_Skrytka, adr_NrLokalu, adr_Powiat, adr_Ulica, adr_Miejscowosc, adr_Poczta, adr_Gmina, adr_Symbol)";
                    // Uses the same column order as the update and adds the three id columns and
                    // adr_Symbol. The symbol lets the next Load and save find this row.
                    l_CommandText = l_CommandText + " VALUES(" + l_Id.ToString() + ", " + l_Id.ToString() + ", " + l_Id.ToString() + ", @Nazwa, '" + l_KodKreskowy.ToString() + "', '" + l_TypDok.ToString() + "', '" + l_Prefix + "', '" + l_TypCeny.ToString() + "', '" + l_KodKreskowyCennik.ToString() + "', '" + l_TypCenyCennik.ToString() + "', '" + ((ComboItem)cmbSymbolOdbiorcy.Items[cmbSymbolOdbiorcy.SelectedIndex]).Value.ToString() + "', '" + (chTowaryNieaktywne.Checked ? "1" : "0") + "', '" + (chTowaryZerowe.Checked ? "1" : "0") + "', '" + (chTowaryNieaktywneCennik.Checked ? "1" : "0") + "', '" + (chTowaryZeroweCennik.Checked ? "1" : "0") + "', '" + DataInterface.AppId + "')";
                }
                l_SqlCommand.CommandText = l_CommandText;
                l_SqlCommand.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Both folder buttons share one dialog, so each handler sets its own description before
        /// showing it. Cancelling the dialog leaves the current path unchanged.
        /// </summary>
        void BtnKatalogClick(object sender, EventArgs e)
        {
            myFolderBrowser.Description = "Wskaż miejsce zapisu pliku DOWODY.TXT";
            if(myFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                txtKatalog.Text = myFolderBrowser.SelectedPath;
            }
        }


        void BtnKatalogCennikClick(object sender, EventArgs e)
        {
            myFolderBrowser.Description = "Wskaż miejsce zapisu pliku OFERTA.TXT";
            if(myFolderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                txtKatalogCennik.Text = myFolderBrowser.SelectedPath;
            }
        }


        /// <summary>
        /// Delegates to ControlTools so this box handles Enter the same way as other text boxes
        /// that use the helper.
        /// </summary>
        void TxtSkrotEnter(object sender, EventArgs e)
        {
            ControlTools.TextBox_Enter(sender, e);
        }

        /// <summary>
        /// Key presses in the shortcut box are likewise handed to the shared ControlTools handler.
        /// </summary>
        void TxtSkrotKeyPress(object sender, KeyPressEventArgs e)
        {
            ControlTools.TextBox_KeyPress(sender, e);
        }

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with two group boxes, sales and price list. It sets chPrefix checked
        /// by default and gives the OK and Cancel buttons their dialog results. It also wires Load
        /// and the click handlers, so FrmParametryLoad runs only after every control here exists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametry));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKatalog = new System.Windows.Forms.TextBox();
            this.btnKatalog = new System.Windows.Forms.Button();
            this.myFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSkrot = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbKodKreskowy = new System.Windows.Forms.ComboBox();
            this.cmbTypDok = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chPrefix = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbTypCeny = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSymbolOdbiorcy = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtKatalogCennik = new System.Windows.Forms.TextBox();
            this.cmbTypCenyCennik = new System.Windows.Forms.ComboBox();
            this.btnKatalogCennik = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbKodKreskowyCennik = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chTowaryZerowe = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chTowaryNieaktywne = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chTowaryZeroweCennik = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chTowaryNieaktywneCennik = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // cmdCancel
            //
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(332, 414);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
            //
            // cmdOK
            //
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(251, 414);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.CmdOKClick);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Miejsce zapisu pliku DOWODY.TXT z wyeksportowanymi danymi:";
            //
            // txtKatalog
            //
            this.txtKatalog.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtKatalog.Location = new System.Drawing.Point(6, 31);
            this.txtKatalog.MaxLength = 255;
            this.txtKatalog.Name = "txtKatalog";
            this.txtKatalog.ReadOnly = true;
            this.txtKatalog.Size = new System.Drawing.Size(361, 20);
            this.txtKatalog.TabIndex = 7;
            //
            // btnKatalog
            //
            this.btnKatalog.Location = new System.Drawing.Point(368, 30);
            this.btnKatalog.Name = "btnKatalog";
            this.btnKatalog.Size = new System.Drawing.Size(27, 21);
            this.btnKatalog.TabIndex = 0;
            this.btnKatalog.Text = "...";
            this.btnKatalog.UseVisualStyleBackColor = true;
            this.btnKatalog.Click += new System.EventHandler(this.BtnKatalogClick);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Skrót firmy w programie SKLEP:";
            //
            // txtSkrot
            //
            this.txtSkrot.Location = new System.Drawing.Point(198, 79);
            this.txtSkrot.MaxLength = 20;
            this.txtSkrot.Name = "txtSkrot";
            this.txtSkrot.Size = new System.Drawing.Size(169, 20);
            this.txtSkrot.TabIndex = 2;
            this.txtSkrot.Enter += new System.EventHandler(this.TxtSkrotEnter);
            this.txtSkrot.KeyPress += new KeyPressEventHandler(this.TxtSkrotKeyPress);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Kod kreskowy towarów:";
            //
            // cmbKodKreskowy
            //
            this.cmbKodKreskowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKodKreskowy.FormattingEnabled = true;
            this.cmbKodKreskowy.Items.AddRange(new object[] {
			"podstawowy",
			"dodatkowy"});
            this.cmbKodKreskowy.Location = new System.Drawing.Point(198, 102);
            this.cmbKodKreskowy.Name = "cmbKodKreskowy";
            this.cmbKodKreskowy.Size = new System.Drawing.Size(169, 21);
            this.cmbKodKreskowy.TabIndex = 3;
            //
            // cmbTypDok
            //
            this.cmbTypDok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypDok.FormattingEnabled = true;
            this.cmbTypDok.Items.AddRange(new object[] {
			"Faktura VAT - FS",
			"Wydanie zewnętrzne - WZ"});
            this.cmbTypDok.Location = new System.Drawing.Point(198, 55);
            this.cmbTypDok.Name = "cmbTypDok";
            this.cmbTypDok.Size = new System.Drawing.Size(169, 21);
            this.cmbTypDok.TabIndex = 1;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(187, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Typ dokumentu z danymi do eksportu:";
            //
            // chPrefix
            //
            this.chPrefix.AutoSize = true;
            this.chPrefix.Checked = true;
            this.chPrefix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chPrefix.Location = new System.Drawing.Point(198, 129);
            this.chPrefix.Name = "chPrefix";
            this.chPrefix.Size = new System.Drawing.Size(15, 14);
            this.chPrefix.TabIndex = 4;
            this.chPrefix.UseVisualStyleBackColor = true;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Pełny numer dokumentu:";
            //
            // cmbTypCeny
            //
            this.cmbTypCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypCeny.FormattingEnabled = true;
            this.cmbTypCeny.Items.AddRange(new object[] {
			"Cena netto",
			"Cena netto po rabacie",
			"Cena brutto",
			"Cena brutto po rabacie",
			"Cena magazynowa"});
            this.cmbTypCeny.Location = new System.Drawing.Point(198, 149);
            this.cmbTypCeny.Name = "cmbTypCeny";
            this.cmbTypCeny.Size = new System.Drawing.Size(169, 21);
            this.cmbTypCeny.TabIndex = 5;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Pobierany typ ceny:";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.chTowaryZerowe);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.chTowaryNieaktywne);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cmbSymbolOdbiorcy);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtKatalog);
            this.groupBox1.Controls.Add(this.cmbTypCeny);
            this.groupBox1.Controls.Add(this.btnKatalog);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chPrefix);
            this.groupBox1.Controls.Add(this.txtSkrot);
            this.groupBox1.Controls.Add(this.cmbTypDok);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbKodKreskowy);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(402, 245);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Eksport sprzedaży";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 179);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Symbol placówki:";
            //
            // cmbSymbolOdbiorcy
            //
            this.cmbSymbolOdbiorcy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymbolOdbiorcy.FormattingEnabled = true;
            this.cmbSymbolOdbiorcy.Items.AddRange(new object[] {
			"Cena netto",
			"Cena netto po rabacie",
			"Cena brutto",
			"Cena brutto po rabacie",
			"Cena magazynowa"});
            this.cmbSymbolOdbiorcy.Location = new System.Drawing.Point(198, 176);
            this.cmbSymbolOdbiorcy.Name = "cmbSymbolOdbiorcy";
            this.cmbSymbolOdbiorcy.Size = new System.Drawing.Size(169, 21);
            this.cmbSymbolOdbiorcy.TabIndex = 6;
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.chTowaryZeroweCennik);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.chTowaryNieaktywneCennik);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtKatalogCennik);
            this.groupBox2.Controls.Add(this.cmbTypCenyCennik);
            this.groupBox2.Controls.Add(this.btnKatalogCennik);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.cmbKodKreskowyCennik);
            this.groupBox2.Location = new System.Drawing.Point(5, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(402, 152);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Eksport cennika";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(310, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Miejsce zapisu pliku OFERTA.TXT z wyeksportowanymi danymi:";
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Pobierany typ ceny:";
            //
            // txtKatalogCennik
            //
            this.txtKatalogCennik.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtKatalogCennik.Location = new System.Drawing.Point(6, 31);
            this.txtKatalogCennik.MaxLength = 255;
            this.txtKatalogCennik.Name = "txtKatalogCennik";
            this.txtKatalogCennik.ReadOnly = true;
            this.txtKatalogCennik.Size = new System.Drawing.Size(361, 20);
            this.txtKatalogCennik.TabIndex = 3;
            //
            // cmbTypCenyCennik
            //
            this.cmbTypCenyCennik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypCenyCennik.FormattingEnabled = true;
            this.cmbTypCenyCennik.Items.AddRange(new object[] {
			"Detaliczna brutto",
			"Hurtowa brutto",
			"Specjalna brutto",
			"Detaliczna netto",
			"Hurtowa netto",
			"Specjalna netto"});
            this.cmbTypCenyCennik.Location = new System.Drawing.Point(198, 78);
            this.cmbTypCenyCennik.Name = "cmbTypCenyCennik";
            this.cmbTypCenyCennik.Size = new System.Drawing.Size(169, 21);
            this.cmbTypCenyCennik.TabIndex = 2;
            //
            // btnKatalogCennik
            //
            this.btnKatalogCennik.Location = new System.Drawing.Point(368, 30);
            this.btnKatalogCennik.Name = "btnKatalogCennik";
            this.btnKatalogCennik.Size = new System.Drawing.Size(27, 21);
            this.btnKatalogCennik.TabIndex = 0;
            this.btnKatalogCennik.Text = "...";
            this.btnKatalogCennik.UseVisualStyleBackColor = true;
            this.btnKatalogCennik.Click += new System.EventHandler(this.BtnKatalogCennikClick);
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 57);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Kod kreskowy towarów:";
            //
            // cmbKodKreskowyCennik
            //
            this.cmbKodKreskowyCennik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKodKreskowyCennik.FormattingEnabled = true;
            this.cmbKodKreskowyCennik.Items.AddRange(new object[] {
			"podstawowy",
			"dodatkowy"});
            this.cmbKodKreskowyCennik.Location = new System.Drawing.Point(198, 54);
            this.cmbKodKreskowyCennik.Name = "cmbKodKreskowyCennik";
            this.cmbKodKreskowyCennik.Size = new System.Drawing.Size(169, 21);
            this.cmbKodKreskowyCennik.TabIndex = 1;
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 225);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(205, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Nie wczytuj towarów o stanie niezerowym:";
            //
            // chTowaryZerowe
            //
            this.chTowaryZerowe.AutoSize = true;
            this.chTowaryZerowe.Location = new System.Drawing.Point(229, 225);
            this.chTowaryZerowe.Name = "chTowaryZerowe";
            this.chTowaryZerowe.Size = new System.Drawing.Size(15, 14);
            this.chTowaryZerowe.TabIndex = 8;
            this.chTowaryZerowe.UseVisualStyleBackColor = true;
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 203);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(175, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Nie wczytuj towarów nieaktywnych:";
            //
            // chTowaryNieaktywne
            //
            this.chTowaryNieaktywne.AutoSize = true;
            this.chTowaryNieaktywne.Location = new System.Drawing.Point(229, 203);
            this.chTowaryNieaktywne.Name = "chTowaryNieaktywne";
            this.chTowaryNieaktywne.Size = new System.Drawing.Size(15, 14);
            this.chTowaryNieaktywne.TabIndex = 7;
            this.chTowaryNieaktywne.UseVisualStyleBackColor = true;
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 130);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(205, 13);
            this.label13.TabIndex = 26;
            this.label13.Text = "Nie wczytuj towarów o stanie niezerowym:";
            //
            // chTowaryZeroweCennik
            //
            this.chTowaryZeroweCennik.AutoSize = true;
            this.chTowaryZeroweCennik.Location = new System.Drawing.Point(228, 130);
            this.chTowaryZeroweCennik.Name = "chTowaryZeroweCennik";
            this.chTowaryZeroweCennik.Size = new System.Drawing.Size(15, 14);
            this.chTowaryZeroweCennik.TabIndex = 4;
            this.chTowaryZeroweCennik.UseVisualStyleBackColor = true;
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 108);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(175, 13);
            this.label14.TabIndex = 25;
            this.label14.Text = "Nie wczytuj towarów nieaktywnych:";
            //
            // chTowaryNieaktywneCennik
            //
            this.chTowaryNieaktywneCennik.AutoSize = true;
            this.chTowaryNieaktywneCennik.Location = new System.Drawing.Point(228, 108);
            this.chTowaryNieaktywneCennik.Name = "chTowaryNieaktywneCennik";
            this.chTowaryNieaktywneCennik.Size = new System.Drawing.Size(15, 14);
            this.chTowaryNieaktywneCennik.TabIndex = 3;
            this.chTowaryNieaktywneCennik.UseVisualStyleBackColor = true;
            //
            // frmParametry
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(413, 442);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParametry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry zestawienia";
            this.Load += new System.EventHandler(this.FrmParametryLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
