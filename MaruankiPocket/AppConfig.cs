/*
 * Keeps the application's settings in a DataSet named CONFIG, saved as XML in a config folder
 * beside the running assembly. The DataSet has two tables: a list of recently opened files, and a
 * table of folder paths keyed by OPEN and SAVE. The constructor calls Create to build the empty
 * schema and then Read to merge the saved file into it, so the schema always exists before any
 * load. Setting OpenPathHistory puts the file at the top of the list and stores its folder under
 * OPEN. Setting SavePathHistory stores only a folder under SAVE. Changes stay in memory until
 * Write is called, and the load, update and write steps swallow their own exceptions.
 */
namespace JupiterSmartSE {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using Evdavio;
	using System.Windows.Forms;
	using Lc;
	using Jupiter;
	using System.Reflection;

	/// <summary>
	/// アプリケーションの設定(Xmlライクな文字列)の入出力をする
	/// </summary>
	public class AppConfig {
		private readonly string configFolderName="config";
		private readonly string configFileName="maruanki.xml";//書式はDataSet.Readxml()の書式
		private readonly string dsName="CONFIG";

		private readonly string fileHistoryName="FILE_HISTORY";
		private readonly string folderHistoryName="PATH_HISTORY";

		private readonly string openPathKey="OPEN";
		private readonly string savePathKey="SAVE";

		private DataSet configDs;
		private DataTable fileHistorys;
		private readonly string configPath;

		/// <summary>
		/// Caps how many rows FillOpenFileHistory keeps, counting the newly opened file. It is
		/// fixed once by the constructor argument.
		/// </summary>
		public readonly int HistoryLimit;//閲覧履歴保持数上限:コンストラクタ内で値固定

		private string openPathHistory=string.Empty;
		/// <summary>
		/// 備忘録を開く場合のパス
		/// </summary>
		public string OpenPathHistory {
			set {
				openPathHistory=value;
				// Order matters here: FillOpenFileHistory reads openPathHistory as the full file
				// path, so the field must still hold it before the next line cuts it down to the
				// folder. After this setter runs, the getter returns the folder, not the path that
				// was assigned.
				FillOpenFileHistory();
				openPathHistory=Path.GetDirectoryName(openPathHistory);
				SetPath(openPathKey, openPathHistory);
			}
			get { return openPathHistory; }
		}
		private string savePathHistory=string.Empty;
		/// <summary>
		/// 備忘録を保存する場合のパス
		/// </summary>
		public string SavePathHistory {
			set {
				// Only the folder is kept; for example, a value of D:\memo\a.xml is stored as
				// D:\memo.
				savePathHistory=Path.GetDirectoryName(value);
				SetPath(savePathKey, savePathHistory);
			}
			get { return savePathHistory; }
		}
		/// <summary>
		/// 最近使った備忘録ファイルのデータテーブル
		/// </summary>
		public DataTable FileHistorys {
			// The assigned value is ignored. The table is replaced only by FillOpenFileHistory or
			// CleanUp.
			set { ; }
			get { return fileHistorys; }
		}
		public AppConfig(int argHistorylimit) {

			// Both Read and Write use the resulting path: a config folder (created if missing)
			// next to the first module of the executing assembly, holding maruanki.xml.
			configPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			configPath = Path.Combine(configPath, configFolderName);
			if (!Directory.Exists(configPath)) {
				Directory.CreateDirectory(configPath);
			}
			configPath = Path.Combine(configPath, configFileName);

			HistoryLimit=argHistorylimit;
			
			Create();
			Read();
		}

		/// <summary>
		/// 呼び出し時にしていした条件にしたがって「最近使った備忘録ファイル」の内容をクリアする。
		/// </summary>
		public void CleanUp(bool fileHistorys, bool openHistory, bool saveHistory) {
			if (fileHistorys) {
				// Clone copies the columns but no rows, so this empties the file list. The empty
				// table then replaces the old one in the DataSet under the same name, so a later
				// Write saves an empty list.
				this.fileHistorys = this.fileHistorys.Clone(); // ビューの作り直し
				configDs.Tables.Remove(fileHistoryName);
				configDs.Tables.Add(this.fileHistorys);

			}
			if (openHistory) {
				// Clearing stores an empty string under the key rather than deleting the row.
				openPathHistory=string.Empty;
				SetPath(openPathKey, openPathHistory);
			}
			if (saveHistory) {
				savePathHistory=string.Empty;
				SetPath(savePathKey, savePathHistory);
			}
		}
		
		public void Write() {
			try {
				configDs.WriteXml(configPath);
			}
			catch {
				;//呼び出し元にエラーを伝えられないので、何もしない
			}
		}

