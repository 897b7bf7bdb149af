/*
 * Shows a window listing sales documents of one type (dok_Typ 2 or 11) with dok_Status 1 from a
 * SQL Server database, and exports the goods positions of the documents the user ticks as
 * colon-separated lines to a DOWODY.TXT file. On Load the grid gets an empty table, SetDocType
 * picks the document type, GetData fills the list for the chosen period, DoFilter applies the
 * optional frmFilter conditions as a RowFilter, and SortList applies the sort column. Changing the
 * period or pressing F5 repeats GetData, DoFilter and SortList in that order, because GetData
 * rebinds the grid to a fresh view and drops both the previous filter and the sort column. The
 * export repeats the period and filter conditions in SQL, then keeps only positions whose document
 * is ticked in the grid's table. m_bProcessing guards against re-entry while message pumping, and
 * window geometry, column widths and row height are kept in the registry under the ListaDokumentow
 * key.
 */
namespace Exp2PSS
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Document list window. It must be constructed with a connection that is already open, because
    /// every query calls ExecuteReader, ExecuteScalar or DataInterface.GetDataView on m_Connection
    /// and nothing in this class opens or closes it.
    /// </summary>
    public class frmSprzedaz : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem mnOdznaczWszystkie;
        private System.Windows.Forms.ToolStripMenuItem mnZaznaczWszystkie;
        private System.Windows.Forms.ToolStripMenuItem mnEdycja;
        private System.Windows.Forms.ToolStripButton tbDeleteFilter;
        private System.Windows.Forms.ToolStripButton tbFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnDeleteFilter;
        private System.Windows.Forms.ToolStripMenuItem mnFilter;
        private System.Windows.Forms.ToolStripProgressBar myProgressBar;
        private System.Windows.Forms.ToolStripLabel lOkres;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private Sirius.GridView myResultGrid;
        private System.Windows.Forms.Label lWait;
        private System.Windows.Forms.ToolStripButton tbtnEksport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox tcmbOkres;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnZestawienie;
        private System.Windows.Forms.ToolStripMenuItem mnWidok;
        private System.Windows.Forms.ToolStripMenuItem mnEksport;
        private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
        private System.Windows.Forms.ToolStripMenuItem mnUporzadkuj;
        private System.Windows.Forms.ToolStripMenuItem mnData;
        private System.Windows.Forms.ToolStripMenuItem mnNumer;
        private System.Windows.Forms.ToolStripMenuItem mnRosnaco;
        private System.Windows.Forms.ToolStripMenuItem mnMalejaco;
        private System.Windows.Forms.ToolStripMenuItem mnOdswiez;
        private System.Windows.Forms.ToolStripMenuItem mnWartosc;
        private System.Windows.Forms.ToolStripMenuItem mnKontrahent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ImageList myImageList;
        private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.MenuStrip myMainMenu;
        /// <summary>
        /// Filter dialog, kept between uses so its control values stay in force: DoFilter reads
        /// them for the list and MnEksportClick reads them for the export query. Null means no
        /// filter is active; MnDeleteFilterClick closes the dialog and sets this back to null.
        /// </summary>
        private frmFilter m_Filter;
        /// <summary>
        /// Connection passed in by the constructor. Dispose does not dispose it.
        /// </summary>
        private System.Data.SqlClient.SqlConnection m_Connection;
        /// <summary>
        /// Set to true around every SelectedIndex change made from code, so
        /// TcmbOkresSelectedIndexChanged returns at once instead of reloading the data or opening a
        /// period dialog.
        /// </summary>
        private bool m_bLoadForm;
        /// <summary>
        /// True only after "(nieokreślony)" (combo index 9) is chosen. GetData and the export then
        /// leave out both date bounds, and SetLabelValue clears the period label.
        /// </summary>
        private bool m_bNotSetDate;
        /// <summary>
        /// Inclusive period start. It is compared with dok_DataWyst as a yyyyMMdd string, so only
        /// the date part counts. The default of today matches combo index 0, which Load selects
        /// without reloading.
        /// </summary>
        private DateTime m_dtDateFrom = System.DateTime.Today;
        /// <summary>
        /// Inclusive period end, compared the same way as m_dtDateFrom.
        /// </summary>
        private DateTime m_dtDateTo = System.DateTime.Today;
        /// <summary>
        /// Value matched against dok_Typ. It stays 2 unless SetDocType reads the setting 2, which
        /// switches it to 11. It also decides the join column and the V/D document kind in the
        /// export.
        /// </summary>
        private int m_DocType = 2;

        /// <summary>
        /// Re-entry guard. GetData and the export set it while DoEvents and Refresh pump messages,
        /// and handlers that reload or export return early while it is true.
        /// </summary>
        private bool m_bProcessing;
        /// <summary>
        /// Combo index restored when a period dialog is cancelled. It is updated only after a
        /// successful reload, so a cancel goes back to the last period that was actually loaded.
        /// </summary>
        private int m_iLastSelected;

        /// <summary>
        /// Default window width used when the registry has no Width value. It equals the designer
        /// MinimumSize width.
        /// </summary>
        private const int m_StartWidth = 560;
        private const int m_StartHeight = 360;
        /// <summary>
        /// Fixed width of the tick column in FormatGrid. This width is never read from or saved to
        /// the registry.
        /// </summary>
        private const int m_MinColumnWidth = 20;

        /// <summary>
        /// Konstruktor okna
        /// </summary>
        public frmSprzedaz(System.Data.SqlClient.SqlConnection A_Connection)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.InitializeComponent();
            // Only stored here. No query runs until Load.
            this.m_Connection = A_Connection;
        }

        /// <summary>
        /// Zwalnia zasoby okna
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components such as myImageList. The database
            // connection is not among them.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. It routes menu items and toolbar buttons to shared handlers
        /// (export, filter, remove filter), and all four "Uporządkuj wg" items plus Rosnąco and
        /// Malejąco to SortList. Initial checks (mnData, mnRosnaco, mnDeleteFilter, tbDeleteFilter)
        /// describe the starting state: sorted by date, ascending, no filter. SortList drops the
        /// first three characters of a sort item's text, so each text must stay in the form "&amp;N
        /// Header", with Header equal to the column's HeaderText in FormatGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSprzedaz));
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
            this.mnData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNumer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnKontrahent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWartosc = new System.Windows.Forms.ToolStripMenuItem();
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
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcmbOkres = new System.Windows.Forms.ToolStripComboBox();
            this.lOkres = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.myProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.myImageList = new System.Windows.Forms.ImageList(this.components);
            this.lWait = new System.Windows.Forms.Label();
            this.myResultGrid = new Sirius.GridView();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.myMainMenu.SuspendLayout();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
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
            this.myMainMenu.Size = new System.Drawing.Size(552, 24);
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
            this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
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
                this.mnData,
                this.mnNumer,
                this.mnKontrahent,
                this.mnWartosc});
            this.mnUporzadkuj.Name = "mnUporzadkuj";
            this.mnUporzadkuj.Size = new System.Drawing.Size(156, 22);
            this.mnUporzadkuj.Text = "&Uporządkuj wg";
            //
            // mnData
            //
            this.mnData.Checked = true;
            this.mnData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnData.Name = "mnData";
            this.mnData.Size = new System.Drawing.Size(148, 22);
            this.mnData.Text = "&1 Data";
            this.mnData.Click += new System.EventHandler(this.SortList);
            //
            // mnNumer
            //
            this.mnNumer.Name = "mnNumer";
            this.mnNumer.Size = new System.Drawing.Size(148, 22);
            this.mnNumer.Text = "&2 Numer";
            this.mnNumer.Click += new System.EventHandler(this.SortList);
            //
            // mnKontrahent
            //
            this.mnKontrahent.Name = "mnKontrahent";
            this.mnKontrahent.Size = new System.Drawing.Size(148, 22);
            this.mnKontrahent.Text = "&3 Kontrahent";
            this.mnKontrahent.Click += new System.EventHandler(this.SortList);
            //
            // mnWartosc
            //
            this.mnWartosc.Name = "mnWartosc";
            this.mnWartosc.Size = new System.Drawing.Size(148, 22);
            this.mnWartosc.Text = "&4 Wartość";
            this.mnWartosc.Click += new System.EventHandler(this.SortList);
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
                this.toolStripLabel1,
                this.tcmbOkres,
                this.lOkres,
                this.toolStripSeparator3,
                this.myProgressBar,
                this.toolStripSeparator2});
            this.myToolStrip.Location = new System.Drawing.Point(0, 24);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(552, 25);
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
            // toolStripLabel1
            //
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(108, 22);
            this.toolStripLabel1.Text = "Dokumenty z okresu:";
            //
            // tcmbOkres
            //
            this.tcmbOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbOkres.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tcmbOkres.Items.AddRange(new object[] {
                "bieżący dzień",
                "bieżący tydzień",
                "bieżący miesiąc",
                "bieżący kwartał",
                "bieżący rok",
                "ostatnie 7 dni",
                "ostatnie 30 dni",
                "dowolny miesiąc",
                "dowolny okres",
                "(nieokreślony)"});
            this.tcmbOkres.Name = "tcmbOkres";
            this.tcmbOkres.Size = new System.Drawing.Size(121, 25);
            this.tcmbOkres.ToolTipText = "Wybierz okres";
            this.tcmbOkres.SelectedIndexChanged += new System.EventHandler(this.TcmbOkresSelectedIndexChanged);
            //
            // lOkres
            //
            this.lOkres.Name = "lOkres";
            this.lOkres.Size = new System.Drawing.Size(0, 22);
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Visible = false;
            //
            // myProgressBar
            //
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new System.Drawing.Size(100, 22);
            this.myProgressBar.Step = 1;
            this.myProgressBar.Visible = false;
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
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
            this.lWait.Location = new System.Drawing.Point(198, 142);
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
            this.myResultGrid.Location = new System.Drawing.Point(0, 49);
            this.myResultGrid.Name = "myResultGrid";
            this.myResultGrid.ReadOnly = true;
            this.myResultGrid.RowHeadersVisible = false;
            this.myResultGrid.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
            this.myResultGrid.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myResultGrid.Size = new System.Drawing.Size(552, 277);
            this.myResultGrid.TabIndex = 2;
            this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                this.dataGridTableStyle1});
            this.myResultGrid.TabStop = false;
            this.myResultGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyResultGridKeyDown);
            this.myResultGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MyResultGridMouseClick);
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
            // frmSprzedaz
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 326);
            this.Controls.Add(this.lWait);
            this.Controls.Add(this.myResultGrid);
            this.Controls.Add(this.myToolStrip);
            this.Controls.Add(this.myMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.myMainMenu;
            this.MinimumSize = new System.Drawing.Size(560, 360);
            this.Name = "frmSprzedaz";
            this.Text = "Eksport sprzedaży do programu SKLEP - lista dokumentów";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSprzedazFormClosed);
            this.Load += new System.EventHandler(this.FrmSprzedazLoad);
            this.ResizeEnd += new System.EventHandler(this.FrmSprzedazResizeEnd);
            this.myMainMenu.ResumeLayout(false);
            this.myMainMenu.PerformLayout();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Przed uruchomieniem, ustawia parametry zestawienia
        /// </summary>
        private void FrmSprzedazLoad(object sender, System.EventArgs e)
        {
            // Load order matters. The empty table gives FormatGrid a DataView to map against, the
            // document type must be known before GetData builds its query, and DoFilter must
            // follow GetData because it sets RowFilter on the view that GetData installs. Geometry
            // is restored from the registry at the end.
            Microsoft.Win32.RegistryKey key = null;
            // FormatGrid and WriteToRegistry use this same key for column widths, row height and
            // window geometry.
            string keyPath = DataInterface.AppRegistryPath + "\\ListaDokumentow";
            int iValue = 0;

            try
            {
                // ustawienie grida
                this.myResultGrid.DataSource = this.GetTableStructure();

                // formatowanie tabeli
                this.FormatGrid(this.myResultGrid);
                this.ActiveControl = this.myResultGrid;
                this.myResultGrid.Focus();

                // sortowanie
                this.myResultGrid.SortChanged += new System.EventHandler(this.SortChanged);
                // DropDownItems[0] is "&1 Data", so SortList resolves it to grid column 1. The
                // sort direction is left as the grid has it.
                this.SortList(this.mnUporzadkuj.DropDownItems[0], null);

                // Must run before GetData, whose WHERE clause uses m_DocType.
                this.SetDocType();
                // Replaces the DataSource set above with real rows. The RowFilter applied by
                // DoFilter survives only until the next GetData.
                this.GetData();
                this.DoFilter();
                this.m_bLoadForm = true;
                // Index 0 ("bieżący dzień") matches the field defaults of today to today, so the
                // handler is suppressed and no second reload happens.
                this.tcmbOkres.ComboBox.SelectedIndex = 0;
                this.m_bLoadForm = false;
                this.SetLabelValue();

                // Opened read-only. A missing key is created, so on first start every GetValue
                // below falls back to its default.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                if (key == null)
                {
                    key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
                }
                if (key != null)
                {
                    // A stored Maximized state restores the maximized window and ignores the saved
                    // bounds. Any other state restores the saved size and position.
                    if ((int)key.GetValue("State", FormWindowState.Normal) == (int)FormWindowState.Maximized)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        iValue = m_StartWidth;
                        // When the stored text does not parse, TryParse sets iValue to 0, not to
                        // the default placed in it on the line above.
                        int.TryParse(key.GetValue("Width", iValue).ToString(), out iValue);
                        this.Width = iValue;

                        iValue = m_StartHeight;
                        int.TryParse(key.GetValue("Height", iValue).ToString(), out iValue);
                        this.Height = iValue;

                        // The default position centres the window on the primary screen. For
                        // example, a screen 1920 wide and a window 560 wide give (1920 - 560) / 2
                        // = 680.
                        iValue = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
                        int.TryParse(key.GetValue("X", iValue).ToString(), out iValue);
                        this.Left = iValue;

                        iValue = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
                        int.TryParse(key.GetValue("Y", iValue).ToString(), out iValue);
                        this.Top = iValue;
                    }
                    // Recentres the "Proszę czekać ..." label for the size just restored, because
                    // ResizeEnd is not raised by setting Width and Height from code.
                    this.FrmSprzedazResizeEnd(null, null);
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading, whether from SQL or the registry, is passed on to
                // whoever raised Load.
                throw ex;
            }
        }

        private void FrmSprzedazFormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by any route, including Zakończ, saves geometry and row height.
            this.WriteToRegistry();
        }

        /// <summary>
        /// Metoda jest wywoływana na zakończenie ruchu okna.
        /// Metoda ta służy do wyśrodkowania komunikatu "Proszę czekać ..."
        /// </summary>
        private void FrmSprzedazResizeEnd(object sender, System.EventArgs e)
        {
            // Centres lWait over the grid. With the designer sizes, top 49, height 277 and label
            // height 33 give 49 + (277 - 33) / 2 = 171.
            this.lWait.Top = this.myResultGrid.Top + (this.myResultGrid.Height - this.lWait.Height) / 2;
            this.lWait.Left = this.myResultGrid.Left + (this.myResultGrid.Width - this.lWait.Width) / 2;
        }

        private void MyResultGridMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A mouse click toggles a row only when it hits a cell in the tick column.
            // CheckUnCheckRow applies those checks.
            this.CheckUnCheckRow(true, e.X, e.Y);
        }

        private void MyResultGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Space toggles the current row whatever column the cursor is in.
            if (e.KeyCode == System.Windows.Forms.Keys.Space) // zaznaczenie/odznaczenie pojedynczej linii
            {
                this.CheckUnCheckRow(false, 0, 0);
            }
        }
        /// <summary>
        /// Metoda jest wywoływana po wybraniu okresu sprzedaży
        /// </summary>
        private void TcmbOkresSelectedIndexChanged(object sender, System.EventArgs e)
        {
            DateTime dtValue;
            frmOkres frm;
            int iSelected = 0;
            // Taken before GetData, which resets SortedColumn to 1. The minus one turns the
            // 1-based grid column (tick column not counted) into the 0-based index of the
            // "Uporządkuj wg" item used at the end.
            int iSortedColumn = this.myResultGrid.SortedColumn - 1;

            if (this.m_bLoadForm)
            {
                return;
            }

            if (this.m_bProcessing)
            {
                return;
            }

            // Cleared for every choice, so only index 9 leaves the bounds switched off.
            this.m_bNotSetDate = false;

            iSelected = this.tcmbOkres.ComboBox.SelectedIndex;
            switch (iSelected)
            {
                case 0: // bieżący dzień
                    this.m_dtDateFrom = System.DateTime.Today;
                    this.m_dtDateTo = System.DateTime.Today;
                    break;
                // The week runs Sunday to Saturday because DayOfWeek counts Sunday as 0. On a
                // Wednesday (3) the range is today - 3 to today + 3.
                case 1: // bieżący tydzień
                    dtValue = System.DateTime.Today;
                    this.m_dtDateFrom = dtValue.AddDays(-1 * Convert.ToInt32(System.DateTime.Today.DayOfWeek));
                    dtValue = System.DateTime.Today;
                    this.m_dtDateTo = dtValue.AddDays(6 - Convert.ToInt32(System.DateTime.Today.DayOfWeek));
                    break;
                // Runs from the 1st to the last day of the current month. On the 17th of a 30-day
                // month: from = today - 16, to = today + (30 - 17) = today + 13, the 30th.
                case 2: // bieżący miesiąc
                    dtValue = System.DateTime.Today;
                    this.m_dtDateFrom = dtValue.AddDays(-1 * (System.DateTime.Today.Day - 1));
                    dtValue = System.DateTime.Today;
                    this.m_dtDateTo = dtValue.AddDays(System.DateTime.DaysInMonth(System.DateTime.Today.Year, System.DateTime.Today.Month) - System.DateTime.Today.Day);
                    break;
                // Quarter bounds are fixed by month: Jan–Mar, Apr–Jun, Jul–Sep, Oct–Dec.
                case 3: // bieżący kwartał
                    dtValue = System.DateTime.Today;
                    switch (dtValue.Month)
                    {
                        case 1:
                        case 2:
                        case 3: // pierwszy kwartał
                            dtValue = System.DateTime.Today;
                            this.m_dtDateFrom = new DateTime(dtValue.Year, 1, 1);
                            dtValue = System.DateTime.Today;
                            this.m_dtDateTo = new DateTime(dtValue.Year, 3, 31);
                            break;
                        case 4:
                        case 5:
                        case 6: // drugi kwartał
                            dtValue = System.DateTime.Today;
                            this.m_dtDateFrom = new DateTime(dtValue.Year, 4, 1);
                            dtValue = System.DateTime.Today;
                            this.m_dtDateTo = new DateTime(dtValue.Year, 6, 30);
                            break;
                        case 7:
                        case 8:
                        case 9: // trzeci kwartał
                            dtValue = System.DateTime.Today;
                            this.m_dtDateFrom = new DateTime(dtValue.Year, 7, 1);
                            dtValue = System.DateTime.Today;
                            this.m_dtDateTo = new DateTime(dtValue.Year, 9, 30);
                            break;
                        case 10:
                        case 11:
                        case 12: // czwarty kwartał
                            dtValue = System.DateTime.Today;
                            this.m_dtDateFrom = new DateTime(dtValue.Year, 10, 1);
                            dtValue = System.DateTime.Today;
                            this.m_dtDateTo = new DateTime(dtValue.Year, 12, 31);
                            break;
                    }
                    break;
                case 4: // bieżący rok
                    dtValue = System.DateTime.Today;
                    this.m_dtDateFrom = new DateTime(dtValue.Year, 1, 1);
                    dtValue = System.DateTime.Today;
                    this.m_dtDateTo = new DateTime(dtValue.Year, 12, 31);
                    break;
                // Both ends are inclusive, so this range covers eight calendar dates: today minus
                // 7 through today.
                case 5: // ostatnie 7 dni
                    dtValue = System.DateTime.Today;
                    this.m_dtDateFrom = dtValue.AddDays(-7);
                    this.m_dtDateTo = System.DateTime.Today;
                    break;
                // Inclusive as well: today minus 30 through today, 31 dates.
                case 6: // ostatnie 30 dni
                    dtValue = System.DateTime.Today;
                    this.m_dtDateFrom = dtValue.AddDays(-30);
                    this.m_dtDateTo = System.DateTime.Today;
                    break;
                case 7: // dowolny miesiąc
                    // The dialog opens with the current range. OK takes its two dates; cancel
                    // falls through to the branch that restores the previous choice.
                    frm = new frmOkres(true, this.m_dtDateFrom, this.m_dtDateTo);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.m_dtDateFrom = frm.GetDateFrom();
                        this.m_dtDateTo = frm.GetDateTo();
                    }
                    else
                    {
                        // Cancelling puts the combo back to the last loaded period under
                        // m_bLoadForm and returns before any reload, so the data, label and
                        // m_iLastSelected stay as they were.
                        this.m_bLoadForm = true;
                        this.tcmbOkres.ComboBox.SelectedIndex = this.m_iLastSelected;
                        this.m_bLoadForm = false;
                        return;
                    }
                    break;
                case 8: // dowolny okres
                    frm = new frmOkres(false, this.m_dtDateFrom, this.m_dtDateTo);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.m_dtDateFrom = frm.GetDateFrom();
                        this.m_dtDateTo = frm.GetDateTo();
                    }
                    else
                    {
                        this.m_bLoadForm = true;
                        this.tcmbOkres.ComboBox.SelectedIndex = this.m_iLastSelected;
                        this.m_bLoadForm = false;
                        return;
                    }
                    break;
                case 9: // nieokreślony
                    // No dates are changed, so picking a period later still starts from the last
                    // range when a dialog opens.
                    this.m_bNotSetDate = true;
                    break;
            }

            // Reload for the new period, reapply the filter to the new view, then restore the sort
            // column captured before the reload.
            this.GetData();
            this.DoFilter();
            this.SortList(this.mnUporzadkuj.DropDownItems[iSortedColumn], null);

            // Reached only after a successful reload, which makes this the index a later cancel
            // returns to.
            this.m_iLastSelected = this.tcmbOkres.ComboBox.SelectedIndex;
            this.SetLabelValue();
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Widok>Odśwież
        /// </summary>
        private void MnOdswiezClick(object sender, System.EventArgs e)
        {
            // Read before the reload, because GetData sets the sort column back to 1.
            int i = this.myResultGrid.SortedColumn - 1;

            if (this.m_bProcessing)
            {
                return;
            }

            // Same period and filter, so new or changed documents show up. All ticks are reset,
            // because GetData marks every loaded document as selected.
            this.GetData();
            this.DoFilter();
            this.SortList(this.mnUporzadkuj.DropDownItems[i], null);
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Zestawienie>Eksport
        /// </summary>
        private void MnEksportClick(object sender, System.EventArgs e)
        {
            // Export flow: check there is a ticked document, take the folder from the registry,
            // read the export settings from one adr__Ewid row, create the file, query the
            // positions, load the optional barcode and stock lookups and the contractor field
            // names, then write one line per position of a ticked document.
            System.Data.SqlClient.SqlCommand myCom = null;
            System.Data.DataView myView = null;
            System.Data.DataView myCodeView = null; // EAN
            System.Data.DataView myStockView = null; // Stan towaru
            System.Data.DataView myParamView = null; // Parametry kontrahenta
            System.Data.SqlClient.SqlDataReader myDataReader = null;
            Microsoft.Win32.RegistryKey key = null;
            System.Windows.Forms.Cursor currentCursor = Cursor;

            string sSql = "";
            string sFolder = "";
            string sSkrotFirmy = "";
            string sLine = "";
            string sTemp = "";
            double dValue = 0.0;
            double dIlosc = 0.0;
            int i = 0;
            int j = 0;
            int iTypCeny = 1;
            int iSymbolOdbiorcy = 0;
            int iTowaryNieaktywne = 0;
            int iTowaryZerowe = 0;
            int iKodKreskowy = 0;
            int iPrefix = 1;
            int iRodzaj = 0;
            int iNumber = 0;
            bool bSelected = false;
            FileStream myFile;
            StreamWriter sw;

            if (this.m_bProcessing)
            {
                return;
            }
            // An empty list has nothing to export. The method returns without any message.
            if (this.myResultGrid.Count == 0)
            {
                return;
            }

            // Sprawdzenie czy jest coś zaznaczonego
            for (i = 0; i < this.myResultGrid.dataView.Table.Rows.Count; i++)
            {
                // Scans the underlying table rather than the filtered view, so a ticked document
                // hidden by the current filter still counts as a selection.
                if (this.myResultGrid.dataView.Table.Rows[i]["w_IsSelect"].ToString() == "1")
                {
                    bSelected = true;
                    break;
                }
            }
            // With nothing ticked the export stops without a message or a file.
            if (!bSelected)
            {
                return;
            }

            // Ustawienie folderu eksportu
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\Parametry");
            // The folder is the Folder value under the Parametry key. That key is created if
            // missing, which makes the folder empty and stops the export below.
            if (key != null)
            {
                sFolder = key.GetValue("Folder", "").ToString();
                key.Close();
            }
            if (sFolder.Length == 0)
            {
                MessageBox.Show(this, "Nie ustawiono w parametrach zestawienia katalogu, w którym należy stworzyć plik DOWODY.TXT", "Brak parametru", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!Directory.Exists(sFolder))
            {
                MessageBox.Show(this, "Katalog ustawiony w parametrach zestawienia jest niepoprawny.", "Niepoprawny parametr", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Length is at least 1 here, because empty folders were rejected above. A trailing
            // backslash is added only when missing, before the fixed file name.
            if (sFolder.Substring(sFolder.Length - 1) != "\\")
            {
                sFolder = sFolder + "\\";
            }
            sFolder = sFolder + "DOWODY.TXT";

            using (myCom = new System.Data.SqlClient.SqlCommand())
            {
                myCom.Connection = this.m_Connection;
                // This row's address columns hold the export settings: adr_Nazwa the company
                // abbreviation, adr_Kod the barcode mode, adr_Telefon the number-prefix flag,
                // adr_Faks the price type, adr_Powiat the contractor-symbol source, adr_Ulica the
                // skip-blocked-goods flag and adr_Miejscowosc the skip-zero-stock flag.
                sSql = "SELECT adr_Nazwa, adr_Kod, adr_Telefon, adr_Faks, adr_Powiat, adr_Ulica, adr_Miejscowosc FROM adr__Ewid";
                sSql = sSql + " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
                myCom.CommandText = sSql;
                myDataReader = myCom.ExecuteReader();
                if (myDataReader.Read())
                {
                    if (!Convert.IsDBNull(myDataReader.GetValue(0)))
                    {
                        sSkrotFirmy = myDataReader.GetValue(0).ToString();
                        // The abbreviation is cut to 20 characters and then trimmed, so the result
                        // may be shorter than 20.
                        if (sSkrotFirmy.Length > 20)
                        {
                            sSkrotFirmy = sSkrotFirmy.Substring(0, 20);
                        }
                        sSkrotFirmy = sSkrotFirmy.Trim();
                    }
                    // A value that does not parse leaves 0. For the barcode mode that means the
                    // basic barcode, and for the price type it means the default (net) branch.
                    int.TryParse(myDataReader.GetValue(1).ToString(), out iKodKreskowy);
                    // The prefix flag alone falls back to 1 on a bad value, which keeps the
                    // document symbol in the invoice number.
                    if (!int.TryParse(myDataReader.GetValue(2).ToString(), out iPrefix))
                    {
                        iPrefix = 1;
                    }
                    int.TryParse(myDataReader.GetValue(3).ToString(), out iTypCeny);
                    int.TryParse(myDataReader.GetValue(4).ToString(), out iSymbolOdbiorcy);
                    int.TryParse(myDataReader.GetValue(5).ToString(), out iTowaryNieaktywne);
                    int.TryParse(myDataReader.GetValue(6).ToString(), out iTowaryZerowe);
                }
                myDataReader.Close();
            }
            // Also fires when no adr__Ewid row matched, since the abbreviation then stays empty.
            // This happens before any file is created.
            if (sSkrotFirmy.Length == 0)
            {
                MessageBox.Show(this, "Nie ustawiono w parametrach zestawienia skrótu firmy.", "Brak parametru", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // FileMode.Create overwrites an existing DOWODY.TXT in full.
                myFile = new FileStream(sFolder, FileMode.Create, FileAccess.Write);
            }
            catch (IOException)
            {
                myFile = null;
            }
            catch (UnauthorizedAccessException)
            {
                myFile = null;
            }
            // Only IOException and UnauthorizedAccessException are turned into this message. Any
            // other exception from the FileStream constructor propagates.
            if (myFile == null)
            {
                MessageBox.Show(this, "Nie można stworzyć pliku DOWODY.TXT", "Brak pliku", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            sw = new StreamWriter(myFile);

            // Przetwarzanie danych
            this.Cursor = Cursors.WaitCursor;
            // Set before the slow queries, so refresh, period change and another export return
            // early while the UI repaints.
            this.m_bProcessing = true;
            this.lWait.Visible = true;
            this.Refresh();

            // Selects the position, product, document, VAT and contractor columns. kh_Pole1 to
            // kh_Pole8 are read for the contractor-symbol options.
            sSql = "SELECT dok_DataWyst, tw_PodstKodKresk, tw_PKWiU, tw_Nazwa, tw_Rodzaj, ob_CenaMag, ob_CenaNetto, ob_CenaBrutto, ob_WartNetto, ob_WartBrutto, ob_Jm, ob_Ilosc, dok_NrPelny, kh_Symbol, tw_SWW, vat_Symbol, ob_TowId, dok_Id, ";
            sSql = sSql + "kh_Pole1, kh_Pole2, kh_Pole3, kh_Pole4, kh_Pole5, kh_Pole6, kh_Pole7, kh_Pole8";
            sSql = sSql + " FROM dok_Pozycja";
            // Positions are joined through ob_DokMagId for document type 11 and through
            // ob_DokHanId otherwise.
            sSql = sSql + " INNER JOIN dok__Dokument ON dok_Pozycja." + (this.m_DocType == 11 ? "ob_DokMagId" : "ob_DokHanId") + " = dok__Dokument.dok_Id";
            sSql = sSql + " INNER JOIN tw__Towar ON dok_Pozycja.ob_TowId = tw__Towar.tw_Id";
            sSql = sSql + " INNER JOIN kh__Kontrahent ON dok__Dokument.dok_OdbiorcaId = kh__Kontrahent.kh_Id";
            sSql = sSql + " INNER JOIN sl_StawkaVAT ON dok_Pozycja.ob_VatId = sl_StawkaVAT.vat_Id";

            // The subquery repeats GetData's type, status and period conditions, plus the same
            // filter conditions DoFilter applies to the list. The ticked state is checked later in
            // the write loop.
            sSql = sSql + " WHERE (dok_Id IN (";
            sSql = sSql + "SELECT dok_Id FROM dok__Dokument INNER JOIN adr_Historia ON dok__Dokument.dok_OdbiorcaAdreshId=adr_Historia.adrh_Id";
            sSql = sSql + " WHERE (dok_Typ = " + this.m_DocType.ToString() + ")";
            sSql = sSql + " AND (dok_Status = 1)";
            if (!this.m_bNotSetDate)
            {
                // Dates go in as yyyyMMdd string literals, the same form GetData uses.
                sSql = sSql + " AND (dok_DataWyst >= '" + this.m_dtDateFrom.ToString("yyyyMMdd") + "')";
                sSql = sSql + " AND (dok_DataWyst <= '" + this.m_dtDateTo.ToString("yyyyMMdd") + "')";
            }
            if (this.m_Filter != null)
            {
                if (this.m_Filter.dtpDataOd.Checked)
                {
                    sSql = sSql + " AND (dok_DataWyst >= '" + this.m_Filter.dtpDataOd.Value.ToString("yyyyMMdd") + "')";
                }
                if (this.m_Filter.dtpDataDo.Checked)
                {
                    sSql = sSql + " AND (dok_DataWyst <= '" + this.m_Filter.dtpDataDo.Value.ToString("yyyyMMdd") + "')";
                }
                if ((this.m_Filter.txtNumerOd.Text.Trim().Length > 0) && (int.TryParse(this.m_Filter.txtNumerOd.Text.Trim(), out iNumber)))
                {
                    sSql = sSql + " AND (dok_Nr >= " + iNumber.ToString() + ")";
                }
                if ((this.m_Filter.txtNumerDo.Text.Trim().Length > 0) && (int.TryParse(this.m_Filter.txtNumerDo.Text.Trim(), out iNumber)))
                {
                    sSql = sSql + " AND (dok_Nr <= " + iNumber.ToString() + ")";
                }
                if (this.m_Filter.txtKontrahent.Text.Trim().Length > 0)
                {
                    sSql = sSql + " AND (adrh_Nazwa LIKE '%" + this.m_Filter.txtKontrahent.Text.Trim().Replace("'", "''") + "%')";
                }
                if ((this.m_Filter.txtWartosc.Text.Trim().Length > 0) && (double.TryParse(this.m_Filter.txtWartosc.Text.Trim(), out dValue)))
                {
                    // The comparison operator is taken as written from the cmbWartosc text. A
                    // decimal comma is turned into a dot, so "12,5" becomes 12.5 in SQL.
                    sSql = sSql + " AND (dok_WartBrutto " + this.m_Filter.cmbWartosc.Text.Trim() + " " + dValue.ToString().Replace(',', '.') + ")";
                }
            }
            sSql = sSql + "))";

            // Excludes tw_Rodzaj 2, which the comment marks as services, and deleted products.
            sSql = sSql + " AND (tw_Rodzaj <> 2)"; // nie pobieramy usług
            sSql = sSql + " AND (tw_Usuniety = 0)";

            // When that setting is 1, blocked products are excluded as well.
            if (iTowaryNieaktywne == 1)
            { // nie pobieramy towarów, którzy są zablokowani na liście towarów
                sSql = sSql + " AND (tw_Zablokowany = 0)";
            }

            // Rows are read through myView.Table below, in the order the query returns them.
            myView = DataInterface.GetDataView(this.m_Connection, sSql, new string[] { "dok_DataWyst", "tw_PodstKodKresk", "tw_PKWiU", "tw_Nazwa", "tw_Rodzaj", "ob_CenaMag", "ob_CenaNetto", "ob_CenaBrutto", "ob_WartNetto", "ob_WartBrutto", "ob_Jm", "ob_Ilosc", "dok_NrPelny", "kh_Symbol", "tw_SWW", "vat_Symbol", "ob_TowId", "dok_Id", "kh_Pole1", "kh_Pole2", "kh_Pole3", "kh_Pole4", "kh_Pole5", "kh_Pole6", "kh_Pole7", "kh_Pole8" });
            // Barcode mode 2 loads the whole barcode table in kk_Id order, so the write loop can
            // take each product's first non-empty code.
            if (iKodKreskowy == 2)
            {
                // Odczytanie kodu EAN towarów
                sSql = "SELECT kk_IdTowar, kk_Kod FROM tw_KodKreskowy";
                sSql = sSql + " ORDER BY kk_Id ASC";
                myCodeView = DataInterface.GetDataView(this.m_Connection, sSql, new string[] { "kk_IdTowar", "kk_Kod" });
            }
            // Holds only products whose summed stock is above zero. A product that is missing here
            // has a total of zero or less, or no stock rows at all.
            if (iTowaryZerowe == 1)
            {
                // Odczytanie stanu towaru
                sSql = "SELECT st_TowId, SUM(st_Stan) AS w_Stan FROM tw_Stan";
                sSql = sSql + " GROUP BY st_TowId";
                sSql = sSql + " HAVING SUM(st_Stan) > 0";
                myStockView = DataInterface.GetDataView(this.m_Connection, sSql, new string[] { "st_TowId", "w_Stan" });
            }
            // Odczytanie parametrów kontrahenta
            sSql = "SELECT khp_Nazwa1, khp_Nazwa2, khp_Nazwa3, khp_Nazwa4, khp_Nazwa5, khp_Nazwa6, khp_Nazwa7, khp_Nazwa8 FROM " + DataInterface.KhParametrTable;
            myParamView = DataInterface.GetDataView(this.m_Connection, sSql, new string[] { "khp_Nazwa1", "khp_Nazwa2", "khp_Nazwa3", "khp_Nazwa4", "khp_Nazwa5", "khp_Nazwa6", "khp_Nazwa7", "khp_Nazwa8" });

            // zapisywanie danych do pliku
            this.myProgressBar.Minimum = 0;
            // The progress bar counts every position returned, ticked or not.
            this.myProgressBar.Maximum = myView.Table.Rows.Count;
            this.myProgressBar.Value = this.myProgressBar.Minimum;
            this.myProgressBar.Visible = true;
            for (i = 0; i < myView.Table.Rows.Count; i++)
            {
                bSelected = false;
                this.myProgressBar.Value = i + 1;
                // Linear search of the grid's table for the row whose w_Id equals this position's
                // dok_Id. It stops at the first match either way, so the cost is positions ×
                // documents.
                for (j = 0; j < this.myResultGrid.dataView.Table.Rows.Count; j++)
                {
                    if (myView.Table.Rows[i]["dok_Id"].ToString() == this.myResultGrid.dataView.Table.Rows[j]["w_Id"].ToString())
                    {
                        if (this.myResultGrid.dataView.Table.Rows[j]["w_IsSelect"].ToString() == "1")
                        {
                            bSelected = true;
                            break;
                        }
                        else
                        {
                            bSelected = false;
                            break;
                        }
                    }
                }
                // Positions whose document is unticked, or missing from the grid's table, are
                // skipped.
                if (bSelected)
                {
                    if (iTowaryZerowe == 1)
                    { // pobierany towar, którego stan jest > 0
                        // With zero-stock skipping on, a position whose product is missing from
                        // the stock view is left out of the file.
                        myStockView.RowFilter = "st_TowId = " + myView.Table.Rows[i]["ob_TowId"].ToString();
                        if (myStockView.Count == 0)
                        {
                            continue;
                        }
                    }
                    // skrót firmy
                    sLine = sSkrotFirmy.Replace(":", "").Trim();
                    sLine += ":";

                    // data wystawienia
                    sLine += Convert.ToDateTime(myView.Table.Rows[i]["dok_DataWyst"].ToString()).ToString("yyyyMMdd");
                    sLine += ":";

                    if (iKodKreskowy == 2)
                    {
                        // kod kreskowy EAN-13
                        myCodeView.RowFilter = "kk_IdTowar = " + myView.Table.Rows[i]["ob_TowId"].ToString();
                        // Takes the first non-empty kk_Kod in kk_Id order. If the product has
                        // none, the barcode field stays empty even when tw_PodstKodKresk is set.
                        for (j = 0; j < myCodeView.Count; j++)
                        {
                            if ((!Convert.IsDBNull(myCodeView[j]["kk_Kod"])) && (myCodeView[j]["kk_Kod"].ToString().Trim().Length > 0))
                            {
                                sLine += myCodeView[j]["kk_Kod"].ToString().Replace(":", "").Trim();
                                break;
                            }
                        }
                    }
                    else
                    {
                        // podstawowy kod kreskowy
                        sLine += myView.Table.Rows[i]["tw_PodstKodKresk"].ToString().Replace(":", "").Trim();
                    }
                    sLine += ":";

                    // symbol PKWiU
                    sLine += myView.Table.Rows[i]["tw_PKWiU"].ToString().Replace(":", "").Trim();
                    sLine += ":";

                    // nazwa towaru
                    sLine += myView.Table.Rows[i]["tw_Nazwa"].ToString().Replace(":", "").Trim();
                    sLine += ":";

                    // rodzaj towaru: O - obcy, T - własny
                    iRodzaj = 0;
                    int.TryParse(myView.Table.Rows[i]["tw_Rodzaj"].ToString(), out iRodzaj);
                    // A tw_Rodzaj of 4 writes "O". Any other value, including one that does not
                    // parse, writes "T".
                    if (iRodzaj == 4)
                    {
                        sLine += "O";
                    }
                    else
                    {
                        sLine += "T";
                    }
                    sLine += ":";

                    // cena
                    dValue = dIlosc = 0.0;
                    // Price types: 1 net unit price, 2 net value per unit, 3 gross unit price, 4
                    // gross value per unit, 5 warehouse price, anything else net unit price. For
                    // type 2, a net value of 100 and a quantity of 3 give 33.333…, rounded to
                    // 33.33 and written as "33.33".
                    switch (iTypCeny)
                    {
                        case 1: // cena netto
                            double.TryParse(myView.Table.Rows[i]["ob_CenaNetto"].ToString(), out dValue);
                            // "#0.00" uses the current culture's decimal separator. Replacing a
                            // comma with a dot makes "33,33" into "33.33" whatever the locale.
                            sLine += dValue.ToString("#0.00").Replace(",", ".").Trim();
                            break;
                        case 2: // cena sprzedaży bez VAT
                            double.TryParse(myView.Table.Rows[i]["ob_WartNetto"].ToString(), out dValue);
                            double.TryParse(myView.Table.Rows[i]["ob_Ilosc"].ToString(), out dIlosc);
                            if (dIlosc != 0)
                            {
                                dValue = dValue / dIlosc;
                            }
                            else
                            {
                                // A zero or unreadable quantity writes 0.00 instead of dividing by
                                // zero.
                                dValue = 0.0;
                            }
                            dValue = Math.Round(dValue, 2);
                            sLine += dValue.ToString("#0.00").Replace(",", ".").Trim();
                            break;
                        case 3: // cena brutto
                            double.TryParse(myView.Table.Rows[i]["ob_CenaBrutto"].ToString(), out dValue);
                            sLine += dValue.ToString("#0.00").Replace(",", ".").Trim();
                            break;
                        case 4: // cena sprzedaży z VAT
                            double.TryParse(myView.Table.Rows[i]["ob_WartBrutto"].ToString(), out dValue);
                            double.TryParse(myView.Table.Rows[i]["ob_Ilosc"].ToString(), out dIlosc);
                            if (dIlosc != 0)
                            {
                                dValue = dValue / dIlosc;
                            }
                            else
                            {
                                dValue = 0.0;
                            }
                            dValue = Math.Round(dValue, 2);
                            sLine += dValue.ToString("#0.00").Replace(",", ".").Trim();
                            break;
                        case 5: // cena magazynowa
                            double.TryParse(myView.Table.Rows[i]["ob_CenaMag"].ToString(), out dValue);
                            sLine += dValue.ToString("#0.00").Replace(",", ".").Trim();
                            break;
                        default: // cena netto
                            double.TryParse(myView.Table.Rows[i]["ob_CenaNetto"].ToString(), out dValue);
                            sLine += dValue.ToString("#0.00").Replace(",", ".").Trim();
                            break;
                    }
                    sLine += ":";

                    // VAT :
                    sLine += ":";

                    // jednostka miary
                    sTemp = myView.Table.Rows[i]["ob_Jm"].ToString().Replace(":", "").Trim();
                    // The unit is cut to at most 3 characters. For example, "opak" becomes "opa".
                    if (sTemp.Length > 3) // zgodnie z dokumentacją jako technika-eksport towarów
                    {
                        sTemp = sTemp.Substring(0, 3);
                    }
                    sTemp = sTemp.Trim();
                    sLine += sTemp;
                    sLine += ":";

                    // ilość towarów
                    dValue = 0.0;
                    double.TryParse(myView.Table.Rows[i]["ob_Ilosc"].ToString(), out dValue);
                    // Quantity is written with three decimals and a dot, so 2.5 becomes "2.500".
                    sLine += dValue.ToString("#0.000").Replace(",", ".").Trim();
                    sLine += ":";

                    // stawka VAT
                    sTemp = myView.Table.Rows[i]["vat_Symbol"].ToString().Replace(":", "").Trim().ToUpper();
                    sLine += sTemp;
                    sLine += ":";

                    // numer faktury
                    sTemp = myView.Table.Rows[i]["dok_NrPelny"].ToString().Replace(":", "").Trim();
                    // When the prefix flag is 0, everything up to and including the first space is
                    // dropped, so "FS 123/A" becomes "123/A". A number with no space, or with the
                    // space last, is kept whole.
                    if (iPrefix == 0)
                    { // usunięcie symbolu dokumentu
                        j = sTemp.IndexOf(' ');
                        if ((j >= 0) && (sTemp.Length > j + 1))
                        {
                            sTemp = sTemp.Substring(j + 1);
                        }
                        sTemp = sTemp.Trim();
                    }
                    sLine += sTemp;
                    sLine += ":";

                    // typ faktury : + wartość netto, - wartość brutto
                    sLine += "+";
                    sLine += ":";

                    // rodzaj dokumentu (V - faktura VAT, D - faktura detaliczna PTU, O - faktura obca)
                    if (this.m_DocType == 2)
                    {
                        sLine += "V";
                    }
                    else
                    {
                        sLine += "D";
                    }
                    sLine += ":";

                    // skrót kontrahenta
                    switch (iSymbolOdbiorcy)
                    {
                        case 0: // 0 - skrót kontrahenta
                            sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            break;
                        case 1: // 1 - kontrahent pole 1
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa1"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole1"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 2: // 2 - kontrahent pole 2
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa2"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole2"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 3: // 3 - kontrahent pole 3
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa3"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole3"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 4: // 4 - kontrahent pole 4
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa4"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole4"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 5: // 5 - kontrahent pole 5
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa5"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole5"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 6: // 6 - kontrahent pole 6
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa6"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole6"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 7: // 7 - kontrahent pole 7
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa7"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole7"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                        case 8: // 8 - kontrahent pole 8
                            if ((myParamView.Count > 0) && (myParamView[0]["khp_Nazwa8"].ToString().Length > 0))
                            {
                                sLine += myView.Table.Rows[i]["kh_Pole8"].ToString().Replace(":", "").Trim();
                            }
                            else
                            {
                                sLine += myView.Table.Rows[i]["kh_Symbol"].ToString().Replace(":", "").Trim();
                            }
                            break;
                    }
                    sLine += ":";

                    // Sposób płatności
                    sLine += "3";
                    sLine += ":";

                    // numer SWW
                    sLine += myView.Table.Rows[i]["tw_SWW"].ToString().Replace(":", "").Trim();
                    sLine += ":";

                    // zapisanie rekordu
                    sw.WriteLine(sLine);
                }
            }
            // Closing the writer flushes it and closes the underlying FileStream too.
            sw.Close();

            // Restores the UI state that was set before processing, including the saved cursor.
            this.m_bProcessing = false;
            this.lWait.Visible = false;
            this.myProgressBar.Visible = false;
            Cursor = currentCursor;
            this.Refresh();

            // Reports the full path of the file just written.
            MessageBox.Show(this, "Eksport do pliku (" + sFolder + ") został zakończony pomyślnie.", "Koniec eksportu danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Widok>Usuń filtr
        /// </summary>
        private void MnDeleteFilterClick(object sender, System.EventArgs e)
        {
            // With no filter active there is nothing to do. MnFilterClick clears this check before
            // calling here on cancel, so that path still runs.
            if (this.mnDeleteFilter.Checked)
            {
                return;
            }

            // Menu items and toolbar buttons are kept in step, so exactly one of each pair shows
            // as active.
            this.mnFilter.Checked = false;
            this.mnDeleteFilter.Checked = true;
            this.tbFilter.Checked = false;
            this.tbDeleteFilter.Checked = true;
            if (this.m_Filter != null)
            {
                // Dropping the dialog also drops its conditions from the export query. DoFilter
                // then leaves only the base condition.
                this.m_Filter.Close();
                this.m_Filter = null;
            }

            this.DoFilter();
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Widok>Filtruj
        /// </summary>
        private void MnFilterClick(object sender, System.EventArgs e)
        {
            // Checks are set before the dialog opens. That leaves mnDeleteFilter unchecked, which
            // lets the cancel path below run MnDeleteFilterClick in full.
            this.mnFilter.Checked = true;
            this.mnDeleteFilter.Checked = false;
            this.tbFilter.Checked = true;
            this.tbDeleteFilter.Checked = false;

            if (this.m_Filter == null)
            {
                // The dialog is created once and reused, so earlier entries reappear the next time
                // it opens.
                this.m_Filter = new frmFilter();
            }
            this.m_Filter.ShowDialog(this);
            // OK applies the conditions to the list. Any other result removes the filter entirely,
            // even when an older filter had been active.
            if (this.m_Filter.DialogResult == DialogResult.OK)
            {
                this.DoFilter();
            }
            else
            {
                this.MnDeleteFilterClick(null, null);
            }
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Zestawienie>Zaznacz wszystkie
        /// </summary>
        private void MnZaznaczWszystkieClick(object sender, System.EventArgs e)
        {
            int i = 0;

            // Clears every row, hidden ones included, so the second loop leaves exactly the rows
            // visible under the current filter ticked.
            for (i = 0; i < this.myResultGrid.dataView.Table.Rows.Count; i++)
            {
                this.myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
            }
            for (i = 0; i < this.myResultGrid.dataView.Count; i++)
            {
                // Writes through the filtered view, so only rows passing RowFilter are ticked.
                this.myResultGrid.dataView[i]["w_IsSelect"] = 1;
            }
            this.myResultGrid.Invalidate();
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Zestawienie>Odznacz wszystkie
        /// </summary>
        private void MnOdznaczWszystkieClick(object sender, System.EventArgs e)
        {
            int i = 0;

            // Clears every row of the table, including rows hidden by the filter.
            for (i = 0; i < this.myResultGrid.dataView.Table.Rows.Count; i++)
            {
                this.myResultGrid.dataView.Table.Rows[i]["w_IsSelect"] = 0;
            }
            this.myResultGrid.Invalidate();
        }

        /// <summary>
        /// Metoda jest wywoływana po wybraniu Zestawienie>Zakończ
        /// </summary>
        private void MnZakonczClick(object sender, System.EventArgs e)
        {
            // Closing raises FormClosed, which saves the settings to the registry.
            this.Close();
        }

        /// <summary>
        /// Metoda zwraca strukturę tabeli
        /// </summary>
        private System.Data.DataView GetTableStructure()
        {
            // Builds the empty list table. GetData fills rows by position, so the order
            // w_IsSelect, w_Data, w_Numer, w_Kontrahent, w_Wartosc, w_Nr, w_Id must match the
            // Values array there. w_Nr and w_Id get no column style in FormatGrid, so they never
            // show in the grid.
            System.Data.DataView myView = new DataView();
            System.Data.DataColumn myColumn = null;

            // The table name "tabela" becomes the table style's MappingName in FormatGrid, which
            // is what binds the style to the table.
            myView.Table = new DataTable("tabela");
            myView.Table.Columns.Add(new DataColumn("w_IsSelect", System.Type.GetType("System.Int32")));
            myColumn = new DataColumn("w_Data", System.Type.GetType("System.DateTime"));
            myColumn.Caption = "Data";
            myView.Table.Columns.Add(myColumn);
            myColumn = new DataColumn("w_Numer", System.Type.GetType("System.String"));
            myColumn.Caption = "Numer";
            myView.Table.Columns.Add(myColumn);
            myColumn = new DataColumn("w_Kontrahent", System.Type.GetType("System.String"));
            myColumn.Caption = "Kontrahent";
            myView.Table.Columns.Add(myColumn);
            myColumn = new DataColumn("w_Wartosc", System.Type.GetType("System.Double"));
            myColumn.Caption = "Wartość";
            myView.Table.Columns.Add(myColumn);
            myView.Table.Columns.Add(new DataColumn("w_Nr", System.Type.GetType("System.Int32")));
            myView.Table.Columns.Add(new DataColumn("w_Id", System.Type.GetType("System.Int32")));

            return myView;
        }

        /// <summary>
        /// Metoda pobiera dane
        /// </summary>
        private void GetData()
        {
            // Loads the documents for the current type, status and period, copies them into a
            // fresh table, rebinds and reformats the grid, and sorts by column 1 ascending. The
            // query selects 1 as w_IsSelect, so after every load all documents are ticked.
            System.Data.DataView myView = null;
            System.Data.DataView myDocView = null;
            System.Windows.Forms.Cursor currentCursor = Cursor;
            object[] Values = null;
            string sSql = "";
            int i = 0;

            // Returns at once when another load or export is running, leaving the grid unchanged.
            if (this.m_bProcessing)
            {
                return;
            }
            this.m_bProcessing = true;
            Cursor = Cursors.WaitCursor;
            this.myProgressBar.Visible = false;
            this.lWait.Visible = true;
            this.Refresh();

            // odczytanie dokumentów
            sSql = "SELECT (1) AS w_IsSelect, dok_DataWyst, dok_NrPelny, adrh_Nazwa, dok_WartBrutto, dok_Nr, dok_Id FROM dok__Dokument INNER JOIN adr_Historia ON dok__Dokument.dok_OdbiorcaAdreshId=adr_Historia.adrh_Id";
            sSql = sSql + " WHERE (dok_Typ = " + this.m_DocType.ToString() + ")";
            sSql = sSql + " AND (dok_Status = 1)";
            if (!this.m_bNotSetDate)
            {
                sSql = sSql + " AND (dok_DataWyst >= '" + this.m_dtDateFrom.ToString("yyyyMMdd") + "')";
                sSql = sSql + " AND (dok_DataWyst <= '" + this.m_dtDateTo.ToString("yyyyMMdd") + "')";
            }
            myDocView = DataInterface.GetDataView(this.m_Connection, sSql, new string[] { "w_IsSelect", "dok_DataWyst", "dok_NrPelny", "adrh_Nazwa", "dok_WartBrutto", "dok_Nr", "dok_Id" });

            // DoEvents keeps the window painting during the load. Handlers that check
            // m_bProcessing return while it is set.
            Application.DoEvents();
            myView = this.GetTableStructure();
            myView.Table.Clear();
            // Loading in BeginLoadData/EndLoadData mode holds back notifications and index upkeep
            // until all rows are in.
            myView.Table.BeginLoadData();
            this.myProgressBar.Minimum = 0;
            this.myProgressBar.Maximum = myDocView.Count;
            this.myProgressBar.Value = this.myProgressBar.Minimum;
            this.myProgressBar.Visible = true;
            for (i = 0; i < myDocView.Count; i++)
            {
                Application.DoEvents();
                this.myProgressBar.Value = i + 1;
                // The array is sized to all seven columns. Indexes 0–6 follow the column order of
                // GetTableStructure.
                Values = new object[myView.Table.Columns.Count];
                Values[0] = myDocView[i]["w_IsSelect"];
                Values[1] = myDocView[i]["dok_DataWyst"];
                Values[2] = myDocView[i]["dok_NrPelny"];
                Values[3] = myDocView[i]["adrh_Nazwa"];
                Values[4] = myDocView[i]["dok_WartBrutto"];
                Values[5] = myDocView[i]["dok_Nr"];
                Values[6] = myDocView[i]["dok_Id"];
                myView.Table.Rows.Add(Values);
            }
            myView.Table.EndLoadData();

            Application.DoEvents();
            // The new view carries no RowFilter, so callers run DoFilter after GetData to reapply
            // the filter.
            this.myResultGrid.DataSource = myView;
            this.FormatGrid(this.myResultGrid);
            this.myResultGrid.SortAscent = true;
            // Column 1 is Data, counting from 1 and skipping the tick column, the same numbering
            // SortList and SortChanged use.
            this.myResultGrid.SortedColumn = 1;
            this.myResultGrid.MakeSort();
            this.ActiveControl = this.myResultGrid;
            this.myResultGrid.Focus();

            Application.DoEvents();
            // koniec odczytu danych
            Cursor = currentCursor;
            this.lWait.Visible = false;
            this.myProgressBar.Visible = false;
            this.m_bProcessing = false;
            this.Refresh();
            this.myResultGrid.Focus();
        }

        /// <summary>
        /// Formatowanie tabeli i szerokości kolumn
        /// </summary>
        private void FormatGrid(Sirius.GridView gv)
        {
            // Builds a new table style on each call: a fixed tick column, then Data, Numer,
            // Kontrahent and Wartość with widths from the registry. The registry values are named
            // by header text, with defaults 70, 120, 210 and 80.
            System.Windows.Forms.DataGridTableStyle myGridTable = new DataGridTableStyle();
            System.Windows.Forms.DataGridColumnStyle myColumn;
            Microsoft.Win32.RegistryKey key = null;
            int i = 0;

            // The grid is pointed at the same registry key that Load and WriteToRegistry use.
            gv.RegisterPrefsPath = DataInterface.AppRegistryPath + "\\ListaDokumentow";
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(gv.RegisterPrefsPath);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);
            }

            // selekcja
            myColumn = new DataGridBoolColumn();
            // Check box column bound to the Int32 w_IsSelect, with 1 as true, 0 as false and no
            // null state.
            myColumn.Width = m_MinColumnWidth;
            myColumn.MappingName = "w_IsSelect";
            myColumn.HeaderText = "";
            myColumn.ReadOnly = false;
            ((System.Windows.Forms.DataGridBoolColumn)myColumn).AllowNull = false;
            ((System.Windows.Forms.DataGridBoolColumn)myColumn).TrueValue = 1;
            ((System.Windows.Forms.DataGridBoolColumn)myColumn).FalseValue = 0;
            myGridTable.GridColumnStyles.Add(myColumn);

            // data
            myColumn = new Sirius.DateColumn(gv, gv.Font);
            ((Sirius.DateColumn)myColumn).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Data");
            myColumn.MappingName = "w_Data";
            myColumn.HeaderText = "Data";
            ((Sirius.DateColumn)myColumn).StringFormat = "dd-MM-yyyy";
            myColumn.ReadOnly = false;
            i = 70;
            if (key != null)
            {
                // The value is looked up under the header text, for example "Data". A stored value
                // that does not parse gives a width of 0.
                int.TryParse(key.GetValue(myColumn.HeaderText, i).ToString(), out i);
            }
            myColumn.Width = i;
            myGridTable.GridColumnStyles.Add(myColumn);

            // numer
            myColumn = new Sirius.TextColumn(gv, gv.Font);
            ((Sirius.TextColumn)myColumn).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Numer");
            myColumn.MappingName = "w_Numer";
            myColumn.HeaderText = "Numer";
            myColumn.ReadOnly = false;
            i = 120;
            if (key != null)
            {
                int.TryParse(key.GetValue(myColumn.HeaderText, i).ToString(), out i);
            }
            myColumn.Width = i;
            myGridTable.GridColumnStyles.Add(myColumn);

            // Kontrahent
            myColumn = new Sirius.TextColumn(gv, gv.Font);
            ((Sirius.TextColumn)myColumn).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Kontrahent");
            myColumn.MappingName = "w_Kontrahent";
            myColumn.HeaderText = "Kontrahent";
            myColumn.ReadOnly = false;
            i = 210;
            if (key != null)
            {
                int.TryParse(key.GetValue(myColumn.HeaderText, i).ToString(), out i);
            }
            myColumn.Width = i;
            myGridTable.GridColumnStyles.Add(myColumn);

            // Wartość
            myColumn = new Sirius.TextColumn(gv, gv.Font);
            ((Sirius.TextColumn)myColumn).ListNumber = gv.dataView.Table.Columns.IndexOf("w_Wartosc");
            myColumn.MappingName = "w_Wartosc";
            myColumn.HeaderText = "Wartość";
            ((Sirius.TextColumn)myColumn).StringAlignment = StringAlignment.Far;
            ((Sirius.TextColumn)myColumn).StringFormat = "{0:#,##0.00}";
            myColumn.ReadOnly = false;
            i = 80;
            if (key != null)
            {
                int.TryParse(key.GetValue(myColumn.HeaderText, i).ToString(), out i);
            }
            myColumn.Width = i;
            myGridTable.GridColumnStyles.Add(myColumn);

            // The default row height is the font height times 1.25, truncated, times gv.RowLines.
            // A font height of 13 gives 16.25, truncated to 16 per line. A stored RowHeight value
            // overrides this.
            i = (int)(this.Font.GetHeight() * 1.25) * gv.RowLines;
            int.TryParse(key.GetValue("RowHeight", i).ToString(), out i);
            key.Close();
            gv.RowHeight = i;

            // Replaces every existing style, including the designer's dataGridTableStyle1, so only
            // the style built here applies.
            gv.TableStyles.Clear();
            myGridTable.AllowSorting = false;
            myGridTable.AlternatingBackColor = Color.FromArgb(240, 240, 240);
            myGridTable.BackColor = Color.White;
            myGridTable.ColumnHeadersVisible = true;
            myGridTable.DataGrid = gv;
            myGridTable.ForeColor = gv.ForeColor;
            myGridTable.GridLineColor = Color.FromArgb(231, 231, 234);
            myGridTable.HeaderBackColor = Color.Gray;
            myGridTable.HeaderForeColor = Color.FromArgb(255, 255, 255);
            // Binds the style to the table by name, which is "tabela" from GetTableStructure.
            myGridTable.MappingName = gv.dataView.Table.TableName;
            myGridTable.RowHeadersVisible = false;
            myGridTable.RowHeaderWidth = 0;
            myGridTable.SelectionBackColor = Color.FromArgb(12, 7, 169);
            myGridTable.SelectionForeColor = Color.FromArgb(255, 255, 255);
            gv.TableStyles.Add(myGridTable);
        }

        /// <summary>
        /// Metoda wykonuje filtrowanie
        /// </summary>
        private void DoFilter()
        {
            string sFilter;
            double dValue = 0;
            int iNumber = 0;

            // Base condition, so each further condition is appended with " AND".
            sFilter = "(w_Id <> -1)";

            if (this.m_Filter != null)
            {
                // Dialog dates narrow the loaded period further. Both are compared as short date
                // strings, which the DataView expression parses.
                if (this.m_Filter.dtpDataOd.Checked)
                {
                    sFilter = sFilter + " AND (w_Data >= '" + this.m_Filter.dtpDataOd.Value.ToShortDateString() + "')";
                }
                if (this.m_Filter.dtpDataDo.Checked)
                {
                    sFilter = sFilter + " AND (w_Data <= '" + this.m_Filter.dtpDataDo.Value.ToShortDateString() + "')";
                }
                // Number bounds apply only when the text parses as an integer. Text that does not
                // parse is ignored, not treated as an error.
                if ((this.m_Filter.txtNumerOd.Text.Trim().Length > 0) && (int.TryParse(this.m_Filter.txtNumerOd.Text.Trim(), out iNumber)))
                {
                    sFilter = sFilter + " AND (w_Nr >= " + iNumber.ToString() + ")";
                }
                if ((this.m_Filter.txtNumerDo.Text.Trim().Length > 0) && (int.TryParse(this.m_Filter.txtNumerDo.Text.Trim(), out iNumber)))
                {
                    sFilter = sFilter + " AND (w_Nr <= " + iNumber.ToString() + ")";
                }
                if (this.m_Filter.txtKontrahent.Text.Trim().Length > 0)
                {
                    // Single quotes are doubled so the name stays one string literal inside the
                    // LIKE expression.
                    sFilter = sFilter + " AND (w_Kontrahent LIKE '%" + this.m_Filter.txtKontrahent.Text.Trim().Replace("'", "''") + "%')";
                }
                if ((this.m_Filter.txtWartosc.Text.Trim().Length > 0) && (double.TryParse(this.m_Filter.txtWartosc.Text.Trim(), out dValue)))
                {
                    // The operator is taken as written from the combo text, and a decimal comma
                    // becomes a dot for the expression parser.
                    sFilter = sFilter + " AND (w_Wartosc " + this.m_Filter.cmbWartosc.Text.Trim() + " " + dValue.ToString().Replace(',', '.') + ")";
                }
            }
            // Rows that fail the filter stay in the table with their ticks, so the export scan can
            // still see them.
            this.myResultGrid.dataView.RowFilter = sFilter;
        }

        /// <summary>
        /// Metoda zwraca wymiary prostokąta reprezentującego kolumnę
        /// </summary>
        private Rectangle GetColumnBounds(string name)
        {
            // Returns the x offset and width of the named column, summing the widths of the styles
            // before it. With the default widths, "Numer" gives x = 20 + 70 = 90 and width 120. If
            // no style has the name, the width is 0 and x is the total width.
            int retVal = 0;
            int max = 0;

            foreach (DataGridColumnStyle style in this.myResultGrid.TableStyles[0].GridColumnStyles)
            {
                if (style.MappingName == name)
                {
                    max = style.Width;
                    break;
                }
                else
                {
                    retVal = retVal + style.Width;
                }
            }
            return new Rectangle(retVal, 0, max, 0);
        }

        /// <summary>
        /// Metoda sortuje DataView zgodnie z parametrami
        /// </summary>
        /// <param name="sender">MenuItem</param>
        private void SortList(object sender, System.EventArgs arg)
        {
            // Three kinds of sender: Rosnąco and Malejąco set only the direction, and any other
            // sender is treated as a "Uporządkuj wg" item that selects the column. Callers from
            // code pass a null EventArgs.
            if (sender.Equals(this.mnRosnaco))
            {
                this.mnRosnaco.Checked = true;
                this.mnMalejaco.Checked = false;
                this.myResultGrid.SortAscent = true;
            }
            else if (sender.Equals(this.mnMalejaco))
            {
                this.mnRosnaco.Checked = false;
                this.mnMalejaco.Checked = true;
                this.myResultGrid.SortAscent = false;
            }
            else
            {   // uporządkuj wg...
                int i = 0;
                int j = 0;
                // "&2 Numer" minus its first three characters gives "Numer", which is matched
                // against HeaderText.
                string s = ((System.Windows.Forms.ToolStripMenuItem)sender).Text;

                s = s.Substring(3, s.Length - 3).Trim();
                foreach (System.Windows.Forms.DataGridColumnStyle item in this.myResultGrid.TableStyles[0].GridColumnStyles)
                {
                    // Only styles with a header are counted, so the tick column is skipped and
                    // Data=1, Numer=2, Kontrahent=3, Wartość=4.
                    if (item.HeaderText.Length > 0)
                    {
                        i = i + 1;
                        if (item.HeaderText == s)
                        {
                            ((System.Windows.Forms.ToolStripMenuItem)sender).Checked = true;
                            j = i;
                        }
                    }
                }

                // If no header matched, j stays 0. Only the matching item is checked here;
                // SortChanged resets all checks from the grid's SortedColumn.
                this.myResultGrid.SortedColumn = j;
            }
            this.myResultGrid.MakeSort();
        }

        /// <summary>
        /// Metoda jest wywoływana po zmianie zaznaczenia kolumny,
        /// ustawia zaznaczenia w polu Uporządkuj wg
        /// </summary>
        private void SortChanged(object sender, System.EventArgs arg)
        {
            // Menu item i stands for grid column i + 1, so the menu order Data, Numer, Kontrahent,
            // Wartość must match the column order in FormatGrid.
            for (int i = 0; i < this.mnUporzadkuj.DropDownItems.Count; i++)
            {
                if (i == this.myResultGrid.SortedColumn - 1)
                {
                    ((System.Windows.Forms.ToolStripMenuItem)this.mnUporzadkuj.DropDownItems[i]).Checked = true;
                }
                else
                {
                    ((System.Windows.Forms.ToolStripMenuItem)this.mnUporzadkuj.DropDownItems[i]).Checked = false;
                }
            }
            // Keeps the Rosnąco/Malejąco checks in line with the grid's own direction.
            if (this.myResultGrid.SortAscent)
            {
                this.mnRosnaco.Checked = true;
                this.mnMalejaco.Checked = false;
            }
            else
            {
                this.mnRosnaco.Checked = false;
                this.mnMalejaco.Checked = true;
            }
        }

        /// <summary>
        /// Metoda ustawia etykietę z wybranym okresem
        /// </summary>
        private void SetLabelValue()
        {
            // For index 9 no period is shown. Otherwise the label reads "od dd-MM-yyyy do
            // dd-MM-yyyy".
            if (this.m_bNotSetDate)
            {
                this.lOkres.Text = "";
            }
            else
            {
                this.lOkres.Text = "od ";
                this.lOkres.Text += this.m_dtDateFrom.ToString("dd-MM-yyyy");
                this.lOkres.Text += " do ";
                this.lOkres.Text += this.m_dtDateTo.ToString("dd-MM-yyyy");
            }
        }

        /// <summary>
        /// Metoda ustawia rodzaj dokumentu (FS - 2, WZ - 11)
        /// </summary>
        private void SetDocType()
        {
            // Reads adr_NrDomu from the adr__Ewid row matching AppId. ExecuteScalar gives the
            // first column of the first row, or null when there is no row.
            System.Data.SqlClient.SqlCommand myCom = null;
            object objValue = null;
            string sSql = "";
            int iValue = 0;

            using (myCom = new System.Data.SqlClient.SqlCommand())
            {
                myCom.Connection = this.m_Connection;
                sSql = "SELECT adr_NrDomu FROM adr__Ewid";
                sSql = sSql + " WHERE (adr_Symbol LIKE '" + DataInterface.AppId + "')";
                myCom.CommandText = sSql;
                objValue = myCom.ExecuteScalar();
                if (objValue != null)
                {
                    if ((!Convert.IsDBNull(objValue)) && (objValue.ToString().Length > 0))
                    {
                        if (int.TryParse(objValue.ToString(), out iValue))
                        {
                            // 2 selects WZ (11) and any other integer selects FS (2). Null,
                            // DBNull, empty or non-integer values leave m_DocType as it was, which
                            // is 2 by default.
                            if (iValue == 2)
                            {
                                this.m_DocType = 11; // wydania zewnętrzne (WZ)
                            }
                            else
                            {
                                this.m_DocType = 2; // faktury sprzedaży (FS)
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda zaznacza/odznacza pojedyncze wiersze
        /// </summary>
        private void CheckUnCheckRow(bool A_bHitTest, int A_x, int A_y)
        {
            // Zaznaczenie/odznaczenie pojedynczej
            if (A_bHitTest)
            {
                // Mouse path: the click must hit a cell, and the current cell must be in the tick
                // column.
                if (this.myResultGrid.HitTest(A_x, A_y).Type != DataGrid.HitTestType.Cell)
                {
                    return;
                }

                if ((this.myResultGrid.Count == 0) || (this.myResultGrid.CurrentCell.ColumnNumber != 0))
                {
                    return;
                }
            }
            else
            {
                // Keyboard path: any column will do, as long as there is a current row.
                if ((this.myResultGrid.Count == 0) || (this.myResultGrid.CurrentCell.RowNumber < 0))
                {
                    return;
                }
            }
            // CurrentRowIndex indexes the filtered, sorted view, so the visible row is the one
            // toggled. The value is compared as text, so anything other than "1" becomes 1.
            if (this.myResultGrid.dataView[this.myResultGrid.CurrentRowIndex]["w_IsSelect"].ToString() == "1")
            {
                this.myResultGrid.dataView[this.myResultGrid.CurrentRowIndex]["w_IsSelect"] = 0;
            }
            else
            {
                this.myResultGrid.dataView[this.myResultGrid.CurrentRowIndex]["w_IsSelect"] = 1;
            }
            this.myResultGrid.Invalidate();
        }

        /// <summary>
        /// Metoda zapisuje ustawienia w REJESTRZE
        /// </summary>
        private void WriteToRegistry()
        {
            Microsoft.Win32.RegistryKey key = null;
            string keyPath = DataInterface.AppRegistryPath + "\\ListaDokumentow";

            // Geometry is saved only when the window is not minimized. Bounds are saved only in
            // the Normal state, so closing while maximized keeps the last normal bounds for the
            // next start.
            if (WindowState != FormWindowState.Minimized)
            {
                // Opened writable, since a key opened read-only as in Load would reject SetValue.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true);
                if (key == null)
                {
                    key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
                }
                if (key != null)
                {
                    key.SetValue("State", (int)WindowState);
                    if (WindowState == FormWindowState.Normal)
                    {
                        key.SetValue("X", this.Left);
                        key.SetValue("Y", this.Top);
                        key.SetValue("Width", this.Width);
                        key.SetValue("Height", this.Height);
                    }
                    key.Close();
                }
            }
            // Row height is saved whatever the window state, and FormatGrid reads it back on the
            // next load.
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true);
            if (key == null)
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
            }
            if (key != null)
            {
                key.SetValue("RowHeight", this.myResultGrid.RowHeight);
                key.Close();
            }
        }
    }
}
