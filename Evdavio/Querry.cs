/*
 * Reads DataTables without changing them: filtering, sorting and key lookups copy matching rows
 * into fresh tables built from a schema clone, and Join merges master columns into transaction
 * rows. The random helpers draw each integer between a key column's minimum and maximum once in
 * random order and look each up with Find, so gaps in the keys are skipped and the existing rows
 * come back shuffled. Find and the key helpers rely on a single-column primary key on the table
 * searched.
 */
using System;
using System.Data;

namespace Evdavio
{
	/// <summary>
	///	問い合わせクラス
	/// </summary>
	public class Querry
	{

		/// <summary>
		///	ランダムインデックス
		/// </summary>
		public static DataTable GetRandomTableIndex(DataTable targetTable,string targetColumnName)
		{
			return GetRandomTableIndex(targetTable,targetColumnName,true);
		}
		public static DataTable GetRandomTableIndex(DataTable targetTable,string targetColumnName,bool isTableCopy)
		{
			//ランダム配列を取得
			int[] randomArrey = new int[0];
			randomArrey = GetRandomArrey(targetTable,targetColumnName,isTableCopy);
			//ランダムインデックスを取得
			DataTable returnTable = GetPrimaryKeyTable(targetTable.Clone());
			object[] findTheseVals = new object[1];
			for(long i=0;i<=randomArrey.GetUpperBound(0);i++)
			{
				findTheseVals[0] = randomArrey[i];
				//対象テーブルから主キーを検索し、存在すれば結果テーブルに行Idを追加する。
				if(Find(targetTable,findTheseVals).Rows.Count==1)
				{
					DataRow newDtRow = returnTable.NewRow();
					newDtRow[targetColumnName] = randomArrey[i];
					returnTable.Rows.Add(newDtRow);
				}
			}
			return returnTable;
		}
		/// <summary>
		///	ランダムに取得した行
		/// </summary>
		public static DataTable GetRandomTable(DataTable targetTable,string targetColumnName)
		{
			//ランダム配列を取得
			int[] randomArrey = new int[0];
			randomArrey = GetRandomArrey(targetTable,targetColumnName,true);

			DataTable returnTable = targetTable.Clone();
			object[] findTheseVals = new object[1];
			DataTable findDataTable = null;
			for(long i=0;i<=randomArrey.GetUpperBound(0);i++)
			{
				//対象テーブルから行を検索し、存在すれば結果テーブルに行をインポートする。
				findTheseVals[0] = randomArrey[i];
				findDataTable = Find(targetTable,findTheseVals); 
				if(findDataTable.Rows.Count==1)
				{
					returnTable.ImportRow(findDataTable.Rows[0]);
				}
			}
			return returnTable;
		}
		/// <summary>
		///	ランタム配列を取得（１対象列の最大値以下）
		/// </summary>
		protected static int[] GetRandomArrey(DataTable targetTable,string targetColumnName,bool isTableCopy)
		{
			//主キー列の最大値を取得し、それ以下のとする
			DataTable tempTable = null;
			if(!isTableCopy)
			{
				tempTable = targetTable;
			}
			else
			{
				tempTable = targetTable.Copy();
			}
			// An empty table yields null from both aggregates, which converts to 0, giving a
			// one-element array holding 0.
			int minValue = System.Convert.ToInt32(Calculation.GetMinValue(tempTable,targetColumnName,""));
			int maxValue = System.Convert.ToInt32(Calculation.GetMaxValue(tempTable,targetColumnName,""));

			// The array holds every integer from min to max once, e.g. min 3 and max 6 give four
			// slots filled with 3, 4, 5 and 6 in random order.
			int arreyMax = maxValue - minValue +1 ;

			int[] rtIndexArrey = new int[arreyMax];
			System.Random rn; //乱数格納用のオブジェクト
			int No = 0; //乱数を格納するリストのインデックス（要素数と同義）

			rn = new System.Random(); //Randomクラスのインスタンスを作る

			// A draw already stored is thrown away and redrawn after a linear scan, so the work
			// grows faster than the range; Next excludes its upper bound, hence maxValue+1.
			while(No < arreyMax){ //格納した乱数の件数が規定数に達するまで繰り返す
				int randomIndex = rn.Next(minValue,maxValue+1); //１乱数取得
				bool isRandom = false;
				for(int i=0; i < No; i++){ //格納されている要素数から、NoまでをNumber(配列)へ格納された値と比較する。
					//乱数が同じ場合
					if(randomIndex == rtIndexArrey[i])
					{
						isRandom = true;
						break;
					}
				}
				//重複がなければ配列に格納してNoをインクリメント
				if(!isRandom)
				{
					rtIndexArrey[No] = randomIndex;
					No = No + 1;
				}
			}
			return rtIndexArrey;
		}
		/// <summary>
		///	単一主キー時に対象主キー列の名称を取得
		/// </summary>
		public static string GetPrimaryKeyName(DataTable targetTable)
		{
			string returnValue = null;
			if(targetTable.PrimaryKey.Length !=1)return returnValue;			//主キー列が単一でなければNullを返却
				//主キー列か判定
			foreach(DataColumn temColumn in targetTable.Columns)
			{
				if(IsPrimaryKey(targetTable,temColumn.ColumnName))
				{
					returnValue = temColumn.ColumnName;
					return returnValue;
				}
			}
			return returnValue;		//初期返却値はnullとなっている
		}
		/// <summary>
		///	対象列が主キーかを判定
		/// </summary>
		public static bool IsPrimaryKey(DataTable targetTable,string targetColumnName)
		{
			bool returnValue = false;
			object[] primaryKeyRow = new object[targetTable.PrimaryKey.Length];
			string tempPrimaryKeyStr;
			for(int i=0;i <= primaryKeyRow.GetUpperBound(0);i++)
			{
				// Matching is an exact, case-sensitive comparison of the name with each key
				// column's string form; a table without a key returns false.
				tempPrimaryKeyStr = targetTable.PrimaryKey.GetValue(i).ToString();
				if(targetColumnName==tempPrimaryKeyStr)
				{
					return true;
				}
			}
			return returnValue;
		}
		/// <summary>
		///	主キーから行を検索して返却（単一主キー検索の場合のみ使用してください）
		/// </summary>
		public static DataTable Find(DataTable targetTable,object[] findTheseVals)
		{
			DataTable rtindexTable = new DataTable();
			rtindexTable = targetTable.Clone();
			//単一主キー挿入
			DataRow findDtRow  = targetTable.Rows.Find(findTheseVals);
			if(findDtRow!=null)
			{
				DataRow newTempDtRow = rtindexTable.NewRow();
				foreach(DataColumn tempDtColumn in findDtRow.Table.Columns)
				{
					newTempDtRow[tempDtColumn.ColumnName] = findDtRow[tempDtColumn];
				}
				rtindexTable.Rows.Add(newTempDtRow);
			}
			return rtindexTable;
		}
		/// <summary>
		///	主キー列のみのテーブルを取得
		/// </summary>
		public static DataTable GetPrimaryKeyTable(DataTable targetTable)
		{
			DataTable returnTable = targetTable.Copy();
			foreach(DataColumn tempColumn in targetTable.Columns)
			{
				// Columns are walked on the original table while being removed from the copy, so
				// removal does not disturb the loop; key columns stay, keeping the copy's primary
				// key.
				if(!IsPrimaryKey(returnTable,tempColumn.ColumnName))
				{
					returnTable.Columns.Remove(tempColumn.ColumnName);
				}
			}
			return returnTable;
		}
		/// <summary>
		///	主キー列のみのテーブルを取得
		/// </summary>
		public static DataTable SelectIndex(DataTable targetTable,string querryString)
		{
			DataView indexView = new DataView(targetTable);
			//条件先を調べる。
			if(!querryString.Equals(String.Empty))
			{
				indexView.RowFilter = querryString;
			}
			DataTable returnTable = GetPrimaryKeyTable(targetTable.Clone());
			foreach(DataRowView tempDataRowView in indexView)
			{
				DataRow newDtRow = returnTable.NewRow();
				foreach(DataColumn tempColumn in returnTable.Columns)
				{
					newDtRow[tempColumn.ColumnName] = tempDataRowView.Row[tempColumn.ColumnName];
				}
				returnTable.Rows.Add(newDtRow);
			}
			return returnTable;
		}
		/// <summary>
		///	問合せ
		/// </summary>
		public static DataTable Select(DataTable targetTable,string querryString)
		{
			DataView selectDtView = new DataView(targetTable);
			// RowFilter uses DataColumn expression syntax, e.g. "Id > 3"; matching rows are
			// imported in the view's order with their values and row state.
			selectDtView.RowFilter = querryString;
			DataTable returnTable = targetTable.Clone();
			foreach(DataRowView seletViewRow in selectDtView)
			{
				returnTable.ImportRow(seletViewRow.Row);
			}
			return returnTable;
		}
		/// <summary>
		///	問合せ(単一行、単一列用)
		/// </summary>
		public static string SelectValue(DataTable targetTable,string targetColumnName,string querryString)
		{
			DataTable tempDataTable = Select(targetTable,querryString);
			// Zero matches and several matches both give null, so callers cannot tell them apart.
			if(tempDataTable.Rows.Count==1)
			{
				return tempDataTable.Rows[0][targetColumnName].ToString();
			}
			return null;
		}
		/// <summary>
		///	ソート
		/// </summary>
		public static DataTable SortPrimaryKey(DataTable targetTable,string sortQuerry)
		{
			DataView sortView = new DataView(targetTable);
			// sortQuerry is a DataView sort string such as "Id DESC" and may name any column, not
			// only the key.
			sortView.Sort = sortQuerry;
			DataTable returnTable = targetTable.Clone();
			foreach(DataRowView sortDataRowView in sortView)
			{
				returnTable.ImportRow(sortDataRowView.Row);
			}
			return returnTable;
		}
		/// <summary>
		///	テーブルを結合（主キーキー同士を結合し、対象テーブルだけに存在するデータ列は無視）
		/// </summary>
		public static DataTable Join(DataTable masterTable,string keyCoulmnName,DataTable transactTable,string foreignCoulumn)
		{
			DataTable returnTable = new DataTable(masterTable.TableName + "." + transactTable.TableName);
			DataColumn tempColumn;
			DataRow newRow;
			DataTable tempSlectTable;
			//主キーテーブルのスキーマ行挿入
			foreach(DataColumn tempMasterCol in masterTable.Columns)
			{
				 // The master key column is left out of the schema; its value shows up through the
				 // foreign column copied from the transaction table. A master column sharing a
				 // name with a transaction column makes Columns.Add throw.
				 if(tempMasterCol.ColumnName != keyCoulmnName)
				 {
					 tempColumn = new DataColumn();
					 tempColumn.DataType = tempMasterCol.DataType;
					 tempColumn.ColumnName = tempMasterCol.ColumnName;
					 tempColumn.AutoIncrement = tempMasterCol.AutoIncrement;
					 tempColumn.Caption = tempColumn.ColumnName;
					 tempColumn.ReadOnly = tempMasterCol.ReadOnly;
					 tempColumn.Unique = tempMasterCol.Unique;
					 returnTable.Columns.Add(tempColumn);
				 }
			}
			//対象テーブルのスキーマ行挿入
			foreach(DataColumn tempTransactCol in transactTable.Columns)
			{
					 tempColumn = new DataColumn();
					 tempColumn.DataType = tempTransactCol.DataType;
					 tempColumn.ColumnName = tempTransactCol.ColumnName;
					 tempColumn.AutoIncrement = tempTransactCol.AutoIncrement;
					 tempColumn.Caption = tempColumn.ColumnName;
					 tempColumn.ReadOnly = tempTransactCol.ReadOnly;
					 tempColumn.Unique = tempTransactCol.Unique;
					 returnTable.Columns.Add(tempColumn);
			}


			foreach(DataRow tempDataRow in transactTable.Rows)
			{
				newRow = returnTable.NewRow();				//データテーブル作成
				foreach(DataColumn tempColumn1 in tempDataRow.Table.Columns)
				{
					if(tempColumn1.ColumnName==foreignCoulumn)
					{
						newRow[tempColumn1.ColumnName] = tempDataRow[tempColumn1.ColumnName];
						//キーテーブルから探してみて対象行を複写
						tempSlectTable = Select(masterTable,tempDataRow[tempColumn1] == DBNull.Value ? keyCoulmnName + " IS NULL"
							: keyCoulmnName + "='" + Convert.ToString(tempDataRow[tempColumn1]).Replace("'", "''") + "'");
						// Master values are copied only on exactly one match; zero or several
						// matches leave the master columns at their defaults, so every transaction
						// row appears once in the result, as in a left join.
						if(tempSlectTable.Rows.Count == 1)
						{
							foreach(DataColumn tempTableColumn in tempSlectTable.Columns)
							{
								//主キー列の値は外部キー列に入っているので複写しない
								if(tempTableColumn.ColumnName != keyCoulmnName)
								{
									newRow[tempTableColumn.ColumnName] = tempSlectTable.Rows[0][tempTableColumn.ColumnName];
								}
							}
						}
					}
					else
					{
						newRow[tempColumn1.ColumnName] = tempDataRow[tempColumn1.ColumnName];
					}
				}
				returnTable.Rows.Add(newRow);
			}
			return returnTable;
		}

	}
}
