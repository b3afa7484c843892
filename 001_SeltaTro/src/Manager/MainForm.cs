using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Unattended;
using SolleNia;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DevExpress.Xpo;
using RemObjects.SDK;

namespace Manager {
    using DevExpress.XtraEditors;

    public partial class MainForm : Form {
        // connection string for cloud access
        static string Cloud { get { return Properties.Settings.Default.Cloud; } }
        /// <summary>
        /// Designer component container; it is declared here and assigned only when
        /// InitializeComponent runs, so like every designer field below it is null until the
        /// constructor calls InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bar manager that owns bar1 to bar3 and the four dock controls; the menu sub-items and
        /// button items declared after it belong to these bars.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        /// <summary>
        /// Dock areas on each edge of the form where barManager1 places its bars.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        /// <summary>
        /// Main tab control; MainForm_Shown sets its selected page index to 0 so the first page is
        /// active once start-up ends, whatever page the designer left selected.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        /// <summary>
        /// XPO session that the XPCollection fields load through; Disconnect closes it only after
        /// every gridControlN has been unbound.
        /// </summary>
        private DevExpress.Xpo.Session session1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        /// <summary>
        /// First of the grids named gridControl1 to gridControl8; Disconnect sets the DataSource of
        /// each of these eight to null, while gcEntries is left as it is.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator1;
        /// <summary>
        /// XPO collection for scale records; xpcStations, xpcSequences, xpcTables, xpcConnection,
        /// xpcFormats, xpcEvents, xpcStatus and xpcMail below are collections of the same kind.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpcScales;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator2;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator3;
        private DevExpress.Xpo.XPCollection xpcStations;
        private DevExpress.Xpo.XPCollection xpcSequences;
        private DevExpress.XtraGrid.Columns.GridColumn colOid1;
        private DevExpress.XtraGrid.Columns.GridColumn colSequenceName;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.Xpo.XPCollection xpcTables;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage10;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox11;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage11;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        /// <summary>
        /// Stand-alone combo editor for picking a station, separate from the grid editors.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbxStations;
        private DevExpress.XtraGrid.Columns.GridColumn colName1;
        private DevExpress.XtraGrid.Columns.GridColumn colHost1;
        private DevExpress.XtraGrid.Columns.GridColumn colPort1;
        private DevExpress.XtraGrid.Columns.GridColumn colMessageTimeOut;
        private DevExpress.XtraGrid.Columns.GridColumn colOid4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        /// <summary>
        /// Grid lookup editor with its own drop-down GridView, so a cell can choose a row from
        /// another list instead of holding free text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        /// <summary>
        /// Windows Forms timer named for status updates; its Tick handler and interval are set
        /// outside the code shown here.
        /// </summary>
        private System.Windows.Forms.Timer tmrStatus;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        /// <summary>
        /// Read-only style text editors showing the last entry, caption, step and sequence values.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit edtLastEntry;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit edtCaption;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit edtStep;
        private DevExpress.XtraEditors.TextEdit edtSequence;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        /// <summary>
        /// Picture editor repository item, so a grid cell can show an image instead of text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Columns.GridColumn colOid3;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption;
        private DevExpress.XtraGrid.Columns.GridColumn colEntry;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage12;
        private DevExpress.XtraGrid.GridControl gridControl5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView8;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox9;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox10;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator6;
        /// <summary>
        /// XPO collection for database connection records, shown in gridControl5 together with
        /// controlNavigator6.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpcConnection;
        private DevExpress.XtraGrid.Columns.GridColumn colOid5;
        private DevExpress.XtraGrid.Columns.GridColumn colName2;
        private DevExpress.XtraGrid.Columns.GridColumn colParameters;
        private DevExpress.XtraGrid.Columns.GridColumn colPassword;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colPort2;
        private DevExpress.XtraGrid.Columns.GridColumn colProvider;
        /// <summary>
        /// Provider combo for the connection grid; MainForm_Shown appends one item per name from
        /// the Devart ProviderManager and does not clear the list first.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxProvider;
        private DevExpress.XtraGrid.Columns.GridColumn colServer;
        private DevExpress.XtraGrid.Columns.GridColumn colUserId;
        private DevExpress.XtraGrid.GridControl gridControl4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox7;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox8;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        /// <summary>
        /// Card-style layout view; the layoutViewField and layoutViewCard fields below arrange its
        /// columns on each card.
        /// </summary>
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn3;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn4;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn5;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn6;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn7;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn colOid6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colInsert;
        private DevExpress.XtraGrid.Columns.GridColumn colTable;
        private DevExpress.XtraGrid.Columns.GridColumn colSelect;
        private DevExpress.XtraGrid.Columns.GridColumn colUpdate;
        /// <summary>
        /// Lookup editors that show a related record's display text in a cell while the cell stores
        /// its key.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpDatabase;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit3;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit3View;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpTable;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        /// <summary>
        /// Banded grid view whose columns are grouped under the GridBand fields such as Prompt and
        /// gridBand1 to gridBand4.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOid2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStepNumber;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPromptType;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPrompt;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTicketField;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDefaultValue;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colValidationError;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMenuFilter;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn10;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn30;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpSequence;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private DevExpress.XtraGrid.GridControl gridControl7;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox15;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox16;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator7;
        private DevExpress.Xpo.XPCollection xpcFormats;
        private DevExpress.XtraGrid.Columns.GridColumn colOid7;
        private DevExpress.XtraGrid.Columns.GridColumn colName3;
        private DevExpress.XtraGrid.Columns.GridColumn colReport;
        /// <summary>
        /// Combo editors giving fixed choices for port mode, parity, protocol and format in the
        /// scale grid.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxPortMode;
        private DevExpress.XtraGrid.Columns.GridColumn colOid;
        private DevExpress.XtraGrid.Columns.GridColumn colBaud;
        private DevExpress.XtraGrid.Columns.GridColumn colDataBits;
        private DevExpress.XtraGrid.Columns.GridColumn colHost;
        private DevExpress.XtraGrid.Columns.GridColumn colMode;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colParity;
        private DevExpress.XtraGrid.Columns.GridColumn colPort;
        private DevExpress.XtraGrid.Columns.GridColumn colProtocol;
        private DevExpress.XtraGrid.Columns.GridColumn colScaleName;
        private DevExpress.XtraGrid.Columns.GridColumn colStringFormat;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxParity;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxProtocol;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn32;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpScale;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn33;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn34;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox17;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn10;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand Prompt;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colOid6;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_gridColumn2;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_gridColumn13;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colDelete;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colInsert;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colTable;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colSelect;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_colUpdate;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn9;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn10;
        /// <summary>
        /// Card template of layoutView1; TabbedGroup1 and Group1 to Group4 split the card fields
        /// into tabbed groups.
        /// </summary>
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraLayout.TabbedControlGroup TabbedGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup Group1;
        private DevExpress.XtraLayout.LayoutControlGroup Group2;
        private DevExpress.XtraLayout.LayoutControlGroup Group3;
        private DevExpress.XtraLayout.LayoutControlGroup Group4;
        /// <summary>
        /// Image list for images used by bar items or other controls.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        /// <summary>
        /// XPO collection of event records, shown in gridControl6 through advBandedGridView2 with
        /// time, category, severity and message columns.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpcEvents;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraGrid.GridControl gridControl6;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox12;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox13;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator4;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colTime;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOid8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCategory;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colSeverity;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxSeverity;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMessage;
        /// <summary>
        /// Devart universal connection object; the provider names that MainForm_Shown lists come
        /// from the same Devart library.
        /// </summary>
        private Devart.Data.Universal.UniConnection uniConnection1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit3;
        /// <summary>
        /// Combo editors for lookup field, field name, default value, properties and validation key
        /// in step-definition cells.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxLookupField;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxFieldName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxDefaultValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxProperties;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbxValidationKey;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView10;
        private DevExpress.XtraGrid.Columns.GridColumn colOid9;
        private DevExpress.XtraGrid.Columns.GridColumn colAuthorization;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn colPassword1;
        private DevExpress.XtraGrid.Columns.GridColumn colUserName;
        private DevExpress.XtraGrid.Columns.GridColumn colURL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        /// <summary>
        /// Button editors put a button inside a cell; they are paired here with a folder browser
        /// and file dialogs for picking paths.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Printer combo cleared and refilled in MainForm_Shown from the installed printer names,
        /// so it always matches riPrinterComboBox2.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riPrinterComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox5;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Grid for entries, laid out with panel1 to panel3; it is not among the grids Disconnect
        /// unbinds.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gcEntries;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Second Windows Forms timer; its handler is not wired in the code shown here.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
        /// <summary>
        /// Panel that MainForm_Shown fills with the embedded UnattendedForm; splitterControl1
        /// resizes it against the neighbouring area.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlEmulator;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        /// <summary>
        /// Numeric spin editors used with simpleButton3 and the nearby labels.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEdit2;
        private DevExpress.XtraEditors.SpinEdit spinEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView12;
        private DevExpress.XtraGrid.Columns.GridColumn colOid10;
        private DevExpress.XtraGrid.Columns.GridColumn colBaud1;
        private DevExpress.XtraGrid.Columns.GridColumn colDataBits1;
        private DevExpress.XtraGrid.Columns.GridColumn colEnabled1;
        private DevExpress.XtraGrid.Columns.GridColumn colHost2;
        private DevExpress.XtraGrid.Columns.GridColumn colMode1;
        private DevExpress.XtraGrid.Columns.GridColumn colParity1;
        private DevExpress.XtraGrid.Columns.GridColumn colPort3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn35;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn36;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn37;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn38;
        /// <summary>
        /// Open and save file dialogs for reading and writing files picked by the user.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn39;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn40;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn41;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraGrid.GridControl gridControl8;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView13;
        private DevExpress.XtraGrid.Columns.GridColumn colOid11;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox20;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox21;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView14;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox14;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox18;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox19;
        private DevExpress.XtraEditors.ControlNavigator controlNavigator8;
        /// <summary>
        /// XPO collection of status records shown in gridControl8.
        /// </summary>
        private DevExpress.Xpo.XPCollection xpcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn42;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn43;
        private DevExpress.Xpo.XPCollection xpcMail;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        /// <summary>
        /// Editors for mail settings: server, user, password, recipient, port and whether the
        /// connection is secure.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit cbxMailSecure;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SpinEdit edtMailPort;
        private DevExpress.XtraEditors.TextEdit edtMailTo;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit edtMailPassword;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit edtMailUser;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit edtMailServer;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        /// <summary>
        /// IPWorks SMTP component for sending mail; encoder is the IPWorks MIME component used to
        /// build message content.
        /// </summary>
        private nsoftware.IPWorks.Smtp mailer;
        private nsoftware.IPWorks.Mime encoder;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn44;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn45;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn46;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn47;
        /// <summary>
        /// Second printer combo, filled in the same loop as riPrinterComboBox so the two lists hold
        /// the same names in the same order.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riPrinterComboBox2;
        /// <summary>
        /// Station manager created by the field initializer, before the constructor body runs.
        /// </summary>
        StationManager manager = new StationManager();
        /// <summary>
        /// Scale manager instance from the ScaleServerService namespace, also created at field
        /// initialization.
        /// </summary>
        ScaleServerService.ScaleManager scalemanager = new ScaleServerService.ScaleManager();
        /// <summary>
        /// Splash window created as a field, so it already exists when the constructor shows it,
        /// before any designer control is created.
        /// </summary>
        SplashForm splash = new SplashForm();
        /// <summary>
        /// Step values collected by the form; the list starts empty, never null.
        /// </summary>
        List<StepValue> Entries = new List<StepValue>();
        /// <summary>
        /// Connection string held by the form; it starts as String.Empty until code elsewhere sets
        /// it.
        /// </summary>
        String ConnectionString = String.Empty;

