using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace SolleNia
{
    /// <summary>
    /// Each call here has a Begin/End pair and an Async form in IUnattendedService_Async with the
    /// same parameters, so a change to one must be made to both.
    /// </summary>
    public interface IUnattendedService : IROService 
    {
		#region Service calls

		/// <summary>
        /// Add an item to the listbox that is managed by the Presenter
        /// </summary>
        /// <param name="Caption">The caption to display. If caption is empty, only Icon is displayed</param>
        /// <param name="Entry">The entry to display. If blank, nothing is displayed</param>
        /// <param name="Icon">For image entries only. Can be null or empty if Entry is text only</param>
		void AddItem(string Caption, string Entry, Binary Icon);

        /// <summary>
        /// Retrieves a list of items from Windows (not MPP) and fill the listbox with values
        /// </summary>
        /// <param name="DisplayMember">What column is the caption</param>
        /// <param name="ValueMember">What column is the entry value</param>
        /// <param name="Data">Table and other members for view definition</param>
		void AddItems(string DisplayMember, string ValueMember, Binary Data);
		
		/// <summary>
        /// Empties the list.
        /// </summary>
		void ClearItems();

        /// <summary>
        /// Called when Windows service starts and it needs to connect to the MPP
        /// </summary>
		void ConfigureClient(string Host, int Port, string StationName);

        /// <summary>
        /// Confirms the order has been accepted and reset all controls.
        /// </summary>
        /// <param name="Entries">A binary string that will be loaded using Binary.GetASString()</param>
		void ConfirmEntries(Binary Entries);

        /// <summary>
        /// gets the entry in the top middle panel, or what the customer entered manually
        /// </summary>
		string GetEntry();

		/// <summary>
		/// The mode is a bare int with no enum, so both ends must agree on the values.
		/// </summary>
		int GetMode();
		
		void LoadCustomKeyboard(string Filename);

        /// <summary>
        /// Sees if the MPP is connected.
        /// </summary>
		bool Ping();

        /// <summary>
        /// Loads a keyboard
        /// </summary>
        /// <param name="Keyboard">0-custom, 1-alpha, 2-numeric</param>
		void SelectKeyboard(int Keyboard);

        /// <summary>
        /// Sets the caption in the blue banner of the unattended screen
        /// </summary>
		void SetCaption(string Caption);

        /// <summary>
        /// Sets the entry in the textbox
        /// </summary>
		void SetEntry(string Entry);
		
		void SetMode(int Mode);
		void ShowMessage(string Caption, string Msg);

		#endregion
    }
}
