using System;
using System.Data;

namespace Jupiter
{
	/// <summary>
	/// 問題ファイルのデータセット（スキーマ）を作成するクラスです。
	/// 列名にはテーブル名を前に付けます。
	/// </summary>
	public class CreateDataSet
	{
		/// <summary>
		/// 最新のファイルフォーマットのバージョン
		/// </summary>
		public static double LatestFormatVersion = 3.0;

		/// <summary>
		/// 空のデータセットを作成します。
		/// </summary>
		public static DataSet Create(InitialParameterMaster iniParameter)
		{
			// The name marks the file type: OpenFileError rejects any file whose DataSetName
			// differs from DATASET_NAME.
			DataSet ds = new DataSet(iniParameter.DATASET_NAME);

			//問題テーブル
			DataTable records = new DataTable(iniParameter.DATATABLE_NAME);
			// AddColumn prefixes the table name, so with a table named "q" this column is "q_id".
			// Every lookup elsewhere rebuilds names the same way.
			AddColumn(records, "_id", typeof(long), 0L);
			AddColumn(records, "_subject", typeof(string), string.Empty);
			AddColumn(records, "_body", typeof(string), string.Empty);
			AddColumn(records, "_mark", typeof(bool), false);
			// The default is evaluated once, here, so every row later created from this table gets
			// this same timestamp unless the column is set explicitly.
			AddColumn(records, "_lastupdate", typeof(DateTime), DateTime.Now);
			AddColumn(records, "_lastupdate_user", typeof(string), string.Empty);
			AddColumn(records, "_binarydata_filename", typeof(string), string.Empty);
			AddColumn(records, "_binarydata_subject", typeof(string), string.Empty);
			AddColumn(records, "_binarydata", typeof(string), string.Empty);
			// Rows.Find in CurrentRecord depends on this key, which must be found under the
			// prefixed name.
			records.PrimaryKey = new DataColumn[] { records.Columns[records.TableName + "_id"] };
			ds.Tables.Add(records);

			//出題インデックス
			DataTable index = Evdavio.Querry.GetPrimaryKeyTable(records.Clone());
			// The table is renamed before Add because a DataSet throws on a duplicate table name.
			index.TableName = iniParameter.INDEX_DATATABLE_NAME;
			ds.Tables.Add(index);

			//設定テーブル
			DataTable parameter = new DataTable(iniParameter.PARAMETER_DATATABLE_NAME);
			// Default 1 is the settings row's ID, so a row created with NewRow gets ID 1.
			AddColumn(parameter, "_id", typeof(int), 1);
			foreach(string name in new string[] { "_form_height", "_form_width", "_subject_height", "_subject_width", "_body_height",
												  "_pda_form_height", "_pda_form_width", "_pda_subject_height", "_pda_subject_width", "_pda_body_height", "_current_id" })
			{
				AddColumn(parameter, name, typeof(int), 0);
			}
			foreach(string pane in new string[] { "_subject", "_body", "_pda_subject", "_pda_body" })
			{
				// This is true for both "_subject" and "_pda_subject", so PDA panes start with the
				// PC defaults. For "_pda_body" the suffixes are "_pda_body_font_name" and
				// "_is_pda_body_font_bold".
				bool isSubject = pane.EndsWith("_subject");
				AddColumn(parameter, pane + "_font_name", typeof(string), isSubject ? iniParameter.DEF_SUBJECT_FONT_NAME : iniParameter.DEF_BODY_FONT_NAME);
				AddColumn(parameter, pane + "_font_size", typeof(int), isSubject ? iniParameter.DEF_SUBJECT_FONT_SIZE : iniParameter.DEF_BODY_FONT_SIZE);
				AddColumn(parameter, "_is" + pane + "_font_bold", typeof(bool), isSubject ? iniParameter.DEF_SUBJECT_IS_BOLD : iniParameter.DEF_BODY_IS_BOLD);
				AddColumn(parameter, "_is" + pane + "_font_italic", typeof(bool), isSubject ? iniParameter.DEF_SUBJECT_IS_ITALIC : iniParameter.DEF_BODY_IS_ITALIC);
				AddColumn(parameter, "_is" + pane + "_font_strikeout", typeof(bool), isSubject ? iniParameter.DEF_SUBJECT_IS_STRIKEOUT : iniParameter.DEF_BODY_IS_STRIKEOUT);
				AddColumn(parameter, "_is" + pane + "_font_underline", typeof(bool), isSubject ? iniParameter.DEF_SUBJECT_IS_UNDERLINE : iniParameter.DEF_BODY_IS_UNDERLINE);
				AddColumn(parameter, pane + "_font_color", typeof(int), isSubject ? iniParameter.DEF_SUBJECT_FONT_COLOR : iniParameter.DEF_BODY_FONT_COLOR);
				AddColumn(parameter, pane + "_back_color", typeof(int), isSubject ? iniParameter.DEF_SUBJECT_BACK_COLOR : iniParameter.DEF_BODY_BACK_COLOR);
			}
			AddColumn(parameter, "_is_sequential", typeof(bool), iniParameter.IS_SEQUENTIAL);
			AddColumn(parameter, "_is_mark", typeof(bool), iniParameter.IS_MARK);
			AddColumn(parameter, "_hidden", typeof(string), iniParameter.HIDDEN);
			AddColumn(parameter, "_is_orikaesi", typeof(bool), iniParameter.DEF_IS_ORIKAESI);
			AddColumn(parameter, "_is_pda_orikaesi", typeof(bool), iniParameter.DEF_IS_ORIKAESI);
			AddColumn(parameter, "_is_single_textbox", typeof(bool), iniParameter.DEF_IS_SINGLE_TEXTBOX);
			AddColumn(parameter, "_is_pda_single_textbox", typeof(bool), iniParameter.DEF_IS_SINGLE_TEXTBOX);
			AddColumn(parameter, "_is_readonly", typeof(bool), iniParameter.DEF_IS_READONLY);
			AddColumn(parameter, "_is_pda_readonly", typeof(bool), iniParameter.DEF_IS_READONLY);
			// New files are stamped with the latest format version. A differing value is reported
			// as a settings change by HasParameterModified.
			AddColumn(parameter, "_format_version", typeof(double), LatestFormatVersion);
			AddColumn(parameter, "_is_header_index_select", typeof(bool), false);
			AddColumn(parameter, "_is_keyword_select", typeof(bool), false);
			AddColumn(parameter, "_selected_header_string", typeof(string), string.Empty);
			AddColumn(parameter, "_selected_keyword_string", typeof(string), string.Empty);
			parameter.PrimaryKey = new DataColumn[] { parameter.Columns[parameter.TableName + "_id"] };
			ds.Tables.Add(parameter);

			//目次テーブル
			DataTable headerIndex = new DataTable(iniParameter.HEADER_INDEX_DATATABLE_NAME);
			// These columns carry the records table's prefix, not this table's, and have no
			// defaults or primary key.
			headerIndex.Columns.Add(iniParameter.DATATABLE_NAME + "_id", typeof(long));
			headerIndex.Columns.Add(iniParameter.DATATABLE_NAME + "_header", typeof(string));
			headerIndex.Columns.Add(iniParameter.DATATABLE_NAME + "_count", typeof(int));
			ds.Tables.Add(headerIndex);

			return ds;
		}

		/// <summary>
		/// データセットを作成し、指定があれば現在の設定値を持つ設定行（ID=1）を追加します。
		/// </summary>
		public static DataSet Create(Container jCon, bool isAddParameter)
		{
			DataSet ds = Create(jCon.IniParameter);
			if(isAddParameter)
			{
				DataTable parameter = ds.Tables[jCon.IniParameter.PARAMETER_DATATABLE_NAME];
				// NewRow fills every column from its default, so this row holds ID 1 and the ini
				// defaults.
				parameter.Rows.Add(parameter.NewRow());
				// The new data set becomes jCon's current one before ParameterUpdate runs.
				jCon.PreDataSet.CurrentDataSet = ds;
				Controller.ParameterUpdate(jCon, false, false);
			}
			return ds;
		}

		/// <summary>
		/// テーブル名を前に付けた列を追加します。
		/// </summary>
		protected static void AddColumn(DataTable table, string name, Type dataType, object defaultValue)
		{
			DataColumn column = table.Columns.Add(table.TableName + name, dataType);
			column.DefaultValue = defaultValue;
		}
	}
}
