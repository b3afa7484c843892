namespace Manager
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.session1 = new DevExpress.Xpo.Session();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.controlNavigator1 = new DevExpress.XtraEditors.ControlNavigator();
            this.xpcScales = new DevExpress.Xpo.XPCollection();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.controlNavigator2 = new DevExpress.XtraEditors.ControlNavigator();
            this.gridControl3 = new DevExpress.XtraGrid.GridControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.controlNavigator3 = new DevExpress.XtraEditors.ControlNavigator();
            this.xpcStations = new DevExpress.Xpo.XPCollection();
            this.xpcSequences = new DevExpress.Xpo.XPCollection();
            this.colOid1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequenceName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.xpcTables = new DevExpress.Xpo.XPCollection();
            this.xtraTabPage10 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.repositoryItemComboBox11 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.xtraTabPage11 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cbxStations = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colName1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPort1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessageTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOid4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.edtLastEntry = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.edtCaption = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.edtStep = new DevExpress.XtraEditors.TextEdit();
            this.edtSequence = new DevExpress.XtraEditors.TextEdit();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOid3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEntry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage12 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl5 = new DevExpress.XtraGrid.GridControl();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemGridLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView8 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox9 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox10 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.controlNavigator6 = new DevExpress.XtraEditors.ControlNavigator();
            this.xpcConnection = new DevExpress.Xpo.XPCollection();
            this.colOid5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParameters = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPassword = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colPort2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProvider = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbxProvider = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colServer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl4 = new DevExpress.XtraGrid.GridControl();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox7 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox8 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.controlNavigator5 = new DevExpress.XtraEditors.ControlNavigator();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewColumn1 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn2 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn3 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn4 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn5 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn6 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn7 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewColumn8 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.colOid6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInsert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpDatabase = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemGridLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit3View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.lkpTable = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.colOid2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colStepNumber = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPromptType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPrompt = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTicketField = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDefaultValue = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colValidationError = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colMenuFilter = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn30 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.layoutViewColumn9 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.lkpSequence = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl7 = new DevExpress.XtraGrid.GridControl();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox15 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox16 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.controlNavigator7 = new DevExpress.XtraEditors.ControlNavigator();
            this.xpcFormats = new DevExpress.Xpo.XPCollection();
            this.colOid7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReport = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbxPortMode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colOid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaud = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataBits = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProtocol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScaleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStringFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cbxParity = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxProtocol = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxFormat = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpScale = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemComboBox17 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.layoutViewColumn10 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.Prompt = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutViewField_colOid6 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_gridColumn2 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_gridColumn13 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_colDelete = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_colInsert = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_colTable = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_colSelect = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_colUpdate = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_layoutViewColumn9 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewField_layoutViewColumn10 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.TabbedGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.Group1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.Group2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.Group3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.Group4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.xpcEvents = new DevExpress.Xpo.XPCollection();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl6 = new DevExpress.XtraGrid.GridControl();
            this.cbxCategory = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox12 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox13 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.controlNavigator4 = new DevExpress.XtraEditors.ControlNavigator();
            this.advBandedGridView2 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colTime = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colOid8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCategory = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSeverity = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.cbxSeverity = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colMessage = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.uniConnection1 = new Devart.Data.Universal.UniConnection();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.cbxLookupField = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxFieldName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxDefaultValue = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxProperties = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbxValidationKey = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView10 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOid9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAuthorization = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPassword1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.riPrinterComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gcEntries = new DevExpress.XtraGrid.GridControl();
            this.gridView11 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlEmulator = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.gridView12 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOid10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaud1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataBits1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnabled1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHost2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParity1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPort3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.gridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.gridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox6 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn41 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl8 = new DevExpress.XtraGrid.GridControl();
            this.gridView13 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colOid11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox20 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox21 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemGridLookUpEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView14 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox14 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemButtonEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemComboBox18 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox19 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.controlNavigator8 = new DevExpress.XtraEditors.ControlNavigator();
            this.xpcStatus = new DevExpress.Xpo.XPCollection();
            this.gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn43 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xpcMail = new DevExpress.Xpo.XPCollection();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.cbxMailSecure = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.edtMailPort = new DevExpress.XtraEditors.SpinEdit();
            this.edtMailTo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.edtMailPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.edtMailUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.edtMailServer = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.mailer = new nsoftware.IPWorks.Smtp();
            this.encoder = new nsoftware.IPWorks.Mime();
            this.gridColumn44 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn45 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn46 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn47 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riPrinterComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLastEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSequence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit3View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSequence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPortMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxProtocol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLookupField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFieldName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxDefaultValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxValidationKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPrinterComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEmulator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxMailSecure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPrinterComboBox2)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage10.SuspendLayout();
            this.xtraTabPage11.SuspendLayout();
            this.xtraTabPage12.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.xtraTabPage8.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            this.xtraTabPage7.SuspendLayout();
            this.panelControl2.SuspendLayout();
            this.panelControl3.SuspendLayout();
            this.pnlEmulator.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar1;
            // 
            // bar1
            // 
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5, false)});
            this.bar1.Text = "Main menu";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, false)});
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "Database";
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12, true)});
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Service";
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6, false)});
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Diagnostics";
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem9, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10, false)});
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Help";
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11, false)});
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Exit";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Local database";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Cloud database";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Pack database";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Start service";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Stop service";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Restart service";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Install service";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Uninstall service";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Start diagnostics (F9)";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem9_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Stop diagnostics";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Check for updates";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage10,
            this.xtraTabPage11,
            this.xtraTabPage12,
            this.xtraTabPage5,
            this.xtraTabPage8,
            this.xtraTabPage6,
            this.xtraTabPage7});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Controls.Add(this.controlNavigator1);
            this.xtraTabPage1.Text = "Scales";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl2);
            this.xtraTabPage2.Controls.Add(this.controlNavigator2);
            this.xtraTabPage2.Text = "Stations";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.gridControl3);
            this.xtraTabPage3.Controls.Add(this.controlNavigator3);
            this.xtraTabPage3.Text = "Sequences";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.gridControl4);
            this.xtraTabPage4.Controls.Add(this.controlNavigator5);
            this.xtraTabPage4.Text = "Tables";
            // 
            // xtraTabPage10
            // 
            this.xtraTabPage10.Controls.Add(this.pnlEmulator);
            this.xtraTabPage10.Controls.Add(this.splitterControl1);
            this.xtraTabPage10.Controls.Add(this.panel1);
            this.xtraTabPage10.Controls.Add(this.panelControl2);
            this.xtraTabPage10.Text = "Diagnostics";
            // 
            // xtraTabPage11
            // 
            this.xtraTabPage11.Controls.Add(this.panelControl3);
            this.xtraTabPage11.Text = "Status";
            // 
            // xtraTabPage12
            // 
            this.xtraTabPage12.Controls.Add(this.gridControl5);
            this.xtraTabPage12.Controls.Add(this.controlNavigator6);
            this.xtraTabPage12.Text = "Databases";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.gridControl6);
            this.xtraTabPage5.Controls.Add(this.controlNavigator4);
            this.xtraTabPage5.Text = "Events";
            // 
            // xtraTabPage8
            // 
            this.xtraTabPage8.Controls.Add(this.gridControl7);
            this.xtraTabPage8.Controls.Add(this.controlNavigator7);
            this.xtraTabPage8.Text = "Print Formats";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.gridControl8);
            this.xtraTabPage6.Controls.Add(this.controlNavigator8);
            this.xtraTabPage6.Text = "Status Codes";
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this.labelControl10);
            this.xtraTabPage7.Controls.Add(this.edtMailServer);
            this.xtraTabPage7.Controls.Add(this.labelControl11);
            this.xtraTabPage7.Controls.Add(this.edtMailUser);
            this.xtraTabPage7.Controls.Add(this.labelControl12);
            this.xtraTabPage7.Controls.Add(this.edtMailPassword);
            this.xtraTabPage7.Controls.Add(this.labelControl13);
            this.xtraTabPage7.Controls.Add(this.edtMailTo);
            this.xtraTabPage7.Controls.Add(this.labelControl14);
            this.xtraTabPage7.Controls.Add(this.edtMailPort);
            this.xtraTabPage7.Controls.Add(this.cbxMailSecure);
            this.xtraTabPage7.Controls.Add(this.simpleButton5);
            this.xtraTabPage7.Controls.Add(this.simpleButton6);
            this.xtraTabPage7.Text = "Mail";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode3.LevelTemplate = this.gridView10;
            gridLevelNode3.RelationName = "Cameras";
            this.gridControl2.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3});
            this.gridControl2.MainView = this.gridView2;
            // 
            // gridControl3
            // 
            this.gridControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.advBandedGridView1;
            gridLevelNode2.LevelTemplate = this.gridView6;
            gridLevelNode2.RelationName = "Items";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Steps";
            this.gridControl3.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl3.MainView = this.gridView3;
            // 
            // gridControl4
            // 
            this.gridControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl4.MainView = this.layoutView1;
            // 
            // gridControl5
            // 
            this.gridControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl5.MainView = this.gridView7;
            // 
            // gridControl6
            // 
            this.gridControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl6.MainView = this.advBandedGridView2;
            // 
            // gridControl7
            // 
            this.gridControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl7.MainView = this.gridView4;
            // 
            // gridControl8
            // 
            this.gridControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl8.MainView = this.gridView13;
            // 
            // controlNavigator1
            // 
            this.controlNavigator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator1.NavigatableControl = this.gridControl1;
            // 
            // controlNavigator2
            // 
            this.controlNavigator2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator2.NavigatableControl = this.gridControl2;
            // 
            // controlNavigator3
            // 
            this.controlNavigator3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator3.Buttons.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Print" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Clone" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Wizard" }});
            this.controlNavigator3.NavigatableControl = this.gridControl3;
            this.controlNavigator3.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.controlNavigator3_ButtonClick);
            // 
            // controlNavigator5
            // 
            this.controlNavigator5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator5.Buttons.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Wizard" }});
            this.controlNavigator5.NavigatableControl = this.gridControl4;
            this.controlNavigator5.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.controlNavigator5_ButtonClick);
            // 
            // controlNavigator6
            // 
            this.controlNavigator6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator6.Buttons.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Wizard" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Download" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Upload" }});
            this.controlNavigator6.NavigatableControl = this.gridControl5;
            this.controlNavigator6.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.controlNavigator6_ButtonClick);
            // 
            // controlNavigator4
            // 
            this.controlNavigator4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator4.Buttons.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Reload" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Clear all" }});
            this.controlNavigator4.NavigatableControl = this.gridControl6;
            this.controlNavigator4.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.controlNavigator4_ButtonClick);
            // 
            // controlNavigator7
            // 
            this.controlNavigator7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator7.Buttons.CustomButtons.AddRange(new DevExpress.XtraEditors.NavigatorCustomButton[] {
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Design" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Clone" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Import" },
            new DevExpress.XtraEditors.NavigatorCustomButton() { Hint = "Export" }});
            this.controlNavigator7.NavigatableControl = this.gridControl7;
            this.controlNavigator7.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.controlNavigator7_ButtonClick);
            // 
            // controlNavigator8
            // 
            this.controlNavigator8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlNavigator8.NavigatableControl = this.gridControl8;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid,
            this.colName,
            this.colScaleName,
            this.gridColumn36,
            this.gridColumn37,
            this.colMode,
            this.colHost,
            this.colPort,
            this.colBaud,
            this.colDataBits,
            this.colParity,
            this.colProtocol,
            this.colStringFormat,
            this.gridColumn38,
            this.gridColumn40,
            this.gridColumn41});
            this.gridView1.Name = "gridView1";
            // 
            // colOid
            // 
            this.colOid.FieldName = "Oid";
            this.colOid.Name = "colOid";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // colScaleName
            // 
            this.colScaleName.Caption = "Scale Name";
            this.colScaleName.FieldName = "ScaleName";
            this.colScaleName.Name = "colScaleName";
            this.colScaleName.Visible = true;
            this.colScaleName.VisibleIndex = 1;
            // 
            // gridColumn36
            // 
            this.gridColumn36.Caption = "Enabled";
            this.gridColumn36.FieldName = "Enabled";
            this.gridColumn36.Name = "gridColumn36";
            this.gridColumn36.Visible = true;
            this.gridColumn36.VisibleIndex = 2;
            // 
            // gridColumn37
            // 
            this.gridColumn37.Caption = "Index";
            this.gridColumn37.FieldName = "Index";
            this.gridColumn37.Name = "gridColumn37";
            this.gridColumn37.Visible = true;
            this.gridColumn37.VisibleIndex = 3;
            // 
            // colMode
            // 
            this.colMode.Caption = "Mode";
            this.colMode.FieldName = "Mode";
            this.colMode.Name = "colMode";
            this.colMode.Visible = true;
            this.colMode.VisibleIndex = 4;
            // 
            // colHost
            // 
            this.colHost.Caption = "Host";
            this.colHost.FieldName = "Host";
            this.colHost.Name = "colHost";
            this.colHost.Visible = true;
            this.colHost.VisibleIndex = 5;
            // 
            // colPort
            // 
            this.colPort.Caption = "Port";
            this.colPort.FieldName = "Port";
            this.colPort.Name = "colPort";
            this.colPort.Visible = true;
            this.colPort.VisibleIndex = 6;
            // 
            // colBaud
            // 
            this.colBaud.Caption = "Baud";
            this.colBaud.FieldName = "Baud";
            this.colBaud.Name = "colBaud";
            this.colBaud.Visible = true;
            this.colBaud.VisibleIndex = 7;
            // 
            // colDataBits
            // 
            this.colDataBits.Caption = "Data Bits";
            this.colDataBits.FieldName = "DataBits";
            this.colDataBits.Name = "colDataBits";
            this.colDataBits.Visible = true;
            this.colDataBits.VisibleIndex = 8;
            // 
            // colParity
            // 
            this.colParity.Caption = "Parity";
            this.colParity.FieldName = "Parity";
            this.colParity.Name = "colParity";
            this.colParity.Visible = true;
            this.colParity.VisibleIndex = 9;
            // 
            // colProtocol
            // 
            this.colProtocol.Caption = "Protocol";
            this.colProtocol.FieldName = "Protocol";
            this.colProtocol.Name = "colProtocol";
            this.colProtocol.Visible = true;
            this.colProtocol.VisibleIndex = 10;
            // 
            // colStringFormat
            // 
            this.colStringFormat.Caption = "String Format";
            this.colStringFormat.FieldName = "StringFormat";
            this.colStringFormat.Name = "colStringFormat";
            this.colStringFormat.Visible = true;
            this.colStringFormat.VisibleIndex = 11;
            // 
            // gridColumn38
            // 
            this.gridColumn38.Caption = "Interval";
            this.gridColumn38.FieldName = "Interval";
            this.gridColumn38.Name = "gridColumn38";
            this.gridColumn38.Visible = true;
            this.gridColumn38.VisibleIndex = 12;
            // 
            // gridColumn40
            // 
            this.gridColumn40.Caption = "Listen";
            this.gridColumn40.FieldName = "Listen";
            this.gridColumn40.Name = "gridColumn40";
            this.gridColumn40.Visible = true;
            this.gridColumn40.VisibleIndex = 13;
            // 
            // gridColumn41
            // 
            this.gridColumn41.Caption = "Listen Port";
            this.gridColumn41.FieldName = "ListenPort";
            this.gridColumn41.Name = "gridColumn41";
            this.gridColumn41.Visible = true;
            this.gridColumn41.VisibleIndex = 14;
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid4,
            this.colName1,
            this.colHost1,
            this.colPort1,
            this.gridColumn32,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn17,
            this.gridColumn18,
            this.gridColumn24,
            this.gridColumn33,
            this.gridColumn34,
            this.gridColumn12,
            this.gridColumn19});
            this.gridView2.Name = "gridView2";
            // 
            // colOid4
            // 
            this.colOid4.FieldName = "Oid";
            this.colOid4.Name = "colOid4";
            // 
            // colName1
            // 
            this.colName1.Caption = "Name";
            this.colName1.FieldName = "Name";
            this.colName1.Name = "colName1";
            this.colName1.Visible = true;
            this.colName1.VisibleIndex = 0;
            // 
            // colHost1
            // 
            this.colHost1.Caption = "Host";
            this.colHost1.FieldName = "Host";
            this.colHost1.Name = "colHost1";
            this.colHost1.Visible = true;
            this.colHost1.VisibleIndex = 1;
            // 
            // colPort1
            // 
            this.colPort1.Caption = "Port";
            this.colPort1.FieldName = "Port";
            this.colPort1.Name = "colPort1";
            this.colPort1.Visible = true;
            this.colPort1.VisibleIndex = 2;
            // 
            // gridColumn32
            // 
            this.gridColumn32.Caption = "Scale";
            this.gridColumn32.FieldName = "ScaleId";
            this.gridColumn32.Name = "gridColumn32";
            this.gridColumn32.Visible = true;
            this.gridColumn32.VisibleIndex = 3;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Start Sequence";
            this.gridColumn14.ColumnEdit = this.repositoryItemGridLookUpEdit1;
            this.gridColumn14.FieldName = "StartSeqeunce";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 4;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "Card Sequence";
            this.gridColumn15.ColumnEdit = this.lkpSequence;
            this.gridColumn15.FieldName = "CardSequence";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 5;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Auto Commit";
            this.gridColumn16.FieldName = "AutoCommit";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 6;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "Always On";
            this.gridColumn17.FieldName = "AlwaysOn";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 7;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "Cameras Required";
            this.gridColumn18.FieldName = "CamerasRequired";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 8;
            // 
            // gridColumn24
            // 
            this.gridColumn24.Caption = "Printer";
            this.gridColumn24.ColumnEdit = this.riPrinterComboBox;
            this.gridColumn24.FieldName = "PrinterName";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn24.Visible = true;
            this.gridColumn24.VisibleIndex = 9;
            // 
            // gridColumn33
            // 
            this.gridColumn33.Caption = "Aux Printer";
            this.gridColumn33.FieldName = "AuxPrinter";
            this.gridColumn33.Name = "gridColumn33";
            this.gridColumn33.Visible = true;
            this.gridColumn33.VisibleIndex = 10;
            // 
            // gridColumn34
            // 
            this.gridColumn34.Caption = "Require Truck Exit";
            this.gridColumn34.FieldName = "RequireTruckExit";
            this.gridColumn34.Name = "gridColumn34";
            this.gridColumn34.Visible = true;
            this.gridColumn34.VisibleIndex = 11;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Show Confirmation";
            this.gridColumn12.FieldName = "ShowConfirmation";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 12;
            // 
            // gridColumn19
            // 
            this.gridColumn19.Caption = "Document Folder";
            this.gridColumn19.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gridColumn19.FieldName = "DocumentFolder";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 13;
            // 
            // gridView10
            // 
            this.gridView10.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid9,
            this.colEnabled,
            this.colDescription,
            this.gridColumn20,
            this.colURL,
            this.colUserName,
            this.colPassword1,
            this.colAuthorization});
            this.gridView10.Name = "gridView10";
            // 
            // colOid9
            // 
            this.colOid9.FieldName = "Oid";
            this.colOid9.Name = "colOid9";
            // 
            // colEnabled
            // 
            this.colEnabled.Caption = "Enabled";
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Visible = true;
            this.colEnabled.VisibleIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            // 
            // gridColumn20
            // 
            this.gridColumn20.Caption = "Naming";
            this.gridColumn20.FieldName = "Naming";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 2;
            // 
            // colURL
            // 
            this.colURL.Caption = "URL";
            this.colURL.FieldName = "URL";
            this.colURL.Name = "colURL";
            this.colURL.Visible = true;
            this.colURL.VisibleIndex = 3;
            // 
            // colUserName
            // 
            this.colUserName.Caption = "User Name";
            this.colUserName.FieldName = "UserName";
            this.colUserName.Name = "colUserName";
            this.colUserName.Visible = true;
            this.colUserName.VisibleIndex = 4;
            // 
            // colPassword1
            // 
            this.colPassword1.Caption = "Password";
            this.colPassword1.FieldName = "Password";
            this.colPassword1.Name = "colPassword1";
            this.colPassword1.Visible = true;
            this.colPassword1.VisibleIndex = 5;
            // 
            // colAuthorization
            // 
            this.colAuthorization.Caption = "Authorization";
            this.colAuthorization.FieldName = "Authorization";
            this.colAuthorization.Name = "colAuthorization";
            this.colAuthorization.Visible = true;
            this.colAuthorization.VisibleIndex = 6;
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid1,
            this.colSequenceName,
            this.gridColumn6,
            this.gridColumn31,
            this.gridColumn7,
            this.gridColumn44,
            this.gridColumn11,
            this.gridColumn28,
            this.gridColumn29});
            this.gridView3.Name = "gridView3";
            // 
            // colOid1
            // 
            this.colOid1.FieldName = "Oid";
            this.colOid1.Name = "colOid1";
            // 
            // colSequenceName
            // 
            this.colSequenceName.Caption = "Name";
            this.colSequenceName.FieldName = "Name";
            this.colSequenceName.Name = "colSequenceName";
            this.colSequenceName.Visible = true;
            this.colSequenceName.VisibleIndex = 0;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Table";
            this.gridColumn6.ColumnEdit = this.lkpTable;
            this.gridColumn6.FieldName = "Table";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 
            // gridColumn31
            // 
            this.gridColumn31.Caption = "Confirm";
            this.gridColumn31.FieldName = "Confirm";
            this.gridColumn31.Name = "gridColumn31";
            this.gridColumn31.Visible = true;
            this.gridColumn31.VisibleIndex = 2;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Credit Card";
            this.gridColumn7.FieldName = "CreditCard";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 3;
            // 
            // gridColumn44
            // 
            this.gridColumn44.Caption = "On Complete";
            this.gridColumn44.ColumnEdit = this.lkpSequence;
            this.gridColumn44.FieldName = "OnComplete";
            this.gridColumn44.Name = "gridColumn44";
            this.gridColumn44.Visible = true;
            this.gridColumn44.VisibleIndex = 4;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Print Format";
            this.gridColumn11.ColumnEdit = this.repositoryItemLookUpEdit3;
            this.gridColumn11.FieldName = "PrintFormat";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 5;
            // 
            // gridColumn28
            // 
            this.gridColumn28.Caption = "Printer";
            this.gridColumn28.ColumnEdit = this.riPrinterComboBox2;
            this.gridColumn28.FieldName = "PrinterName";
            this.gridColumn28.Name = "gridColumn28";
            this.gridColumn28.Visible = true;
            this.gridColumn28.VisibleIndex = 6;
            // 
            // gridColumn29
            // 
            this.gridColumn29.Caption = "Print Copies";
            this.gridColumn29.FieldName = "PrintCopies";
            this.gridColumn29.Name = "gridColumn29";
            this.gridColumn29.Visible = true;
            this.gridColumn29.VisibleIndex = 7;
            // 
            // gridView6
            // 
            this.gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid3,
            this.colCaption,
            this.colEntry,
            this.gridColumn1});
            this.gridView6.Name = "gridView6";
            // 
            // colOid3
            // 
            this.colOid3.FieldName = "Oid";
            this.colOid3.Name = "colOid3";
            // 
            // colCaption
            // 
            this.colCaption.Caption = "Caption";
            this.colCaption.FieldName = "Caption";
            this.colCaption.Name = "colCaption";
            this.colCaption.Visible = true;
            this.colCaption.VisibleIndex = 0;
            // 
            // colEntry
            // 
            this.colEntry.Caption = "Entry";
            this.colEntry.FieldName = "Entry";
            this.colEntry.Name = "colEntry";
            this.colEntry.Visible = true;
            this.colEntry.VisibleIndex = 1;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Icon";
            this.gridColumn1.FieldName = "Icon";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 2;
            // 
            // gridView7
            // 
            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid5,
            this.colName2,
            this.gridColumn22,
            this.colProvider,
            this.colServer,
            this.colPort2,
            this.colUserId,
            this.colPassword,
            this.gridColumn21,
            this.colParameters,
            this.gridColumn23,
            this.gridColumn35});
            this.gridView7.Name = "gridView7";
            // 
            // colOid5
            // 
            this.colOid5.FieldName = "Oid";
            this.colOid5.Name = "colOid5";
            // 
            // colName2
            // 
            this.colName2.Caption = "Name";
            this.colName2.FieldName = "Name";
            this.colName2.Name = "colName2";
            this.colName2.Visible = true;
            this.colName2.VisibleIndex = 0;
            // 
            // gridColumn22
            // 
            this.gridColumn22.Caption = "Schema";
            this.gridColumn22.FieldName = "Schema";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 1;
            // 
            // colProvider
            // 
            this.colProvider.Caption = "Provider";
            this.colProvider.ColumnEdit = this.cbxProvider;
            this.colProvider.FieldName = "Provider";
            this.colProvider.Name = "colProvider";
            this.colProvider.Visible = true;
            this.colProvider.VisibleIndex = 2;
            // 
            // colServer
            // 
            this.colServer.Caption = "Server";
            this.colServer.FieldName = "Server";
            this.colServer.Name = "colServer";
            this.colServer.Visible = true;
            this.colServer.VisibleIndex = 3;
            // 
            // colPort2
            // 
            this.colPort2.Caption = "Port";
            this.colPort2.FieldName = "Port";
            this.colPort2.Name = "colPort2";
            this.colPort2.Visible = true;
            this.colPort2.VisibleIndex = 4;
            // 
            // colUserId
            // 
            this.colUserId.Caption = "User";
            this.colUserId.FieldName = "UserId";
            this.colUserId.Name = "colUserId";
            this.colUserId.Visible = true;
            this.colUserId.VisibleIndex = 5;
            // 
            // colPassword
            // 
            this.colPassword.Caption = "Password";
            this.colPassword.ColumnEdit = this.repositoryItemTextEdit1;
            this.colPassword.FieldName = "Password";
            this.colPassword.Name = "colPassword";
            this.colPassword.Visible = true;
            this.colPassword.VisibleIndex = 6;
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "File";
            this.gridColumn21.ColumnEdit = this.repositoryItemButtonEdit2;
            this.gridColumn21.FieldName = "FileName";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 7;
            // 
            // colParameters
            // 
            this.colParameters.Caption = "Parameters";
            this.colParameters.FieldName = "Parameters";
            this.colParameters.Name = "colParameters";
            this.colParameters.Visible = true;
            this.colParameters.VisibleIndex = 8;
            // 
            // gridColumn23
            // 
            this.gridColumn23.Caption = "Ticket Number";
            this.gridColumn23.FieldName = "GenerateTicket";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 9;
            // 
            // gridColumn35
            // 
            this.gridColumn35.Caption = "Card Timer";
            this.gridColumn35.FieldName = "CardTimer";
            this.gridColumn35.Name = "gridColumn35";
            this.gridColumn35.Visible = true;
            this.gridColumn35.VisibleIndex = 10;
            // 
            // layoutView1
            // 
            this.layoutView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid6,
            this.gridColumn2,
            this.colTable,
            this.gridColumn13,
            this.layoutViewColumn9,
            this.colSelect,
            this.colInsert,
            this.colUpdate,
            this.colDelete,
            this.layoutViewColumn10});
            this.layoutView1.Name = "layoutView1";
            // 
            // colOid6
            // 
            this.colOid6.FieldName = "Oid";
            this.colOid6.Name = "colOid6";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Database";
            this.gridColumn2.ColumnEdit = this.lkpDatabase;
            this.gridColumn2.FieldName = "Database";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // colTable
            // 
            this.colTable.Caption = "Table";
            this.colTable.FieldName = "Table";
            this.colTable.Name = "colTable";
            this.colTable.Visible = true;
            this.colTable.VisibleIndex = 1;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Table Name";
            this.gridColumn13.FieldName = "TableName";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 2;
            // 
            // layoutViewColumn9
            // 
            this.layoutViewColumn9.Caption = "Keys";
            this.layoutViewColumn9.FieldName = "Keys";
            this.layoutViewColumn9.Name = "layoutViewColumn9";
            this.layoutViewColumn9.Visible = true;
            this.layoutViewColumn9.VisibleIndex = 3;
            // 
            // colSelect
            // 
            this.colSelect.Caption = "Select";
            this.colSelect.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colSelect.FieldName = "Select";
            this.colSelect.Name = "colSelect";
            this.colSelect.Visible = true;
            this.colSelect.VisibleIndex = 4;
            // 
            // colInsert
            // 
            this.colInsert.Caption = "Insert";
            this.colInsert.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colInsert.FieldName = "Insert";
            this.colInsert.Name = "colInsert";
            this.colInsert.Visible = true;
            this.colInsert.VisibleIndex = 5;
            // 
            // colUpdate
            // 
            this.colUpdate.Caption = "Update";
            this.colUpdate.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colUpdate.FieldName = "Update";
            this.colUpdate.Name = "colUpdate";
            this.colUpdate.Visible = true;
            this.colUpdate.VisibleIndex = 6;
            // 
            // colDelete
            // 
            this.colDelete.Caption = "Delete";
            this.colDelete.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colDelete.FieldName = "DeleteSQL";
            this.colDelete.Name = "colDelete";
            this.colDelete.Visible = true;
            this.colDelete.VisibleIndex = 7;
            // 
            // layoutViewColumn10
            // 
            this.layoutViewColumn10.Caption = "Filter";
            this.layoutViewColumn10.FieldName = "Filter";
            this.layoutViewColumn10.Name = "layoutViewColumn10";
            this.layoutViewColumn10.Visible = true;
            this.layoutViewColumn10.VisibleIndex = 8;
            // 
            // gridView4
            // 
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid7,
            this.colName3,
            this.gridColumn27,
            this.gridColumn39,
            this.colReport});
            this.gridView4.Name = "gridView4";
            // 
            // colOid7
            // 
            this.colOid7.FieldName = "Oid";
            this.colOid7.Name = "colOid7";
            // 
            // colName3
            // 
            this.colName3.Caption = "Name";
            this.colName3.FieldName = "Name";
            this.colName3.Name = "colName3";
            this.colName3.Visible = true;
            this.colName3.VisibleIndex = 0;
            // 
            // gridColumn27
            // 
            this.gridColumn27.Caption = "Sequence";
            this.gridColumn27.ColumnEdit = this.lkpSequence;
            this.gridColumn27.FieldName = "Sequence";
            this.gridColumn27.Name = "gridColumn27";
            this.gridColumn27.Visible = true;
            this.gridColumn27.VisibleIndex = 1;
            // 
            // gridColumn39
            // 
            this.gridColumn39.Caption = "Save PDF";
            this.gridColumn39.FieldName = "SavePDF";
            this.gridColumn39.Name = "gridColumn39";
            this.gridColumn39.Visible = true;
            this.gridColumn39.VisibleIndex = 2;
            // 
            // colReport
            // 
            this.colReport.FieldName = "Report";
            this.colReport.Name = "colReport";
            // 
            // gridView13
            // 
            this.gridView13.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOid11,
            this.colCode,
            this.gridColumn42,
            this.gridColumn43});
            this.gridView13.Name = "gridView13";
            // 
            // colOid11
            // 
            this.colOid11.FieldName = "Oid";
            this.colOid11.Name = "colOid11";
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 0;
            // 
            // gridColumn42
            // 
            this.gridColumn42.Caption = "Description";
            this.gridColumn42.FieldName = "Description";
            this.gridColumn42.Name = "gridColumn42";
            this.gridColumn42.Visible = true;
            this.gridColumn42.VisibleIndex = 1;
            // 
            // gridColumn43
            // 
            this.gridColumn43.Caption = "Halt";
            this.gridColumn43.FieldName = "Halt";
            this.gridColumn43.Name = "gridColumn43";
            this.gridColumn43.Visible = true;
            this.gridColumn43.VisibleIndex = 2;
            // 
            // gridView11
            // 
            this.gridView11.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn25,
            this.gridColumn26,
            this.gridColumn47});
            this.gridView11.Name = "gridView11";
            // 
            // gridColumn25
            // 
            this.gridColumn25.Caption = "Step";
            this.gridColumn25.FieldName = "StepNumber";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn25.Visible = true;
            this.gridColumn25.VisibleIndex = 0;
            // 
            // gridColumn26
            // 
            this.gridColumn26.Caption = "Field";
            this.gridColumn26.FieldName = "FieldName";
            this.gridColumn26.Name = "gridColumn26";
            this.gridColumn26.Visible = true;
            this.gridColumn26.VisibleIndex = 1;
            // 
            // gridColumn47
            // 
            this.gridColumn47.Caption = "Entry";
            this.gridColumn47.FieldName = "Entry";
            this.gridColumn47.Name = "gridColumn47";
            this.gridColumn47.Visible = true;
            this.gridColumn47.VisibleIndex = 2;
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.Prompt,
            this.gridBand1,
            this.gridBand2,
            this.gridBand3,
            this.gridBand4});
            this.advBandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colOid2,
            this.colStepNumber,
            this.colPromptType,
            this.colPrompt,
            this.gridColumn4,
            this.gridColumn3,
            this.colTicketField,
            this.gridColumn8,
            this.colDefaultValue,
            this.gridColumn9,
            this.gridColumn10,
            this.colMenuFilter,
            this.gridColumn5,
            this.gridColumn30,
            this.bandedGridColumn3,
            this.bandedGridColumn4,
            this.colValidationError,
            this.bandedGridColumn5,
            this.bandedGridColumn1,
            this.bandedGridColumn2});
            this.advBandedGridView1.Name = "advBandedGridView1";
            // 
            // Prompt
            // 
            this.Prompt.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colOid2,
            this.colStepNumber,
            this.colPromptType,
            this.colPrompt,
            this.gridColumn4,
            this.gridColumn3});
            // 
            // colOid2
            // 
            this.colOid2.FieldName = "Oid";
            this.colOid2.Name = "colOid2";
            // 
            // colStepNumber
            // 
            this.colStepNumber.Caption = "Step";
            this.colStepNumber.FieldName = "StepNumber";
            this.colStepNumber.Name = "colStepNumber";
            this.colStepNumber.Visible = true;
            this.colStepNumber.VisibleIndex = 0;
            // 
            // colPromptType
            // 
            this.colPromptType.Caption = "Prompt Type";
            this.colPromptType.FieldName = "PromptType";
            this.colPromptType.Name = "colPromptType";
            this.colPromptType.Visible = true;
            this.colPromptType.VisibleIndex = 1;
            // 
            // colPrompt
            // 
            this.colPrompt.Caption = "Prompt";
            this.colPrompt.FieldName = "Prompt";
            this.colPrompt.Name = "colPrompt";
            this.colPrompt.Visible = true;
            this.colPrompt.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Help Text";
            this.gridColumn4.ColumnEdit = this.repositoryItemMemoEdit2;
            this.gridColumn4.FieldName = "HelpText";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Confirm";
            this.gridColumn3.FieldName = "Confirm";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 4;
            // 
            // gridBand1
            // 
            this.gridBand1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colTicketField,
            this.gridColumn8,
            this.colDefaultValue});
            // 
            // colTicketField
            // 
            this.colTicketField.Caption = "Field Name";
            this.colTicketField.ColumnEdit = this.cbxFieldName;
            this.colTicketField.FieldName = "FieldName";
            this.colTicketField.Name = "colTicketField";
            this.colTicketField.Visible = true;
            this.colTicketField.VisibleIndex = 0;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Field Type";
            this.gridColumn8.FieldName = "FieldType";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 1;
            // 
            // colDefaultValue
            // 
            this.colDefaultValue.Caption = "Default Value";
            this.colDefaultValue.ColumnEdit = this.cbxDefaultValue;
            this.colDefaultValue.FieldName = "DefaultValue";
            this.colDefaultValue.Name = "colDefaultValue";
            this.colDefaultValue.Visible = true;
            this.colDefaultValue.VisibleIndex = 2;
            // 
            // gridBand2
            // 
            this.gridBand2.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.colMenuFilter,
            this.gridColumn5,
            this.gridColumn30});
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Lookup Table";
            this.gridColumn9.ColumnEdit = this.lkpTable;
            this.gridColumn9.FieldName = "LookupTable";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Lookup Key";
            this.gridColumn10.ColumnEdit = this.cbxLookupField;
            this.gridColumn10.FieldName = "LookupKey";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            // 
            // colMenuFilter
            // 
            this.colMenuFilter.Caption = "Filter";
            this.colMenuFilter.FieldName = "LookupFilter";
            this.colMenuFilter.Name = "colMenuFilter";
            this.colMenuFilter.Visible = true;
            this.colMenuFilter.VisibleIndex = 2;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Display Field";
            this.gridColumn5.ColumnEdit = this.cbxLookupField;
            this.gridColumn5.FieldName = "LookupDisplayField";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            // 
            // gridColumn30
            // 
            this.gridColumn30.Caption = "Value Field";
            this.gridColumn30.ColumnEdit = this.cbxLookupField;
            this.gridColumn30.FieldName = "LookupValueField";
            this.gridColumn30.Name = "gridColumn30";
            this.gridColumn30.Visible = true;
            this.gridColumn30.VisibleIndex = 4;
            // 
            // gridBand3
            // 
            this.gridBand3.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumn3,
            this.bandedGridColumn4,
            this.colValidationError,
            this.bandedGridColumn5});
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "Validation Table";
            this.bandedGridColumn3.ColumnEdit = this.lkpTable;
            this.bandedGridColumn3.FieldName = "ValidationTable";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.VisibleIndex = 0;
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = "Validation Key";
            this.bandedGridColumn4.ColumnEdit = this.cbxValidationKey;
            this.bandedGridColumn4.FieldName = "ValidationKey";
            this.bandedGridColumn4.Name = "bandedGridColumn4";
            this.bandedGridColumn4.Visible = true;
            this.bandedGridColumn4.VisibleIndex = 1;
            // 
            // colValidationError
            // 
            this.colValidationError.Caption = "Validation Error";
            this.colValidationError.FieldName = "ValidationError";
            this.colValidationError.Name = "colValidationError";
            this.colValidationError.Visible = true;
            this.colValidationError.VisibleIndex = 2;
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = "Comparison";
            this.bandedGridColumn5.FieldName = "Comparison";
            this.bandedGridColumn5.Name = "bandedGridColumn5";
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.VisibleIndex = 3;
            // 
            // gridBand4
            // 
            this.gridBand4.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumn1,
            this.bandedGridColumn2});
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "On Fail";
            this.bandedGridColumn1.ColumnEdit = this.lkpSequence;
            this.bandedGridColumn1.FieldName = "OnFail";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.VisibleIndex = 0;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "On Success";
            this.bandedGridColumn2.ColumnEdit = this.lkpSequence;
            this.bandedGridColumn2.FieldName = "OnSuccess";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.VisibleIndex = 1;
            // 
            // advBandedGridView2
            // 
            this.advBandedGridView2.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand5,
            this.gridBand6});
            this.advBandedGridView2.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colOid8,
            this.colTime,
            this.colCategory,
            this.colSeverity,
            this.colMessage});
            this.advBandedGridView2.Name = "advBandedGridView2";
            // 
            // gridBand5
            // 
            this.gridBand5.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colOid8,
            this.colTime,
            this.colCategory,
            this.colSeverity});
            // 
            // colOid8
            // 
            this.colOid8.FieldName = "Oid";
            this.colOid8.Name = "colOid8";
            // 
            // colTime
            // 
            this.colTime.Caption = "Time";
            this.colTime.FieldName = "Time";
            this.colTime.Name = "colTime";
            this.colTime.Visible = true;
            this.colTime.VisibleIndex = 0;
            // 
            // colCategory
            // 
            this.colCategory.Caption = "Category";
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.Visible = true;
            this.colCategory.VisibleIndex = 1;
            // 
            // colSeverity
            // 
            this.colSeverity.Caption = "Severity";
            this.colSeverity.FieldName = "Severity";
            this.colSeverity.Name = "colSeverity";
            this.colSeverity.Visible = true;
            this.colSeverity.VisibleIndex = 2;
            // 
            // gridBand6
            // 
            this.gridBand6.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colMessage});
            // 
            // colMessage
            // 
            this.colMessage.Caption = "Message";
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 0;
            // 
            // view events and options
            // 
            this.advBandedGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.advBandedGridView1_FocusedRowChanged);
            this.advBandedGridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.advBandedGridView1_CustomRowCellEditForEditing);
            this.advBandedGridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.advBandedGridView1_InitNewRow);
            this.gridView7.OptionsSelection.MultiSelect = true;
            this.advBandedGridView2.OptionsBehavior.Editable = false;
            this.gridView11.OptionsBehavior.Editable = false;
            this.gridView11.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView11_CustomDrawCell);
            // 
            // xpcScales
            // 
            this.xpcScales.LoadingEnabled = false;
            this.xpcScales.ObjectType = typeof(Unattended.Database.ScaleDefinition);
            this.xpcScales.Session = this.session1;
            // 
            // xpcStations
            // 
            this.xpcStations.LoadingEnabled = false;
            this.xpcStations.ObjectType = typeof(Unattended.Database.UnattendedStation);
            this.xpcStations.Session = this.session1;
            // 
            // xpcSequences
            // 
            this.xpcSequences.LoadingEnabled = false;
            this.xpcSequences.ObjectType = typeof(Unattended.Database.UnattendedSequence);
            this.xpcSequences.Session = this.session1;
            // 
            // xpcTables
            // 
            this.xpcTables.LoadingEnabled = false;
            this.xpcTables.ObjectType = typeof(Unattended.Database.UnattendedTable);
            this.xpcTables.Session = this.session1;
            // 
            // xpcConnection
            // 
            this.xpcConnection.LoadingEnabled = false;
            this.xpcConnection.ObjectType = typeof(Unattended.Database.Database);
            this.xpcConnection.Session = this.session1;
            // 
            // xpcEvents
            // 
            this.xpcEvents.LoadingEnabled = false;
            this.xpcEvents.ObjectType = typeof(Unattended.Database.ScaleEvent);
            this.xpcEvents.Session = this.session1;
            // 
            // xpcFormats
            // 
            this.xpcFormats.LoadingEnabled = false;
            this.xpcFormats.ObjectType = typeof(Unattended.Database.PrintFormat);
            this.xpcFormats.Session = this.session1;
            // 
            // xpcStatus
            // 
            this.xpcStatus.LoadingEnabled = false;
            this.xpcStatus.ObjectType = typeof(Unattended.Database.StatusCode);
            this.xpcStatus.Session = this.session1;
            // 
            // xpcMail
            // 
            this.xpcMail.LoadingEnabled = false;
            this.xpcMail.ObjectType = typeof(Unattended.Database.MailSettings);
            this.xpcMail.Session = this.session1;
            // 
            // lkpTable
            // 
            this.lkpTable.DataSource = this.xpcTables;
            this.lkpTable.DisplayMember = "Table";
            // 
            // lkpSequence
            // 
            this.lkpSequence.DataSource = this.xpcSequences;
            this.lkpSequence.DisplayMember = "Name";
            // 
            // repositoryItemGridLookUpEdit1
            // 
            this.repositoryItemGridLookUpEdit1.DataSource = this.xpcSequences;
            this.repositoryItemGridLookUpEdit1.DisplayMember = "Name";
            // 
            // lkpDatabase
            // 
            this.lkpDatabase.DataSource = this.xpcConnection;
            this.lkpDatabase.DisplayMember = "Name";
            // 
            // repositoryItemLookUpEdit3
            // 
            this.repositoryItemLookUpEdit3.DataSource = this.xpcFormats;
            this.repositoryItemLookUpEdit3.DisplayMember = "Name";
            // 
            // cbxDefaultValue
            // 
            this.cbxDefaultValue.Items.Add("[NEWID]");
            this.cbxDefaultValue.Items.Add("[SCALE]");
            this.cbxDefaultValue.Items.Add("[SCALENAME]");
            this.cbxDefaultValue.Items.Add("[NOW]");
            this.cbxDefaultValue.Items.Add("[RESET]");
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit2_ButtonClick);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.DefaultExt = "repx";
            this.openFileDialog2.Filter = "Report layouts (*.repx)|*.repx|All files (*.*)|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "repx";
            this.saveFileDialog1.Filter = "Report layouts (*.repx)|*.repx|All files (*.*)|*.*";
            // 
            // tmrStatus
            // 
            this.tmrStatus.Enabled = true;
            this.tmrStatus.Interval = 1000;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelControl2
            // 
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(800, 64);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Controls.Add(this.textEdit1);
            this.panelControl2.Controls.Add(this.simpleButton1);
            this.panelControl2.Controls.Add(this.labelControl8);
            this.panelControl2.Controls.Add(this.spinEdit1);
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.spinEdit2);
            this.panelControl2.Controls.Add(this.simpleButton3);
            this.panelControl2.Controls.Add(this.simpleButton4);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Card swipe";
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(8, 30);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new System.Drawing.Size(220, 20);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(234, 28);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(90, 24);
            this.simpleButton1.Text = "Swipe card";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(340, 10);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Site";
            // 
            // spinEdit1
            // 
            this.spinEdit1.Location = new System.Drawing.Point(340, 30);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Size = new System.Drawing.Size(80, 20);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(426, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Number";
            // 
            // spinEdit2
            // 
            this.spinEdit2.Location = new System.Drawing.Point(426, 30);
            this.spinEdit2.Name = "spinEdit2";
            this.spinEdit2.Size = new System.Drawing.Size(100, 20);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(532, 28);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(90, 24);
            this.simpleButton3.Text = "Access card";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(628, 28);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(90, 24);
            this.simpleButton4.Text = "Tag";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 500);
            this.panel1.Controls.Add(this.gcEntries);
            this.panel1.Controls.Add(this.labelControl9);
            // 
            // labelControl9
            // 
            this.labelControl9.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "";
            // 
            // gcEntries
            // 
            this.gcEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcEntries.Name = "gcEntries";
            this.gcEntries.MainView = this.gridView11;
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 500);
            // 
            // pnlEmulator
            // 
            this.pnlEmulator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmulator.Name = "pnlEmulator";
            // 
            // panelControl3
            // 
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Controls.Add(this.cbxStations);
            this.panelControl3.Controls.Add(this.simpleButton2);
            this.panelControl3.Controls.Add(this.labelControl6);
            this.panelControl3.Controls.Add(this.edtCaption);
            this.panelControl3.Controls.Add(this.labelControl7);
            this.panelControl3.Controls.Add(this.edtLastEntry);
            this.panelControl3.Controls.Add(this.labelControl5);
            this.panelControl3.Controls.Add(this.edtSequence);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Controls.Add(this.edtStep);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 20);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Station";
            // 
            // cbxStations
            // 
            this.cbxStations.Location = new System.Drawing.Point(120, 16);
            this.cbxStations.Name = "cbxStations";
            this.cbxStations.Size = new System.Drawing.Size(240, 20);
            this.cbxStations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(370, 14);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(110, 24);
            this.simpleButton2.Text = "Reset station";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(16, 60);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Caption";
            // 
            // edtCaption
            // 
            this.edtCaption.Location = new System.Drawing.Point(120, 56);
            this.edtCaption.Name = "edtCaption";
            this.edtCaption.Size = new System.Drawing.Size(360, 20);
            this.edtCaption.ReadOnly = true;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(16, 90);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Last entry";
            // 
            // edtLastEntry
            // 
            this.edtLastEntry.Location = new System.Drawing.Point(120, 86);
            this.edtLastEntry.Name = "edtLastEntry";
            this.edtLastEntry.Size = new System.Drawing.Size(360, 20);
            this.edtLastEntry.ReadOnly = true;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(16, 120);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Sequence";
            // 
            // edtSequence
            // 
            this.edtSequence.Location = new System.Drawing.Point(120, 116);
            this.edtSequence.Name = "edtSequence";
            this.edtSequence.Size = new System.Drawing.Size(360, 20);
            this.edtSequence.ReadOnly = true;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(16, 150);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Step";
            // 
            // edtStep
            // 
            this.edtStep.Location = new System.Drawing.Point(120, 146);
            this.edtStep.Name = "edtStep";
            this.edtStep.Size = new System.Drawing.Size(360, 20);
            this.edtStep.ReadOnly = true;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(16, 20);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Mail server";
            // 
            // edtMailServer
            // 
            this.edtMailServer.Location = new System.Drawing.Point(120, 16);
            this.edtMailServer.Name = "edtMailServer";
            this.edtMailServer.Size = new System.Drawing.Size(280, 20);
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(16, 50);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Text = "User name";
            // 
            // edtMailUser
            // 
            this.edtMailUser.Location = new System.Drawing.Point(120, 46);
            this.edtMailUser.Name = "edtMailUser";
            this.edtMailUser.Size = new System.Drawing.Size(280, 20);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(16, 80);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Text = "Password";
            // 
            // edtMailPassword
            // 
            this.edtMailPassword.Location = new System.Drawing.Point(120, 76);
            this.edtMailPassword.Name = "edtMailPassword";
            this.edtMailPassword.Size = new System.Drawing.Size(280, 20);
            this.edtMailPassword.PasswordChar = '*';
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(16, 110);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Text = "Send to";
            // 
            // edtMailTo
            // 
            this.edtMailTo.Location = new System.Drawing.Point(120, 106);
            this.edtMailTo.Name = "edtMailTo";
            this.edtMailTo.Size = new System.Drawing.Size(280, 20);
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(16, 140);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Text = "Port";
            // 
            // edtMailPort
            // 
            this.edtMailPort.Location = new System.Drawing.Point(120, 136);
            this.edtMailPort.Name = "edtMailPort";
            this.edtMailPort.Size = new System.Drawing.Size(280, 20);
            // 
            // cbxMailSecure
            // 
            this.cbxMailSecure.Location = new System.Drawing.Point(120, 166);
            this.cbxMailSecure.Name = "cbxMailSecure";
            this.cbxMailSecure.Size = new System.Drawing.Size(280, 20);
            this.cbxMailSecure.Text = "Secure connection (SSL)";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Location = new System.Drawing.Point(120, 200);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(100, 24);
            this.simpleButton5.Text = "Save";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(230, 200);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(120, 24);
            this.simpleButton6.Text = "Send test mail";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 600);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolleNia Unattended Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLastEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSequence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit3View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSequence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPortMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxProtocol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLookupField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFieldName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxDefaultValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxValidationKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPrinterComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEmulator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNavigator8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxMailSecure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMailServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPrinterComboBox2)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage10.ResumeLayout(false);
            this.xtraTabPage11.ResumeLayout(false);
            this.xtraTabPage12.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage8.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            this.xtraTabPage7.ResumeLayout(false);
            this.panelControl2.ResumeLayout(false);
            this.panelControl3.ResumeLayout(false);
            this.pnlEmulator.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
