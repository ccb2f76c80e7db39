/*
 * Edits DataTables a row at a time: copying, placing one source row before or after a row found by
 * key, appending with the next integer key, overwriting matched rows, moving and deleting. Insert
 * does all placement by importing rows into a schema clone in order, so a row's position is its
 * import order; the append and move methods only choose an anchor key and call it. CurrentRow
 * supplies the row count, neighbouring keys and first/last flags that decide the anchor.
 * ResultTable carries a table with the last key handed out, so repeated appends keep numbering
 * without recomputing the maximum.
 */
using System;
using System.Data;

namespace Evdavio
{
	/// <summary>
	///	更新クラス
	/// </summary>
	public class Modify
	{
		//コピー
		public static  DataTable TableCopy(DataTable sourceTable)
		{
			DataTable returnTable = new DataTable(sourceTable.TableName);
			DataColumn tempColumn;
			//データ列スキーマ挿入
			foreach(DataColumn temCol in sourceTable.Columns)
			{
				tempColumn = new DataColumn();
				tempColumn.DataType = temCol.DataType;
				tempColumn.ColumnName = temCol.ColumnName;
				tempColumn.AutoIncrement = temCol.AutoIncrement;
				tempColumn.Caption = temCol.ColumnName;
				tempColumn.ReadOnly = temCol.ReadOnly;
				tempColumn.Unique = temCol.Unique;
				returnTable.Columns.Add(tempColumn);
			}
			//主キー
			//キー列認識(単一列)
			object[] primaryKeyRow = new object[sourceTable.PrimaryKey.Length];
			DataColumn[] primaryKeyColumn = new DataColumn[sourceTable.PrimaryKey.Length];
			string primaryKeyString = string.Empty;
			// Every pass writes slot 0, matching the single-column key noted above: the source key
			// column's name is looked up in the new table; with no key the array is empty and no
			// key is set.
			for(int i=0;i <= primaryKeyRow.GetUpperBound(0);i++)
			{
				primaryKeyString  = sourceTable.PrimaryKey.GetValue(i).ToString();
				primaryKeyColumn[0] = returnTable.Columns[primaryKeyString];
			}
			returnTable.PrimaryKey = primaryKeyColumn;
			//データ行の挿入
			foreach(DataRow dt in sourceTable.Rows )
			{
				// ImportRow carries each row's values and row state, so pending additions or edits
				// stay pending in the copy.
				returnTable.ImportRow(dt);
			}
			return returnTable;
		}

