/*
 * An attribute for properties that carries an export column index, a data format and a caption.
 * Values a constructor does not set stay at a ColumnIndex of -1 and empty strings. The
 * parameterless constructor is protected, so applying the attribute requires at least a column
 * index or a format.
 */
using System;

namespace SeltaTro.Data
{
	[AttributeUsage(AttributeTargets.Property)]
	public class VisibleInExport : Attribute
	{
		private string _Caption = string.Empty;
		private int _ColumnIndex = -1;
		private string _DataFormat = string.Empty;

		/// <summary>
		/// Sets -1 again, the same value the field initializer already gives.
		/// </summary>
		protected VisibleInExport()
		{
			_ColumnIndex = -1;
		}
		public VisibleInExport(int ColumnIndex)
		{
			_ColumnIndex = ColumnIndex;
		}
		public VisibleInExport(string DataFormat)
		{
			_ColumnIndex = -1;
			_DataFormat = DataFormat;
		}
		public VisibleInExport(int ColumnIndex, string DataFormat)
		{
			_ColumnIndex = ColumnIndex;
			_DataFormat = DataFormat;
		}
		public VisibleInExport(int ColumnIndex, string DataFormat, string Caption)
		{
			_Caption = Caption;
			_ColumnIndex = ColumnIndex;
			_DataFormat = DataFormat;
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
	}
}
