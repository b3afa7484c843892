/*
 * Shows the steps of one sequence in a grid and edits the focused step through a set of editors.
 * The editors are spread over hidden tab pages, one page per group of prompt types. The Sequences
 * and Tables setters fill the choice lists with sequence and table objects. The Sequence setter
 * binds the step grid, and each change of the focused row runs RefreshDisplay. RefreshDisplay
 * copies the step's values into every editor while the Loading flag is raised. While that flag is
 * raised the change handlers do not write back, so they only copy user edits into CurrentStep. The
 * sequence is saved on request and again when the form closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Unattended.Database;
using DevExpress.XtraEditors.Repository;

namespace Manager {
    public partial class SequenceWizard : Form {
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.Xpo.XPCollection xpCollection1;
        private PanelControl panelControl3;
        private LabelControl labelControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colStepNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private ControlNavigator controlNavigator1;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private SpinEdit spinEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private System.Windows.Forms.ImageList imageList1;
        private ControlNavigator controlNavigator2;
        private LabelControl labelControl6;
        private TextEdit textEdit1;
        private LabelControl labelControl5;
        private ComboBoxEdit comboBoxEdit3;
        private ComboBoxEdit comboBoxEdit2;
        private TextEdit textEdit3;
        private LabelControl labelControl8;
        private TextEdit textEdit2;
        private LabelControl labelControl7;
        private ComboBoxEdit comboBoxEdit8;
        private LabelControl labelControl13;
        private ComboBoxEdit comboBoxEdit9;
        private LabelControl labelControl14;
        private ComboBoxEdit comboBoxEdit10;
        private LabelControl labelControl15;
        private ComboBoxEdit comboBoxEdit7;
        private LabelControl labelControl12;
        private ComboBoxEdit comboBoxEdit6;
        private LabelControl labelControl11;
        private ComboBoxEdit comboBoxEdit5;
        private LabelControl labelControl10;
        private ComboBoxEdit comboBoxEdit4;
        private LabelControl labelControl9;
        private ComboBoxEdit comboBoxEdit11;
        private LabelControl labelControl16;
        private CheckEdit checkEdit1;
        private TextEdit textEdit5;
        private LabelControl labelControl18;
        private TextEdit textEdit4;
        private LabelControl labelControl17;
        private ComboBoxEdit comboBoxEdit13;
        private LabelControl labelControl20;
        private ComboBoxEdit comboBoxEdit12;
        private LabelControl labelControl19;
        private ComboBoxEdit comboBoxEdit14;
        private LabelControl labelControl21;
        private ComboBoxEdit comboBoxEdit15;
        private LabelControl labelControl22;
        private GroupControl groupControl4;
        private MemoEdit memoEdit3;
        private GroupControl groupControl5;
        private MemoEdit memoEdit4;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption;
        private DevExpress.XtraGrid.Columns.GridColumn colEntry;
        private RepositoryItemComboBox cbxMenuItemEntry;
        private DevExpress.XtraGrid.Columns.GridColumn colIcon;
        private GroupControl groupControl3;
        private MemoEdit memoEdit6;
        private GroupControl groupControl6;
        private MemoEdit memoEdit7;
        private GroupControl groupControl7;
        private MemoEdit memoEdit8;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage11;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage12;
        private MemoEdit memoEdit1;
        private MemoEdit memoEdit9;
        private TextEdit textEdit6;
        private LabelControl labelControl23;
        private TextEdit textEdit7;
        private LabelControl labelControl24;
        private TextEdit textEdit8;
        private LabelControl labelControl25;
        private TextEdit textEdit9;
        private LabelControl labelControl26;
        private TextEdit textEdit10;
        private LabelControl labelControl4;
        private GroupControl groupControl1;
        private MemoEdit memoEdit10;
        private ComboBoxEdit comboBoxEdit16;
        private LabelControl labelControl27;
        private ComboBoxEdit comboBoxEdit17;
        private LabelControl labelControl28;
        private ComboBoxEdit comboBoxEdit18;
        private LabelControl labelControl29;
        private TextEdit textEdit11;
        private LabelControl labelControl30;
        private ComboBoxEdit comboBoxEdit19;
        private LabelControl labelControl31;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage13;
        /// <summary>
        /// The step whose values the editors show. Only RefreshDisplay sets it, from the focused
        /// grid row, and it is null when no row is focused. Every change handler checks it for null
        /// before writing to it.
        /// </summary>
        private Unattended.Database.SequenceStep CurrentStep;
        
        private DevExpress.XtraTab.XtraTabPage xtraTabPage14;
        private GroupControl groupControl8;
        private MemoEdit memoEdit11;
        private TextEdit txtEditInput;
        private LabelControl labelControl33;
        private TextEdit txtEditInputCaption;
        private LabelControl labelControl32;
        private TextEdit txtEditOutput;
        private LabelControl labelControl34;
        private GroupControl groupControl9;
        private MemoEdit memoEdit12;
        private ComboBoxEdit cbxOnActive;
        private LabelControl labelControl35;
        private ComboBoxEdit cbxOnInactive;
        private LabelControl labelControl36;
        /// <summary>
        /// Backing field of Sequence. The compare branch of RefreshDisplay reads it directly to
        /// gather field names.
        /// </summary>
        private Unattended.Database.UnattendedSequence _Sequence;

        /// <summary>
        /// Backing field of Sequences. The setter keeps it only for the getter, and the list
        /// contents are copied into the outcome combo boxes.
        /// </summary>
        private DevExpress.Xpo.XPCollection _Sequences;
        private DevExpress.Xpo.XPCollection _Tables;

        /// <summary>
        /// True only while RefreshDisplay fills the editors. The change handlers test it, so
        /// filling an editor programmatically is not taken as a user edit that would be written
        /// back into CurrentStep.
        /// </summary>
        private bool Loading;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage15;
        private DevExpress.XtraGrid.GridControl gridControl4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn colPromptType;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage16;
        private ComboBoxEdit comboBoxEdit20;
        private LabelControl labelControl37;
        private ComboBoxEdit comboBoxEdit21;
        private LabelControl labelControl38;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage9;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private ControlNavigator controlNavigator3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage10;
        private MemoEdit memoEdit5;
        private GroupControl groupControl2;
        private MemoEdit memoEdit2;
        private GroupControl groupControl10;
        private TextEdit textEdit12;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage17;
        private GroupControl groupControl11;
        private MemoEdit memoEdit13;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage18;
        private ComboBoxEdit comboBoxEdit22;
        private LabelControl labelControl39;
        private ComboBoxEdit comboBoxEdit23;
        private LabelControl labelControl40;
        private TextEdit textEdit13;
        private LabelControl labelControl41;
        private ComboBoxEdit comboBoxEdit24;
        private LabelControl labelControl42;
        private ComboBoxEdit comboBoxEdit26;
        private LabelControl labelControl44;
        private ComboBoxEdit comboBoxEdit25;
        private LabelControl labelControl43;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage19;
        private TextEdit textEdit14;
        private LabelControl labelControl45;
        private ComboBoxEdit comboBoxEdit27;
        private LabelControl labelControl46;
        private ComboBoxEdit comboBoxEdit28;
        private LabelControl labelControl47;
        private TextEdit textEdit15;
        private LabelControl labelControl49;
        private ComboBoxEdit comboBoxEdit29;
        private LabelControl labelControl48;

        /// <summary>
        /// Setting a sequence titles the form with its name and binds the step grid to its Steps.
        /// Setting null restores the default caption and unbinds the grid.
        /// </summary>
        public Unattended.Database.UnattendedSequence Sequence {
            set {
                _Sequence = value;
                if (value == null) {
                    this.Text = "Sequence Wizard";
                    gridControl1.DataSource = null;
                } else {
                    this.Text = value.Name;
                    gridControl1.DataSource = value.Steps;
                }
            }
            get {
                return _Sequence;
            }
        }

        /// <summary>
        /// Rebuilds ten combo boxes from the given collection, using the sequence objects
        /// themselves as items. This lets RefreshDisplay select a step's OnSuccess or OnFail
        /// directly. For example, given sequences named Login, Templates and Pick, every list holds
        /// Login and Pick, and the template grid shows the steps of Templates.
        /// </summary>
        public DevExpress.Xpo.XPCollection Sequences {
            set {
                _Sequences = value;
                comboBoxEdit14.Properties.Items.Clear();
                comboBoxEdit15.Properties.Items.Clear();
                comboBoxEdit20.Properties.Items.Clear();
                comboBoxEdit21.Properties.Items.Clear();
                comboBoxEdit22.Properties.Items.Clear();
                comboBoxEdit23.Properties.Items.Clear();
                comboBoxEdit27.Properties.Items.Clear();
                comboBoxEdit28.Properties.Items.Clear();
                cbxOnInactive.Properties.Items.Clear();
                cbxOnActive.Properties.Items.Clear();
                if (value != null) {
                    foreach (Unattended.Database.UnattendedSequence s in value) {
                        // The match ignores case, so a sequence named "templates" or "Templates"
                        // is also kept out of the lists. If no sequence matches, gridControl4
                        // keeps whatever source it had before.
                        if (s.Name.ToUpper() == "TEMPLATES") {
                            gridControl4.DataSource = s.Steps;
                        } else {
                            comboBoxEdit14.Properties.Items.Add(s);
                            comboBoxEdit15.Properties.Items.Add(s);
                            comboBoxEdit20.Properties.Items.Add(s);
                            comboBoxEdit21.Properties.Items.Add(s);
                            comboBoxEdit22.Properties.Items.Add(s);
                            comboBoxEdit23.Properties.Items.Add(s);
                            comboBoxEdit27.Properties.Items.Add(s);
                            comboBoxEdit28.Properties.Items.Add(s);
                            cbxOnInactive.Properties.Items.Add(s);
                            cbxOnActive.Properties.Items.Add(s);
                        }
                    }
                }
            }
            get {
                return _Sequences;
            }
        }

        /// <summary>
        /// Rebuilds the five table combo boxes with every table in the collection, as objects. This
        /// lets RefreshDisplay select LookupTable and ValidationTable by assigning the step's
        /// table. Passing null leaves the lists empty.
        /// </summary>
        public DevExpress.Xpo.XPCollection Tables {
            set {
                _Tables = value;
                comboBoxEdit4.Properties.Items.Clear();
                comboBoxEdit10.Properties.Items.Clear();
                comboBoxEdit11.Properties.Items.Clear();
                comboBoxEdit12.Properties.Items.Clear();
                comboBoxEdit18.Properties.Items.Clear();
                if (value != null) {
                    foreach (Unattended.Database.UnattendedTable t in value) {
                        comboBoxEdit4.Properties.Items.Add(t);
                        comboBoxEdit10.Properties.Items.Add(t);
                        comboBoxEdit11.Properties.Items.Add(t);
                        comboBoxEdit12.Properties.Items.Add(t);
                        comboBoxEdit18.Properties.Items.Add(t);
                    }
                }
            }
            get {
                return _Tables;
            }
        }

        public SequenceWizard() {
            InitializeComponent();
        }

        /// <summary>
        /// Any change of the focused step reloads all editors. Edits are already written to the
        /// previous step as they happen, so nothing needs to be saved first.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            RefreshDisplay();
        }

        /// <summary>
        /// Copies the focused step into the editors. Several editors show the same property because
        /// each prompt type has its own tab page with its own controls, and filling all of them
        /// keeps whichever page is visible correct. Loading is reset in the finally block, so an
        /// exception here does not leave the handlers silenced.
        /// </summary>
        private void RefreshDisplay() {
            try {
                Loading = true;
                // GetFocusedRow returns null when the grid has no focused row, for example when it
                // is empty or unbound. That case leads to the clearing branch below.
                CurrentStep = (Unattended.Database.SequenceStep) gridView1.GetFocusedRow();

                // These three suggestion lists are rebuilt for each step. Clearing them in both
                // branches keeps names from the previously focused step from remaining listed.
                comboBoxEdit2.Properties.Items.Clear();
                comboBoxEdit6.Properties.Items.Clear();
                comboBoxEdit24.Properties.Items.Clear();

                // With no step, every editor is blanked, while the four index-based combo boxes go
                // to their first entry instead. comboBoxEdit1 is not reset, so the last shown tab
                // page stays visible.
                if (CurrentStep == null) {
                    spinEdit1.Value = 0;
                    gridControl2.DataSource = null;
                    gridControl3.DataSource = null;
                    comboBoxEdit2.Text = string.Empty;
                    comboBoxEdit3.Text = string.Empty;
                    textEdit1.Text = string.Empty;
                    textEdit2.Text = string.Empty;
                    textEdit3.Text = string.Empty;
                    comboBoxEdit4.SelectedItem = null;
                    comboBoxEdit10.SelectedItem = null;
                    comboBoxEdit18.SelectedItem = null;
                    comboBoxEdit11.SelectedItem = null;
                    comboBoxEdit6.Text = string.Empty;
                    comboBoxEdit5.Text = string.Empty;
                    comboBoxEdit7.Text = string.Empty;
                    comboBoxEdit8.Text = string.Empty;
                    comboBoxEdit9.Text = string.Empty;
                    comboBoxEdit24.Text = string.Empty;
                    comboBoxEdit16.Text = string.Empty;
                    comboBoxEdit17.Text = string.Empty;
                    comboBoxEdit13.Text = string.Empty;
                    comboBoxEdit14.Text = string.Empty;
                    checkEdit1.Checked = false;
                    textEdit4.Text = string.Empty;
                    textEdit12.Text = string.Empty;
                    textEdit5.Text = string.Empty;
                    textEdit6.Text = string.Empty;
                    textEdit7.Text = string.Empty;
                    comboBoxEdit12.SelectedItem = null;
                    comboBoxEdit13.Text = string.Empty;
                    memoEdit1.Text = string.Empty;
                    memoEdit2.Text = string.Empty;
                    comboBoxEdit14.SelectedItem = null;
                    comboBoxEdit15.SelectedItem = null;
                    comboBoxEdit20.SelectedItem = null;
                    comboBoxEdit21.SelectedItem = null;
                    comboBoxEdit22.SelectedItem = null;
                    comboBoxEdit23.SelectedItem = null;
                    comboBoxEdit27.SelectedItem = null;
                    comboBoxEdit28.SelectedItem = null;
                    textEdit9.Text = string.Empty;
                    textEdit10.Text = string.Empty;
                    textEdit11.Text = string.Empty;
                    comboBoxEdit19.SelectedIndex = 0;
                    comboBoxEdit25.SelectedIndex = 0;
                    comboBoxEdit26.SelectedIndex = 0;
                    comboBoxEdit29.SelectedIndex = 0;
                    txtEditInput.Text = string.Empty;
                    txtEditInputCaption.Text = string.Empty;
                    txtEditOutput.Text = string.Empty;
                    cbxOnActive.SelectedItem = null;
                    cbxOnInactive.SelectedItem = null;
                    textEdit15.Text = string.Empty;
                } else {
                    // A compare step, which compares two fields of the sequence, offers field names
                    // gathered from the other steps of the sequence being edited, not from the
                    // sequence's table columns. Each name is
                    // listed once, and empty names are skipped. This branch reads _Sequence, so
                    // Sequence must be set before any step is focused.
                    if (CurrentStep.PromptType == PromptType.Compare) {
                        foreach (Unattended.Database.SequenceStep step in _Sequence.Steps) {
                            if ((!String.IsNullOrEmpty(step.FieldName)) && (comboBoxEdit2.Properties.Items.IndexOf(step.FieldName) < 0)) {
                                comboBoxEdit2.Properties.Items.Add(step.FieldName);
                            }
                        }
                    } else {
                        // For every other prompt type, the suggestions are the select columns of
                        // the step's own sequence table. If the sequence has no table, the list
                        // stays empty and the user can still type a name.
                        if (CurrentStep.Sequence.Table != null) {
                            foreach (Unattended.Database.TableColumn field in CurrentStep.Sequence.Table.SelectColumns) {
                                comboBoxEdit2.Properties.Items.Add(field.Name);
                            }
                        }
                    }
                    // Lookup field suggestions list only names captured by steps numbered below
                    // the current one, each once, and skip empty names. For example, with steps 1
                    // Item, 2 Qty, 3 Item and step 3 focused, the lists get Item and Qty.
                    // comboBoxEdit24 receives exactly the names accepted for comboBoxEdit6, since
                    // the duplicate test reads only comboBoxEdit6.
                    foreach (Unattended.Database.SequenceStep step in CurrentStep.Sequence.Steps) {
                        if ((step.StepNumber < CurrentStep.StepNumber) && (!String.IsNullOrEmpty(step.FieldName)) && (comboBoxEdit6.Properties.Items.IndexOf(step.FieldName) < 0)) {
                            comboBoxEdit6.Properties.Items.Add(step.FieldName);
                            comboBoxEdit24.Properties.Items.Add(step.FieldName);
                        }
                    }
                    spinEdit1.Value = CurrentStep.StepNumber;
                    // The PromptType enum value is used as the list index. Setting it raises
                    // comboBoxEdit1_SelectedIndexChanged, which switches the tab page, but because
                    // Loading is true that handler neither writes the type back nor starts a
                    // nested refresh.
                    comboBoxEdit1.SelectedIndex = (int) CurrentStep.PromptType;
                    // Both item grids are bound to the same Items collection, so an edit on either
                    // page changes the same step items.
                    gridControl2.DataSource = CurrentStep.Items;
                    gridControl3.DataSource = CurrentStep.Items;
                    comboBoxEdit2.Text = CurrentStep.FieldName;
                    comboBoxEdit3.Text = CurrentStep.DefaultValue;
                    textEdit1.Text = CurrentStep.Prompt;
                    textEdit4.Text = CurrentStep.Prompt;
                    textEdit12.Text = CurrentStep.Prompt;
                    textEdit6.Text = CurrentStep.Prompt;
                    textEdit7.Text = CurrentStep.Prompt;
                    textEdit8.Text = CurrentStep.Prompt;
                    textEdit10.Text = CurrentStep.Prompt;
                    textEdit13.Text = CurrentStep.Prompt;
                    textEdit14.Text = CurrentStep.Prompt;
                    textEdit2.Text = CurrentStep.LookupFilter;
                    textEdit3.Text = CurrentStep.LookupFilter;
                    textEdit9.Text = CurrentStep.LookupFilter;
                    textEdit11.Text = CurrentStep.LookupFilter;
                    // Selection works by the table object taken from the step, so it matches only
                    // if that table is among the items added by the Tables setter.
                    comboBoxEdit4.SelectedItem = CurrentStep.LookupTable;
                    comboBoxEdit10.SelectedItem = CurrentStep.LookupTable;
                    comboBoxEdit11.SelectedItem = CurrentStep.LookupTable;
                    comboBoxEdit18.SelectedItem = CurrentStep.LookupTable;
                    comboBoxEdit5.Text = CurrentStep.LookupKey;
                    comboBoxEdit7.Text = CurrentStep.LookupValueField;
                    comboBoxEdit16.Text = CurrentStep.LookupValueField;
                    comboBoxEdit6.Text = CurrentStep.LookupDisplayField;
                    comboBoxEdit17.Text = CurrentStep.LookupDisplayField;
                    comboBoxEdit9.Text = CurrentStep.LookupDisplayField;
                    comboBoxEdit24.Text = CurrentStep.LookupValueField;
                    comboBoxEdit8.Text = CurrentStep.LookupValueField;
                    checkEdit1.Checked = CurrentStep.Confirm;
                    textEdit5.Text = CurrentStep.DefaultValue;
                    comboBoxEdit12.SelectedItem = CurrentStep.ValidationTable;
                    comboBoxEdit13.Text = CurrentStep.ValidationKey;
                    memoEdit1.Text = CurrentStep.ValidationError;
                    memoEdit2.Text = CurrentStep.HelpText;
                    comboBoxEdit14.SelectedItem = CurrentStep.OnSuccess;
                    comboBoxEdit15.SelectedItem = CurrentStep.OnFail;
                    comboBoxEdit20.SelectedItem = CurrentStep.OnFail;
                    comboBoxEdit21.SelectedItem = CurrentStep.OnSuccess;
                    comboBoxEdit23.SelectedItem = CurrentStep.OnFail;
                    comboBoxEdit22.SelectedItem = CurrentStep.OnSuccess;
                    comboBoxEdit28.SelectedItem = CurrentStep.OnFail;
                    comboBoxEdit27.SelectedItem = CurrentStep.OnSuccess;
                    // FieldType and Comparison are enum values used directly as list indexes, so
                    // the order of those list entries must follow the enum order.
                    comboBoxEdit19.SelectedIndex = (int)CurrentStep.FieldType;
                    comboBoxEdit25.SelectedIndex = (int)CurrentStep.FieldType;
                    comboBoxEdit29.SelectedIndex = (int)CurrentStep.FieldType;
                    comboBoxEdit26.SelectedIndex = (int) CurrentStep.Comparison;
                    txtEditInput.Text = CurrentStep.DefaultValue;
                    txtEditInputCaption.Text = CurrentStep.Prompt;
                    txtEditOutput.Text = CurrentStep.DefaultValue;
                    cbxOnActive.SelectedItem = CurrentStep.OnSuccess;
                    cbxOnInactive.SelectedItem = CurrentStep.OnFail;
                    textEdit15.Text = CurrentStep.DefaultValue;
                }
            } finally {
                Loading = false;
            }
        }

        /// <summary>
        /// Maps the prompt type index to its tab page. Indexes 1 and 2 share page 1, and 10 and 11
        /// share page 9. For example, index 7 shows page 6 and index 12 shows page 10. An index
        /// outside 0 to 14, including -1 for no selection, leaves the page unchanged.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e) {
            switch (comboBoxEdit1.SelectedIndex) {
                case 0:
                    xtraTabControl1.SelectedTabPageIndex = 0;
                    break;
                case 1:
                case 2:
                    xtraTabControl1.SelectedTabPageIndex = 1;
                    break;
                case 3:
                    xtraTabControl1.SelectedTabPageIndex = 2;
                    break;
                case 4:
                    xtraTabControl1.SelectedTabPageIndex = 3;
                    break;
                case 5:
                    xtraTabControl1.SelectedTabPageIndex = 4;
                    break;
                case 6:
                    xtraTabControl1.SelectedTabPageIndex = 5;
                    break;
                case 7:
                    xtraTabControl1.SelectedTabPageIndex = 6;
                    break;
                case 8:
                    xtraTabControl1.SelectedTabPageIndex = 7;
                    break;
                case 9:
                    xtraTabControl1.SelectedTabPageIndex = 8;
                    break;
                case 10:
                case 11:
                    xtraTabControl1.SelectedTabPageIndex = 9;
                    break;
                case 12:
                    xtraTabControl1.SelectedTabPageIndex = 10;
                    break;
                case 13:
                    xtraTabControl1.SelectedTabPageIndex = 11;
                    break;
                case 14:
                    xtraTabControl1.SelectedTabPageIndex = 12;
                    break;
            }
            // Only a user choice reaches this point, since RefreshDisplay keeps Loading raised.
            // The check box is set from the stored Confirm value before the new type is written,
            // and the type is the selected index cast back to PromptType.
            if ((CurrentStep != null) && !Loading) {
                checkEdit1.Checked = CurrentStep.Confirm;
                CurrentStep.PromptType = (PromptType)comboBoxEdit1.SelectedIndex;
            }
            // The field suggestions depend on the prompt type, so they are rebuilt after the user
            // changes the type. While RefreshDisplay sets the index it is still filling the
            // editors, and a nested refresh would clear Loading before it ends.
            if (!Loading)
                RefreshDisplay();
        }

        /// <summary>
        /// With the headers hidden, the pages can be changed only through the prompt type combo
        /// box.
        /// </summary>
        private void SequenceWizard_Shown(object sender, EventArgs e) {
            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        }

        /// <summary>
        /// Saves the sequence being edited, with whatever step changes the handlers have already
        /// written into it.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {
            _Sequence.Save();
        }

        /// <summary>
        /// Calls Reload on the sequence being edited. The editors are not refreshed here, so they
        /// keep showing the current values until the focused row changes.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e) {
            _Sequence.Reload();
        }

        /// <summary>
        /// Closing saves through the Sequence getter whenever a sequence is set, even if the save
        /// button was never used. Edits therefore persist unless Reload was called on the sequence
        /// first.
        /// </summary>
        private void SequenceWizard_FormClosing(object sender, FormClosingEventArgs e) {
            if (Sequence != null) {
                Sequence.Save();
            }
        }

        /// <summary>
        /// An empty spin editor stores step number 0. Otherwise the value is converted with
        /// Convert.ToInt32, which rounds a fractional decimal to the nearest integer, with halves
        /// going to the even one, so 2.5 becomes 2. The new number affects the earlier-step
        /// suggestions only at the next refresh.
        /// </summary>
        private void spinEdit1_EditValueChanged(object sender, EventArgs e) {
            if ((CurrentStep != null) && !Loading) {
                if (spinEdit1.EditValue == null) {
                    CurrentStep.StepNumber = 0;
                } else {
                    CurrentStep.StepNumber = Convert.ToInt32(spinEdit1.EditValue);
                }
            }
        }

        /// <summary>
        /// TextChanged fires for both typed text and a picked suggestion, so a free-typed field
        /// name is stored as well.
        /// </summary>
        private void comboBoxEdit2_TextChanged(object sender, EventArgs e) {
            if ((CurrentStep != null) && !Loading) {
                CurrentStep.FieldName = comboBoxEdit2.Text;
            }
        }

        /// <summary>
        /// Keeps Prompt in step with this editor on every keystroke. The other Prompt editors
        /// receive the value at the next refresh.
        /// </summary>
        private void textEdit1_TextChanged(object sender, EventArgs e) {
            if ((CurrentStep != null) && !Loading) {
                CurrentStep.Prompt = textEdit1.Text;
            }
        }

        /// <summary>
        /// Reads the text from sender rather than a fixed control, so the same handler writes
        /// LookupFilter from whichever TextEdit raised the event.
        /// </summary>
        private void textEdit3_TextChanged(object sender, EventArgs e) {
            if ((CurrentStep != null) && !Loading) {
                CurrentStep.LookupFilter = (sender as TextEdit).Text;
            }
        }

        /// <summary>
        /// Stores the selected table object as the lookup table. When nothing is selected,
        /// SelectedItem is null and LookupTable becomes null.
        /// </summary>
        private void comboBoxEdit11_SelectedIndexChanged(object sender, EventArgs e) {
            if ((CurrentStep != null) && !Loading) {
                CurrentStep.LookupTable = (Unattended.Database.UnattendedTable) comboBoxEdit11.SelectedItem;
            }
        }
    }
}
