/*
 * A typed data set that holds one table, CatTable. Its row type is wired in through
 * NewRowFromBuilder and GetRowType, so NewRow, the indexer and Rows all yield CatTableRow. Each
 * column is a string that defaults to "", so the row properties' string casts succeed on columns
 * that were never set. A row from NewCatTableRow still has to be added to Rows before it belongs
 * to the table.
 */
using System;
using System.Data;

namespace VelvaVik
{
	/// <summary>
	/// The rows of a printed catalogue, one per printed line (see PrintCatalogue.xsd).
	/// </summary>
	public class PrintCatalogue : System.Data.DataSet
	{
		private CatTableDataTable tableCatTable;

		public PrintCatalogue()
		{
			this.tableCatTable = new CatTableDataTable();
			this.Tables.Add(this.tableCatTable);
		}

		public CatTableDataTable CatTable
		{
			get
			{
				return this.tableCatTable;
			}
		}

		public class CatTableDataTable : System.Data.DataTable
		{
			public CatTableDataTable() : base("CatTable")
			{
				// Because each column's DefaultValue is "", a new row starts with empty strings
				// rather than DBNull in every column.
				foreach (string name in new string[] {"Manufacturer", "Model", "ModelType", "PartNoLeft", "PartNoRight",
					"PartNoNone", "PartNo", "Description", "PictureFile"})
					this.Columns.Add(name, typeof(string)).DefaultValue = "";
			}

			/// <summary>
			/// Casts the stored row. An index outside 0..Rows.Count-1 throws, just as Rows[index]
			/// does.
			/// </summary>
			public CatTableRow this[int index]
			{
				get
				{
					return (CatTableRow)this.Rows[index];
				}
			}

			/// <summary>
			/// The row is detached: it takes the "" defaults but is not in the table until it is
			/// passed to Rows.Add.
			/// </summary>
			public CatTableRow NewCatTableRow()
			{
				return (CatTableRow)this.NewRow();
			}

			/// <summary>
			/// NewRow builds its rows through this method, which is what makes the casts in
			/// NewCatTableRow and the indexer valid.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new CatTableRow(builder);
			}

			/// <summary>
			/// Tells DataTable which row class to use when it creates typed row arrays.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(CatTableRow);
			}
		}

		public class CatTableRow : System.Data.DataRow
		{
			/// <summary>
			/// The constructor is internal, so rows are only made through the table's NewRow.
			/// </summary>
			internal CatTableRow(DataRowBuilder builder) : base(builder)
			{
			}

			/// <summary>
			/// Each getter casts the stored value to string. The "" default keeps the cast working
			/// on untouched columns.
			/// </summary>
			public string Manufacturer { get { return (string)this["Manufacturer"]; } set { this["Manufacturer"] = value; } }
			public string Model { get { return (string)this["Model"]; } set { this["Model"] = value; } }
			public string ModelType { get { return (string)this["ModelType"]; } set { this["ModelType"] = value; } }
			public string PartNoLeft { get { return (string)this["PartNoLeft"]; } set { this["PartNoLeft"] = value; } }
			public string PartNoRight { get { return (string)this["PartNoRight"]; } set { this["PartNoRight"] = value; } }
			public string PartNoNone { get { return (string)this["PartNoNone"]; } set { this["PartNoNone"] = value; } }
			public string PartNo { get { return (string)this["PartNo"]; } set { this["PartNo"] = value; } }
			public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
			public string PictureFile { get { return (string)this["PictureFile"]; } set { this["PictureFile"] = value; } }
		}
	}
}