		private void FillOpenFileHistory() {
			FillOpenFileHistory(true);
		}
		/// <summary>
		/// Rebuilds the file list as a new table, sorted newest access first. It keeps at most
		/// HistoryLimit rows and drops any row whose file name (not full path) is already present,
		/// so the newest occurrence wins. With isAdd, the current openPathHistory goes in first,
		/// stamped with the present time. Example: with a limit of 3 and a list of a, b, c, opening
		/// b gives b, a, c, because the older b is skipped as a duplicate.
		/// </summary>
		private void FillOpenFileHistory(bool isAdd) {
			try {
				//ソート順でlimit件呼び出す、自分と同じ名前があったら読み込み除外する
				DataTable dtb = configDs.Tables[fileHistoryName];
				DataView dvw = new DataView(dtb);
				dvw.Sort = fileHistoryName + "_ACCESS DESC";

				int fillCount = 0;

				//新しいテーブルを作成する
				DataTable newFileHistory = dtb.Clone();//クローンはデータ0件で作成される

				if (isAdd) {
					//新しいテーブルに現在使用中のファイルを格納する
					DataRow drw = newFileHistory.NewRow();
					drw[newFileHistory.TableName + "_ACCESS"] = DateTime.Now;
					drw[newFileHistory.TableName + "_FULL_PATH"] = openPathHistory;
					drw[newFileHistory.TableName + "_FILENAME"] = Path.GetFileName(openPathHistory);
					newFileHistory.Rows.Add(drw);
					fillCount = 1;
				}

				foreach (DataRowView drvwI in dvw) {
					// fillCount counts rows already kept. With isAdd it starts at 1, so a limit of
					// 1 or less keeps only the new entry; without isAdd, a limit of 0 keeps
					// nothing.
					if (fillCount >= HistoryLimit){
						break;
					}

					//新しいテーブルに行を作り、挿入する
					DataRow drw = newFileHistory.NewRow();
					foreach (DataColumn dclI in newFileHistory.Columns) {
						drw[dclI.ColumnName] = drvwI.Row[dclI.ColumnName];
					}

					// Single quotes are doubled so that a file name containing ' still forms a
					// valid Select filter expression.
					DataRow[] drs = newFileHistory.Select(
						newFileHistory.TableName + "_FILENAME" + "='" + Convert.ToString(drw[newFileHistory.TableName + "_FILENAME"]).Replace("'", "''") + "'"
					);
					//もし作成しようとしていたエントリと重複するfileNameが存在するなら挿入しない
					if (drs.Length == 0) {
						newFileHistory.Rows.Add(drw);
						fillCount++;
					}
				}

				//新しいテーブルをデータセットに付随させる
				fileHistorys = newFileHistory;

				// Removing and re-adding by name swaps in the new table, so fileHistorys and the
				// DataSet refer to the same object afterwards.
				configDs.Tables.Remove(fileHistoryName);
				configDs.Tables.Add(fileHistorys);
			}
			catch {
				;//呼び出し元にエラーを伝えられないので、何もしない
			}
		}
		/// <summary>
		/// Stores one folder path under a key. If exactly one row matches, a one-row table with the
		/// new values is passed to Modify.Update together with the key filter, and the table it
		/// returns replaces the old one. If no row matches, the new row is imported into the
		/// existing table. Any other count changes nothing.
		/// </summary>
		private void SetPath(string keyName, string folderPath) {
			try {
				DataRow[] drs = configDs.Tables[folderHistoryName].Select(folderHistoryName + "_KEY='" + keyName.Replace("'", "''") + "'");

				/*
				 * SelectとModify.Updateのフィルタの書式を合わせることで、
				 * 「無し」か「単数アリ」かだけを調べられる。
				 * データが0件か1件なので、a.Length==0,a.Length==1と等価になる
				 */

				DataTable node = configDs.Tables[folderHistoryName].Clone();
				DataRow newPath = node.NewRow();

				// 履歴データを一件取得
				if (drs.Length == 1) {
					//特定ファイルの更新
					newPath[node.TableName + "_KEY"] = keyName;
					newPath[node.TableName + "_FOLDER_PATH"] = folderPath;
					node.Rows.Add(newPath);

					//各フィールドにに対して、行を反映する
					DataTable newDtb=Modify.Update(
						configDs.Tables[folderHistoryName],
						folderHistoryName + "_KEY='" + keyName + "'",
						node,
						false);

					configDs.Tables.Remove(folderHistoryName);
					configDs.Tables.Add(newDtb);
				}
				else if (drs.Length==0){
					//新規作成
					newPath[node.TableName + "_KEY"] = keyName;
					newPath[node.TableName + "_FOLDER_PATH"] = folderPath;
					node.Rows.Add(newPath);
					configDs.Tables[folderHistoryName].ImportRow(node.Rows[0]);
				}
			}
			catch {
				; //呼び出し元にエラーを伝えるすべはないので、何もしない。
			}
		}
		/// <summary>
		/// Does nothing if the file is missing, which leaves the empty schema from Create in place.
		/// ReadXml merges the file into that schema. The file list is then trimmed and
		/// de-duplicated, and the OPEN and SAVE folders are loaded only when exactly one row
		/// matches. Each step has its own try, so a failure in one step does not stop the others.
		/// </summary>
		private void Read() {
			if (File.Exists(configPath)) {
				try {
					configDs.ReadXml(configPath);
					try {
						//閲覧ファイル履歴
						if (configDs.Tables.Contains(fileHistoryName)) {
							// isAdd is false, so the loaded list is sorted, limited and
							// de-duplicated without adding a new entry.
							FillOpenFileHistory(false);
						}
					}
					catch {
						;//呼び出し元にエラーを伝えることはできないため、何もしない。
					}
					try {
						//「開く」パスの読み込み
						DataRow[] drs = configDs.Tables[folderHistoryName].Select(folderHistoryName + "_KEY='" + openPathKey.Replace("'", "''") + "'");
						// 過去の履歴データを一件取得
						if (drs.Length == 1) {
							//特定ファイルの取得
							openPathHistory = Convert.ToString(drs[0][folderHistoryName + "_FOLDER_PATH"]);
						}
					}
					catch {
						;//呼び出し元にエラーを伝えることはできないが、何もしない。
					}
					try {
						//「保存」パスの読み込み
						DataRow[] drs = configDs.Tables[folderHistoryName].Select(folderHistoryName + "_KEY='" + savePathKey.Replace("'", "''") + "'");
						// 過去の履歴データを一件取得
						if (drs.Length == 1) {
							//特定ファイルの取得
							savePathHistory = Convert.ToString(drs[0][folderHistoryName + "_FOLDER_PATH"]); ;
						}
					}
					catch {
						;//呼び出し元にエラーを伝えられるすべはないので、何もしない
					}
				}
				catch {
					; //呼び出し元にエラーを伝えられるすべはないので、何もしない
				}
			}
		}
		/// <summary>
		/// Builds the empty schema. Every column name is the table name plus a suffix (for example
		/// FILE_HISTORY_ACCESS), and the other methods rebuild these names by concatenation.
		/// Renaming a table constant therefore renames its columns and the XML elements written for
		/// them.
		/// </summary>
		private void Create() {
			DataSet newDs=new DataSet(dsName);

			DataTable newDtb=new DataTable(fileHistoryName);
			DataColumn newDtbColmn;

			newDtbColmn=new DataColumn();
			newDtbColmn.DataType=System.Type.GetType("System.DateTime");
			newDtbColmn.ColumnName=fileHistoryName+"_ACCESS";
			newDtbColmn.AutoIncrement=false;
			newDtbColmn.Caption=newDtbColmn.ColumnName;
			newDtbColmn.ReadOnly=false;
			newDtbColmn.Unique=false;
			// DateTime.Now is evaluated once, here, so the default is the schema's creation time,
			// not each row's time.
			newDtbColmn.DefaultValue=DateTime.Now;
			newDtb.Columns.Add(newDtbColmn);

			newDtbColmn=new DataColumn();
			newDtbColmn.DataType=System.Type.GetType("System.String");
			newDtbColmn.ColumnName=fileHistoryName+"_FULL_PATH";
			newDtbColmn.AutoIncrement=false;
			newDtbColmn.Caption=newDtbColmn.ColumnName;
			newDtbColmn.ReadOnly=false;
			newDtbColmn.Unique=false;
			newDtbColmn.DefaultValue=string.Empty;
			newDtb.Columns.Add(newDtbColmn);

			newDtbColmn=new DataColumn();
			newDtbColmn.DataType=System.Type.GetType("System.String");
			newDtbColmn.ColumnName=fileHistoryName+"_FILENAME";
			newDtbColmn.AutoIncrement=false;
			newDtbColmn.Caption=newDtbColmn.ColumnName;
			newDtbColmn.ReadOnly=false;
			newDtbColmn.Unique=false;
			newDtbColmn.DefaultValue=string.Empty;
			newDtb.Columns.Add(newDtbColmn);
			
			newDs.Tables.Add(newDtb);

			newDtb=new DataTable(folderHistoryName);

			newDtbColmn=new DataColumn();
			newDtbColmn.DataType=System.Type.GetType("System.String");
			newDtbColmn.ColumnName=folderHistoryName+"_KEY";
			newDtbColmn.AutoIncrement=false;
			newDtbColmn.Caption=newDtbColmn.ColumnName;
			newDtbColmn.ReadOnly=false;
			// A unique key allows at most one row per key, which SetPath and Read rely on when
			// they test for exactly one match.
			newDtbColmn.Unique=true;
			newDtbColmn.DefaultValue=string.Empty;
			newDtb.Columns.Add(newDtbColmn);

			newDtbColmn=new DataColumn();
			newDtbColmn.DataType=System.Type.GetType("System.String");
			newDtbColmn.ColumnName=folderHistoryName+"_FOLDER_PATH";
			newDtbColmn.AutoIncrement=false;
			newDtbColmn.Caption=newDtbColmn.ColumnName;
			newDtbColmn.ReadOnly=false;
			newDtbColmn.Unique=false;
			newDtbColmn.DefaultValue=string.Empty;
			newDtb.Columns.Add(newDtbColmn);


			newDs.Tables.Add(newDtb);

			// configDs is assigned only here, so Create must run before Read or any other member
			// uses the DataSet.
			configDs=newDs;
		}
	}
}