		/// <summary>
		/// 行が最大主キーを取得して最終行に追加する。
		/// </summary>
		/// <param name="destination">追加先</param>
		/// <param name="sourceTable">追加元</param>
		/// <param name="KeyColumnName">主キー列名</param>
		public static  ResultTable InsertEof3(ResultTable destination,DataTable sourceTable,string KeyColumnName)
		{
			//基本テーブル
			DataTable htyarget = destination.Table;
			//単一主キーであっても追加と同時に最大値を保持しないとロックを解除した瞬間に他のユーザーが先に同じ最大値を持つキーを挿入する場合がある
			long maxKeyValue = destination.MaxId;
			//保持している最大値が無い場合は最大値を取得する
			if(maxKeyValue == 0)
			{
				//最大キーを取得
				maxKeyValue = System.Convert.ToInt64(Calculation.GetMaxValue(htyarget,KeyColumnName,""));
			}
			//+1
			maxKeyValue = maxKeyValue + 1;
			//最大+1をキーにセット
			sourceTable.Rows[0][KeyColumnName] = maxKeyValue;
			//行を追加
			htyarget.ImportRow(sourceTable.Rows[0]);
			//テーブルと最大主キーを返却
			destination.Table = htyarget;
			// Storing the key just used lets the next call continue from it: with MaxId 0 and a
			// table maximum of 7 this call writes 8 into the source row and stores 8, and the next
			// call writes 9 without recomputing. An empty table yields a null maximum, which
			// converts to 0, so the first key is 1. Only the first source row is imported.
			destination.MaxId = maxKeyValue;
			return destination;
		}
		/// <summary>
		/// 行を最終行に追加する。
		/// </summary>
		/// <param name="destinationTable">追加先</param>
		/// <param name="sourceTable">追加元</param>
		public static  DataTable InsertEof2(DataTable destinationTable,DataTable sourceTable)
		{
			//現在行を定義
			CurrentRow currentRowEntity = new CurrentRow(destinationTable);
			// The first CurrentRow is built only to read EofKeyColumnValue; the second is
			// positioned at that value, and its EofKeyColumnValue becomes the anchor passed to
			// Insert.
			currentRowEntity = new CurrentRow(destinationTable,currentRowEntity.EofKeyColumnValue);
			return InsertEof2(destinationTable,sourceTable,currentRowEntity);
		}
		/// <summary>
		/// 行を最終行に追加する。
		/// </summary>
		/// <param name="destinationTable">追加先</param>
		/// <param name="sourceTable">追加元</param>
		/// <param name="curentRow">現在行</param>
		public static  DataTable InsertEof2(DataTable destinationTable,DataTable sourceTable,CurrentRow curentRow)
		{
			DataTable rtindexTable = destinationTable.Clone();
			//２行以上追加しようとしていないか判定
			if(sourceTable.Rows.Count!=1)
			{
				string exErrorMsg = "[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。追加元は1件でないと最終行追加できません。";
				throw new Exception(exErrorMsg);
			}
			// Passing false makes this an after-insert on EofKeyColumnValue; unlike InsertEof, the
			// source row's key is used as given.
			rtindexTable = Insert(destinationTable,sourceTable,curentRow.EofKeyColumnValue,false);
			return rtindexTable;
		}
		/// <summary>
		/// 行を最大主キーを取得して最終行に追加する。
		/// </summary>
		/// <param name="destinationTable">追加先</param>
		/// <param name="sourceTable">追加元</param>
		public static  DataTable InsertEof(DataTable destinationTable,DataTable sourceTable)
		{
			//現在行を定義
			CurrentRow currentRowEntity = new CurrentRow(destinationTable);
			currentRowEntity = new CurrentRow(destinationTable,currentRowEntity.EofKeyColumnValue);
			return InsertEof(destinationTable,sourceTable,currentRowEntity);
		}
		/// <summary>
		/// 行を最大主キーを取得して最終行に追加する。
		/// </summary>
		/// <param name="destinationTable">追加先</param>
		/// <param name="sourceTable">追加元</param>
		/// <param name="curentRow">現在行</param>
		public static  DataTable InsertEof(DataTable destinationTable,DataTable sourceTable,CurrentRow curentRow)
		{
			DataTable rtindexTable = destinationTable.Clone();
			//２行以上追加しようとしていないか判定
			if(sourceTable.Rows.Count!=1)
			{
				string exErrorMsg = "[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。追加元は1件でないと最終行追加できません。";
				throw new Exception(exErrorMsg);
			}
			//最大キーを取得
			long maxKey = 0;
			// A RowCount of zero leaves maxKey at 0 so the new row gets key 1; otherwise keys 3, 9
			// and 4 give 10. The key is written into the caller's source row, changing the source
			// table as a side effect.
			if(curentRow.RowCount > 0)	//０行でない場合は最大主キーを取得する
			{
				maxKey = System.Convert.ToInt64(Calculation.GetMaxValue(destinationTable,curentRow.KeyColumnName,""));
			}
			//+1
			sourceTable.Rows[0][curentRow.KeyColumnName] = maxKey + 1;
			rtindexTable = Insert(destinationTable,sourceTable,curentRow.EofKeyColumnValue,false);
			return rtindexTable;
		}

