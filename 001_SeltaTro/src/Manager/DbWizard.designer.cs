namespace Manager
{
    partial class DbWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbWizard));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFinish = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rgTruck = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.rgMode = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.rgLocation = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.rgCustomer = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.rgUnits = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.rgProduct = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.rgLoadPoint = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
            this.rgSeam = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
            this.rgDestination = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.rgOrigin = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl14 = new DevExpress.XtraEditors.GroupControl();
            this.rgContainer1 = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl11 = new DevExpress.XtraEditors.GroupControl();
            this.clbMainMenu = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgTruck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgMode.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgCustomer.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgUnits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgProduct.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            this.groupControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgLoadPoint.Properties)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
            this.groupControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgSeam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDestination.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgOrigin.Properties)).BeginInit();
            this.xtraTabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl14)).BeginInit();
            this.groupControl14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgContainer1.Properties)).BeginInit();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl11)).BeginInit();
            this.groupControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clbMainMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFinish);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 349);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(512, 38);
            this.panel1.TabIndex = 0;
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinish.Location = new System.Drawing.Point(350, 10);
            this.btnFinish.Margin = new System.Windows.Forms.Padding(2);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(74, 21);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "FINISH";
            this.btnFinish.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(429, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "CANCEL";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(88, 10);
            this.btnNext.Margin = new System.Windows.Forms.Padding(2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(74, 21);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "NEXT >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(9, 10);
            this.btnBack.Margin = new System.Windows.Forms.Padding(2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(74, 21);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "< BACK";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(512, 349);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage7,
            this.xtraTabPage6});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.groupControl2);
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage1.Text = "Mode";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.rgTruck);
            this.groupControl2.Location = new System.Drawing.Point(9, 129);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(342, 189);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "Truck Selection";
            // 
            // rgTruck
            // 
            this.rgTruck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgTruck.Location = new System.Drawing.Point(2, 22);
            this.rgTruck.Margin = new System.Windows.Forms.Padding(2);
            this.rgTruck.Name = "rgTruck";
            this.rgTruck.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Card Reader (Access Card)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Keyed Truck Number"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Keyed Truck Number with validation"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Truck List"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Hauler List then Truck List"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Hauler List then Manual Truck Number")});
            this.rgTruck.Size = new System.Drawing.Size(338, 165);
            this.rgTruck.TabIndex = 1;
            this.rgTruck.SelectedIndexChanged += new System.EventHandler(this.rgTruck_SelectedIndexChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.rgMode);
            this.groupControl1.Location = new System.Drawing.Point(8, 11);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(342, 113);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Operating Mode";
            // 
            // rgMode
            // 
            this.rgMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgMode.Location = new System.Drawing.Point(2, 22);
            this.rgMode.Margin = new System.Windows.Forms.Padding(2);
            this.rgMode.Name = "rgMode";
            this.rgMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Weigh In / Weigh Out"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Weigh Out (Stored Tares)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Weigh In / Weigh Out or Stored Tare")});
            this.rgMode.Size = new System.Drawing.Size(338, 89);
            this.rgMode.TabIndex = 2;
            this.rgMode.SelectedIndexChanged += new System.EventHandler(this.rgMode_SelectedIndexChanged);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.groupControl4);
            this.xtraTabPage2.Controls.Add(this.groupControl3);
            this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage2.Text = "Customer";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.rgLocation);
            this.groupControl4.Location = new System.Drawing.Point(8, 129);
            this.groupControl4.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(191, 113);
            this.groupControl4.TabIndex = 3;
            this.groupControl4.Text = "Location Selection";
            // 
            // rgLocation
            // 
            this.rgLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgLocation.Location = new System.Drawing.Point(2, 22);
            this.rgLocation.Margin = new System.Windows.Forms.Padding(2);
            this.rgLocation.Name = "rgLocation";
            this.rgLocation.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgLocation.Size = new System.Drawing.Size(187, 89);
            this.rgLocation.TabIndex = 1;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.rgCustomer);
            this.groupControl3.Location = new System.Drawing.Point(8, 11);
            this.groupControl3.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(191, 113);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Customer Selection";
            // 
            // rgCustomer
            // 
            this.rgCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgCustomer.Location = new System.Drawing.Point(2, 22);
            this.rgCustomer.Margin = new System.Windows.Forms.Padding(2);
            this.rgCustomer.Name = "rgCustomer";
            this.rgCustomer.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgCustomer.Size = new System.Drawing.Size(187, 89);
            this.rgCustomer.TabIndex = 1;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.groupControl5);
            this.xtraTabPage3.Controls.Add(this.groupControl6);
            this.xtraTabPage3.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage3.Text = "Product";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.rgUnits);
            this.groupControl5.Location = new System.Drawing.Point(8, 129);
            this.groupControl5.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(191, 113);
            this.groupControl5.TabIndex = 5;
            this.groupControl5.Text = "Units Selection";
            this.groupControl5.Visible = false;
            // 
            // rgUnits
            // 
            this.rgUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgUnits.Location = new System.Drawing.Point(2, 22);
            this.rgUnits.Margin = new System.Windows.Forms.Padding(2);
            this.rgUnits.Name = "rgUnits";
            this.rgUnits.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgUnits.Size = new System.Drawing.Size(187, 89);
            this.rgUnits.TabIndex = 1;
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.rgProduct);
            this.groupControl6.Location = new System.Drawing.Point(8, 11);
            this.groupControl6.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(191, 113);
            this.groupControl6.TabIndex = 4;
            this.groupControl6.Text = "Product Selection";
            // 
            // rgProduct
            // 
            this.rgProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgProduct.Location = new System.Drawing.Point(2, 22);
            this.rgProduct.Margin = new System.Windows.Forms.Padding(2);
            this.rgProduct.Name = "rgProduct";
            this.rgProduct.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgProduct.Size = new System.Drawing.Size(187, 89);
            this.rgProduct.TabIndex = 1;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.groupControl8);
            this.xtraTabPage4.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage4.Text = "LoadPoint";
            // 
            // groupControl8
            // 
            this.groupControl8.Controls.Add(this.rgLoadPoint);
            this.groupControl8.Location = new System.Drawing.Point(8, 11);
            this.groupControl8.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.Size = new System.Drawing.Size(191, 113);
            this.groupControl8.TabIndex = 7;
            this.groupControl8.Text = "Load Point Selection";
            // 
            // rgLoadPoint
            // 
            this.rgLoadPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgLoadPoint.Location = new System.Drawing.Point(2, 22);
            this.rgLoadPoint.Margin = new System.Windows.Forms.Padding(2);
            this.rgLoadPoint.Name = "rgLoadPoint";
            this.rgLoadPoint.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgLoadPoint.Size = new System.Drawing.Size(187, 89);
            this.rgLoadPoint.TabIndex = 1;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.groupControl10);
            this.xtraTabPage5.Controls.Add(this.groupControl9);
            this.xtraTabPage5.Controls.Add(this.groupControl7);
            this.xtraTabPage5.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage5.Text = "Coal";
            // 
            // groupControl10
            // 
            this.groupControl10.Controls.Add(this.rgSeam);
            this.groupControl10.Location = new System.Drawing.Point(203, 10);
            this.groupControl10.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(191, 113);
            this.groupControl10.TabIndex = 9;
            this.groupControl10.Text = "Seam Selection";
            // 
            // rgSeam
            // 
            this.rgSeam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgSeam.Location = new System.Drawing.Point(2, 22);
            this.rgSeam.Margin = new System.Windows.Forms.Padding(2);
            this.rgSeam.Name = "rgSeam";
            this.rgSeam.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgSeam.Size = new System.Drawing.Size(187, 89);
            this.rgSeam.TabIndex = 1;
            // 
            // groupControl9
            // 
            this.groupControl9.Controls.Add(this.rgDestination);
            this.groupControl9.Location = new System.Drawing.Point(8, 128);
            this.groupControl9.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.Size = new System.Drawing.Size(191, 113);
            this.groupControl9.TabIndex = 8;
            this.groupControl9.Text = "Destination Selection";
            // 
            // rgDestination
            // 
            this.rgDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgDestination.Location = new System.Drawing.Point(2, 22);
            this.rgDestination.Margin = new System.Windows.Forms.Padding(2);
            this.rgDestination.Name = "rgDestination";
            this.rgDestination.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgDestination.Size = new System.Drawing.Size(187, 89);
            this.rgDestination.TabIndex = 1;
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.rgOrigin);
            this.groupControl7.Location = new System.Drawing.Point(8, 10);
            this.groupControl7.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(191, 113);
            this.groupControl7.TabIndex = 7;
            this.groupControl7.Text = "Origin Selection";
            // 
            // rgOrigin
            // 
            this.rgOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgOrigin.Location = new System.Drawing.Point(2, 22);
            this.rgOrigin.Margin = new System.Windows.Forms.Padding(2);
            this.rgOrigin.Name = "rgOrigin";
            this.rgOrigin.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Inbound"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Outbound")});
            this.rgOrigin.Size = new System.Drawing.Size(187, 89);
            this.rgOrigin.TabIndex = 1;
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this.groupControl14);
            this.xtraTabPage7.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage7.Name = "xtraTabPage7";
            this.xtraTabPage7.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage7.Text = "Container";
            // 
            // groupControl14
            // 
            this.groupControl14.Controls.Add(this.rgContainer1);
            this.groupControl14.Location = new System.Drawing.Point(8, 10);
            this.groupControl14.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl14.Name = "groupControl14";
            this.groupControl14.Size = new System.Drawing.Size(191, 72);
            this.groupControl14.TabIndex = 10;
            this.groupControl14.Text = "Container 1 Selection";
            // 
            // rgContainer1
            // 
            this.rgContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgContainer1.Location = new System.Drawing.Point(2, 22);
            this.rgContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.rgContainer1.Name = "rgContainer1";
            this.rgContainer1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Disabled"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Enabled")});
            this.rgContainer1.Size = new System.Drawing.Size(187, 48);
            this.rgContainer1.TabIndex = 1;
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.groupControl11);
            this.xtraTabPage6.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(505, 320);
            this.xtraTabPage6.Text = "Menu";
            // 
            // groupControl11
            // 
            this.groupControl11.Controls.Add(this.clbMainMenu);
            this.groupControl11.Location = new System.Drawing.Point(8, 11);
            this.groupControl11.Margin = new System.Windows.Forms.Padding(2);
            this.groupControl11.Name = "groupControl11";
            this.groupControl11.Size = new System.Drawing.Size(494, 265);
            this.groupControl11.TabIndex = 0;
            this.groupControl11.Text = "Main Menu Buttons";
            // 
            // clbMainMenu
            // 
            this.clbMainMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbMainMenu.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Weigh Truck", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Update Tare"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Print Gross Ticket", System.Windows.Forms.CheckState.Checked),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Add Truck")});
            this.clbMainMenu.Location = new System.Drawing.Point(2, 22);
            this.clbMainMenu.Margin = new System.Windows.Forms.Padding(2);
            this.clbMainMenu.Name = "clbMainMenu";
            this.clbMainMenu.Size = new System.Drawing.Size(490, 241);
            this.clbMainMenu.TabIndex = 0;
            // 
            // DbWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 387);
            this.ControlBox = false;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "DbWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolleNia Database Wizard";
            this.Shown += new System.EventHandler(this.DbWizard_Shown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgTruck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgMode.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgCustomer.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgUnits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgProduct.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            this.groupControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgLoadPoint.Properties)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
            this.groupControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgSeam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgDestination.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgOrigin.Properties)).EndInit();
            this.xtraTabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl14)).EndInit();
            this.groupControl14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgContainer1.Properties)).EndInit();
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl11)).EndInit();
            this.groupControl11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clbMainMenu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup rgTruck;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.RadioGroup rgMode;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.RadioGroup rgCustomer;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.RadioGroup rgLocation;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.RadioGroup rgUnits;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.RadioGroup rgProduct;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        private DevExpress.XtraEditors.RadioGroup rgLoadPoint;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.GroupControl groupControl9;
        private DevExpress.XtraEditors.RadioGroup rgDestination;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.RadioGroup rgOrigin;
        private DevExpress.XtraEditors.GroupControl groupControl10;
        private DevExpress.XtraEditors.RadioGroup rgSeam;
        private DevExpress.XtraEditors.SimpleButton btnFinish;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.GroupControl groupControl11;
        private DevExpress.XtraEditors.CheckedListBoxControl clbMainMenu;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraEditors.GroupControl groupControl14;
        private DevExpress.XtraEditors.RadioGroup rgContainer1;
    }
}
