/*
 * UI tests of the question set's file menu on PagingForm, driven through the Window helper: new,
 * save as, save, open, recent-file history, CSV import and export, and exit. Menu items are
 * clicked directly. Calls that raise dialogs go through window.Answer with the replies in the
 * order they are needed, and its result is read as the list of message texts shown. ConfigPath
 * sits next to the program assembly rather than in any test folder, so every Window reads and
 * writes the same config file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JupiterSmartSE;
using Xunit;

namespace Tests
{
	public class FileJobTests
	{
		static string ConfigPath
		{
			// Built from the location of the assembly that holds PagingForm, not from a Window's
			// folder.
			get { return Path.Combine(Path.GetDirectoryName(typeof(PagingForm).Assembly.Location), "config", "maruanki.xml"); }
		}

		[Fact]
		public void NewAsksToSaveAndShowsAnEmptySet()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1");
				Assert.Equal("1/1", window.Form.lb_Counter.Text);
				// The set holds one unsaved question, so New first shows a save question.
				// Answering No drops the question and leaves an empty set at 0/0.
				var shown = window.Answer(() => window.Form.mi_newFile.PerformClick(), DialogResult.No);
				Assert.Contains("名前を付けて保存しますか?", shown.Single());
				Assert.Equal(window.Form.Jcon.IniParameter.DEF_CREATED_FILENAME, window.Form.Text);
				Assert.Equal("0/0", window.Form.lb_Counter.Text);
				Assert.Equal("新しい問題", window.Form.tx_ID.Text);
				Assert.Empty(window.Subjects());
			}
		}

		[Fact]
		public void SaveAsAddsTheExtensionAndReopens()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				// The path is given without an extension, and the file appears with
				// APPLICATION_EXTENSION appended.
				window.Answer(() => window.Form.mi_saveAsFile.PerformClick(), window.FilePath("quiz"));
				string path = window.FilePath("quiz." + window.Form.Jcon.IniParameter.APPLICATION_EXTENSION);
				Assert.True(File.Exists(path));
				Assert.Equal(path, window.Form.Jcon.PreDataSet.FilePath);
				Assert.Equal(Path.GetFileName(path), window.Form.Text);
				Assert.Contains("q2", File.ReadAllText(path));
				Assert.Equal(new[] { "q1", "q2" }, window.Subjects());
			}
		}

		[Fact]
		public void SaveWritesRecordsAndViewSettingsThatOpenRestores()
		{
			// Both Windows get this folder, so the second can reopen what the first saved; the
			// folder is removed at the end.
			string folder = Path.Combine(Path.GetTempPath(), "maruanki-save-" + System.Guid.NewGuid().ToString("N"));
			string path;
			using (Window window = new Window(folder))
			{
				window.AddQuestions("q1", "q2", "q3");
				window.Answer(() => window.Form.mi_saveAsFile.PerformClick(), window.FilePath("quiz"));
				path = window.Form.Jcon.PreDataSet.FilePath;
				window.Form.mi_moveBof.PerformClick();
				// BT_Next from the first question makes id 2 current, and the reopened set must
				// show it again at 2/3.
				window.Form.BT_Next.PerformClick();
				window.Click(window.Form.cb_PresentMark);
				window.Form.mi_hiddenTop.PerformClick();
				window.Form.mi_fontSize7.PerformClick();
				window.Type("q2 edited", "a2 edited");
				// Ctrl+S saves to the path set by the earlier save-as, with no dialog to answer.
				window.Press(Keys.Control | Keys.S);
			}
			using (Window window = new Window(folder))
			{
				window.Form.Jcon.PreDataSet.FilePath = path;
				// The path is set on PreDataSet before the handler runs, and the assertions that
				// follow expect that file to be open.
				window.Handler.mi_openFile_Click(false);
				Assert.Equal(Path.GetFileName(path), window.Form.Text);
				Assert.Equal(new[] { "q1", "q2 edited", "q3" }, window.Subjects());
				Assert.Equal("2", window.Form.tx_ID.Text);
				Assert.Equal("2/3", window.Form.lb_Counter.Text);
				Assert.Equal("q2 edited", window.Form.tx_PresentSubject.Text);
				Assert.True(window.Form.cb_PresentMark.Checked);
				Assert.True(window.Form.mi_hiddenTop.Checked);
				Assert.True(window.Form.mi_fontSize7.Checked);
				// The font-size item 7 is expected to come back as a 14-point body font.
				Assert.Equal(14, (int)window.Form.tx_PresentBody.Font.Size);
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void OpenRefusesOtherFilesWithAMessageAndANewSet()
		{
			using (Window window = new Window())
			{
				string other = window.FilePath("other." + window.Form.Jcon.IniParameter.APPLICATION_EXTENSION);
				File.WriteAllText(other, "<other><row><value>1</value></row></other>");
				string broken = window.FilePath("broken." + window.Form.Jcon.IniParameter.APPLICATION_EXTENSION);
				File.WriteAllText(broken, "not a question file");
				string text = window.FilePath("notes.txt");
				File.WriteAllText(text, "text");
				// The three files fail in different ways: wrong extension, well-formed XML of
				// another shape with the right extension, and text that is not XML at all.
				foreach (string path in new[] { text, other, broken })
				{
					// A question is added each round so the set has changes again. The two
					// messages are answered No and then OK, and the failed open leaves a new empty
					// set with no file path.
					window.AddQuestions("q");
					window.Form.Jcon.PreDataSet.FilePath = path;
					var shown = window.Answer(() => window.Handler.mi_openFile_Click(false), DialogResult.No, DialogResult.OK);
					Assert.Equal(2, shown.Count);
					Assert.Equal(window.Form.Jcon.IniParameter.DEF_CREATED_FILENAME, window.Form.Text);
					Assert.Equal("0/0", window.Form.lb_Counter.Text);
					Assert.Equal(string.Empty, window.Form.Jcon.PreDataSet.FilePath);
				}
			}
		}

		[Fact]
		public void RecentFilesAreKeptBetweenRunsOpenedAndCleared()
		{
			// With no config file at the start, any history seen later can only come from what the
			// first Window writes.
			File.Delete(ConfigPath);
			string folder = Path.Combine(Path.GetTempPath(), "maruanki-recent-" + System.Guid.NewGuid().ToString("N"));
			string first, second;
			using (Window window = new Window(folder))
			{
				window.AddQuestions("first");
				window.Answer(() => window.Form.mi_saveAsFile.PerformClick(), window.FilePath("first"));
				first = window.Form.Jcon.PreDataSet.FilePath;
				window.Answer(() => window.Form.mi_newFile.PerformClick());
				window.AddQuestions("second");
				window.Answer(() => window.Form.mi_saveAsFile.PerformClick(), window.FilePath("second"));
				second = window.Form.Jcon.PreDataSet.FilePath;
				// Closing the form is what writes the config, which is checked right after the
				// using block.
				window.Form.Close();
			}
			Assert.True(File.Exists(ConfigPath));
			using (Window window = new Window(folder))
			{
				MenuItem[] items = window.Form.mi_fileHistory.MenuItems.Cast<MenuItem>().ToArray();
				// The history lists the most recent save first.
				Assert.Equal(new[] { "second.maruanki", "first.maruanki" }, items.Take(2).Select(m => m.Text).ToArray());
				items[1].PerformClick();
				Assert.Equal("first.maruanki", window.Form.Text);
				Assert.Equal("first", window.Form.tx_PresentSubject.Text);

				File.Delete(second);
				// With second deleted from disk, clicking its entry shows one message and leaves
				// an empty set.
				var shown = window.Answer(() => window.Form.mi_fileHistory.MenuItems.Cast<MenuItem>().Single(m => m.Text == "second.maruanki").PerformClick());
				Assert.Single(shown);
				Assert.Equal("0/0", window.Form.lb_Counter.Text);

				MenuItem cleanUp = window.Form.mi_fileHistory.MenuItems.Cast<MenuItem>().Single(m => m.Text == "全履歴を削除");
				// Clearing is confirmed with Yes and disables the menu. A fresh Window with no
				// folder also sees the menu disabled, so the cleared state was stored in the
				// config.
				window.Answer(() => cleanUp.PerformClick(), DialogResult.Yes);
				Assert.False(window.Form.mi_fileHistory.Enabled);
				window.Form.Close();
			}
			using (Window window = new Window())
			{
				Assert.False(window.Form.mi_fileHistory.Enabled);
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void CsvImportMakesANewUnsavedSetAndReportsBadLines()
		{
			using (Window window = new Window())
			{
				string csv = window.FilePath("words.csv");
				// The CSV has a header line, a quoted field holding a comma, a quoted field
				// holding a CRLF break, and doubled quotes inside a quoted field. It is written
				// with a UTF-8 byte order mark.
				File.WriteAllText(csv, "id,subject,body,mark,lastupdate,user\r\n7,\"apple, red\",りんご,False,2020/01/02 03:04:05,me\r\n8,\"two\r\nlines\",\"say \"\"hi\"\"\",True,2020/01/02 03:04:05,me\r\n", new System.Text.UTF8Encoding(true));
				window.Answer(() => window.Form.mi_importCSV.PerformClick(), csv);
				Assert.Equal("words.maruanki", window.Form.Text);
				// The quoted CRLF is stored as a bare LF.
				Assert.Equal(new[] { "apple, red", "two\nlines" }, window.Subjects());
				Assert.Equal("1/2", window.Form.lb_Counter.Text);
				Assert.Equal("apple, red", window.Form.tx_PresentSubject.Text);
				// The import is titled after the CSV with the program's extension, but it has no
				// file path and counts as changed, so it is not yet saved.
				Assert.True(window.Form.HasDataChanges);
				Assert.Equal(string.Empty, window.Form.Jcon.PreDataSet.FilePath);

				string bad = window.FilePath("bad.csv");
				File.WriteAllText(bad, "id,subject,body,mark,lastupdate,user\r\n1,only three,fields\r\n", new System.Text.UTF8Encoding(true));
				// The replies, in order: No to saving the imported set, the bad file's path, then
				// OK to the error.
				var shown = window.Answer(() => window.Form.mi_importCSV.PerformClick(), DialogResult.No, bad, DialogResult.OK);
				Assert.Contains("2 行目", shown.Last());
				Assert.Equal("1/2", window.Form.lb_Counter.Text);
			}
		}

		[Fact]
		public void CsvExportWritesWhatIsAskedAndImportsBack()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2, with comma", "q3");
				window.Form.mi_moveBof.PerformClick();
				window.Click(window.Form.cb_PresentMark);
				// With one question marked, mi_markedRecords limits the set to it, so the
				// Shift_JIS export (code page 932) writes 1 record. Clicking the item again lifts
				// the limit, and the UTF-8 export writes 3.
				window.Form.mi_markedRecords.PerformClick();
				string marked = window.FilePath("marked.csv");
				var shown = window.Answer(() => window.Form.mi_exportCSVsjis.PerformClick(), marked, DialogResult.OK);
				Assert.Contains("1 件の", shown.Single());
				Assert.Contains("q1", File.ReadAllText(marked, System.Text.Encoding.GetEncoding(932)));
				Assert.DoesNotContain("q3", File.ReadAllText(marked, System.Text.Encoding.GetEncoding(932)));

				window.Form.mi_markedRecords.PerformClick();
				string all = window.FilePath("all.csv");
				shown = window.Answer(() => window.Form.mi_exportCSVutf8.PerformClick(), all, DialogResult.OK);
				Assert.Contains("3 件の", shown.Single());
				// No declines saving before the import. The read-back keeps the comma subject and
				// the first question's mark.
				window.Answer(() => window.Form.mi_importCSV.PerformClick(), DialogResult.No, all);
				Assert.Equal(new[] { "q1", "q2, with comma", "q3" }, window.Subjects());
				Assert.True(window.Form.cb_PresentMark.Checked);
			}
		}

		[Fact]
		public void ExitAsksToSaveAndWritesTheConfig()
		{
			using (Window window = new Window())
			{
				File.Delete(ConfigPath);
				window.AddQuestions("unsaved");
				// Even after answering No, exit hides the form and writes the config file.
				var shown = window.Answer(() => window.Form.mi_exit.PerformClick(), DialogResult.No);
				Assert.Contains("名前を付けて保存しますか?", shown.Single());
				Assert.False(window.Form.Visible);
				Assert.True(File.Exists(ConfigPath));
			}
		}
	}
}
