/*
 * Tests of the Jupiter core without a form. Container holds the data set and settings; Controller
 * saves, loads, inserts, deletes and builds index tables; CurrentRecord places one record within
 * the index; ErrorCheck, FormatExchange and JDataSet check input and read or write files. Each
 * test builds its set through NewSet, which enters records one at a time as the program does, so
 * ids run 1, 2, 3 in entry order. xUnit creates a new instance per test, so each test gets its own
 * temporary folder, made in the constructor and removed in Dispose.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Jupiter;
using Xunit;

namespace Tests
{
	public class JupiterTests : IDisposable
	{
		/// <summary>
		/// The Guid keeps the folders of separate tests apart.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "maruanki-jupiter-" + Guid.NewGuid().ToString("N"));

		public JupiterTests()
		{
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		string FilePath(string name)
		{
			return Path.Combine(folder, name);
		}

		static DataTable Records(Container jCon)
		{
			return jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.DATATABLE_NAME];
		}

		static DataTable Index(Container jCon)
		{
			return jCon.PreDataSet.CurrentDataSet.Tables[jCon.IniParameter.INDEX_DATATABLE_NAME];
		}

		static CurrentRecord RecordAt(Container jCon, long id)
		{
			// Places id within the current index. Id 0 is the slot after the last record where a
			// new one is typed, and the last argument passes on the set's read-only setting.
			return new CurrentRecord(Records(jCon), Index(jCon), id, jCon.PreDataSet.FileSize, jCon, true, false, jCon.PreDataSet.IsPresentReadOnly);
		}

		// a new set with one record per subject, typed into the new-record slot and saved as the program does
		static Container NewSet(params string[] subjects)
		{
			Container jCon = new Container(false, 0);
			jCon.PreDataSet.CurrentDataSet = CreateDataSet.Create(jCon, true);
			// The index is built before any record exists, because RecordAt reads it.
			Controller.GetIndexTable(jCon, false);
			foreach (string subject in subjects)
			{
				// A fresh slot record is made for every subject, because after a save the current
				// record is the saved one.
				jCon.CurRecord = RecordAt(jCon, 0);
				jCon.CurRecord.PresentSubject = subject;
				jCon.CurRecord.PresentBody = "answer of " + subject;
				// Save returns an empty string on success and a message otherwise.
				Assert.Equal(string.Empty, Controller.Save(jCon, true, false, false));
			}
			return jCon;
		}

		// rows in table order, as the index and the program walk them
		static DataRow[] Rows(DataTable table)
		{
			// Deleted rows are skipped, and the remaining rows keep their table order.
			return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToArray();
		}

		static string[] Subjects(DataTable records)
		{
			return Rows(records).Select(r => Convert.ToString(r[records.TableName + "_subject"])).ToArray();
		}

		static long[] Ids(DataTable table)
		{
			return Rows(table).Select(r => Convert.ToInt64(r[0])).ToArray();
		}

		[Fact]
		public void NewSetSavesAndLoadsRecordsAndViewSettings()
		{
			Container jCon = new Container(false, 0);
			jCon.PreDataSet.CurrentDataSet = CreateDataSet.Create(jCon, true);
			Controller.GetIndexTable(jCon);
			jCon.CurRecord = RecordAt(jCon, 0);
			// A new set starts with no rows, and its settings count as unmodified.
			Assert.Equal(0, jCon.CurRecord.CurrentRowTable.RowCount);
			Assert.False(ErrorCheck.HasParameterModified(jCon));

			jCon.CurRecord.PresentSubject = "首都は?";
			jCon.CurRecord.PresentBody = "東京";
			jCon.CurRecord.PresentMark = true;
			Assert.Equal(string.Empty, Controller.Save(jCon, true, false, false));
			// Saving the slot assigns the first id, 1, and the record then reports the saved text
			// as its original.
			Assert.Equal(1, jCon.CurRecord.Id);
			Assert.Equal("東京", jCon.CurRecord.OriginalBody);
			Assert.Equal(new long[] { 1 }, Ids(Index(jCon)));

			jCon.PreDataSet.PresentHidden = "up";
			jCon.PreDataSet.PresentSubjectFontSize = 14;
			jCon.PreDataSet.IsPresentOrikaesi = false;
			jCon.PreDataSet.PresentCurrentId = 1;
			jCon.PreDataSet.FilePath = FilePath("set." + jCon.IniParameter.APPLICATION_EXTENSION);
			// ParameterUpdate runs before WriteXml, and the load assertions below read exactly
			// these view settings back from the written file.
			Controller.ParameterUpdate(jCon);
			jCon.PreDataSet.CurrentDataSet.WriteXml(jCon.PreDataSet.FilePath);

			Container loaded = new Container(false, 0);
			loaded.PreDataSet.FilePath = jCon.PreDataSet.FilePath;
			Assert.Equal(string.Empty, Controller.Load(loaded));
			Assert.Equal(new[] { "首都は?" }, Subjects(Records(loaded)));
			Assert.True((bool)Records(loaded).Rows[0][loaded.IniParameter.DATATABLE_NAME + "_mark"]);
			Assert.Equal("up", loaded.PreDataSet.PresentHidden);
			Assert.Equal(14, loaded.PreDataSet.PresentSubjectFontSize);
			Assert.False(loaded.PreDataSet.IsPresentOrikaesi);
			Assert.Equal(1, loaded.PreDataSet.PresentCurrentId);
			// A file written this way loads with the newest format version.
			Assert.Equal(CreateDataSet.LatestFormatVersion, loaded.PreDataSet.PresentFormatVersion);
			Assert.Equal(new long[] { 1 }, Ids(Index(loaded)));
		}

		[Fact]
		public void CurrentRecordWalksTheIndexAndEndsInTheNewRecord()
		{
			Container jCon = NewSet("a", "b", "c");
			CurrentRecord first = RecordAt(jCon, 1);
			Assert.Equal("a", first.OriginalSubject);
			// With ids 1, 2 and 3: the first has no previous record and its next is "2"; the last
			// reports "0" as next; the slot after it reports "3" as previous and null as next.
			Assert.True(first.CurrentRowTable.IsCurrentColumnBof);
			Assert.Equal("2", first.CurrentRowTable.NextKeyColumnValue);
			CurrentRecord middle = RecordAt(jCon, 2);
			Assert.Equal("1", middle.CurrentRowTable.PreviousKeyColumnValue);
			Assert.Equal("3", middle.CurrentRowTable.NextKeyColumnValue);
			CurrentRecord last = RecordAt(jCon, 3);
			Assert.True(last.CurrentRowTable.IsCurrentColumnEof);
			Assert.Equal("0", last.CurrentRowTable.NextKeyColumnValue);
			CurrentRecord slot = RecordAt(jCon, 0);
			Assert.Equal("3", slot.CurrentRowTable.PreviousKeyColumnValue);
			Assert.Null(slot.CurrentRowTable.NextKeyColumnValue);
			Assert.Equal(string.Empty, slot.OriginalSubject);
			// The slot allows both insert and update unless the read-only argument is true.
			Assert.True(slot.CanInsert && slot.CanUpdate);
			Assert.False(new CurrentRecord(Records(jCon), Index(jCon), 0, 0, jCon, true, false, true).CanInsert);
		}

		[Fact]
		public void ControllerInsertsUpdatesAndDeletes()
		{
			Container jCon = NewSet("a", "b", "c");
			jCon.CurRecord = RecordAt(jCon, 2);
			// Insert puts new id 4 in front of current record 2, giving the index 1,4,2,3, and
			// makes id 4 current with 1 as its previous.
			Controller.Insert(jCon);
			Assert.Equal(4, jCon.CurRecord.Id);
			Assert.Equal(new long[] { 1, 4, 2, 3 }, Ids(Index(jCon)));
			Assert.Equal("1", jCon.CurRecord.CurrentRowTable.PreviousKeyColumnValue);

			jCon.CurRecord.PresentSubject = "inserted";
			Assert.Equal(string.Empty, Controller.Save(jCon, true, false, false));
			Assert.Equal("inserted", Records(jCon).Rows.Find(4L)[jCon.IniParameter.DATATABLE_NAME + "_subject"]);
			// Saving the inserted record adds a row rather than changing one, giving 4 rows.
			Assert.Equal(4, Rows(Records(jCon)).Length);

			jCon.CurRecord = RecordAt(jCon, 2);
			// Deleting 2 makes the previous index entry, 4, current. The record rows in table
			// order read a, inserted, c, so the new row sits where the index placed it.
			Controller.Delete(jCon);
			Assert.Equal(new long[] { 1, 4, 3 }, Ids(Index(jCon)));
			Assert.Equal(4, jCon.CurRecord.Id);
			Assert.Equal(new[] { "a", "inserted", "c" }, Subjects(Records(jCon)));

			jCon.CurRecord = RecordAt(jCon, 1);
			// Record 1 has no previous entry, so deleting it makes the next one, 4, current.
			Controller.Delete(jCon);
			Assert.Equal(4, jCon.CurRecord.Id);

			jCon.PreDataSet.FilePath = FilePath("kept." + jCon.IniParameter.APPLICATION_EXTENSION);
			// With false, deleting 4 leaves only 3 in the index, and no file appears at FilePath.
			Controller.Delete(jCon, false);
			Assert.Equal(new long[] { 3 }, Ids(Index(jCon)));
			Assert.False(File.Exists(jCon.PreDataSet.FilePath));
		}

		[Fact]
		public void IndexFollowsMarkedOnlyAndRandomOrder()
		{
			Container jCon = NewSet("a", "b", "c", "d", "e");
			foreach (long id in new long[] { 2, 4 })
			{
				jCon.CurRecord = RecordAt(jCon, id);
				jCon.CurRecord.PresentMark = true;
				Controller.Save(jCon, true, false, false);
			}
			Assert.Equal(2, ErrorCheck.MarkedCount(jCon));
			// The marks on 2 and 4 are saved first; IsPresentMark then limits the rebuilt index to
			// them.
			jCon.PreDataSet.IsPresentMark = true;
			Controller.GetIndexTable(jCon, false);
			Assert.Equal(new long[] { 2, 4 }, Ids(Index(jCon)));

			jCon.PreDataSet.IsPresentMark = false;
			jCon.PreDataSet.IsPresentSequential = false;
			Controller.GetIndexTable(jCon, false);
			// Non-sequential order is random, so only the sorted ids are checked.
			Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, Ids(Index(jCon)).OrderBy(i => i).ToArray());
		}

		[Fact]
		public void HeaderIndexAndSearchFindTheirRecords()
		{
			// Three subjects have a header as their first line, two of them under the same header;
			// the fourth has no line break and gives no header.
			Container jCon = NewSet("歴史\n鎌倉幕府は?", "歴史\n江戸幕府は?", "地理\n最長の川は?", "改行なし");
			DataTable headers = Controller.GetHeaderIndexTable(jCon);
			string name = jCon.IniParameter.DATATABLE_NAME;
			Assert.Equal(new[] { "歴史", "地理" }, Rows(headers).Select(r => (string)r[name + "_header"]).ToArray());
			Assert.Equal(new long[] { 1, 3 }, Rows(headers).Select(r => Convert.ToInt64(r[name + "_id"])).ToArray());
			// Each header row keeps the id of its first record and the number of records under it:
			// 歴史 at 1 with 2, and 地理 at 3 with 1.
			Assert.Equal(new[] { 2, 1 }, Rows(headers).Select(r => Convert.ToInt32(r[name + "_count"])).ToArray());

			Assert.Equal(new long[] { 2 }, Ids(Controller.SearchTable(Records(jCon), "江戸")));
			// The search covers the body as well as the subject.
			Assert.Equal(new long[] { 3 }, Ids(Controller.SearchTable(Records(jCon), "answer of 地理")));
			// A single quote in the search text yields no rows rather than an exception, and empty
			// text returns all 4 records.
			Assert.Empty(Controller.SearchTable(Records(jCon), "it's").Rows);
			Assert.Equal(4, Controller.SearchTable(Records(jCon), string.Empty).Rows.Count);
		}

		/// <summary>
		/// The test runs for Shift_JIS (932) and UTF-8 (65001); only the UTF-8 file starts with the
		/// EF BB BF byte order mark.
		/// </summary>
		[Theory]
		[InlineData(932)]
		[InlineData(65001)]
		public void CsvRoundTripKeepsFieldsAndMarks(int codePage)
		{
			// A comma, quotes and a line break in the subjects exercise CSV quoting. Record 2 is
			// marked so the mark column holds both values.
			Container jCon = NewSet("日本語, \"引用\"", "二行\nの問題", "plain");
			jCon.CurRecord = RecordAt(jCon, 2);
			jCon.CurRecord.PresentMark = true;
			Controller.Save(jCon, true, false, false);
			string path = FilePath("export.csv");
			FormatExchange fe = new FormatExchange();
			Assert.Equal(string.Empty, fe.HasXmlFieldError(Records(jCon)));
			fe.WriteCSV(Records(jCon), path, codePage);
			Assert.Equal(codePage == 65001, File.ReadAllBytes(path).Take(3).SequenceEqual(new byte[] { 0xEF, 0xBB, 0xBF }));

			// Clone gives an empty table with the same columns for ReadCSV to fill, and fileName
			// comes back as the CSV's own name.
			DataTable imported = Records(jCon).Clone();
			string fileName = string.Empty;
			Assert.Equal(string.Empty, fe.ReadCSV(path, ref imported, ref fileName));
			Assert.Equal("export.csv", fileName);
			Assert.Equal(Subjects(Records(jCon)), Subjects(imported));
			string name = imported.TableName;
			Assert.Equal(new[] { "answer of 日本語, \"引用\"", "answer of 二行\nの問題", "answer of plain" }, Rows(imported).Select(r => (string)r[name + "_body"]).ToArray());
			Assert.Equal(new[] { false, true, false }, Rows(imported).Select(r => (bool)r[name + "_mark"]).ToArray());
			Assert.Equal(new long[] { 1, 2, 3 }, Ids(imported));
		}

		[Fact]
		public void CsvErrorsNameTheBadLine()
		{
			string path = FilePath("bad.csv");
			File.WriteAllText(path, "id,subject,body,mark,lastupdate,user\r\n1,q,a,False,2020/01/01 00:00:00,me\r\n2,q,a,maybe,2020/01/01 00:00:00,me\r\n", new System.Text.UTF8Encoding(true));
			DataTable rows = Records(NewSet()).Clone();
			string fileName = string.Empty;
			Assert.Contains("3 行目", new FormatExchange().ReadCSV(path, ref rows, ref fileName));

			File.WriteAllText(path, "header\r\n1,\"open,a,False,2020/01/01 00:00:00,me\r\n", new System.Text.UTF8Encoding(true));
			Assert.Contains("2 行目", new FormatExchange().ReadCSV(path, ref rows, ref fileName));

			DataTable missing = rows.Clone();
			// Dropping a column the format needs makes HasXmlFieldError name that column.
			missing.Columns.Remove(missing.TableName + "_lastupdate_user");
			Assert.Contains(missing.TableName + "_lastupdate_user", new FormatExchange().HasXmlFieldError(missing));
		}

		[Fact]
		public void EncryptedFilesNeedTheirPassword()
		{
			Container jCon = NewSet("secret question");
			string path = FilePath("secret." + jCon.IniParameter.APPLICATION_EXTENSION);
			// Writing with a password hides the plain text. Reading needs the same password, and a
			// file written without one cannot be read with a password.
			JDataSet.WriteXml(jCon.PreDataSet.CurrentDataSet, path, "pass");
			Assert.DoesNotContain("secret question", File.ReadAllText(path));
			Assert.Equal(new[] { "secret question" }, Subjects(JDataSet.ReadXml(jCon, path, "pass").Tables[jCon.IniParameter.DATATABLE_NAME]));
			// ThrowsAny accepts any exception type, unlike Throws, which needs the exact type.
			Assert.ThrowsAny<Exception>(() => JDataSet.ReadXml(jCon, path, "wrong"));

			jCon.PreDataSet.CurrentDataSet.WriteXml(path);
			Assert.ThrowsAny<Exception>(() => JDataSet.ReadXml(jCon, path, "pass"));
		}

		[Fact]
		public void ErrorCheckRefusesBadRecordsAndFiles()
		{
			Container jCon = NewSet("a");
			jCon.CurRecord = RecordAt(jCon, 0);
			// A subject holding the control character U+0007 is refused both by InsertRecordError
			// and by Save.
			jCon.CurRecord.PresentSubject = "bell\u0007";
			Assert.Contains("使用できません", ErrorCheck.InsertRecordError(jCon));
			Assert.Contains("使用できません", Controller.Save(jCon, true, false, false));

			// With Max_Records at 1 and one record already stored, saving another is refused. The
			// table keeps 1 row, and the slot can no longer insert.
			jCon.IniParameter.Max_Records = 1;
			jCon.CurRecord.PresentSubject = "b";
			Assert.Contains("制限", Controller.Save(jCon, true, false, false));
			Assert.Single(Records(jCon).Rows);
			Assert.False(RecordAt(jCon, 0).CanInsert);

			jCon.PreDataSet.FilePath = FilePath("notes.txt");
			File.WriteAllText(jCon.PreDataSet.FilePath, "text");
			// A file without the program's extension and an XML file of another shape get
			// different messages.
			Assert.Contains("形式以外", ErrorCheck.OpenFileError(jCon, false));
			jCon.PreDataSet.FilePath = FilePath("other." + jCon.IniParameter.APPLICATION_EXTENSION);
			File.WriteAllText(jCon.PreDataSet.FilePath, "<other><row><value>1</value></row></other>");
			Assert.Contains("形式が間違っています", ErrorCheck.OpenFileError(jCon, false));
			Assert.Contains("形式が間違っています", Controller.Load(jCon));
			File.WriteAllText(jCon.PreDataSet.FilePath, "not xml at all");
			// Text that is not XML makes OpenFileError throw XmlException, while Load returns a
			// non-empty message instead.
			Assert.Throws<XmlException>(() => ErrorCheck.OpenFileError(jCon, false));
			Assert.NotEqual(string.Empty, Controller.Load(jCon));

			Container fresh = NewSet();
			string changes = string.Empty;
			// HasParameterModified collects the names of changed settings in changes. Setting the
			// body font size to 16 makes it report a change and name that setting.
			Assert.False(ErrorCheck.HasParameterModified(fresh, true, ref changes));
			fresh.PreDataSet.PresentBodyFontSize = 16;
			Assert.True(ErrorCheck.HasParameterModified(fresh, false, ref changes));
			Assert.Contains("下段フォントサイズ", changes);
		}
	}
}
