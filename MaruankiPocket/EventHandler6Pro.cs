/*
 * Arrow-key navigation for the paging form on this device, plus a few overrides that sync buttons
 * after paging. Up and Down move focus around a ring of ID box, subject, body, the dummy box or
 * open button, and the mark checkbox. A subject or body box whose back and fore colors are equal
 * is treated as unused and skipped. Inside a multi-row subject or body, focus leaves only from the
 * first or last row. Those rows are found by comparing the caret with the row bounds on presen, so
 * each key handler calls SetCaretInfo before reading them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JupiterSmartSE
{
	public class EventHandler6Pro : EventHandlerSmart
	{
		/// <summary>
		/// The form reference goes to the base class; every handler below reads targetForm and
		/// searchForm from there.
		/// </summary>
		public EventHandler6Pro(ref PagingForm argTargetForm) : base(ref argTargetForm)
		{
			
		}

		#region キーハンドラ
		// ↑
		public override void KeysUp()
		{
			// Runs before any Bof/Eof bound on presen is read, so the row checks below use the
			// current caret.
			targetForm.presen.SetCaretInfo();
			// AcceptsReturn is switched off around each focus change below and restored from these
			// saved values.
			bool subjectAcceptsReturn = targetForm.tx_PresentSubject.AcceptsReturn;
			bool bodyAcceptsReturn = targetForm.tx_PresentBody.AcceptsReturn;

			// Focus moves upward in this order: open button, dummy, body or subject, ID, and back
			// to dummy.
			if(targetForm.BT_Open.Focused)
			{
				// 開くボタンのフォーカス移動準備。
				targetForm.tx_dummy.Focus();
			}
			else if(targetForm.tx_dummy.Focused)
			{
				// The body is the target only if it is visible and its colors differ; equal back
				// and fore colors mark a box as unused.
				if(targetForm.tx_PresentBody.Visible && targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor)
				{
					// 利用する件名か本文かでフォーカスを切り分ける。
					targetForm.tx_PresentBody.Focus();
					targetForm.tx_PresentBody.ScrollToCaret();
				}
				else
				{
					targetForm.tx_PresentSubject.Focus();
					targetForm.tx_PresentSubject.ScrollToCaret();
				}
			}
			else if(targetForm.tx_PresentBody.Focused)
			{
				// When the caret is not on the body's first row, this handler does nothing.
				if(IsBodyBofRow(targetForm.tx_PresentBody.SelectionStart))
				{
					// Leaving takes two presses. For example, if the first row starts at 0 and the
					// caret is at 5, the first Up sets the caret to 0 and the second Up moves
					// focus.
					if(targetForm.presen.BodyBofStart == targetForm.tx_PresentBody.SelectionStart ||
						targetForm.tx_PresentBody.SelectionStart == 0)
					{
						// Switched off only while focus moves, then restored from the value saved
						// on entry.
						targetForm.tx_PresentBody.AcceptsReturn = false;
						if(targetForm.tx_PresentSubject.Visible && targetForm.tx_PresentSubject.BackColor != targetForm.tx_PresentSubject.ForeColor)
						{
							// input : 本文
							// next  : 件名
							targetForm.tx_PresentSubject.Focus();
							targetForm.tx_PresentSubject.ScrollToCaret();
						}
						else
						{
							// input : 本文と件名（未使用）
							// next  : ID
							targetForm.tx_ID.Focus();					
						}
						targetForm.tx_PresentBody.AcceptsReturn = bodyAcceptsReturn;
						targetForm.tx_PresentBody.ScrollToCaret();
					}
					else
					{
						// On the first row but not yet at its start, the caret jumps to the row
						// start instead of leaving.
						targetForm.tx_PresentBody.SelectionStart = targetForm.presen.BodyBofStart;
						targetForm.tx_PresentBody.ScrollToCaret();						
					}
				}
			}
			else if(targetForm.tx_PresentSubject.Focused)
			{
				// Works the same way as the body case above, except that the only exit is to the
				// ID box.
				if(IsSubjectBofRow(targetForm.tx_PresentSubject.SelectionStart))
				{
					if(targetForm.presen.SubjectBofStart == targetForm.tx_PresentSubject.SelectionStart ||
						targetForm.tx_PresentSubject.SelectionStart == 0)
					{
						targetForm.tx_PresentSubject.AcceptsReturn = false;
						// input : 件名
						// next  : ID
						targetForm.tx_ID.Focus();
						targetForm.tx_PresentSubject.AcceptsReturn = subjectAcceptsReturn;
						targetForm.tx_PresentSubject.ScrollToCaret();
					}
					else
					{
						targetForm.tx_PresentSubject.SelectionStart = targetForm.presen.SubjectBofStart;
						targetForm.tx_PresentSubject.ScrollToCaret();
					}
				}
			}
			else if(targetForm.tx_ID.Focused)
			{
				// The dummy box's text is copied into the ID box before focus returns to the dummy
				// box, whether or not the open button is enabled.
				targetForm.tx_ID.Text = targetForm.tx_dummy.Text;
				if(targetForm.BT_Open.Enabled)
				{
					// 開くボタンのフォーカス移動準備。
					targetForm.tx_dummy.Focus();				
				}
				else
				{
					targetForm.tx_dummy.Focus();
				}
			}
			else if(targetForm.cb_PresentMark.Focused)
			{
				// From the mark checkbox, Up always goes to the dummy box.
				if(targetForm.BT_Open.Enabled)
				{
					// 開くボタンのフォーカス移動準備。
					targetForm.tx_dummy.Focus();				
				}
				else
				{
					targetForm.tx_dummy.Focus();
				}
			}
		}
		
		// ↓
		public override void KeysDown()
		{
			targetForm.presen.SetCaretInfo();
			bool subjectAcceptsReturn = targetForm.tx_PresentSubject.AcceptsReturn;
			bool bodyAcceptsReturn = targetForm.tx_PresentBody.AcceptsReturn;
			// Down from the dummy box or open button focuses the mark checkbox, flips its state
			// and runs the click handler so the flip is acted on.
			if(targetForm.tx_dummy.Focused || targetForm.BT_Open.Focused)
			{
				targetForm.cb_PresentMark.Focus();
				targetForm.LL_Open.ForeColor = Color.Blue;
				if(targetForm.cb_PresentMark.Checked)
				{
					targetForm.cb_PresentMark.Checked = false;
				}
				else
				{ 
					targetForm.cb_PresentMark.Checked = true;
				}
				cb_PresentMark_Click();
			}
			else if(targetForm.tx_PresentBody.Focused)
			{
				// Focus leaves the body only from its last row.
				if(IsBodyEofRow(targetForm.tx_PresentBody.SelectionStart))
				{
					// Leaves when the caret is at BodyEofEnd or at the text end; otherwise it
					// jumps to BodyEofEnd. For example, with a last row of 20..30 and the caret at
					// 22, the first Down moves the caret to 30 and the second leaves.
					if(targetForm.presen.BodyEofEnd == targetForm.tx_PresentBody.SelectionStart)
					{
						targetForm.tx_PresentBody.AcceptsReturn = false;
						// The next stop is the open button if it is enabled, otherwise the dummy
						// box.
						if(targetForm.BT_Open.Enabled)
						{
							// フォーカス移動準備。
							targetForm.BT_Open.Focus();
						}
						else
						{
							// フォーカス移動準備。
							targetForm.tx_dummy.Focus();
						}
						targetForm.tx_PresentBody.AcceptsReturn = bodyAcceptsReturn;
						targetForm.tx_PresentBody.ScrollToCaret();
					}
					else if(targetForm.tx_PresentBody.SelectionStart == targetForm.tx_PresentBody.Text.Length)
					{
						targetForm.tx_PresentBody.AcceptsReturn = false;
						if(targetForm.BT_Open.Enabled)
						{
							// フォーカス移動準備。
							targetForm.BT_Open.Focus();
						}
						else
						{
							// フォーカス移動準備。
							targetForm.tx_dummy.Focus();
						}
						targetForm.tx_PresentBody.AcceptsReturn = bodyAcceptsReturn;
						targetForm.tx_PresentBody.ScrollToCaret();
					}
					else
					{
						targetForm.tx_PresentBody.SelectionStart = targetForm.presen.BodyEofEnd;
						targetForm.tx_PresentBody.ScrollToCaret();						
					}
				}
			}
			else if(targetForm.tx_PresentSubject.Focused)
			{
				if(IsSubjectEofRow(targetForm.tx_PresentSubject.SelectionStart))
				{
					if(targetForm.presen.SubjectEofEnd == targetForm.tx_PresentSubject.SelectionStart)
					{
						targetForm.tx_PresentSubject.AcceptsReturn = false;
						// From the subject, focus goes to the body if it is in use; otherwise it
						// goes to the open button or dummy box.
						if(targetForm.tx_PresentBody.Visible && targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor)
						{
							// input : 件名
							// next  : 本文
							targetForm.tx_PresentBody.Focus();
							targetForm.tx_PresentBody.ScrollToCaret();
						}
						else
						{
							// input : 件名と本文（未使用）
							if(targetForm.BT_Open.Enabled)
							{
								// フォーカス移動準備。
								targetForm.BT_Open.Focus();
							}
							else
							{
								// フォーカス移動準備。
								targetForm.tx_dummy.Focus();
							}
						}
						targetForm.tx_PresentSubject.AcceptsReturn = subjectAcceptsReturn;
						targetForm.tx_PresentSubject.ScrollToCaret();
					}
					else if(targetForm.tx_PresentSubject.SelectionStart == targetForm.tx_PresentSubject.Text.Length)
					{
						targetForm.tx_PresentSubject.AcceptsReturn = false;
						if(targetForm.tx_PresentBody.Visible && targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor)
						{
							// input : 件名
							// next  : 本文
							targetForm.tx_PresentBody.Focus();
							targetForm.tx_PresentBody.ScrollToCaret();
						}
						else
						{
							// input : 件名と本文（未使用）
							if(targetForm.BT_Open.Enabled)
							{
								// フォーカス移動準備。
								targetForm.BT_Open.Focus();
							}
							else
							{
								// フォーカス移動準備。
								targetForm.tx_dummy.Focus();
							}
						}
						targetForm.tx_PresentSubject.AcceptsReturn = subjectAcceptsReturn;
						targetForm.tx_PresentSubject.ScrollToCaret();
					}
					else
					{
						// On the last row but not at its end, the caret jumps to SubjectEofEnd.
						targetForm.tx_PresentSubject.SelectionStart = targetForm.presen.SubjectEofEnd;
						targetForm.tx_PresentSubject.ScrollToCaret();						
					}
				}
			}
			else if(targetForm.tx_ID.Focused)
			{
				// From ID, focus goes to the subject if it is in use, otherwise straight to the
				// body.
				if(targetForm.tx_PresentSubject.Visible && targetForm.tx_PresentSubject.BackColor != targetForm.tx_PresentSubject.ForeColor)
				{
					// input : ID
					// next  : 件名
					targetForm.tx_PresentSubject.Focus();
					targetForm.tx_PresentSubject.ScrollToCaret();
				}
				else
				{
					// input : ID
					// next  : 本文
					targetForm.tx_PresentBody.Focus();
					targetForm.tx_PresentBody.ScrollToCaret();
				}
			}
		}
		
		// 件名のカーソルが先頭行にあるか
		private bool IsSubjectBofRow(int currentIndex)
		{
			// 選択位置が先頭行の範囲内
			if( targetForm.presen.SubjectBofStart <= currentIndex
				&& targetForm.presen.SubjectBofEnd >= currentIndex)
			{
				// Both bounds are inclusive. For example, with a first row of 0..8, index 8 still
				// counts as the first row.
				return true;
			}
			// 文字が空
			if( targetForm.presen.SubjectBofStart == -1
				&& targetForm.presen.SubjectBofEnd == -1
				&& targetForm.tx_PresentSubject.Text.Length==0)
			{
				// Bounds of -1 together with empty text mean there is no row at all; that counts
				// as the first row.
				return true;
			}
			// 現在のカーソル位置が先頭
			if(currentIndex == 0)
			{
				// Caret index 0 is accepted even when it falls outside the stored bounds.
				return true;
			}
			return false;
		}

		// 件名のカーソルが最終行にあるか
		private bool IsSubjectEofRow(int currentIndex)
		{
			// 選択位置が最終行の範囲内
			if( targetForm.presen.SubjectEofStart <= currentIndex
				&& targetForm.presen.SubjectEofEnd >= currentIndex)
			{
				// The last-row range is inclusive at both ends.
				return true;
			}
			// 文字が空
			if( targetForm.presen.SubjectEofStart == -1
				&& targetForm.presen.SubjectEofEnd == -1
				&& targetForm.tx_PresentSubject.Text.Length==0)
			{
				return true;
			}
			// 現在のカーソル位置が最後
			if(targetForm.tx_PresentSubject.Text.Length == currentIndex)
			{
				// A caret at the text end also counts as the last row.
				return true;
			}
			return false;
		}
		
		// 本文のカーソルが先頭行にあるか
		private bool IsBodyBofRow(int currentIndex)
		{
			// 選択位置が先頭行の範囲内
			if( targetForm.presen.BodyBofStart <= currentIndex
				&& targetForm.presen.BodyBofEnd >= currentIndex)
			{
				// Unlike the subject check, caret index 0 alone is not accepted here.
				return true;
			}
			// 文字が空
			if( targetForm.presen.BodyBofStart == -1
				&& targetForm.presen.BodyBofEnd == -1
				&& targetForm.tx_PresentBody.Text.Length==0)
			{
				// An empty body with -1 bounds counts as the first row.
				return true;
			}
			return false;
		}

		// 本文のカーソルが最終行にあるか
		private bool IsBodyEofRow(int currentIndex)
		{
			// 選択位置が最終行の範囲内
			if( targetForm.presen.BodyEofStart <= currentIndex
				&& targetForm.presen.BodyEofEnd >= currentIndex)
			{
				return true;
			}
			// 文字が空
			if( targetForm.presen.BodyBofStart == -1
				&& targetForm.presen.BodyBofEnd == -1
				&& targetForm.tx_PresentBody.Text.Length==0)
			{
				// An empty body counts as the last row.
				return true;
			}
			// 現在のカーソル位置が最後
			if(targetForm.tx_PresentBody.Text.Length == currentIndex)
			{
				// A caret after the final character counts as the last row even outside the stored
				// bounds.
				return true;
			}
			return false;
		}
		#endregion

		#region 一般関数
		
		/// <summary>
		/// Both file-dialog methods forward their arguments unchanged to the base class, including
		/// the ref path.
		/// </summary>
		public override bool HasFilePath(
			string formText, 
			string openInitialDirectory, 
			string openPathFilter, 
			ref string openedFilePath)
		{	
			return base.HasFilePath(formText, openInitialDirectory, openPathFilter , ref openedFilePath);
		}

		public override bool HasSaveFilePath(
			string formText, 
			string fileName, 
			string saveInitialDirectory, 
			string savePathFilter, 
			ref string savedFilePath, 
			string defaultExtension)
		{	
			return base.HasSaveFilePath(
				formText, 
				fileName, 
				saveInitialDirectory, 
				savePathFilter, 
				ref savedFilePath, 
				defaultExtension);
		}

		#endregion
		
		#region 検索画面のハンドル
		public override void tx_KeyWord_Enter()
		{		    
		    // The grid's DataSource is cast to DataTable here.
		    DataTable dt = (DataTable)this.searchForm.dg_SearchedResult.DataSource;
		    // A jump happens only for a non-empty keyword with exactly one result row. That row's
		    // "<TargetTableName>_id" column goes into the ID box, and the ID search runs. For
		    // example, table "foo" reads column "foo_id".
		    if( !this.searchForm.tx_KeyWord.Text.Equals(string.Empty) && dt.Rows.Count == 1)
			{
		    	DataRow dr = dt.Rows[0]; 
				this.targetForm.tx_ID.Text = Convert.ToString(dr[this.searchForm.TargetTableName + "_id"]);
				this.targetForm.eventHandler.tx_IDSearch();
			}
			// The search form closes whether or not a jump happened.
			this.searchForm.Close();
		}
		
		public override void tx_dummy_GotFocus()
		{
			base.tx_dummy_GotFocus();
			// The base handler runs first; the button then takes the link label's color.
			targetForm.BT_Open.ForeColor = targetForm.LL_Open.ForeColor;
		}

		public override void tx_dummy_LostFocus()
		{
			base.tx_dummy_LostFocus();
			targetForm.BT_Open.ForeColor = targetForm.LL_Open.ForeColor;
		}
		#endregion

		#region ボタン詰め替え
		public override void LL_Next_Click()
		{
			// The base pages first, which updates the link labels. Their text and enabled states
			// are then copied onto the three buttons so the buttons mirror them.
			base.LL_Next_Click();
			// 詰め替え
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
		}
		
		public override void LL_Open_Click()
		{
			// Applies the same label-to-button copy after the open action.
			base.LL_Open_Click();
			// 詰め替え
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
		}
		
		public override void LL_Previous_Click()
		{
			// Applies the same label-to-button copy after moving back.
			base.LL_Previous_Click();
			// 詰め替え
			this.targetForm.BT_Previous.Text = this.targetForm.LL_Previous.Text;
			this.targetForm.BT_Open.Text = this.targetForm.LL_Open.Text;
			this.targetForm.BT_Next.Text = this.targetForm.LL_Next.Text;
			this.targetForm.BT_Previous.Enabled = this.targetForm.LL_Previous.Enabled;
			this.targetForm.BT_Open.Enabled = this.targetForm.LL_Open.Enabled;
			this.targetForm.BT_Next.Enabled = this.targetForm.LL_Next.Enabled;
		}
		#endregion
	}
}
