/*
 * Drives the main window through the Window helper to check the settings menu and its shortcuts:
 * search, marked-only and random order, fonts, screen modes, read-only, word wrap, reset, help,
 * about and window size. Each test opens a fresh window and fills it with AddQuestions, so ids run
 * 1, 2, 3 in order and each answer is "answer of " plus its subject. It then acts through menu
 * clicks, key presses or Answer callbacks for modal windows, and reads back control state and the
 * data set. Index gives the order in which questions will be asked.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JupiterSmartSE;
using Xunit;

namespace Tests
{
	public class SettingsJobTests
	{
		/// <summary>
		/// Reads the first column of the index table as ids in asking order; after three questions
		/// in plain order it gives 1, 2, 3.
		/// </summary>
		static long[] Index(PagingForm form)
		{
			DataTable index = form.Jcon.PreDataSet.CurrentDataSet.Tables[form.Jcon.IniParameter.INDEX_DATATABLE_NAME];
			return index.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).ToArray();
		}

		[Fact]
		public void SearchListsMatchesAndShowsTheChosenOne()
		{
			using (Window window = new Window())
			{
				// Only the body of id 2, "answer of 江戸", contains "answer of 江", so the search
				// below finds exactly one row.
				window.AddQuestions("鎌倉", "江戸", "明治");
				int columns = 0, bothWidth = 0, oneWidth = 0;
				// F3 opens the search form, and Answer hands it to this callback through
				// BeginInvoke. Values are copied into locals so they can be asserted after the
				// dialog has closed.
				window.Answer(() => window.Press(Keys.F3), (Action<Form>)(form =>
				{
					SearchForm search = (SearchForm)form;
					// Setting the keyword is expected to refresh the grid at once, since the row
					// count is read on the next line with no other events in between.
					search.tx_KeyWord.Text = "answer of 江";
					DataTable found = (DataTable)search.dg_SearchedResult.DataSource;
					columns = found.Rows.Count;
					oneWidth = search.dg_SearchedResult.TableStyles[0].GridColumnStyles[1].Width;
					// The width of column 1 is taken before and after ticking cb_Body; the asserts
					// require it to shrink.
					window.Click(search.cb_Body);
					bothWidth = search.dg_SearchedResult.TableStyles[0].GridColumnStyles[1].Width;
					// Enter in the keyword box picks the single match and closes the dialog, so
					// the main window shows id 2.
					window.Press(Keys.Enter, search.tx_KeyWord);
				}));
				Assert.Equal(1, columns);
				Assert.True(bothWidth < oneWidth);
				Assert.Equal(new[] { "2", "江戸" }, new[] { window.Form.tx_ID.Text, window.Form.tx_PresentSubject.Text });

				// The menu item opens the same form. "answer" matches all three bodies, and with
				// Is_Mouse_Down set, moving the current cell to row 2 acts as a click on the third
				// match, giving id 3.
				window.Answer(() => window.Form.mi_search.PerformClick(), (Action<Form>)(form =>
				{
					SearchForm search = (SearchForm)form;
					search.tx_KeyWord.Text = "answer";
					search.Is_Mouse_Down = true;
					search.dg_SearchedResult.CurrentCell = new DataGridCell(2, 0);
				}));
				Assert.Equal(new[] { "3", "明治" }, new[] { window.Form.tx_ID.Text, window.Form.tx_PresentSubject.Text });
			}
		}

		[Fact]
		public void MarkedOnlyAsksTheMarkedAndOffersAllWhenTheLastMarkGoes()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2", "q3");
				// Marking at the last record marks only id 3, so marked-only mode gives an index
				// of just 3 and a counter of 1/1.
				window.Form.mi_moveEof.PerformClick();
				window.Click(window.Form.cb_PresentMark);
				window.Form.mi_markedRecords.PerformClick();
				Assert.True(window.Form.mi_markedRecords.Checked);
				Assert.Equal(new long[] { 3 }, Index(window.Form));
				Assert.Equal(new[] { "3", "1/1" }, new[] { window.Form.tx_ID.Text, window.Form.lb_Counter.Text });
				// Ctrl+M toggles the same menu item off and restores all three ids in file order.
				window.Press(Keys.Control | Keys.M);
				Assert.False(window.Form.mi_markedRecords.Checked);
				Assert.Equal(new long[] { 1, 2, 3 }, Index(window.Form));

				window.Press(Keys.Control | Keys.M);
				window.Form.mi_moveBof.PerformClick();
				// In marked-only mode the first record is id 3, the only marked one. Clearing its
				// mark leaves none, so one question is asked, and the Yes answer turns the mode
				// off.
				var shown = window.Answer(() => window.Click(window.Form.cb_PresentMark), DialogResult.Yes);
				Assert.Contains("全問出題に設定変更しますか？", shown.Single());
				Assert.False(window.Form.mi_markedRecords.Checked);
				Assert.Equal(new long[] { 1, 2, 3 }, Index(window.Form));
			}
		}

		[Fact]
		public void RandomAsksEveryQuestionOnceThenInOrderAgain()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2", "q3", "q4", "q5");
				// Ctrl+R turns random order on. The sorted index must be exactly 1 to 5, so each
				// question is asked once, and the shown record must be the first index entry.
				window.Press(Keys.Control | Keys.R);
				Assert.True(window.Form.mi_random.Checked);
				Assert.False(window.Form.Jcon.PreDataSet.IsPresentSequential);
				Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, Index(window.Form).OrderBy(i => i).ToArray());
				Assert.Equal(Index(window.Form)[0].ToString(), window.Form.tx_ID.Text);
				// Turning it off must restore the exact file order, not just the same set.
				window.Press(Keys.Control | Keys.R);
				Assert.False(window.Form.mi_random.Checked);
				Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, Index(window.Form));
				window.Form.mi_random.PerformClick();
				Assert.True(window.Form.mi_random.Checked);
			}
		}

		[Fact]
		public void FontSizeSetsBothPanesAndChecksTheMenu()
		{
			using (Window window = new Window())
			{
				// Font.Size is a float, so it is cast before comparing. mi_fontSize10 gives 17 and
				// mi_fontSize1 gives 8, and the size items act as one choice: checking one clears
				// the other.
				window.Form.mi_fontSize10.PerformClick();
				Assert.Equal(17, (int)window.Form.tx_PresentSubject.Font.Size);
				Assert.Equal(17, (int)window.Form.tx_PresentBody.Font.Size);
				Assert.True(window.Form.mi_fontSize10.Checked);
				window.Form.mi_fontSize1.PerformClick();
				Assert.Equal(8, (int)window.Form.tx_PresentBody.Font.Size);
				Assert.True(window.Form.mi_fontSize1.Checked);
				Assert.False(window.Form.mi_fontSize10.Checked);
			}
		}

		[Fact]
		public void FontDialogSetsOnePane()
		{
			using (Window window = new Window())
			{
				string family = FontFamily.GenericSerif.Name;
				window.Answer(() => window.Form.mi_fontSubject.PerformClick(), (Action<Form>)(form =>
				{
					// Each list box of the font dialog is found by an item it holds (the family,
					// "Bold", "16") rather than by control name.
					var controls = Window.Controls(form);
					ListBox fonts = controls.OfType<ListBox>().First(l => l.Items.Cast<object>().Any(i => i.ToString() == family));
					fonts.SelectedItem = fonts.Items.Cast<object>().First(i => i.ToString() == family);
					ListBox styles = controls.OfType<ListBox>().First(l => l.Items.Cast<object>().Any(i => i.ToString() == "Bold"));
					styles.SelectedItem = styles.Items.Cast<object>().First(i => i.ToString() == "Bold");
					ListBox sizes = controls.OfType<ListBox>().First(l => l.Items.Cast<object>().Any(i => i.ToString() == "16"));
					sizes.SelectedItem = sizes.Items.Cast<object>().First(i => i.ToString() == "16");
					controls.OfType<CheckBox>().First(c => c.Text.Contains("Underline")).Checked = true;
					controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
				}));
				// Only the subject pane takes the chosen font, and its name is stored in
				// PreDataSet. The body keeps its default size and stays non-bold.
				Font subject = window.Form.tx_PresentSubject.Font;
				Assert.Equal(family, subject.Name);
				Assert.Equal(16, (int)subject.Size);
				Assert.True(subject.Bold && subject.Underline && !subject.Italic);
				Assert.Equal(family, window.Form.Jcon.PreDataSet.PresentSubjectFontName);
				Assert.Equal(window.Form.Jcon.IniParameter.DEF_BODY_FONT_SIZE, (int)window.Form.tx_PresentBody.Font.Size);
				Assert.False(window.Form.tx_PresentBody.Font.Bold);
			}
		}

		[Fact]
		public void ScreenModesHideTheChosenPane()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				PagingForm form = window.Form;
				form.mi_moveBof.PerformClick();

				// mi_setTextBox1 shows one pane at a time. The first BT_Open swaps to the answer
				// of q1; the second goes on to q2 and shows its subject again.
				form.mi_setTextBox1.PerformClick();
				Assert.True(form.mi_setTextBox1.Checked);
				Assert.True(form.tx_PresentSubject.Visible);
				Assert.False(form.tx_PresentBody.Visible);
				form.BT_Open.PerformClick();
				Assert.False(form.tx_PresentSubject.Visible);
				Assert.True(form.tx_PresentBody.Visible);
				Assert.Equal("answer of q1", form.tx_PresentBody.Text);
				form.BT_Open.PerformClick();
				Assert.Equal(new[] { "2", "q2" }, new[] { form.tx_ID.Text, form.tx_PresentSubject.Text });
				Assert.True(form.tx_PresentSubject.Visible);

				// The hidden modes hide text by making fore and back colours equal rather than by
				// Visible. Choosing one unchecks mi_setTextBox1.
				form.mi_hiddenTop.PerformClick();
				Assert.True(form.mi_hiddenTop.Checked && !form.mi_setTextBox1.Checked);
				Assert.True(form.tx_PresentBody.Visible);
				Assert.Equal(form.tx_PresentSubject.ForeColor, form.tx_PresentSubject.BackColor);
				Assert.NotEqual(form.tx_PresentBody.ForeColor, form.tx_PresentBody.BackColor);

				form.mi_hiddenBottom.PerformClick();
				Assert.NotEqual(form.tx_PresentSubject.ForeColor, form.tx_PresentSubject.BackColor);
				Assert.Equal(form.tx_PresentBody.ForeColor, form.tx_PresentBody.BackColor);

				// With nothing hidden there is nothing to reveal, so BT_Open is disabled.
				form.mi_hiddenNothing.PerformClick();
				Assert.True(form.mi_hiddenNothing.Checked);
				Assert.NotEqual(form.tx_PresentSubject.ForeColor, form.tx_PresentSubject.BackColor);
				Assert.NotEqual(form.tx_PresentBody.ForeColor, form.tx_PresentBody.BackColor);
				Assert.False(form.BT_Open.Enabled);
			}
		}

		[Fact]
		public void ReadOnlyKeepsTextsButSavesMarks()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				PagingForm form = window.Form;
				form.mi_moveEof.PerformClick();
				// Ctrl+E turns read-only on. The id box then shows "------", and Next and
				// insert-at-end are disabled.
				window.Press(Keys.Control | Keys.E);
				Assert.True(form.mi_readOnly.Checked);
				Assert.Equal("------", form.tx_ID.Text);
				Assert.False(form.BT_Next.Enabled);
				Assert.False(form.mi_insertEof.Enabled);
				// The typed texts must not reach the data, but the mark click must. BT_Previous
				// leaves the record so its state is stored, and row 2 is then found by the table's
				// primary key.
				window.Type("changed", "changed");
				window.Click(form.cb_PresentMark);
				form.BT_Previous.PerformClick();
				DataRow row = form.Jcon.PreDataSet.CurrentDataSet.Tables[form.Jcon.IniParameter.DATATABLE_NAME].Rows.Find(2L);
				Assert.Equal("q2", row[row.Table.TableName + "_subject"]);
				Assert.True((bool)row[row.Table.TableName + "_mark"]);

				// Leaving read-only brings back the current id 1 and the Next button.
				form.mi_readOnly.PerformClick();
				Assert.False(form.mi_readOnly.Checked);
				Assert.Equal("1", form.tx_ID.Text);
				Assert.True(form.BT_Next.Enabled);
			}
		}

		[Fact]
		public void WordWrapToggles()
		{
			using (Window window = new Window())
			{
				// Word wrap starts on, and Ctrl+W and mi_orikaesi toggle the same setting for both
				// panes.
				Assert.True(window.Form.tx_PresentSubject.WordWrap);
				window.Press(Keys.Control | Keys.W);
				Assert.False(window.Form.mi_orikaesi.Checked);
				Assert.False(window.Form.tx_PresentSubject.WordWrap || window.Form.tx_PresentBody.WordWrap);
				window.Form.mi_orikaesi.PerformClick();
				Assert.True(window.Form.tx_PresentBody.WordWrap);
			}
		}

		[Fact]
		public void ResetReturnsFontsSizeAndModesToTheDefaults()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				PagingForm form = window.Form;
				// Four settings are moved away from their defaults so the reset has something to
				// undo.
				form.mi_fontSize10.PerformClick();
				form.mi_hiddenTop.PerformClick();
				form.mi_random.PerformClick();
				form.mi_orikaesi.PerformClick();
				var shown = window.Answer(() => window.Press(Keys.Control | Keys.I), DialogResult.No);
				Assert.Contains("初期化しますか", shown.Single());
				Assert.True(form.mi_fontSize10.Checked);

				// With Yes, font size, hidden mode (bottom), random order, word wrap and window
				// size all return to the IniParameter defaults.
				window.Answer(() => form.mi_getDefault.PerformClick(), DialogResult.Yes);
				Assert.Equal(form.Jcon.IniParameter.DEF_SUBJECT_FONT_SIZE, (int)form.tx_PresentSubject.Font.Size);
				Assert.True(form.mi_hiddenBottom.Checked);
				Assert.False(form.mi_random.Checked);
				Assert.True(form.mi_orikaesi.Checked);
				Assert.Equal(new Size(form.Jcon.IniParameter.DEF_FORM_WIDTH, form.Jcon.IniParameter.DEF_FORM_HEIGHT), form.Size);
			}
		}

		[Fact]
		public void HelpOpensThePageBesideTheExeOrSaysItIsMissing()
		{
			using (Window window = new Window())
			{
				// The help page is expected in a help folder beside the assembly that holds
				// PagingForm.
				string page = Path.Combine(Path.GetDirectoryName(typeof(PagingForm).Assembly.Location), "help", "index.htm");
				Assert.True(File.Exists(page));
				// the system's viewer: a stand-in xdg-open that notes what it was asked to open
				string opened = window.FilePath("opened.txt");
				// A shell script named xdg-open is written into the test folder and put first on
				// PATH, so launching the page with F1 records its path in opened.txt.
				File.WriteAllText(window.FilePath("xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
				System.Diagnostics.Process.Start("chmod", "+x " + window.FilePath("xdg-open")).WaitForExit();
				string path = Environment.GetEnvironmentVariable("PATH");
				Environment.SetEnvironmentVariable("PATH", window.Folder + ":" + path);
				try
				{
					// No message box may appear. The script runs in its own process, so the loop
					// polls up to 100 times at 50 ms, about 5 seconds, for its file.
					Assert.Empty(window.Answer(() => window.Press(Keys.F1)));
					for (int i = 0; i < 100 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(50);
					Assert.Equal(page, File.ReadAllText(opened).Trim());
				}
				finally
				{
					// PATH is process-wide, so it is restored even when an assert fails.
					Environment.SetEnvironmentVariable("PATH", path);
				}

				// With the page moved away, the help item must report it missing; the finally puts
				// it back for later tests.
				File.Move(page, page + ".away");
				try
				{
					Assert.Contains("HELPファイルが見つかりませんでした", window.Answer(() => window.Form.mi_help.PerformClick()).Single());
				}
				finally
				{
					File.Move(page + ".away", page);
				}
			}
		}

		[Fact]
		public void AboutNamesProductVersionFormatAndCopyright()
		{
			using (Window window = new Window())
			{
				string about = window.Answer(() => window.Press(Keys.Control | Keys.A)).Single();
				Assert.Contains(window.Form.ProductName, about);
				Assert.Contains(window.Form.ProductVersion, about);
				Assert.Contains("[ファイルフォーマット]" + Jupiter.CreateDataSet.LatestFormatVersion, about);
				Assert.Contains(window.Form.Jcon.IniParameter.COPYLIGHT, about);
			}
		}

		[Fact]
		public void WindowSizeIsSavedRestoredAndKeptAboveTheMinimum()
		{
			// A folder owned by the test is passed so the saved file survives the first window's
			// Dispose and can be opened by the second; the test deletes it at the end.
			string folder = Path.Combine(Path.GetTempPath(), "maruanki-size-" + Guid.NewGuid().ToString("N"));
			string path;
			using (Window window = new Window(folder))
			{
				window.AddQuestions("q1");
				window.Form.Size = new Size(420, 360);
				// DoEvents lets the resize take effect before saving, so the stored size is 420 by
				// 360.
				Application.DoEvents();
				// The Save As dialog gets this name typed in, and the resulting FilePath is kept
				// for the second window.
				window.Answer(() => window.Form.mi_saveAsFile.PerformClick(), window.FilePath("sized"));
				path = window.Form.Jcon.PreDataSet.FilePath;
				// A 50 by 40 request must be raised to the MIN_FORM_WIDTH and MIN_FORM_HEIGHT
				// minimum.
				window.Form.Size = new Size(50, 40);
				Application.DoEvents();
				Assert.Equal(new Size(window.Form.Jcon.IniParameter.MIN_FORM_WIDTH, window.Form.Jcon.IniParameter.MIN_FORM_HEIGHT), window.Form.Size);
			}
			using (Window window = new Window(folder))
			{
				// With FilePath preset, calling mi_openFile_Click(false) directly loads the file,
				// which must restore the saved 420 by 360.
				window.Form.Jcon.PreDataSet.FilePath = path;
				window.Handler.mi_openFile_Click(false);
				Assert.Equal(new Size(420, 360), window.Form.Size);
			}
			Directory.Delete(folder, true);
		}
	}
}
