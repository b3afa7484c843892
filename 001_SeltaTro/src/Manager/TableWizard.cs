/*
 * A WinForms dialog that edits one UnattendedTable. The header editors and the four memo pages
 * mirror the table's names and SQL statements. The three grids bind straight to its select, insert
 * and update column collections. Databases and Table may be set in either order, because each
 * setter selects the table's database in the combo. Generate and OK first copy the editors back
 * into the table, while Cancel calls Reload instead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.XtraEditors;

using Unattended.Database;

namespace Manager
{
	/// <summary>
	/// Edits one table's SQL and its select, insert and update column lists. OK writes the editors
	/// into the table and saves it; Cancel reloads it.
	/// </summary>
	public class TableWizard : Form
	{
		private XPCollection _Databases;
		private UnattendedTable _Table;
		private IContainer components;
		private PanelControl panelControl1;
		private LabelControl labelControl1;
		private ComboBoxEdit cbxDatabase;
		private LabelControl labelControl2;
		private TextEdit txtTable;
		private LabelControl labelControl3;
		private TextEdit txtTableName;
		private LabelControl labelControl4;
		private TextEdit txtKeys;
		private LabelControl labelControl5;
		private TextEdit txtFilter;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage pageSelect;
		private DevExpress.XtraTab.XtraTabPage pageInsert;
		private DevExpress.XtraTab.XtraTabPage pageUpdate;
		private DevExpress.XtraTab.XtraTabPage pageDelete;
		private MemoEdit memoSelect;
		private MemoEdit memoInsert;
		private MemoEdit memoUpdate;
		private MemoEdit memoDelete;
		private DevExpress.XtraGrid.GridControl gridSelect;
		private DevExpress.XtraGrid.GridControl gridInsert;
		private DevExpress.XtraGrid.GridControl gridUpdate;
		private ControlNavigator navSelect;
		private ControlNavigator navInsert;
		private ControlNavigator navUpdate;
		private PanelControl panelControl2;
		private SimpleButton btnGenerate;
		private SimpleButton btnOK;
		private SimpleButton btnCancel;

		public TableWizard()
		{
			InitializeComponent();
		}

		public XPCollection Databases
		{
			get
			{
				return _Databases;
			}
			set
			{
				_Databases = value;
				// Clearing first makes each assignment replace the list; a null collection leaves
				// the combo empty.
				cbxDatabase.Properties.Items.Clear();
				if (value != null)
				{
					foreach (Database database in value)
					{
						cbxDatabase.Properties.Items.Add(database);
					}
				}
				// This reselects the table's database in case Table was assigned before the list
				// was filled.
				if (_Table != null)
				{
					cbxDatabase.SelectedItem = _Table.Database;
				}
			}
		}

		/// <summary>
		/// Fills the editors from the table; the column grids edit its lists in place.
		/// </summary>
		public UnattendedTable Table
		{
			get
			{
				return _Table;
			}
			set
			{
				// A null table is stored but leaves the editors unchanged; ShowSQL, WriteTable and
				// the button handlers all dereference _Table.
				_Table = value;
				if (value != null)
				{
					Text = value.Table;
					cbxDatabase.SelectedItem = value.Database;
					txtTable.Text = value.Table;
					txtTableName.Text = value.TableName;
					txtKeys.Text = value.Keys;
					txtFilter.Text = value.Filter;
					ShowSQL();
					// The grids edit these collections in place, so row changes reach the table
					// without passing through WriteTable.
					gridSelect.DataSource = value.SelectColumns;
					gridInsert.DataSource = value.InsertColumns;
					gridUpdate.DataSource = value.UpdateColumns;
				}
			}
		}

		/// <summary>
		/// This runs when the table is loaded and again after generation, so the memos show the
		/// table's current statements.
		/// </summary>
		private void ShowSQL()
		{
			memoSelect.Text = _Table.Select;
			memoInsert.Text = _Table.Insert;
			memoUpdate.Text = _Table.Update;
			memoDelete.Text = _Table.DeleteSQL;
		}

		private void WriteTable()
		{
			// With nothing selected, SelectedItem is null and the table's database becomes null.
			_Table.Database = (Database)cbxDatabase.SelectedItem;
			_Table.Table = txtTable.Text;
			_Table.TableName = txtTableName.Text;
			_Table.Keys = txtKeys.Text;
			_Table.Filter = txtFilter.Text;
			// Setting Select rebuilds the data fields from the site database, so only a changed
			// statement is written.
			if (_Table.Select != memoSelect.Text)
			{
				_Table.Select = memoSelect.Text;
			}
			_Table.Insert = memoInsert.Text;
			_Table.Update = memoUpdate.Text;
			_Table.DeleteSQL = memoDelete.Text;
		}

		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			// Writing first lets GenerateSQL see the values now in the editors rather than the
			// last stored ones.
			WriteTable();
			_Table.GenerateSQL();
			ShowSQL();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			WriteTable();
			// Save follows WriteTable so the edited header and statements are included.
			_Table.Save();
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_Table.Reload();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each column list gets its own view with the same six columns, matched to the column
		/// objects by property name.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView ColumnsView(string name)
		{
			DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();
			view.Name = name;
			string[] fields = { "Name", "Expression", "Selected", "Where", "SortIndex", "FieldType" };
			for (int i = 0; i < fields.Length; i++)
			{
				DevExpress.XtraGrid.Columns.GridColumn column = new DevExpress.XtraGrid.Columns.GridColumn();
				column.Caption = fields[i];
				column.FieldName = fields[i];
				column.VisibleIndex = i;
				// Indexes 1 and 3 are Expression and Where, which get 160 pixels; the other
				// columns get 80.
				column.Width = i == 1 || i == 3 ? 160 : 80;
				if (fields[i] == "Selected")
				{
					// This shows Selected as a check box.
					column.ColumnEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
				}
				view.Columns.Add(column);
			}
			return view;
		}

		/// <summary>
		/// Docking is laid out from the last control added to the first. The Fill controls, the tab
		/// control and each grid, are added first so they take the space left after the top and
		/// bottom controls are placed.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.panelControl1 = new PanelControl();
			this.labelControl1 = new LabelControl();
			this.cbxDatabase = new ComboBoxEdit();
			this.labelControl2 = new LabelControl();
			this.txtTable = new TextEdit();
			this.labelControl3 = new LabelControl();
			this.txtTableName = new TextEdit();
			this.labelControl4 = new LabelControl();
			this.txtKeys = new TextEdit();
			this.labelControl5 = new LabelControl();
			this.txtFilter = new TextEdit();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.pageSelect = new DevExpress.XtraTab.XtraTabPage();
			this.pageInsert = new DevExpress.XtraTab.XtraTabPage();
			this.pageUpdate = new DevExpress.XtraTab.XtraTabPage();
			this.pageDelete = new DevExpress.XtraTab.XtraTabPage();
			this.memoSelect = new MemoEdit();
			this.memoInsert = new MemoEdit();
			this.memoUpdate = new MemoEdit();
			this.memoDelete = new MemoEdit();
			this.gridSelect = new DevExpress.XtraGrid.GridControl();
			this.gridInsert = new DevExpress.XtraGrid.GridControl();
			this.gridUpdate = new DevExpress.XtraGrid.GridControl();
			this.navSelect = new ControlNavigator();
			this.navInsert = new ControlNavigator();
			this.navUpdate = new ControlNavigator();
			this.panelControl2 = new PanelControl();
			this.btnGenerate = new SimpleButton();
			this.btnOK = new SimpleButton();
			this.btnCancel = new SimpleButton();
			this.SuspendLayout();
			// 
			// panelControl1: the table's names, keys and filter
			// 
			this.labelControl1.Location = new Point(10, 13);
			this.labelControl1.Text = "Database";
			this.cbxDatabase.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxDatabase.Location = new Point(90, 10);
			this.cbxDatabase.Name = "cbxDatabase";
			this.cbxDatabase.Size = new Size(220, 20);
			this.labelControl2.Location = new Point(330, 13);
			this.labelControl2.Text = "Table";
			this.txtTable.Location = new Point(410, 10);
			this.txtTable.Name = "txtTable";
			this.txtTable.Size = new Size(220, 20);
			this.labelControl3.Location = new Point(10, 43);
			this.labelControl3.Text = "Table name";
			this.txtTableName.Location = new Point(90, 40);
			this.txtTableName.Name = "txtTableName";
			this.txtTableName.Size = new Size(220, 20);
			this.labelControl4.Location = new Point(330, 43);
			this.labelControl4.Text = "Keys";
			this.txtKeys.Location = new Point(410, 40);
			this.txtKeys.Name = "txtKeys";
			this.txtKeys.Size = new Size(220, 20);
			this.labelControl5.Location = new Point(10, 73);
			this.labelControl5.Text = "Filter";
			this.txtFilter.Location = new Point(90, 70);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new Size(540, 20);
			this.panelControl1.Controls.AddRange(new Control[] { this.labelControl1, this.cbxDatabase, this.labelControl2, this.txtTable,
				this.labelControl3, this.txtTableName, this.labelControl4, this.txtKeys, this.labelControl5, this.txtFilter });
			this.panelControl1.Dock = DockStyle.Top;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new Size(660, 100);
			// 
			// xtraTabControl1: one page a statement, with its column list below it
			// 
			this.memoSelect.Dock = DockStyle.Top;
			this.memoSelect.Name = "memoSelect";
			this.memoSelect.Height = 110;
			this.memoInsert.Dock = DockStyle.Top;
			this.memoInsert.Name = "memoInsert";
			this.memoInsert.Height = 110;
			this.memoUpdate.Dock = DockStyle.Top;
			this.memoUpdate.Name = "memoUpdate";
			this.memoUpdate.Height = 110;
			this.memoDelete.Dock = DockStyle.Fill;
			this.memoDelete.Name = "memoDelete";
			this.gridSelect.Dock = DockStyle.Fill;
			this.gridSelect.MainView = ColumnsView("viewSelect");
			this.gridInsert.Dock = DockStyle.Fill;
			this.gridInsert.MainView = ColumnsView("viewInsert");
			this.gridUpdate.Dock = DockStyle.Fill;
			this.gridUpdate.MainView = ColumnsView("viewUpdate");
			this.navSelect.Dock = DockStyle.Top;
			this.navSelect.Name = "navSelect";
			this.navSelect.NavigatableControl = this.gridSelect;
			this.navInsert.Dock = DockStyle.Top;
			this.navInsert.Name = "navInsert";
			this.navInsert.NavigatableControl = this.gridInsert;
			this.navUpdate.Dock = DockStyle.Top;
			this.navUpdate.Name = "navUpdate";
			this.navUpdate.NavigatableControl = this.gridUpdate;
			this.pageSelect.Controls.AddRange(new Control[] { this.gridSelect, this.navSelect, this.memoSelect });
			this.pageSelect.Text = "Select";
			this.pageInsert.Controls.AddRange(new Control[] { this.gridInsert, this.navInsert, this.memoInsert });
			this.pageInsert.Text = "Insert";
			this.pageUpdate.Controls.AddRange(new Control[] { this.gridUpdate, this.navUpdate, this.memoUpdate });
			this.pageUpdate.Text = "Update";
			this.pageDelete.Controls.Add(this.memoDelete);
			this.pageDelete.Text = "Delete";
			this.xtraTabControl1.Dock = DockStyle.Fill;
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.pageSelect, this.pageInsert, this.pageUpdate, this.pageDelete });
			// 
			// panelControl2: the buttons
			// 
			this.btnGenerate.Location = new Point(10, 8);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new Size(120, 26);
			this.btnGenerate.Text = "Generate SQL";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			this.btnOK.Image = global::Manager.Properties.Resources.ok_32;
			this.btnOK.Location = new Point(420, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(110, 34);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Image = global::Manager.Properties.Resources.cancel_32;
			this.btnCancel.Location = new Point(540, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(110, 34);
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.panelControl2.Controls.AddRange(new Control[] { this.btnGenerate, this.btnOK, this.btnCancel });
			this.panelControl2.Dock = DockStyle.Bottom;
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new Size(660, 44);
			// 
			// TableWizard
			// 
			this.ClientSize = new Size(660, 520);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Name = "TableWizard";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Table Wizard";
			this.ResumeLayout(false);
		}
	}
}
