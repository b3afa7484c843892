/*
 * Event handlers for the step editor pages of the sequence wizard, each copying a control's value
 * into CurrentStep, the step being edited. Most handlers write only when CurrentStep is set and
 * Loading is false, so filling the controls from a step does not write the same values back into
 * it. Table pickers refill their column combos from the chosen table's SelectColumns, and sequence
 * pickers set OnFail or OnSuccess, clearing the link when their text is empty. The navigator
 * appends a blank or templated step, or imports copies of every step from another sequence.
 * ApplyTemplate uses GetTable to swap a template's tables for same-named tables in this sequence's
 * database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Unattended.Database;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;

namespace Manager
{
    public partial class SequenceWizard : Form
    {
        /// <summary>
        /// Both column combos are cleared even when no step is current, so they never keep columns
        /// from a previously chosen table. During Loading the step's stored LookupTable is left
        /// alone, but the column lists are still filled so the key and value combos have items
        /// while the step is displayed.
        /// </summary>
        private void comboBoxEdit4_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxEdit5.Properties.Items.Clear();
            comboBoxEdit7.Properties.Items.Clear();
            if (CurrentStep != null)
            {
                // SelectedItem is null when nothing is chosen; the null cast gives a null table,
                // which clears LookupTable and leaves both column lists empty.
                UnattendedTable table = (UnattendedTable)comboBoxEdit4.SelectedItem;
                if (!Loading)
                    CurrentStep.LookupTable = table;
                if (table != null)
                    foreach (TableColumn column in table.SelectColumns)
                    {
                        comboBoxEdit5.Properties.Items.Add(column.Name);
                        comboBoxEdit7.Properties.Items.Add(column.Name);
                    }
            }
        }

        /// <summary>
        /// Same pattern as comboBoxEdit4 for another page. This picker also writes
        /// CurrentStep.LookupTable, so each page's table picker edits the same field of the step;
        /// comboBoxEdit8 receives value-field choices and comboBoxEdit9 display-field choices.
        /// </summary>
        private void comboBoxEdit10_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxEdit8.Properties.Items.Clear();
            comboBoxEdit9.Properties.Items.Clear();
            if (CurrentStep != null)
            {
                UnattendedTable table = (UnattendedTable)comboBoxEdit10.SelectedItem;
                if (!Loading)
                    CurrentStep.LookupTable = table;
                if (table != null)
                    foreach (TableColumn column in table.SelectColumns)
                    {
                        comboBoxEdit8.Properties.Items.Add(column.Name);
                        comboBoxEdit9.Properties.Items.Add(column.Name);
                    }
            }
        }

        /// <summary>
        /// TextChanged rather than a selection event is handled, so a column name typed into the
        /// combo is stored as well as one picked from the list.
        /// </summary>
        private void comboBoxEdit9_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupDisplayField = comboBoxEdit9.Text;
        }

        private void comboBoxEdit8_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupValueField = comboBoxEdit8.Text;
        }

        /// <summary>
        /// LookupKey takes the column chosen from the list comboBoxEdit4 filled.
        /// </summary>
        private void comboBoxEdit5_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupKey = comboBoxEdit5.Text;
        }

        /// <summary>
        /// comboBoxEdit6, comboBoxEdit9 and comboBoxEdit17 all write LookupDisplayField, so
        /// whichever of them was edited last decides the stored value.
        /// </summary>
        private void comboBoxEdit6_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupDisplayField = comboBoxEdit6.Text;
        }

        private void comboBoxEdit7_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupValueField = comboBoxEdit7.Text;
        }

        /// <summary>
        /// Confirm follows the checkbox state directly: checked stores true, unchecked stores
        /// false.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Confirm = checkEdit1.Checked;
        }

        private void comboBoxEdit3_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.DefaultValue = comboBoxEdit3.Text;
        }

        /// <summary>
        /// Unlike the lookup pickers, this one returns after clearing when its text is empty, so
        /// clearing the selection empties the column list but leaves ValidationTable as it was.
        /// </summary>
        private void comboBoxEdit12_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxEdit13.Properties.Items.Clear();
            if (CurrentStep != null && !string.IsNullOrEmpty(comboBoxEdit12.Text))
            {
                UnattendedTable table = (UnattendedTable)comboBoxEdit12.SelectedItem;
                if (!Loading)
                    CurrentStep.ValidationTable = table;
                if (table != null)
                    foreach (TableColumn column in table.SelectColumns)
                        comboBoxEdit13.Properties.Items.Add(column.Name);
            }
        }

        /// <summary>
        /// ValidationKey names a column of ValidationTable, picked from the list comboBoxEdit12
        /// filled.
        /// </summary>
        private void comboBoxEdit13_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.ValidationKey = comboBoxEdit13.Text;
        }

        private void memoEdit1_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.ValidationError = memoEdit1.Text;
        }

        private void memoEdit2_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.HelpText = memoEdit2.Text;
        }

        /// <summary>
        /// An empty text clears the failure branch by storing null; otherwise the selected
        /// UnattendedSequence becomes OnFail. For example, blanking the combo sets OnFail to null
        /// even though an item was chosen before.
        /// </summary>
        private void comboBoxEdit15_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit15.Text))
                    CurrentStep.OnFail = null;
                else
                    CurrentStep.OnFail = (UnattendedSequence)comboBoxEdit15.SelectedItem;
            }
        }

        /// <summary>
        /// Mirror of the OnFail picker for the success branch: empty text stores null, otherwise
        /// the selected sequence.
        /// </summary>
        private void comboBoxEdit14_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit14.Text))
                    CurrentStep.OnSuccess = null;
                else
                    CurrentStep.OnSuccess = (UnattendedSequence)comboBoxEdit14.SelectedItem;
            }
        }

        /// <summary>
        /// Handles two navigator buttons: Append adds one new step, and the first custom button
        /// imports steps from another sequence.
        /// </summary>
        private void controlNavigator1_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Append)
            {
                // Marking the click handled stops the navigator's own append, so only the step
                // built here is added.
                e.Handled = true;
                // The step is created in the sequence's own Session so it is saved in the same XPO
                // session as the sequence and its other steps.
                SequenceStep step = new SequenceStep(this.Sequence.Session);
                step.Sequence = Sequence;
                Sequence.Steps.Add(step);
                // When the second tab (index 1) is selected, the focused template is applied
                // before Save, so the first saved state of the step already carries the template's
                // values.
                if (xtraTabControl4.SelectedTabPageIndex == 1)
                    ApplyTemplate(step);
                step.Save();
                // Focus moves to the last grid row, which is where the new step is listed.
                gridView1.MoveLast();
                // A count of 1 means the sequence had no steps before this append, so the display
                // is refreshed to show the first step.
                if (Sequence.Steps.Count == 1)
                    RefreshDisplay();
            }
            // A separate if rather than else: Append is matched by button type, the import button
            // by reference to CustomButtons[0].
            if (e.Button == controlNavigator1.Buttons.CustomButtons[0])
            {
                e.Handled = true;
                using (PickSequenceDialog dlg = new PickSequenceDialog())
                {
                    dlg.Sequence = Sequence;
                    dlg.Sequences = Sequences;
                    // Nothing is imported when the dialog is cancelled or no sequence was
                    // selected.
                    if (dlg.ShowDialog() == DialogResult.OK && dlg.Selected != null)
                        foreach (SequenceStep from in dlg.Selected.Steps)
                        {
                            SequenceStep step = new SequenceStep(this.Sequence.Session);
                            step.Sequence = Sequence;
                            // StepNumber is copied unchanged, not renumbered, so imported steps
                            // keep the numbers they had in the source sequence.
                            step.StepNumber = from.StepNumber;
                            step.Prompt = from.Prompt;
                            step.PromptType = from.PromptType;
                            step.ValidationError = from.ValidationError;
                            step.ValidationKey = from.ValidationKey;
                            // Tables are copied as the same references here, unlike ApplyTemplate,
                            // which maps them through GetTable to the current database.
                            step.ValidationTable = from.ValidationTable;
                            step.LookupDisplayField = from.LookupDisplayField;
                            step.LookupFilter = from.LookupFilter;
                            step.LookupKey = from.LookupKey;
                            step.LookupTable = from.LookupTable;
                            step.LookupValueField = from.LookupValueField;
                            // OnFail and OnSuccess still point at the sequences the source step
                            // linked to.
                            step.OnFail = from.OnFail;
                            step.OnSuccess = from.OnSuccess;
                            step.HelpText = from.HelpText;
                            step.Comments = from.Comments;
                            step.DefaultValue = from.DefaultValue;
                            step.FieldName = from.FieldName;
                            step.FieldType = from.FieldType;
                            step.Confirm = from.Confirm;
                            // Each item becomes a new StepItem owned by the new step, so editing
                            // an imported item never changes the source step's items.
                            foreach (StepItem fromItem in from.Items)
                            {
                                StepItem item = new StepItem(this.Sequence.Session);
                                item.Step = step;
                                item.Caption = fromItem.Caption;
                                item.Entry = fromItem.Entry;
                                item.Icon = fromItem.Icon;
                                item.Save();
                                step.Items.Add(item);
                            }
                            // The step is added and saved only after all its items were built and
                            // saved.
                            Sequence.Steps.Add(step);
                            step.Save();
                        }
                }
            }
        }

        /// <summary>
        /// Each page has its own prompt box, and every one of them writes the same Prompt field of
        /// the step.
        /// </summary>
        private void textEdit6_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit6.Text;
        }

        private void textEdit7_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit7.Text;
        }

        private void textEdit4_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit4.Text;
        }

        private void textEdit8_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit8.Text;
        }

        private void comboBoxEdit18_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxEdit17.Properties.Items.Clear();
            comboBoxEdit16.Properties.Items.Clear();
            if (CurrentStep != null)
            {
                UnattendedTable table = (UnattendedTable)comboBoxEdit18.SelectedItem;
                if (!Loading)
                    CurrentStep.LookupTable = table;
                if (table != null)
                    foreach (TableColumn column in table.SelectColumns)
                    {
                        comboBoxEdit17.Properties.Items.Add(column.Name);
                        comboBoxEdit16.Properties.Items.Add(column.Name);
                    }
            }
        }

        private void comboBoxEdit17_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupDisplayField = comboBoxEdit17.Text;
        }

        private void comboBoxEdit16_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupValueField = comboBoxEdit16.Text;
        }

        private void textEdit10_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit10.Text;
        }

        private void comboBoxEdit19_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected position is cast straight to FieldDataType, so the item order in the
            // combo must match the enum's order: index 2 becomes (FieldDataType)2.
            if (CurrentStep != null && !Loading)
                CurrentStep.FieldType = (FieldDataType)comboBoxEdit19.SelectedIndex;
        }

        private void txtEditInputCaption_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = txtEditInputCaption.Text;
        }

        private void txtEditInput_TextChanged(object sender, EventArgs e)
        {
            // Input and output pages both store their text in DefaultValue, as does comboBoxEdit3.
            if (CurrentStep != null && !Loading)
                CurrentStep.DefaultValue = txtEditInput.Text;
        }

        private void txtEditOutput_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.DefaultValue = txtEditOutput.Text;
        }

        private void cbxOnInactive_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(cbxOnInactive.Text))
                    CurrentStep.OnFail = null;
                else
                    CurrentStep.OnFail = (UnattendedSequence)cbxOnInactive.SelectedItem;
            }
        }

        private void cbxOnActive_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(cbxOnActive.Text))
                    CurrentStep.OnSuccess = null;
                else
                    CurrentStep.OnSuccess = (UnattendedSequence)cbxOnActive.SelectedItem;
            }
        }

        /// <summary>
        /// Double-clicking the template grid overwrites the current step with the focused template;
        /// ApplyTemplate does nothing when no row is focused or no step is current.
        /// </summary>
        private void gridControl4_DoubleClick(object sender, EventArgs e)
        {
            ApplyTemplate(CurrentStep);
            RefreshDisplay();
        }

        /// <summary>
        /// Finds the table in the current sequence's database that matches a table recorded under
        /// another database, returning null when there is none.
        /// </summary>
        private UnattendedTable GetTable(UnattendedTable source)
        {
            // Returns null when the table list, the source, the sequence, its table or that
            // table's database is missing, or when the source has no table name.
            if (Tables == null || source == null || Sequence == null || Sequence.Table == null || Sequence.Table.Database == null ||
                string.IsNullOrEmpty(source.Table))
                return null;
            // We don't know this databases prefix, so find the table without it
            string tableName = source.Table.Remove(0, source.Database.Name.Length).Trim().ToUpper();
            // Worked case: a database named SALES (5 characters) and source table "SALES.orders"
            // give ".ORDERS" after Remove, Trim and ToUpper; a table "STORE.ORDERS" in the current
            // database then matches. Both sides are upper-cased, so the match ignores case, and
            // the first match in Tables wins.
            foreach (UnattendedTable table in Tables)
            {
                // Return the table attached to the current databases
                if (table.Database == Sequence.Table.Database && table.Table.ToUpper().EndsWith(tableName))
                    return table;
            }
            // Table doesnt exit in the current database
            return null;
        }

        /// <summary>
        /// Copies every field from the focused template row in gridView4 onto the step without
        /// saving it; the append path saves afterwards. OnFail and OnSuccess are copied as the same
        /// sequence references, while the two tables are mapped through GetTable.
        /// </summary>
        private void ApplyTemplate(SequenceStep step)
        {
            if (gridView4.GetFocusedRow() == null || step == null)
                return;
            // Get the template and apply to the step
            SequenceStep template = (SequenceStep)gridView4.GetFocusedRow();
            step.PromptType = template.PromptType;
            step.FieldName = template.FieldName;
            step.FieldType = template.FieldType;
            step.Prompt = template.Prompt;
            step.Confirm = template.Confirm;
            step.DefaultValue = template.DefaultValue;
            step.HelpText = template.HelpText;
            step.LookupDisplayField = template.LookupDisplayField;
            step.LookupFilter = template.LookupFilter;
            step.LookupKey = template.LookupKey;
            // Find correct lookup and validation tables
            step.LookupTable = GetTable(template.LookupTable);
            step.LookupValueField = template.LookupValueField;
            step.OnFail = template.OnFail;
            step.OnSuccess = template.OnSuccess;
            step.ValidationError = template.ValidationError;
            step.ValidationKey = template.ValidationKey;
            // Same mapping for the validation table; ValidationKey is still copied as the column
            // name, unchanged.
            step.ValidationTable = GetTable(template.ValidationTable);
        }

        private void comboBoxEdit20_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit20.Text))
                    CurrentStep.OnFail = null;
                else
                    CurrentStep.OnFail = (UnattendedSequence)comboBoxEdit20.SelectedItem;
            }
        }

        private void comboBoxEdit21_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit21.Text))
                    CurrentStep.OnSuccess = null;
                else
                    CurrentStep.OnSuccess = (UnattendedSequence)comboBoxEdit21.SelectedItem;
            }
        }

        private void textEdit12_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit12.Text;
        }

        private void comboBoxEdit24_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupValueField = comboBoxEdit24.Text;
        }

        private void textEdit13_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit13.Text;
        }

        private void comboBoxEdit23_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit23.Text))
                    CurrentStep.OnFail = null;
                else
                    CurrentStep.OnFail = (UnattendedSequence)comboBoxEdit23.SelectedItem;
            }
        }

        private void comboBoxEdit22_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit22.Text))
                    CurrentStep.OnSuccess = null;
                else
                    CurrentStep.OnSuccess = (UnattendedSequence)comboBoxEdit22.SelectedItem;
            }
        }

        /// <summary>
        /// comboBoxEdit24 writes LookupValueField from both its TextChanged and
        /// SelectedIndexChanged handlers, so typed and picked values are both stored.
        /// </summary>
        private void comboBoxEdit24_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.LookupValueField = comboBoxEdit24.Text;
        }

        private void comboBoxEdit25_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.FieldType = (FieldDataType)comboBoxEdit25.SelectedIndex;
        }

        /// <summary>
        /// As with FieldType, the combo's position is cast directly, here to CompareType, so item
        /// order must follow that enum.
        /// </summary>
        private void comboBoxEdit26_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Comparison = (CompareType)comboBoxEdit26.SelectedIndex;
        }

        private void textEdit14_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.Prompt = textEdit14.Text;
        }

        private void comboBoxEdit28_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit28.Text))
                    CurrentStep.OnFail = null;
                else
                    CurrentStep.OnFail = (UnattendedSequence)comboBoxEdit28.SelectedItem;
            }
        }

        private void comboBoxEdit27_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
            {
                if (string.IsNullOrEmpty(comboBoxEdit27.Text))
                    CurrentStep.OnSuccess = null;
                else
                    CurrentStep.OnSuccess = (UnattendedSequence)comboBoxEdit27.SelectedItem;
            }
        }

        private void textEdit15_TextChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.DefaultValue = textEdit15.Text;
        }

        private void comboBoxEdit29_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentStep != null && !Loading)
                CurrentStep.FieldType = (FieldDataType)comboBoxEdit29.SelectedIndex;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not from a finalizer;
            // base.Dispose runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