		/// <summary>
		/// 行挿入
		/// </summary>
		public static  DataTable Insert(DataTable destinationTable,DataTable sourceTable,string targetColumnValue,bool isBefore)
		{
			//戻り値用テーブル
			DataTable rtindexTable = destinationTable.Clone();
			//２行以上追加しようとしていないか判定
			if(sourceTable.Rows.Count!=1)
			{
				string exErrorMsg = "[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。更新元は1件でないと更新できません。";
				throw new Exception(exErrorMsg);
			}
			// Every path returns a new table built on a schema clone, so destinationTable is not
			// changed; with no rows the source row alone is returned and the anchor value is not
			// checked.
			if(destinationTable.Rows.Count==0)
			{
				//基本行が無い場合は先頭に追加して返却
				rtindexTable.ImportRow(sourceTable.Rows[0]);
				return rtindexTable;
			}
			//現在のカレント行
			CurrentRow currentRowEntity = new CurrentRow(destinationTable,targetColumnValue);
			// The key value goes into the filter unquoted, e.g. key column Id and value 5 give
			// Id=5; if no row matches, the insert stops with an exception.
			string querryString = currentRowEntity.KeyColumnName + "=" + currentRowEntity.CurrentkeyColumnValue;

			DataTable searchDtTable = Querry.Select(destinationTable,querryString) ;
			if(searchDtTable.Rows.Count==0)throw new Exception( "[" + querryString + "]追加位置が見つからないので追加できません。");
			//先頭に追加する場合
			if(isBefore && currentRowEntity.IsCurrentColumnBof)
			{
				rtindexTable.ImportRow(sourceTable.Rows[0]);
				foreach(DataRow sortDataRow in destinationTable.Rows)
				{
					rtindexTable.ImportRow(sortDataRow);
				}
				return rtindexTable;
			}
			//最後に追加する場合
			if(!isBefore && currentRowEntity.IsCurrentColumnEof)
			{
				foreach(DataRow sortDataRow in destinationTable.Rows)
				{
					rtindexTable.ImportRow(sortDataRow);
				}
				rtindexTable.ImportRow(sourceTable.Rows[0]);
				return rtindexTable;
			}

			//カレント行より後ろに挿入する場合
			string moveKeyColumnValue = currentRowEntity.CurrentkeyColumnValue;
			//カレント行より前に挿入する場合
			if(isBefore)
			{
				moveKeyColumnValue = currentRowEntity.PreviousKeyColumnValue;
			}

			foreach(DataRow sortDataRow in destinationTable.Rows)
			{
				rtindexTable.ImportRow(sortDataRow);
				if(moveKeyColumnValue.Equals(sortDataRow[currentRowEntity.KeyColumnName].ToString()))
				{
					rtindexTable.ImportRow(sourceTable.Rows[0]);
				}
			}
			return rtindexTable;
		}
		/// <summary>
		///	更新(条件に対応した行ですべての列に対して更新)真偽を指定するオーバーロードをコールし、渡されたテーブルのコピーを行うと更新は反映されないので注意
		/// </summary>
		public static DataTable Update(DataTable targetTable,string querryString,DataTable sourceTable)
		{
			return Update(targetTable,querryString,sourceTable,true);
		}
		/// <summary>
		///	更新(条件に対応した行ですべての列に対して更新)
		/// </summary>
		public static DataTable Update(DataTable targetTable,string querryString,DataTable sourceTable,bool isTableCopy)
		{
			DataTable copyBaseTable ;
			// With isTableCopy false the caller's table is edited in place and also returned; with
			// true only the returned copy changes.
			if(!isTableCopy)
			{
				copyBaseTable = targetTable;
			}
			else
			{
				copyBaseTable = targetTable.Copy();
			}
			//更新対象テーブルが取得出来ているか判定
			DataRow[] serchRow = copyBaseTable.Select(querryString) ;
			if(serchRow.Length < 1)throw new Exception( "[" + querryString + "]更新先が見つからないので更新できません。");
			//2行以上追加しようとしていないか判定
			if(sourceTable.Rows.Count!=1)
			{
				string exErrorMsg = "[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。更新元は1件でないと更新できません。";
				throw new Exception(exErrorMsg);
			}
			//更新（単一行のみ）
			foreach(DataRow tempTargetDataRow in serchRow)
			{
				//対象テーブルの列を条件で検索し、取得できる件数分の行更新
				foreach(DataRow tempSourceDataRow in sourceTable.Rows)
				{
					foreach(DataColumn tempSourceDataColumn in sourceTable.Columns)
					{
						//主キーは更新対象外
						if(!tempSourceDataColumn.Unique && !Querry.IsPrimaryKey(tempSourceDataColumn.Table,tempSourceDataColumn.ColumnName))
						{
							// Every matched row receives the same values. Source columns marked
							// Unique or in the source table's own primary key are skipped, and
							// each remaining source column name must also exist in the target.
							tempTargetDataRow[tempSourceDataColumn.ColumnName] = tempSourceDataRow[tempSourceDataColumn.ColumnName];
						}
					}
				}
			}
			return copyBaseTable;
		}
		//行移動
		public static DataTable Move(DataTable targetTable,DataTable sourceTable,bool isBefore)
		{
			// GetPrimaryKeyName returns null unless the source table has exactly one key column,
			// so moving needs a single-column key.
			string primaryKeyStr = Querry.GetPrimaryKeyName(sourceTable);
			DataTable rtindexTable = targetTable.Clone();
			if(primaryKeyStr == null)throw new Exception( "テーブル名[" + rtindexTable.TableName + "]の主キー列が見つかりませんでした。" );
			//更新元テーブルの行件数を判定
			if(sourceTable.Rows.Count!=1)
			{
				string exErrorMsg = "[" + sourceTable.TableName + "]は" + Convert.ToString(sourceTable.Rows.Count) + "件でした。更新元は1件でないと更新できません。";
				throw new Exception(exErrorMsg);
			}
			//現在行を定義
			CurrentRow currentRowEntity = new CurrentRow(targetTable,sourceTable.Rows[0][primaryKeyStr].ToString());
			if(currentRowEntity.RowCount < 2)
			{
				string exErrorMsg = "[" + targetTable.TableName + "]は" + Convert.ToString(currentRowEntity.RowCount) + "件でした。2件未満では移動できません。";
				throw new Exception(exErrorMsg);
			}
			//操作対象テーブルから抜いたテーブルを作る
			DataTable conditionTable =  targetTable.Clone();
			// The moved row is removed by comparing key text, and the row put back is the source
			// row, so its values replace those the target held for that key.
			foreach(DataRow conditionDataRow in targetTable.Rows)
			{
				//主キーが一致したら除く
				if(!conditionDataRow[primaryKeyStr].ToString().Equals(sourceTable.Rows[0][primaryKeyStr].ToString()))
				{
					conditionTable.ImportRow(conditionDataRow);
				}
			}
			//一つ前か後ろか判別
			string moveKeyColumnValue = currentRowEntity.PreviousKeyColumnValue;
			//先頭行の場合は次の行のキーを取得する。
			if(currentRowEntity.IsCurrentColumnBof)moveKeyColumnValue = currentRowEntity.NextKeyColumnValue;
			//カレント行より後ろに移動する場合
			if(!isBefore){
				moveKeyColumnValue = currentRowEntity.NextKeyColumnValue;
				//最終行判定時は反対方向の主キーをセットする
				if(currentRowEntity.IsCurrentColumnEof)moveKeyColumnValue = currentRowEntity.PreviousKeyColumnValue;
			}
			//挿入
			rtindexTable = Insert(conditionTable,sourceTable,moveKeyColumnValue,isBefore);
			return rtindexTable;
		}
		/// <summary>
		///	削除する
		/// </summary>
		public static DataTable Delete(DataTable targetTable,string querryString)
		{
			return Delete(targetTable,querryString,true);
		}
		/// <summary>
		///	削除する
		/// </summary>
		public static DataTable Delete(DataTable targetTable,string querryString,bool isTableCopy)
		{
			
			//操作対象がテーブルコピー対象かを判定する
			DataTable copyBaseTable ;
			if(!isTableCopy)
			{
				copyBaseTable = targetTable;
			}
			else
			{
				copyBaseTable = targetTable.Copy();
			}

			//存在している場合は削除する。
			DataRow[] serchDtRows = copyBaseTable.Select(querryString);
			// DataRow.Delete removes a row that was added and not yet committed and marks any
			// other row Deleted until AcceptChanges; a filter matching nothing returns the table
			// unchanged without an error.
			foreach(DataRow deleteDtRow in serchDtRows)
			{
				deleteDtRow.Delete();
			}
			return copyBaseTable;
		}
	}

	/// <summary>
	/// テーブルと最大主キーを保持する結果クラス
	/// </summary>
	public class ResultTable
	{
		private System.Data.DataTable table = null;
		private long maxId = 0;
		//コンストラクタ
		public ResultTable(System.Data.DataTable sourceTable)
		{
			// Clone takes the schema only, so a new ResultTable starts with no rows and MaxId 0,
			// which InsertEof3 reads as a maximum not yet known.
			table = sourceTable.Clone();
		}
		/// <summary>
		/// DataTable
		/// 呼び出し　TABLE = テーブル
		/// </summary>
		public System.Data.DataTable Table
		{
			set
			{
				this.table = value;
			}
			get
			{
				return table;
			}
		}
		/// <summary>
		/// long
		/// 呼び出し　MAXID = 最大主キー
		/// </summary>
		public long MaxId
		{
			set
			{
				this.maxId = value;
			}
			get
			{
				return this.maxId;
			}
		}
	}
}
