using System;
using System.Data;

namespace Jupiter
{
	/// <summary>
	/// 表示中のレコードのクラスです。
	/// ID=0 は末尾の後ろの、新しい（空の）レコードです。
	/// </summary>
	public class CurrentRecord
	{
		public long Id;

		/// <summary>
		/// 出題インデックス上の位置（前後のID）
		/// </summary>
		public Evdavio.CurrentRow CurrentRowTable;

		public string OriginalSubject = string.Empty;
		public string OriginalBody = string.Empty;
		public bool OriginalMark = false;
		public string OriginalBinaryDataFileName = string.Empty;
		public string OriginalBinaryDataSubject = string.Empty;
		public string OriginalBinaryData = string.Empty;

		public string PresentSubject;
		public string PresentBody;
		public bool PresentMark;
		public string PresentBinaryDataFileName;
		public string PresentBinaryDataSubject;
		public string PresentBinaryData;

		/// <summary>
		/// 新しいレコードを追加できるか
		/// </summary>
		public bool CanInsert;

		/// <summary>
		/// レコードを更新できるか
		/// </summary>
		public bool CanUpdate;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="records">問題テーブル</param>
		/// <param name="index">出題インデックス</param>
		/// <param name="id">レコードのID（0：新しいレコード）</param>
		/// <param name="fileSize">ファイルサイズ</param>
		public CurrentRecord(DataTable records, DataTable index, long id, long fileSize, Container jCon, bool isTableCopy, bool isHint, bool isReadOnly)
		{
			this.Id = id;
			this.CurrentRowTable = new Evdavio.CurrentRow(index, id.ToString(), isTableCopy);
			if(id == 0)
			{
				//新しいレコードは末尾の後ろ
				this.CurrentRowTable.NextKeyColumnValue = null;
				// An empty index has no last row, so Previous keeps whatever CurrentRow set.
				if(this.CurrentRowTable.RowCount > 0)
				{
					this.CurrentRowTable.PreviousKeyColumnValue = this.CurrentRowTable.EofKeyColumnValue;
				}
			}
			else
			{
				// Find needs the primary key set in CreateDataSet.Create. An unknown ID leaves the
				// Original values empty while Id keeps its value.
				DataRow row = records.Rows.Find(id);
				if(row != null)
				{
					string name = records.TableName;
					// Convert.ToString turns DBNull into an empty string, so the Original strings
					// are never null. HasModified's Equals calls rely on this.
					this.OriginalSubject = Convert.ToString(row[name + "_subject"]);
					this.OriginalBody = Convert.ToString(row[name + "_body"]);
					this.OriginalMark = !row.IsNull(name + "_mark") && Convert.ToBoolean(row[name + "_mark"]);
					this.OriginalBinaryDataFileName = Convert.ToString(row[name + "_binarydata_filename"]);
					this.OriginalBinaryDataSubject = Convert.ToString(row[name + "_binarydata_subject"]);
					this.OriginalBinaryData = Convert.ToString(row[name + "_binarydata"]);
				}
			}
			// Present starts as a copy, so HasModified reports false until something is edited.
			this.PresentSubject = this.OriginalSubject;
			this.PresentBody = this.OriginalBody;
			this.PresentMark = this.OriginalMark;
			this.PresentBinaryDataFileName = this.OriginalBinaryDataFileName;
			this.PresentBinaryDataSubject = this.OriginalBinaryDataSubject;
			this.PresentBinaryData = this.OriginalBinaryData;

			// Select() skips deleted rows, while RecordCountError counts Rows, deleted ones
			// included.
			this.CanInsert = !isReadOnly && records.Select().Length < jCon.IniParameter.Max_Records;
			// The comparison is strictly below, so a file exactly at MAX_FILESIZE already blocks
			// updates, as FileSizeError does.
			this.CanUpdate = !isReadOnly && fileSize < jCon.IniParameter.MAX_FILESIZE;
		}
	}
}
