// Stand-in for DevExpress.XtraGrid: a GridControl shows each view in a DataGridView; a detail level is a second grid fed from the focused row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new List<GridLevelNode>();
        }

        public string RelationName { get; set; }

        public BaseView LevelTemplate { get; set; }

        public List<GridLevelNode> Nodes { get; private set; }
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    /// <summary>
    /// MainView's grid fills the control; each first child level of LevelTree adds a grid below it that
    /// shows the RelationName property of the row focused above.
    /// </summary>
    public class GridControl : Panel, ISupportInitialize, INavigatableControl
    {
        private readonly List<ColumnView> levels = new List<ColumnView>();
        private readonly List<string> relations = new List<string>();
        private BaseView mainView;
        private BaseView focusedView;
        private object dataSource;

        public GridControl()
        {
            LevelTree = new GridLevelTree();
        }

        public GridLevelTree LevelTree { get; private set; }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; CreateLevels(); }
        }

        /// <summary>The view whose grid last had the focus, else the main view.</summary>
        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (levels.Count > 0)
                    levels[0].Bind(value);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            CreateLevels();
        }

        public void RefreshDataSource()
        {
            foreach (ColumnView view in levels)
            {
                CurrencyManager manager = view.Manager;
                if (manager != null)
                    manager.Refresh();
            }
        }

        /// <summary>Prints the main view's rows as a text table on the default printer.</summary>
        public void Print()
        {
            ColumnView view = mainView as ColumnView;
            if (view == null)
                return;
            DataGridView grid = view.Grid;
            List<string> lines = new List<string>();
            lines.Add(string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText)));
            foreach (DataGridViewRow row in grid.Rows)
                lines.Add(string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => Convert.ToString(c.FormattedValue))));
            int next = 0;
            using (PrintDocument document = new PrintDocument())
            {
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count && y + Font.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y);
                        y += Font.Height;
                    }
                    e.HasMorePages = next < lines.Count;
                };
                document.Print();
            }
        }

        void INavigatableControl.DoAction(NavigatorButtonType type)
        {
            ColumnView view = FocusedView as ColumnView;
            if (view != null)
                view.DoAction(type);
        }

        private void CreateLevels()
        {
            Controls.Clear();
            levels.Clear();
            relations.Clear();
            ColumnView main = mainView as ColumnView;
            if (main == null)
                return;
            levels.Add(main);
            relations.Add(null);
            // Only the first child of each node is followed, so sibling levels under one node are
            // never shown, while a DevExpress grid can show several detail relations of a master
            // row.
            for (GridLevelNode node = LevelTree; node.Nodes.Count > 0 && node.Nodes[0].LevelTemplate is ColumnView; node = node.Nodes[0])
            {
                levels.Add((ColumnView)node.Nodes[0].LevelTemplate);
                relations.Add(node.Nodes[0].RelationName);
            }
            for (int i = 0; i < levels.Count; i++)
            {
                ColumnView view = levels[i];
                DataGridView grid = view.Grid;
                grid.Dock = i == 0 ? DockStyle.Fill : DockStyle.Bottom;
                grid.Enter -= OnGridEnter;
                grid.Enter += OnGridEnter;
                grid.DoubleClick -= OnGridDoubleClick;
                grid.DoubleClick += OnGridDoubleClick;
                view.FocusedRowChanged -= OnFocusedRowChanged;
                view.FocusedRowChanged += OnFocusedRowChanged;
                Controls.Add(grid);
            }
            main.Bind(dataSource);
            OnResize(EventArgs.Empty);
        }

        /// <summary>Each detail grid takes an equal share of the height; the main grid keeps the rest.</summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            for (int i = 1; i < levels.Count; i++)
                levels[i].Grid.Height = Height / (levels.Count + 1);
        }

        private void OnGridEnter(object sender, EventArgs e)
        {
            focusedView = levels.FirstOrDefault(view => view.Grid == sender);
        }

        private void OnGridDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            int index = levels.IndexOf((ColumnView)sender);
            if (index < 0 || index + 1 >= levels.Count)
                return;
            object row = levels[index].GetFocusedRow();
            PropertyDescriptor relation = row == null ? null : TypeDescriptor.GetProperties(row)[relations[index + 1]];
            levels[index + 1].Bind(relation == null ? null : relation.GetValue(row));
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
        }

        public bool AllowEdit { get; set; }

        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public GridColumn()
        {
            VisibleIndex = -1;
            Width = 75;
            OptionsColumn = new OptionsColumn();
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public OptionsColumn OptionsColumn { get; private set; }

        /// <summary>A column is shown while VisibleIndex is not negative.</summary>
        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (!value)
                    VisibleIndex = -1;
                else if (VisibleIndex < 0)
                    VisibleIndex = int.MaxValue;
            }
        }
    }

    public class LayoutViewColumn : GridColumn
    {
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// These args carry no row handles, unlike the DevExpress ones, which give the previously
        /// focused and the newly focused row handle.
        /// </summary>
        internal FocusedRowChangedEventArgs()
        {
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(AppearanceObject appearance)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ViewOptionsBehavior
    {
        public ViewOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
    }

    public class ViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    /// <summary>A view with columns, shown in its own DataGridView; row handles are the grid's row indexes.</summary>
    public class ColumnView : BaseView
    {
        private DataGridView grid;
        private int focusedRowHandle = -1;

        public ColumnView()
        {
            Columns = new GridColumnCollection();
            OptionsBehavior = new ViewOptionsBehavior();
            OptionsSelection = new ViewOptionsSelection();
        }

        public GridColumnCollection Columns { get; private set; }

        public ViewOptionsBehavior OptionsBehavior { get; private set; }

        public ViewOptionsSelection OptionsSelection { get; private set; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        public event InitNewRowEventHandler InitNewRow;

        internal int FocusedRowHandle
        {
            get { return Grid.CurrentRow == null ? -1 : Grid.CurrentRow.Index; }
        }

        internal DataGridView Grid
        {
            get
            {
                if (grid == null)
                    grid = CreateGrid();
                return grid;
            }
        }

        internal CurrencyManager Manager
        {
            get
            {
                if (Grid.DataSource == null || Grid.BindingContext == null)
                    return null;
                return (CurrencyManager)Grid.BindingContext[Grid.DataSource, Grid.DataMember];
            }
        }

        public object GetRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= Grid.Rows.Count || Grid.Rows[rowHandle].IsNewRow)
                return null;
            return Grid.Rows[rowHandle].DataBoundItem;
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public int[] GetSelectedRows()
        {
            return Grid.SelectedCells.Cast<DataGridViewCell>().Select(cell => cell.RowIndex)
                .Union(Grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index))
                .Distinct().OrderBy(index => index).ToArray();
        }

        public void MoveLast()
        {
            DoAction(NavigatorButtonType.Last);
        }

        /// <summary>Shows DataSource with this view's columns (all of its properties when it has none).</summary>
        internal void Bind(object dataSource)
        {
            Grid.DataSource = null;
            Grid.Columns.Clear();
            Grid.AutoGenerateColumns = Columns.Count == 0;
            Grid.ReadOnly = !OptionsBehavior.Editable;
            Grid.MultiSelect = OptionsSelection.MultiSelect;
            foreach (GridColumn column in VisibleColumns())
            {
                DataGridViewColumn shown = column.ColumnEdit is RepositoryItemCheckEdit ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                shown.Name = column.Name ?? column.FieldName;
                shown.DataPropertyName = column.FieldName;
                shown.HeaderText = column.Caption ?? column.FieldName;
                shown.Width = column.Width;
                shown.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                shown.Tag = column;
                Grid.Columns.Add(shown);
            }
            Grid.DataSource = dataSource;
            OnCurrentCellChanged(Grid, EventArgs.Empty);
        }

        internal virtual IEnumerable<GridColumn> VisibleColumns()
        {
            return Columns.Where(column => column.Visible).OrderBy(column => column.VisibleIndex);
        }

        internal void DoAction(NavigatorButtonType type)
        {
            CurrencyManager manager = Manager;
            if (manager == null)
                return;
            switch (type)
            {
                case NavigatorButtonType.First: manager.Position = 0; break;
                case NavigatorButtonType.Prev: manager.Position--; break;
                case NavigatorButtonType.Next: manager.Position++; break;
                case NavigatorButtonType.Last: manager.Position = manager.Count - 1; break;
                case NavigatorButtonType.EndEdit: manager.EndCurrentEdit(); break;
                case NavigatorButtonType.CancelEdit: manager.CancelCurrentEdit(); break;
                case NavigatorButtonType.Remove:
                    if (manager.Count > 0)
                        manager.RemoveAt(manager.Position);
                    break;
                case NavigatorButtonType.Append:
                    manager.AddNew();
                    if (InitNewRow != null)
                        InitNewRow(this, new InitNewRowEventArgs());
                    break;
            }
        }

        private DataGridView CreateGrid()
        {
            DataGridView view = new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
            };
            view.CurrentCellChanged += OnCurrentCellChanged;
            view.CellBeginEdit += OnCellBeginEdit;
            view.CellFormatting += OnCellFormatting;
            view.DataError += (sender, e) => e.ThrowException = false;
            return view;
        }

        private GridColumn ColumnAt(int index)
        {
            return index < 0 ? null : Grid.Columns[index].Tag as GridColumn;
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            int handle = FocusedRowHandle;
            if (handle == focusedRowHandle)
                return;
            focusedRowHandle = handle;
            if (FocusedRowChanged != null)
                FocusedRowChanged(this, new FocusedRowChangedEventArgs());
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (CustomDrawCell == null || e.RowIndex < 0)
                return;
            // Only the BackColor and ForeColor a handler leaves on the appearance reach the cell,
            // and the args name no row, column or cell value, unlike DevExpress's
            // RowCellCustomDrawEventArgs, which carry RowHandle, Column and CellValue.
            AppearanceObject appearance = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor };
            CustomDrawCell(this, new RowCellCustomDrawEventArgs(appearance));
            e.CellStyle.BackColor = appearance.BackColor;
            e.CellStyle.ForeColor = appearance.ForeColor;
        }

        /// <summary>A cell whose editor is a repository item is edited in that editor, laid over the cell.</summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            // The args give no row handle, unlike DevExpress's CustomRowCellEditEventArgs, whose
            // RowHandle tells a handler which row's cell is about to be edited.
            CustomRowCellEditEventArgs args = new CustomRowCellEditEventArgs(column, column == null ? null : column.ColumnEdit);
            if (CustomRowCellEditForEditing != null)
                CustomRowCellEditForEditing(this, args);
            Control editor = args.RepositoryItem == null ? null : args.RepositoryItem.CreateEditor();
            if (editor == null)
                return;
            e.Cancel = true;
            DataGridViewCell cell = Grid[e.ColumnIndex, e.RowIndex];
            Rectangle bounds = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            editor.SetBounds(bounds.X, bounds.Y, bounds.Width, Math.Max(bounds.Height, editor.Height));
            ((IEditValue)editor).EditValue = cell.Value;
            editor.Leave += (s, a) =>
            {
                cell.Value = ((IEditValue)editor).EditValue;
                Grid.Controls.Remove(editor);
                Grid.BeginInvoke((MethodInvoker)editor.Dispose);
            };
            Grid.Controls.Add(editor);
            editor.Focus();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomRowCellEditEventArgs : EventArgs
    {
        internal CustomRowCellEditEventArgs(GridColumn column, RepositoryItem repositoryItem)
        {
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public GridColumn Column { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        /// <summary>
        /// These args carry no row handle, unlike the DevExpress ones, whose RowHandle tells a
        /// handler which new row to fill.
        /// </summary>
        internal InitNewRowEventArgs()
        {
        }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class GridView : ColumnView
    {
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
    }

    public class GridBand
    {
        public GridBand()
        {
            Columns = new List<BandedGridColumn>();
            Children = new List<GridBand>();
        }

        public List<BandedGridColumn> Columns { get; private set; }

        public List<GridBand> Children { get; private set; }
    }

    /// <summary>Bands are not drawn: their visible columns are shown side by side, band after band.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new List<GridBand>();
        }

        public List<GridBand> Bands { get; private set; }

        internal override IEnumerable<GridColumn> VisibleColumns()
        {
            return Bands.SelectMany(Flatten).SelectMany(band => band.Columns.Where(column => column.Visible).OrderBy(column => column.VisibleIndex));
        }

        private static IEnumerable<GridBand> Flatten(GridBand band)
        {
            return new[] { band }.Concat(band.Children.SelectMany(Flatten));
        }
    }

    public class AdvBandedGridView : BandedGridView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutViewField : DevExpress.XtraLayout.BaseLayoutItem
    {
    }

    public class LayoutViewCard : DevExpress.XtraLayout.LayoutControlGroup
    {
    }

    /// <summary>Cards are not drawn: the rows are shown as a grid.</summary>
    public class LayoutView : ColumnView
    {
    }
}
