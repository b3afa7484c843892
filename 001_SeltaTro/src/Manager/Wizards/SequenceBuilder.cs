/*
 * Builds one database's station setup as persisted records: tables that describe data sources, and
 * named sequences of prompt steps. Execute runs CreateTables before CreateSequences, because steps
 * look up tables by name through GetTable. Every record is created in Session and named with a
 * "{Database.Name} " prefix, and GetTable and GetSequence rebuild that same string to find records
 * again, so Database and Session must be set before any other call. The Add* helpers each create
 * one step of a single PromptType, attach it to a sequence's Steps and save it. CreateTables and
 * CreateSequences are virtual; here they only clear the old records and log.
 */
using System;
using Unattended.Database;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;

namespace Manager.Wizards
{
    class SequenceBuilder
    {
        public virtual void Execute()
        {
            // Tables come first, so lookup, gallery and validation steps created later can resolve
            // their tables by name.
            CreateTables();
            CreateSequences();
        }

        protected virtual void CreateSequences()
        {
            // Clearing first means a second run replaces this database's sequences rather than
            // adding duplicates.
            DeleteSequences();

            System.Diagnostics.Trace.WriteLine("** Create Sequences **");
        }

        protected virtual void CreateTables()
        {
            // Old tables for the same Database are removed before any new ones are written.
            DeleteTables();

            System.Diagnostics.Trace.WriteLine("** Create Tables **");
        }

        /// <summary>
        /// TableName keeps the raw Name, while Table gets the prefixed DisplayName that GetTable
        /// searches. For example, Database.Name "Depot" and DisplayName "Orders" give Table "Depot
        /// Orders", which GetTable("Orders") finds.
        /// </summary>
        protected virtual UnattendedTable CreateTable(string Name, string DisplayName, string Keys, string Select, string Insert, string Update, string Delete)
        {
            UnattendedTable aTable = new UnattendedTable(Session)
            {
                Database = Database,
                TableName = Name,
                Table = string.Format("{0} {1}", Database.Name, DisplayName),
                Keys = Keys,
                Select = Select,
                Insert = Insert,
                Update = Update,
                DeleteSQL = Delete
            };
            // The table is saved at once, so later steps can find it by name during the same
            // build.
            aTable.Save();

            return aTable;
        }

        /// <summary>
        /// The sequence is returned unsaved, and it gets no table when TableName is null or empty.
        /// </summary>
        protected virtual UnattendedSequence CreateSequence(string Name, bool Confirm, string TableName)
        {
            UnattendedSequence aSequence = new UnattendedSequence(Session);

            aSequence.Confirm = Confirm;
            // This uses the same prefix that GetSequence and DeleteSequences match on.
            aSequence.Name = string.Format("{0} {1}", Database.Name, Name);

            if (!string.IsNullOrEmpty(TableName))
            {
                aSequence.Table = GetTable(TableName);
            }

            return aSequence;
        }

        protected virtual void DeleteTables()
        {
            System.Diagnostics.Trace.WriteLine("** Delete Existing Tables **");

            XPCollection<UnattendedTable> tables = new XPCollection<UnattendedTable>(Session);

            // Tables are matched by their Database reference, not by name.
            tables.Criteria = new BinaryOperator("Database", Database, BinaryOperatorType.Equal);

            tables.Load();

            // Walks from the last index down, so if a deleted item drops out of the collection,
            // the indices still to visit do not shift.
            for (int i = tables.Count - 1; i >= 0; i -= 1)
            {
                UnattendedTable t = tables[i];
                System.Diagnostics.Trace.WriteLine(string.Format("Deleting '{0}'", t.TableName));
                t.Delete();
            }
        }

        protected virtual void DeleteSequences()
        {
            System.Diagnostics.Trace.WriteLine("** Delete Existing Sequences **");

            XPCollection<UnattendedSequence> sequences = new XPCollection<UnattendedSequence>(Session);

            // Sequences are matched by name prefix, not by a database reference. For example,
            // "Depot %" matches "Depot Orders" but not a sequence named "Depot2 Orders".
            sequences.Criteria = new FunctionOperator("Like", new OperandProperty("Name"), new OperandValue(string.Format("{0} %", Database.Name)));

            sequences.Load();

            // The reverse walk has the same purpose as in DeleteTables.
            for (int i = sequences.Count - 1; i >= 0; i -= 1)
            {
                UnattendedSequence sequence = sequences[i];
                System.Diagnostics.Trace.WriteLine(string.Format("Deleting '{0}'", sequence.Name));
                sequence.Delete();
            }
        }

        /// <summary>
        /// Returns null for a null or empty name, or when no table matches.
        /// </summary>
        protected UnattendedTable GetTable(string TableName)
        {
            if (string.IsNullOrEmpty(TableName))
            {
                return null;
            }

            // The match is on the prefixed Table string, so callers pass the display name without
            // the database prefix.
            var criteria = new BinaryOperator("Table", string.Format("{0} {1}", Database.Name, TableName), BinaryOperatorType.Equal);
            return Session.FindObject<UnattendedTable>(criteria);
        }