        // constructor
        public MainForm() {
            // Showing the splash before InitializeComponent gives the user a window while the many
            // designer controls are built.
            splash.Show();
            splash.Status = "Create controls";
            // DoEvents processes pending messages so the splash can paint its status text before
            // the long InitializeComponent call blocks the UI thread.
            System.Windows.Forms.Application.DoEvents();
            // Creates and configures every designer field declared above; code that touches those
            // fields must run after this call.
            InitializeComponent();
            splash.Status = "Controls created";
        }

        // called when the form is first shown
        void MainForm_Shown(Object sender, EventArgs e) {
            // Everything up to the database connection shares one try block, so an exception at
            // any step skips the steps after it, including ConnectToLocalDatabase, but the printer
            // step and hiding the splash still run.
            try {
                textEdit1.Text = String.Empty;
                // Shows the first custom button of controlNavigator6, the navigator of the
                // connection grid.
                controlNavigator6.Buttons.CustomButtons[0].Visible = true;
                xtraTabControl1.SelectedTabPageIndex = 0;
                splash.Status = "Register providers";
                // Each provider name the Devart ProviderManager returns becomes one combo item;
                // running this a second time would add every name again.
                foreach(String providername in Devart.Data.Universal.ProviderManager.GetProviderNames(true))
                    cbxProvider.Items.Add(providername);
                splash.Status = "Initialize diagnostic panel";
                // A new UnattendedForm is built here and turned into an embedded panel instead of
                // a separate window.
                UnattendedForm form = new UnattendedForm();
                form.WindowState = FormWindowState.Normal;
                form.FormBorderStyle = FormBorderStyle.None;
                // TopLevel must be false before Parent is set, because Windows Forms will not
                // accept a top-level form as a child control.
                form.TopLevel = false;
                form.Parent = pnlEmulator;
                // Fill docking makes the embedded form follow the size of pnlEmulator, including
                // when splitterControl1 moves.
                form.Dock = DockStyle.Fill;
                form.Visible = true;
                // The embedded form is set to use the loopback address on port 8183, meaning a
                // service on this same machine.
                form.Host = "127.0.0.1";
                form.Port = 8183;
                pnlEmulator.Controls.Add(form);
                // Stores the embedded form in the static Controller.MainForm, so any code that
                // reads that property gets this instance.
                Controller.MainForm = form;
                splash.Status = "Open configuration";
                // Opens the configuration database last in the block, after the embedded form and
                // provider list are ready; if an earlier step throws, this call does not run.
                ConnectToLocalDatabase();
            } catch(Exception ex) {
                // The exception is written only to the trace listeners and then dropped, so the
                // user sees no error message.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            // find printers
            try {
                splash.Status = "Check for printers";
                // Both printer combos are cleared first so a repeated run does not add duplicate
                // printer names.
                riPrinterComboBox.Items.Clear();
                riPrinterComboBox2.Items.Clear();
                // Each installed printer name is added to both combos in one loop, keeping their
                // items in the same order.
                foreach(string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters) {
                    riPrinterComboBox.Items.Add(printer);
                    riPrinterComboBox2.Items.Add(printer);
                }
            } catch(Exception ex) {
                // A printer lookup failure is caught by its own block, so it cannot undo or skip
                // the database step that has already run.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            // Both try blocks catch Exception, so the splash is hidden on normal runs and after
            // any caught failure.
            splash.Hide();
        }

        // break the connection
        void Disconnect() {
            // Every grid is unbound before the session closes, so no grid stays attached to
            // collections loaded through session1 while it disconnects.
            gridControl1.DataSource = null;
            gridControl2.DataSource = null;
            gridControl3.DataSource = null;
            gridControl4.DataSource = null;
            gridControl5.DataSource = null;
            gridControl6.DataSource = null;
            gridControl7.DataSource = null;
            gridControl8.DataSource = null;
            // Closes the XPO session's connection; the grids stay empty until their data sources
            // are set again.
            session1.Disconnect();
        }
    }
}
