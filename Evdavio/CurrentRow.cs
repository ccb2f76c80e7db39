/*
 * Builds a string array of key-column values from a DataTable, in the table's row order, and
 * places a cursor on one key. It reports the first and last keys, the previous and next keys, and
 * Bof/Eof flags for that key. The constructors that take a key first chain to a table-only
 * constructor, which fills the array, the row count and the first and last keys. Their own body
 * then finds the neighbours with the two linear-search helpers. The isTableCopy flag decides
 * whether AcceptChanges runs on a copy or on the caller's table itself, and "0" marks a missing
 * neighbour at either end.
 */
using System;
using System.Data;

namespace Evdavio
{
	public class CurrentRow
	{
		#region public property

		#region public property 

		public string KeyColumnName
		{
			get
			{
				return this.keyColumnName;
			}
		}

		public string CurrentkeyColumnValue
		{
			get
			{
				return this.currentkeyColumnValue;
			}
		}
		
		public string BofKeyColumnValue
		{
			get
			{
				return this.bofKeyColumnValue;
			}
		}
		
		public string PreviousKeyColumnValue
		{
			get
			{
				return this.previousKeyColumnValue;
			}

			set
			{
				this.previousKeyColumnValue = value;
			}
		}
		
		public string NextKeyColumnValue
		{
			get
			{
				return this.nextKeyColumnValue;
			}

			set
			{
				this.nextKeyColumnValue = value;
			}
		}
		public string EofKeyColumnValue
		{
			get
			{
				return this.eofKeyColumnValue;
			}
		}
		
		public bool IsCurrentColumnBof
		{
			get
			{
				return this.isCurrentColumnBof;
			}
		}
		
		
		public bool IsCurrentColumnEof
		{
			get
			{
				return this.isCurrentColumnEof;
			}
		}
		
		
		public int RowCount
		{
			get
			{
				return this.rowCount;
			}
		}
		
		
		public string[] ResultArrey
		{
			get
			{
				return this.resultArrey;
			}
		}
		#endregion
		
		#endregion

		#region private property
		private string keyColumnName = null;
		private string currentkeyColumnValue = null;
		private string bofKeyColumnValue = null;
		private string previousKeyColumnValue = null;
		private string nextKeyColumnValue = null;
		private string eofKeyColumnValue = null;
		/// <summary>
		/// Both flags start true, so an empty table, or a table-only constructor, reports the
		/// cursor as both Bof and Eof.
		/// </summary>
		private bool isCurrentColumnBof = true;
		private bool isCurrentColumnEof = true;
		private int rowCount = 0;
		/// <summary>
		/// Stays empty when the table has no rows; in that case the first and last key values stay
		/// null.
		/// </summary>
		private string[] resultArrey = new string[0];
		#endregion

		#region constructor
		public CurrentRow
		(
			DataTable targetTable,
			bool isTableCopy
		)
		{
			DataTable quarriedTable;
			if(!isTableCopy)
			{
				quarriedTable = targetTable;
			}
			else
			{
				quarriedTable = targetTable.Copy();
			}
			// With isTableCopy false, this commits pending changes in the caller's own table, and
			// rows marked Deleted are removed from it before the keys are read.
			quarriedTable.AcceptChanges();
			this.keyColumnName = Querry.GetPrimaryKeyName(quarriedTable);
			if ((quarriedTable.Rows.Count != 0))
			{
				this.resultArrey = CurrentRow.GetArrey(quarriedTable, this.keyColumnName,isTableCopy);
				this.rowCount = quarriedTable.Rows.Count;
				// The array follows the Rows order and is not sorted. For example, rows keyed 5,
				// 2, 9 give a first key of "5" and a last key of "9".
				this.bofKeyColumnValue = resultArrey[resultArrey.GetLowerBound(0)].ToString();
				this.eofKeyColumnValue = resultArrey[resultArrey.GetUpperBound(0)].ToString();
			}
		}
		
		public CurrentRow
		(
			DataTable targetTable,
			string targetKeyColumnValue,
			bool isTableCopy
		) :
		this(targetTable, isTableCopy)
		{
			// The chained constructor has already built resultArrey. This body copies the table
			// again, or uses it as is, and runs AcceptChanges again, only to test the row count.
			DataTable quarriedTable;
			if(!isTableCopy)
			{
				quarriedTable = targetTable;
			}
			else
			{
				quarriedTable = targetTable.Copy();
			}
			quarriedTable.AcceptChanges();
			this.currentkeyColumnValue = targetKeyColumnValue;
			if ((quarriedTable.Rows.Count != 0))
			{
				// A key that is neither first nor last, and is not in the array, makes both
				// helpers return null while both flags become false.
				if(this.bofKeyColumnValue.Equals(this.currentkeyColumnValue))
				{
					this.previousKeyColumnValue = "0";
					this.isCurrentColumnBof = true;
				}
				else
				{
					this.previousKeyColumnValue = CurrentRow.GetpreviousKeyColumnValue(this.resultArrey, targetKeyColumnValue);
					this.isCurrentColumnBof = false;
				}
				if(this.eofKeyColumnValue.Equals(this.currentkeyColumnValue))
				{
					this.nextKeyColumnValue = "0";
					this.isCurrentColumnEof = true;
				}
				else
				{
					this.nextKeyColumnValue = CurrentRow.GetNextColumnValue(this.resultArrey, targetKeyColumnValue);
					this.isCurrentColumnEof = false;
				}
			}
		}
		