        protected UnattendedSequence GetSequence(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                return null;
            }

            // Sequences are matched on their full prefixed Name, the same form CreateSequence
            // writes.
            var criteria = new BinaryOperator("Name", string.Format("{0} {1}", Database.Name, Name), BinaryOperatorType.Equal);
            return Session.FindObject<UnattendedSequence>(criteria);
        }

        protected SequenceStep AddNumberPrompt(UnattendedSequence Sequence, string FieldName, string Prompt, bool Confirm)
        {
            SequenceStep aStep = new SequenceStep(Session);
            aStep.PromptType = PromptType.NumberKeyboard;
            aStep.Prompt = Prompt;
            aStep.FieldName = FieldName;
            aStep.Confirm = Confirm;

            // The step is saved before it joins the sequence's Steps, unlike the menu and message
            // helpers, which add it first.
            aStep.Save();
            Sequence.Steps.Add(aStep);

            return aStep;
        }

        protected SequenceStep AddAlphaPrompt(UnattendedSequence Sequence, string FieldName, string Prompt, bool Confirm)
        {
            SequenceStep aStep = new SequenceStep(Session);

            aStep.PromptType = PromptType.AlphaKeyboard;
            aStep.Prompt = Prompt;
            aStep.FieldName = FieldName;
            aStep.Confirm = Confirm;

            aStep.Save();
            Sequence.Steps.Add(aStep);

            return aStep;
        }

        /// <summary>
        /// This builds a normal alpha prompt and then adds validation. An unknown ValidationTable
        /// name leaves ValidationTable null.
        /// </summary>
        protected SequenceStep AddAlphaPrompt(UnattendedSequence Sequence, string FieldName, string Prompt, bool Confirm, string ValidationTable, string ValidationKey, string Filter, string Message)
        {
            // Reuses the simple overload, so the step is already saved and added to the sequence
            // before these fields are set.
            SequenceStep aStep = AddAlphaPrompt(Sequence, FieldName, Prompt, Confirm);
            aStep.ValidationTable = GetTable(ValidationTable);
            aStep.ValidationKey = ValidationKey;
            aStep.LookupFilter = Filter;
            aStep.ValidationError = Message;

            return aStep;
        }

        protected SequenceStep AddMenuStep(UnattendedSequence Sequence, string FieldName, bool Confirm, string[] Items)
        {
            SequenceStep aStep = new SequenceStep(Session);

            aStep.PromptType = PromptType.MainMenu;
            aStep.Confirm = Confirm;
            aStep.FieldName = FieldName;

            // The step joins the sequence before its items are made, and it is saved only after
            // all of them.
            Sequence.Steps.Add(aStep);

            // Process caption:return/entry items in list
            if (Items != null)
            {
                foreach (string item in Items)
                {
                    // Null or empty entries are skipped, so they create no item.
                    if (string.IsNullOrEmpty(item))
                    {
                        continue;
                    }

                    StepItem aItem = new StepItem(Session);
                    aItem.Step = aStep;

                    // Each entry is "Caption:Entry". "Yes:1" gives Caption "Yes" and Entry "1";
                    // "Back" gives only Caption "Back". In "A:B:C" anything after the second part
                    // is ignored.
                    string[] parts = item.Split(':');

                    aItem.Caption = parts[0].Trim();
                    if (parts.Length > 1)
                    {
                        aItem.Entry = parts[1].Trim();
                    }

                    aStep.Items.Add(aItem);
                    aItem.Save();
                }
            }

            aStep.Save();

            return aStep;
        }

        /// <summary>
        /// Message is stored as HelpText, not Prompt. Buttons use the same "Caption:Entry" form as
        /// menu items.
        /// </summary>
        protected SequenceStep AddMessageStep(UnattendedSequence Sequence, string Message, string FieldName, bool Confirm, string[] Buttons)
        {
            SequenceStep aStep = new SequenceStep(Session);

            aStep.PromptType = PromptType.Message;
            aStep.Confirm = Confirm;
            aStep.FieldName = FieldName;
            aStep.HelpText = Message;

            Sequence.Steps.Add(aStep);

            // Process caption:return/entry items in list
            if (Buttons != null)
            {
                foreach (string button in Buttons)
                {
                    if (string.IsNullOrEmpty(button))
                    {
                        continue;
                    }

                    StepItem aItem = new StepItem(Session);
                    aItem.Step = aStep;

                    string[] parts = button.Split(':');

                    aItem.Caption = parts[0].Trim();
                    if (parts.Length > 1)
                    {
                        aItem.Entry = parts[1].Trim();
                    }

                    aStep.Items.Add(aItem);
                    aItem.Save();
                }
            }

            aStep.Save();

            return aStep;
        }

