/*
 * Computes one aggregate (sum, average, count, minimum or maximum) of a column over the rows
 * matching a filter and returns it as a string. Each public method copies the caller's table,
 * commits the copy's pending changes, and hands the copy with a fixed aggregate name to GetValue,
 * so the caller's table and its row states stay as they were.
 */
using System.Data;


namespace Evdavio
{
	/// <summary>
	///	計算クラス
	/// </summary>
	public class Calculation
	{
		/// <summary>
		///	積算
		/// </summary>
		public static string GetSumValue(DataTable targetTable,string targetColumnName,string querryString)
		{
			string returnValue = null;
			DataTable copyBase = targetTable.Copy();
			// Committing the copy removes rows marked Deleted and makes the rest Unchanged, so
			// only live rows are aggregated while the original keeps its pending changes.
			copyBase.AcceptChanges();									//データテーブルの取得
			returnValue = GetValue(copyBase,targetColumnName,querryString,"Sum");		//合計値の取得
			return returnValue;
		}
		/// <summary>
		///	平均値
		/// </summary>
		public static string GetAvgValue(DataTable targetTable,string targetColumnName,string querryString)
		{
			string returnValue = null;
			DataTable copyBase = targetTable.Copy();
			copyBase.AcceptChanges();									//データテーブルの取得
			returnValue = GetValue(copyBase,targetColumnName,querryString,"Avg");		//平均値の取得
			return returnValue;
		}
		/// <summary>
		///	個数
		/// </summary>
		public static string GetCountValue(DataTable targetTable,string targetColumnName,string querryString)
		{
			string returnValue = null;
			DataTable copyBase = targetTable.Copy();
			copyBase.AcceptChanges();									//データテーブルの取得
			returnValue = GetValue(copyBase,targetColumnName,querryString,"Count");		//個数の取得
			return returnValue;
		}
		/// <summary>
		///	最小値
		/// </summary>
		public static string GetMinValue(DataTable targetTable,string targetColumnName,string querryString)
		{
			string returnValue = null;
			DataTable copyBase = targetTable.Copy();
			copyBase.AcceptChanges();									//データテーブルの取得
			returnValue = GetValue(copyBase,targetColumnName,querryString,"Min");		//最小値の取得
			return returnValue;
		}
		/// <summary>
		///	最大値
		/// </summary>
		public static string GetMaxValue(DataTable targetTable,string targetColumnName,string querryString)
		{
			string returnValue = null;
			DataTable copyBase = targetTable.Copy();
			copyBase.AcceptChanges();									//データテーブルの取得
			returnValue = GetValue(copyBase,targetColumnName,querryString,"Max");		//最大値の取得
			return returnValue;
		}
		/// <summary>
		///	指定列の指定検索条件での指定した計算を処理したもの
		/// </summary>
		protected static string GetValue(DataTable targetTable,string targetColumnName,string querryString, string order)
		{
			// A table with no rows gives null rather than a string; this includes a table whose
			// rows were all deleted before the copy was committed.
			if(targetTable.Rows.Count==0)return null;
			string returnValue = null;
			// The order string becomes the aggregate function, e.g. order "Max" and column Id give
			// the expression Max(Id); an empty filter string covers every row.
			object rtObject = targetTable.Compute(order + "(" + targetColumnName + ")",querryString);
			returnValue = rtObject.ToString ();
			return returnValue;
		}
	}
}