		public CurrentRow
		(
			DataTable targetTable
		)
		{
			DataTable quarriedTable = targetTable.Copy();
			quarriedTable.AcceptChanges();
			this.keyColumnName = Querry.GetPrimaryKeyName(quarriedTable);
			if ((quarriedTable.Rows.Count != 0))
			{
				// The two-argument overload always works on its own copy, so the caller's table is
				// never changed here.
				this.resultArrey = CurrentRow.GetArrey(targetTable, this.keyColumnName);
				this.rowCount = quarriedTable.Rows.Count;
				this.bofKeyColumnValue = resultArrey[resultArrey.GetLowerBound(0)].ToString();
				this.eofKeyColumnValue = resultArrey[resultArrey.GetUpperBound(0)].ToString();
			}
		}
		
		public CurrentRow
		(
			DataTable targetTable,
			string targetKeyColumnValue
		) :
		this(targetTable)
		{
			DataTable quarriedTable = targetTable.Copy();
			quarriedTable.AcceptChanges();
			this.currentkeyColumnValue = targetKeyColumnValue;
			if ((quarriedTable.Rows.Count != 0))
			{
				if(this.bofKeyColumnValue.Equals(this.currentkeyColumnValue))
				{
					this.previousKeyColumnValue = "0";
					this.isCurrentColumnBof = true;
				}
				else
				{
					this.previousKeyColumnValue = CurrentRow.GetpreviousKeyColumnValue(this.resultArrey, targetKeyColumnValue);
					this.isCurrentColumnBof = false;
				}
				if(this.eofKeyColumnValue.Equals(this.currentkeyColumnValue))
				{
					this.nextKeyColumnValue = "0";
					this.isCurrentColumnEof = true;
				}
				else
				{
					this.nextKeyColumnValue = CurrentRow.GetNextColumnValue(this.resultArrey, targetKeyColumnValue);
					this.isCurrentColumnEof = false;
				}
			}
		}
		#endregion

		#region protected method
		/// <summary>
		/// Scans from index 0 for the first equal element and returns the element after it. It
		/// returns "0" when the match is the last element and null when nothing matches. For
		/// example, {"5","2","9"} with "2" gives "9".
		/// </summary>
		protected static string GetNextColumnValue(string[] targetArrey, string targetColumnValue)
		{
			string returnValue =null;
			long arrayIndex = 0;
			while ((arrayIndex <= targetArrey.GetUpperBound(0)))
			{
				if(targetArrey[arrayIndex].Equals(targetColumnValue))
				{
					if((arrayIndex) < targetArrey.GetUpperBound(0))
					{
						returnValue = targetArrey[arrayIndex + 1].ToString();
						break;
					}
					else
					{
						returnValue = "0";
						break;
					}
				}
				arrayIndex++;
			}
			return returnValue;
		}

		/// <summary>
		/// A mirror of GetNextColumnValue that looks backwards. For example, {"5","2","9"} with "2"
		/// gives "5", and with "5" gives "0".
		/// </summary>
		protected static string GetpreviousKeyColumnValue(string[] targetArrey, string targetColumnValue)
		{
			string returnValue = null;
			long arrayIndex = 0;
			while ((arrayIndex <= targetArrey.GetUpperBound(0)))
			{
				if(targetArrey[arrayIndex].Equals(targetColumnValue))
				{
					if(!arrayIndex.Equals(0L))
					{
						returnValue = targetArrey[arrayIndex - 1].ToString();
						break;
					}
					else
					{
						returnValue = "0";
						break;
					}
				}
				arrayIndex++;
			}
			return returnValue;
		}

		/// <summary>
		/// Each key is turned into text with ToString, so a DBNull cell becomes an empty string. An
		/// empty table gives an empty array.
		/// </summary>
		protected static string[] GetArrey(DataTable targetTable, string targetColumnName)
		{
			long rowIndex = 0;
			DataTable quarriedTable = targetTable.Copy();
			quarriedTable.AcceptChanges();
			string[] returnValue = new string[quarriedTable.Rows.Count];
			foreach (DataRow r in quarriedTable.Rows)
			{
				returnValue[rowIndex] = r[targetColumnName].ToString();
				rowIndex++;
			}
			return returnValue;
		}
		

		/// <summary>
		/// Without a copy, AcceptChanges here changes the caller's table, the same way the
		/// constructor call that passes it in does.
		/// </summary>
		protected static string[] GetArrey(DataTable targetTable, string targetColumnName,bool isTableCopy)
		{
			long rowIndex = 0;
			DataTable quarriedTable;
			if(!isTableCopy)
			{
				quarriedTable = targetTable;
			}
			else
			{
				quarriedTable = targetTable.Copy();
			}
			quarriedTable.AcceptChanges();
			string[] returnValue = new string[quarriedTable.Rows.Count];
			foreach (DataRow r in quarriedTable.Rows)
			{
				returnValue[rowIndex] = r[targetColumnName].ToString();
				rowIndex++;
			}
			return returnValue;
		}
		#endregion
	}
}