        /// <summary>
        /// Table, OnFail and OnSuccess are names that get resolved when this method runs. An
        /// unknown or empty name leaves that link null, so sequences added later are not linked.
        /// </summary>
        protected SequenceStep AddLookupStep(UnattendedSequence Sequence, string FieldName, string Prompt, string Table, string Entry, string ReturnValue, string LookupKey, bool Confirm, string OnFail, string OnSuccess, string Filter, FieldDataType FieldType = FieldDataType.String)
        {
            SequenceStep aStep = new SequenceStep(Session);

            aStep.PromptType = PromptType.Lookup;
            aStep.Confirm = Confirm;
            aStep.FieldName = FieldName;
            aStep.Prompt = Prompt;
            aStep.LookupDisplayField = Entry;
            aStep.LookupTable = GetTable(Table);
            aStep.LookupValueField = ReturnValue;
            aStep.LookupKey = LookupKey;
            // GetSequence matches saved names, so the target sequence must already exist under its
            // prefixed name.
            aStep.OnFail = GetSequence(OnFail);
            aStep.OnSuccess = GetSequence(OnSuccess);
            aStep.LookupFilter = Filter;
            // FieldType defaults to String when the caller does not give one.
            aStep.FieldType = FieldType;

            Sequence.Steps.Add(aStep);
            aStep.Save();

            return aStep;
        }

        /// <summary>
        /// Works like AddLookupStep, but takes no LookupKey and no FieldType.
        /// </summary>
        protected SequenceStep AddGalleryStep(UnattendedSequence Sequence, string FieldName, string Prompt, string Table, string DisplayField, string ValueField, bool Confirm, string Filter, string OnFail, string OnSuccess)
        {
            SequenceStep aStep = new SequenceStep(Session);

            aStep.PromptType = PromptType.Gallery;
            aStep.Confirm = Confirm;
            aStep.FieldName = FieldName;
            aStep.Prompt = Prompt;
            aStep.LookupDisplayField = DisplayField;
            aStep.LookupTable = GetTable(Table);
            aStep.LookupValueField = ValueField;
            aStep.LookupFilter = Filter;
            aStep.OnFail = GetSequence(OnFail);
            aStep.OnSuccess = GetSequence(OnSuccess);

            Sequence.Steps.Add(aStep);
            aStep.Save();

            return aStep;
        }

        /// <summary>
        /// Entry names the sequence the item starts; the station loads a sequence from an entry
        /// written as [name].
        /// </summary>
        protected StepItem AddMenuItem(SequenceStep Step, string Caption, string Entry)
        {
            StepItem aItem = new StepItem(Session);

            aItem.Caption = Caption;
            // For example, Entry "Orders" is stored as "[Orders]".
            aItem.Entry = string.Format("[{0}]", Entry);
            aItem.Step = Step;
            aItem.Save();

            Step.Items.Add(aItem);

            return aItem;
        }

        /// <summary>
        /// The step holds DefaultValue and DataType. Prompt and Confirm are set the same way as for
        /// the other step types.
        /// </summary>
        protected SequenceStep AddAutoFillStep(UnattendedSequence Sequence, string FieldName, string Prompt, string DefaultValue, FieldDataType DataType, bool Confirm)
        {
            SequenceStep aStep = new SequenceStep(Session);

            aStep.PromptType = PromptType.AutoFill;
            aStep.FieldType = DataType;
            aStep.Prompt = Prompt;
            aStep.Confirm = Confirm;
            aStep.FieldName = FieldName;
            aStep.DefaultValue = DefaultValue;
            Sequence.Steps.Add(aStep);
            aStep.Save();

            return aStep;
        }

        /// <summary>
        /// Appends a copy of each step of the named sequence to Sequence, in the source's order. An
        /// unknown or empty name adds nothing.
        /// </summary>
        protected void ImportSteps(UnattendedSequence Sequence, string Name)
        {
            UnattendedSequence aImport = GetSequence(Name);

            if (aImport == null)
            {
                return;
            }

            foreach (SequenceStep step in aImport.Steps)
            {
                SequenceStep aNew = new SequenceStep(Session);
                // The new step joins the target before CopyStep fills it and saves it.
                Sequence.Steps.Add(aNew);
                CopyStep(step, aNew);
            }
        }

        /// <summary>
        /// Copies FieldName only and then saves. It is virtual, so a subclass can copy more fields.
        /// </summary>
        protected virtual void CopyStep(SequenceStep Source, SequenceStep Destination)
        {
            Destination.FieldName = Source.FieldName;

            Destination.Save();
        }

        public Database Database { get; set; }

        public int OperatingMode { get; set; }

        public int OrderMode { get; set; }

        public int CustomerMode { get; set; }

        public int TruckMode { get; set; }

        public int ProductMode { get; set; }

        public Session Session { get; set; }
    }
}
