/*
 * Exposes the unattended form to remote callers as a RemObjects SDK service. Every operation looks
 * up the shared Controller.MainForm and does nothing when it is null; otherwise it forwards the
 * call by reading or writing form properties or calling form methods. Payloads that arrive as
 * Binary streams are turned into a bitmap or read as DataTable XML before they reach the form.
 * Every operation catches all exceptions and writes them to Trace, so a caller never sees a server
 * fault, and reads fall back to an empty string or 0 instead.
 */
namespace SolleNia
{
    using System;
    using System.Windows;
    using RemObjects.SDK;
    using RemObjects.SDK.Types;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// The Service attribute binds this class to its invoker and activator classes and publishes it
    /// under the name UnattendedService, which remote callers use to reach it.
    /// </summary>
    [StandardClassFactory()] [Service(InvokerClass=typeof(UnattendedService_Invoker), ActivatorClass=typeof(UnattendedService_Activator), Name="UnattendedService")]
    public class UnattendedService : Service, IUnattendedService
    {
        /// <summary>
        /// Stays null because InitializeComponent adds nothing, so Dispose skips it and only the
        /// base class is disposed.
        /// </summary>
        System.ComponentModel.Container components = null;

        public UnattendedService()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        public virtual string GetEntry()
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    return Controller.MainForm.Entry;
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Casts the form's OperatingMode to int. 0 is returned when no form exists, when an error
        /// occurs, and when the mode's underlying value is 0, so callers cannot tell these cases
        /// apart.
        /// </summary>
        public virtual int GetMode()
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    return (int)Controller.MainForm.Mode;
                }
                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return 0;
            }

        }

        /// <summary>
        /// Never touches MainForm, so true only shows that the service answered, not that a form
        /// exists.
        /// </summary>
        public virtual bool Ping()
        {
            Trace.WriteLine("Ping");
            return true;
        }

        public virtual void SelectKeyboard(int Keyboard)
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    Controller.MainForm.SelectKeyboard(Keyboard);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public virtual void LoadCustomKeyboard(string Filename)
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    Controller.MainForm.LoadCustomKeyboard(Filename);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Entry is stored on the form before SetEntry() is called, so that method runs with the
        /// new value in place.
        /// </summary>
        public virtual void SetEntry(string Entry) //take string param
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    Controller.MainForm.Entry = Entry;
                    Controller.MainForm.SetEntry();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public virtual void ClearItems()
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    Controller.MainForm.ClearItems();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// The int is cast to OperatingMode without a range check. A C# enum cast accepts any int,
        /// so a value with no named member is stored as is.
        /// </summary>
        public virtual void SetMode(int Mode) //take int as param
        {
            Trace.WriteLine("=> SetMode");
            try
            {
                if (Controller.MainForm != null)
                {
                    Controller.MainForm.Mode = (UnattendedForm.OperatingMode)Mode;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            Trace.WriteLine("<= SetMode");
        }

        /// <summary>
        /// A null Icon adds the item with no image. Bytes that are not a readable image make the
        /// Bitmap constructor throw, and the item is then not added.
        /// </summary>
        public void AddItem(string Caption, string Entry, Binary Icon) /*"Binary" is RO type for bytearrays*/
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    System.Drawing.Bitmap image = null;
                    if (Icon != null)
                    {
                        image = new System.Drawing.Bitmap(Icon);
                    }
                    Controller.MainForm.AddItem(Caption, Entry, image);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public void AddItems(string DisplayMember, string ValueMember, Binary Data) //" Binary" stream data
        {
            Trace.WriteLine(">= AddItems");
            try
            {
                // Returns before touching the form when the payload or either member name is
                // missing, so the existing items stay.
                if ((Data == null) || (string.IsNullOrEmpty(DisplayMember) || string.IsNullOrEmpty(ValueMember)))
                {
                    return;
                }
                using (DataTable table = new DataTable())
                {
                    // DataTable.ReadXml needs the XML to carry a schema for the table; without one
                    // it throws and the call only leaves a trace entry.
                    table.ReadXml(Data);

                    // IndexOf returns -1 for a missing column. For example, with display member
                    // Name and value member Id, a table lacking Id returns here and the current
                    // items stay.
                    if ((table.Columns.IndexOf(DisplayMember) < 0) || (table.Columns.IndexOf(ValueMember) < 0))
                    {
                        return;
                    }
                    Trace.WriteLine("Pass items to main form");
                    if (Controller.MainForm != null)
                    {
                        // Items are cleared even when the table has no rows, so an empty table
                        // empties the list.
                        Controller.MainForm.ClearItems();
                        if (table.Rows.Count > 0)
                        {
                            Controller.MainForm.AddItems(DisplayMember, ValueMember, table);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            Trace.WriteLine("<= Clear Items");
        }

        public void SetCaption(string Caption) //"string Caption" take a string as param
        {
            Trace.WriteLine("=> SetCaption");
            try
            {
                if (Controller.MainForm != null)
                {
                    Controller.MainForm.Caption = Caption;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            Trace.WriteLine("<= SetCaption");
        }

        public void ShowMessage(string Caption, string Msg) //"string Caption" take a string as param
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    // The message is handed over first, and the form is then switched to Dialog
                    // mode.
                    Controller.MainForm.ShowMessage(Caption, Msg);
                    Controller.MainForm.Mode = UnattendedForm.OperatingMode.Dialog;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public void ConfirmEntries(Binary Entries) //stream " Binary" data
        {
            try
            {
                // A null Entries payload is ignored. The table is read the same way as in
                // AddItems.
                if ((Controller.MainForm != null) && (Entries != null))
                {
                    var entries = new DataTable();
                    entries.ReadXml(Entries);

                    Controller.MainForm.ConfirmEntries(entries);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        public void ConfigureClient(string Host, int Port, string StationName)
        {
            try
            {
                if (Controller.MainForm != null)
                {
                    Trace.WriteLine($"{Host}:{Port}:{StationName}");
                    // Disconnects before changing Host, Port and Station, then reconnects with
                    // them. If Connect throws, the new settings stay on the form and the error is
                    // only traced.
                    Controller.MainForm.Disconnect();
                    Controller.MainForm.Host = Host;
                    Controller.MainForm.Port = Port;
                    Controller.MainForm.Station = StationName;
                    Controller.MainForm.Connect();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }
    }
}
