/*
 * An attribute that carries list-view column settings: column index, data format, caption, width
 * and mapping name. Unlike VisibleInExport it declares no AttributeUsage, so the default usage
 * rules apply. Unset values default to a ColumnIndex of -1, empty strings and a width of 40.
 */
using System;

namespace SeltaTro.Data
{
	/// <summary>
	/// Summary description for VisibleInListView.
	/// </summary>
	public class VisibleInListView : Attribute
	{
		private string _Caption = string.Empty;
		private int _ColumnIndex = -1;
		private string _DataFormat = string.Empty;
		/// <summary>
		/// Every constructor except the four-argument one keeps this width of 40.
		/// </summary>
		private int _Width = 40;

		protected VisibleInListView() { }
		public VisibleInListView(int ColumnIndex)
		{
			_ColumnIndex = ColumnIndex;
		}
		public VisibleInListView(string DataFormat)
		{
			_DataFormat = DataFormat;
		}
		public VisibleInListView(int ColumnIndex, string DataFormat)
		{
			_ColumnIndex = ColumnIndex;
			_DataFormat = DataFormat;
		}
		public VisibleInListView(int ColumnIndex, string DataFormat, string Caption)
		{
			_Caption = Caption;
			_ColumnIndex = ColumnIndex;
			_DataFormat = DataFormat;
		}
		public VisibleInListView(int ColumnIndex, string DataFormat, string Caption, int Width)
		{
			_Caption = Caption;
			_ColumnIndex = ColumnIndex;
			_DataFormat = DataFormat;
			_Width = Width;
		}

		public string Caption
		{
			get { return _Caption; }
			set { _Caption = value; }
		}
		public int ColumnIndex
		{
			get { return _ColumnIndex; }
			set { _ColumnIndex = value; }
		}
		public string DataFormat
		{
			get { return _DataFormat; }
			set { _DataFormat = value; }
		}
		/// <summary>
		/// No constructor sets this, so it stays null unless it is given as a named argument where
		/// the attribute is applied.
		/// </summary>
		public string MappingName { get; set; }
		public int Width
		{
			get { return _Width; }
			set { _Width = value; }
		}
	}
}
