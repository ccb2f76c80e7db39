/*
 * UI tests of moving through and editing questions on PagingForm by menu items, buttons and keys,
 * driven through the Window helper. After each step, Shown reads the three values the tests
 * compare: the id box, the position counter and the subject box. At the new-question slot, the id
 * box shows placeholder text instead of a number and the subject is empty.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JupiterSmartSE;
using Xunit;

namespace Tests
{
	public class QuestionJobTests
	{
		static string[] Shown(PagingForm form)
		{
			return new[] { form.tx_ID.Text, form.lb_Counter.Text, form.tx_PresentSubject.Text };
		}

		[Fact]
		public void AddAtEndTakesWhatIsTypedAndRefusesAnEmptyOne()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				window.Form.mi_moveBof.PerformClick();
				window.Form.mi_insertEof.PerformClick();
				// insertEof jumps to the new-question slot; with 2 questions stored, the counter
				// reads 2/2.
				Assert.Equal(new[] { "新しい問題", "2/2", "" }, Shown(window.Form));
				window.Type("q3", "a3");
				// Next from a typed slot stores it as q3 and opens a fresh slot at 3/3.
				window.Form.BT_Next.PerformClick();
				Assert.Equal(new[] { "q1", "q2", "q3" }, window.Subjects());
				Assert.Equal(new[] { "新しい問題", "3/3", "" }, Shown(window.Form));
				// Next on the still-empty slot shows one message and stores nothing.
				var shown = window.Answer(() => window.Form.BT_Next.PerformClick());
				Assert.Contains("この新しい問題は保存されません", shown.Single());
				Assert.Equal(3, window.Subjects().Length);
			}
		}

		[Fact]
		public void InsertPutsAnEmptyQuestionBeforeTheCurrentOne()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				window.Form.mi_moveEof.PerformClick();
				window.Form.mi_insert.PerformClick();
				// From q2 at 2/2, Insert creates id 3 in front of it, so the counter reads 2/3.
				Assert.Equal(new[] { "3", "2/3", "" }, Shown(window.Form));
				window.Type("before q2", "");
				// Next stores the new question and moves on to q2, now third.
				window.Form.BT_Next.PerformClick();
				Assert.Equal(new[] { "q1", "before q2", "q2" }, window.Subjects());
				Assert.Equal(new[] { "2", "3/3", "q2" }, Shown(window.Form));

				// With BT_Open focused, Ctrl+Insert adds id 4 in front of q2 at 3/4.
				window.Form.BT_Open.Focus();
				window.Press(Keys.Control | Keys.Insert);
				Assert.Equal(new[] { "4", "3/4", "" }, Shown(window.Form));
			}
		}

		[Fact]
		public void DeleteAsksThenShowsThePreviousQuestion()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2", "q3");
				window.Form.mi_moveEof.PerformClick();
				window.Form.BT_Previous.PerformClick();
				// The confirmation names the question, and No keeps all three.
				var shown = window.Answer(() => window.Form.mi_delete.PerformClick(), DialogResult.No);
				Assert.Contains("q2", shown.Single());
				Assert.Equal(3, window.Subjects().Length);
				window.Answer(() => window.Form.mi_delete.PerformClick(), DialogResult.Yes);
				Assert.Equal(new[] { "q1", "q3" }, window.Subjects());
				// After q2 is deleted, the previous question, q1, is shown.
				Assert.Equal(new[] { "1", "1/2", "q1" }, Shown(window.Form));

				window.Form.BT_Open.Focus();
				// q1 has no previous question, so deleting it shows the next one, q3, at 1/1.
				window.Answer(() => window.Press(Keys.Control | Keys.Delete), DialogResult.Yes);
				Assert.Equal(new[] { "q3" }, window.Subjects());
				Assert.Equal(new[] { "3", "1/1", "q3" }, Shown(window.Form));
			}
		}

		[Fact]
		public void UpdateStoresTheEditedQuestion()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1");
				window.Form.mi_moveBof.PerformClick();
				window.Type("q1 edited", "a1 edited");
				window.Click(window.Form.cb_PresentMark);
				// mi_update writes subject, body and mark into row 1 together and flags the form
				// as changed.
				window.Form.mi_update.PerformClick();
				DataRow row = window.Form.Jcon.PreDataSet.CurrentDataSet.Tables[window.Form.Jcon.IniParameter.DATATABLE_NAME].Rows.Find(1L);
				Assert.Equal("q1 edited", row[row.Table.TableName + "_subject"]);
				Assert.Equal("a1 edited", row[row.Table.TableName + "_body"]);
				Assert.True((bool)row[row.Table.TableName + "_mark"]);
				Assert.True(window.Form.HasDataChanges);
			}
		}

		[Fact]
		public void MovingByMenuButtonsAndKeysFollowsCounterAndId()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2", "q3");
				window.Form.mi_moveBof.PerformClick();
				Assert.Equal(new[] { "1", "1/3", "q1" }, Shown(window.Form));
				// BT_Previous is disabled on the first question.
				Assert.False(window.Form.BT_Previous.Enabled);
				window.Form.mi_moveNext.PerformClick();
				Assert.Equal(new[] { "2", "2/3", "q2" }, Shown(window.Form));
				window.Form.BT_Next.PerformClick();
				Assert.Equal(new[] { "3", "3/3", "q3" }, Shown(window.Form));
				window.Form.mi_movePrevious.PerformClick();
				window.Form.BT_Previous.PerformClick();
				Assert.Equal(new[] { "1", "1/3", "q1" }, Shown(window.Form));
				window.Form.mi_moveEof.PerformClick();
				Assert.Equal(new[] { "3", "3/3", "q3" }, Shown(window.Form));
				window.Form.BT_Next.PerformClick();
				// Next from the last question reaches the new-question slot with the counter still
				// at 3/3; Previous returns to q3.
				Assert.Equal(new[] { "新しい問題", "3/3", "" }, Shown(window.Form));
				window.Form.BT_Previous.PerformClick();
				Assert.Equal(new[] { "3", "3/3", "q3" }, Shown(window.Form));

				// Ctrl+Home, Ctrl+Right, Ctrl+Left and Ctrl+End do first, next, previous and last.
				window.Press(Keys.Control | Keys.Home);
				Assert.Equal("1", window.Form.tx_ID.Text);
				window.Press(Keys.Control | Keys.Right);
				Assert.Equal("2", window.Form.tx_ID.Text);
				window.Press(Keys.Control | Keys.Left);
				Assert.Equal("1", window.Form.tx_ID.Text);
				window.Press(Keys.Control | Keys.End);
				Assert.Equal("3", window.Form.tx_ID.Text);
			}
		}

		[Fact]
		public void IdJumpShowsTheRecordOrSaysWhy()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2", "q3");
				window.Press(Keys.F2);
				// F2 puts focus in the id box, and Enter there jumps to the typed id.
				Assert.True(window.Form.tx_ID.Focused);
				window.Form.tx_ID.Text = "2";
				window.Press(Keys.Enter);
				Assert.Equal(new[] { "2", "2/3", "q2" }, Shown(window.Form));

				window.Press(Keys.F2);
				window.Form.tx_ID.Text = "two";
				// Non-numeric text and an unknown id each give one message, and the shown question
				// stays q2.
				Assert.Contains("数字", window.Answer(() => window.Press(Keys.Enter)).Single());
				window.Press(Keys.F2);
				window.Form.tx_ID.Text = "9";
				Assert.Contains("ID: 9 が見つかりませんでした", window.Answer(() => window.Press(Keys.Enter)).Single());
				Assert.Equal("q2", window.Form.tx_PresentSubject.Text);
			}
		}

		[Fact]
		public void TableOfContentsListsHeadersAndJumpsToThem()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("歴史\n鎌倉", "歴史\n江戸", "地理\n川", "一行だけ");
				// The set is saved first, and the empty result means the save-as showed no
				// message.
				Assert.Empty(window.Answer(() => window.Form.mi_saveAsFile.PerformClick(), window.FilePath("toc")));
				MenuItem create = window.Form.mi_moveHeaderIndex.MenuItems.Cast<MenuItem>().Single(m => m.Text == "目次を作成");
				var shown = window.Answer(() => create.PerformClick());
				// Only subjects with a line break give a header, and the two sharing 歴史 merge, so
				// 4 questions give 2 entries.
				Assert.Contains("2 件の目次を作成しました", shown.Last());
				MenuItem[] headers = window.Form.mi_moveHeaderIndex.MenuItems.Cast<MenuItem>().Take(2).ToArray();
				Assert.Equal(new[] { "歴史", "地理" }, headers.Select(m => m.Text).ToArray());
				headers[1].PerformClick();
				// The subject box shows the stored LF line break as CRLF.
				Assert.Equal(new[] { "3", "3/4", "地理\r\n川" }, Shown(window.Form));
			}
		}

		[Fact]
		public void CentreButtonRevealsThenGoesOnAndOffersTheFirstAtTheEnd()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				PagingForm form = window.Form;
				form.mi_moveBof.PerformClick();
				// The body is hidden by drawing it in its background colour. One BT_Open press
				// reveals it and switches the button text to AUTOSLIDE_TEXT; the next press moves
				// on.
				Assert.Equal(form.tx_PresentBody.ForeColor, form.tx_PresentBody.BackColor);
				Assert.Equal(form.Jcon.IniParameter.OPEN_TEXT, form.BT_Open.Text);
				form.BT_Open.PerformClick();
				Assert.NotEqual(form.tx_PresentBody.ForeColor, form.tx_PresentBody.BackColor);
				Assert.Equal(form.Jcon.IniParameter.AUTOSLIDE_TEXT, form.BT_Open.Text);
				form.BT_Open.PerformClick();
				Assert.Equal(new[] { "2", "2/2", "q2" }, Shown(form));
				form.BT_Open.PerformClick();
				// On the last question, once it is revealed, another press asks a question, and
				// Yes returns to the first.
				var shown = window.Answer(() => form.BT_Open.PerformClick(), DialogResult.Yes);
				Assert.Contains("先頭へ移動しますか?", shown.Single());
				Assert.Equal(new[] { "1", "1/2", "q1" }, Shown(form));

				// mi_hiddenTop hides the subject the same way, and BT_Open reveals it.
				form.mi_hiddenTop.PerformClick();
				Assert.Equal(form.tx_PresentSubject.ForeColor, form.tx_PresentSubject.BackColor);
				form.BT_Open.PerformClick();
				Assert.NotEqual(form.tx_PresentSubject.ForeColor, form.tx_PresentSubject.BackColor);
			}
		}

		[Fact]
		public void MarkColoursTheQuestionAndIsSavedWithTheFile()
		{
			using (Window window = new Window())
			{
				window.AddQuestions("q1", "q2");
				PagingForm form = window.Form;
				form.mi_moveBof.PerformClick();
				// mi_markedRecords stays disabled until some question is marked.
				Assert.False(form.mi_markedRecords.Enabled);
				window.Click(form.cb_PresentMark);
				Assert.Equal(Color.FromArgb(form.Jcon.IniParameter.DEF_MARKED_COLOR2), form.tx_PresentSubject.BackColor);
				Assert.True(form.mi_markedRecords.Enabled);
				window.Answer(() => form.mi_saveAsFile.PerformClick(), window.FilePath("marked"));
				// The saved file holds the mark as a record_mark element set to true.
				Assert.Contains("<record_mark>true</record_mark>", System.IO.File.ReadAllText(form.Jcon.PreDataSet.FilePath));
				Assert.True(form.cb_PresentMark.Checked);
			}
		}
	}
}
