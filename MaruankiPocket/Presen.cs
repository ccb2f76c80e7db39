/*
 * Drives how a paging form shows the current record held in targetForm.Jcon. It sets window size
 * and text box heights, colors, fonts, visibility, tab order, the ID and counter labels, which
 * navigation links and menu items are enabled, and the first and last phrase boundaries of each
 * text box. RefreshInitial sends work through the form's own presenter: RefreshControl(bool, bool)
 * optionally runs the one-argument initialisation first, and RefreshMenu(bool) optionally rebuilds
 * the whole menu before setting the record-dependent items. Every setting is read from
 * Jcon.PreDataSet, Jcon.IniParameter and Jcon.CurRecord, so those must be loaded before any
 * refresh runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Jupiter;
using Evdavio;
using Lc;

namespace JupiterSmartSE
{
	public class Presen: IPresen
	{
		/// <summary>
		/// The form every method reads and writes; it is set once in the constructor and never
		/// replaced.
		/// </summary>
		protected PagingForm	targetForm;
		public SearchForm		searchForm;
		/// <summary>
		/// Vertical gap in pixels. ResizeTextBox1 subtracts it in full, and ResizeTextBox2
		/// subtracts half of it (integer division, so 4 gives 2).
		/// </summary>
		public int				mgnHight = 4;
		public int				mgnWidth;
		/// <summary>
		/// Phrase separator searched by the caret helpers. targetPeriodLength must be set to its
		/// length, because GetEofStart cuts and removes exactly that many characters.
		/// </summary>
		public string			targetPeriod = "";
		/// <summary>
		/// Static, so it counts every ResizeForm call that gets past the null check, across all
		/// instances.
		/// </summary>
		public static int		subjectResizeCount;
		/// <summary>
		/// Guards the constructor. It is private and nothing in this class lowers it, so only one
		/// Presen can ever be built in the process.
		/// </summary>
		private static int		presentCount;
		public int				targetPeriodLength;
		/// <summary>
		/// The Subject and Body Bof/Eof fields are filled only by SetCaretInfo. Bof gives the start
		/// and end of the first phrase, Eof gives the start and end of the last phrase, and all
		/// four are -1 when the box is empty.
		/// </summary>
		public int				SubjectBofStart;
		public int				SubjectBofEnd;
		public int				SubjectEofStart;
		public int				SubjectEofEnd;
		public int				BodyBofStart;
		public int				BodyBofEnd;
		public int				BodyEofStart;
		public int				BodyEofEnd;
		#region 来歴
		/// <summary>
		/// Throws on any second construction, even if the first instance is no longer used, because
		/// presentCount only ever rises.
		/// </summary>
		public Presen(ref PagingForm argTargetForm)
		{
			if (presentCount != 0)
			{
				throw new Exception("This was already created!");
			}
			else
			{
				presentCount ++;
			}
			this.targetForm	= argTargetForm;
		}

		/// <summary>
		/// Does nothing until Jcon exists. A stored width or height of zero or less keeps the
		/// form's current size. The layout mode then decides between one tall subject box and a
		/// subject/body split.
		/// </summary>
		public virtual void ResizeForm()
		{
			if (targetForm.Jcon == null)
			{
				return;
			}
			//表示サイズの設定
			if (targetForm.Jcon.PreDataSet.PresentFormHeight > 0)
			{
				targetForm.Height	= targetForm.Jcon.PreDataSet.PresentFormHeight;
			}
			if (targetForm.Jcon.PreDataSet.PresentFormWidth > 0)
			{
				targetForm.Width	= targetForm.Jcon.PreDataSet.PresentFormWidth;
			}
			targetForm.tx_PresentSubject.MaxLength = targetForm.Jcon.IniParameter.MAX_STRING_LENGTH;
			targetForm.tx_PresentBody.MaxLength = targetForm.Jcon.IniParameter.MAX_STRING_LENGTH;
			if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
			{
				ResizeTextBox1();
			}
			else
			{
				ResizeTextBox2();
			}
			subjectResizeCount++;
		}
		
		/// <summary>
		/// Centres on the primary screen using integer division. For example, a 1024x768 screen and
		/// a 400x300 form give the location (312, 234). A form larger than the screen gets negative
		/// coordinates.
		/// </summary>
		public void MoveCenterForm()
		{
			Rectangle targetRectangle = Screen.PrimaryScreen.Bounds;
			targetForm.Location = new Point((targetRectangle.Width - targetForm.Width) / 2, (targetRectangle.Height - targetForm.Height) / 2);
		}
		
		/// <summary>
		/// Moves focus to the dummy box before refreshing. The call goes through targetForm.presen
		/// rather than this, so whichever presenter the form holds does the work.
		/// </summary>
		public virtual void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial)
		{
			targetForm.tx_dummy.Focus();
			targetForm.presen.RefreshControl(isNeedInitial, isNeedTitleInitial);
		}

		/// <summary>
		/// Same as the two-argument overload, then refreshes the menu. isParamChanged decides
		/// whether the full menu is rebuilt or only the record-dependent items are updated.
		/// </summary>
		public virtual void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial, bool isParamChanged)
		{
			targetForm.tx_dummy.Focus();
			targetForm.presen.RefreshControl(isNeedInitial, isNeedTitleInitial);
			targetForm.presen.RefreshMenu(isParamChanged);
		}
		
		/// <summary>
		/// Static setup that does not depend on the current record's position. It covers tab order,
		/// colors, word wrap, fonts and the window title. The two-argument RefreshControl calls it
		/// first when isNeedInitial is true.
		/// </summary>
		public virtual void RefreshControl(bool isNeedTitleInitial)
		{
			targetForm.tx_dummy.TabIndex		= 0;
			targetForm.tx_ID.TabIndex		= 1;
			targetForm.tx_PresentSubject.TabIndex	= 2;
			targetForm.tx_PresentBody.TabIndex	= 3;
			targetForm.LL_Open.TabIndex			= 4;
			targetForm.cb_PresentMark.TabIndex	= 5;
			targetForm.LL_Previous.TabIndex		= 6;
			targetForm.LL_Next.TabIndex			= 7;

			// This writes to the shared data set, not just the UI. Afterwards tx_ID shows "------"
			// and RefreshMenu disables saving and editing.
			if(targetForm.IsFreeProduct)
			{
				targetForm.Jcon.PreDataSet.IsOriginalReadOnly = true;
				targetForm.Jcon.PreDataSet.IsPresentReadOnly = true;
			}
			//ﾃｷｽﾄﾎﾞｯｸｽの表示属性
			if(targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
			{
				// The default back colors are assigned first so that a marked record can overwrite
				// both with DEF_MARKED_COLOR2.
				targetForm.lb_SubjectTag.Visible = true;
				targetForm.lb_BodyTag.Visible = false;
				targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
				targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
				if(targetForm.Jcon.CurRecord.PresentMark)
				{
					targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
				}
			}
			targetForm.tx_PresentSubject.Visible = true;
			targetForm.tx_PresentBody.Visible = true;

			//折り返し可能か
			targetForm.tx_PresentSubject.WordWrap = targetForm.Jcon.PreDataSet.IsPresentOrikaesi;
			// The same wrap flag applies to both boxes.
			targetForm.tx_PresentBody.WordWrap = targetForm.Jcon.PreDataSet.IsPresentOrikaesi;
			
			//ﾌｫﾝﾄの設定
			Font	fnt = Jupiter.Controller.SetFont(targetForm.Jcon.PreDataSet.PresentSubjectFontName, targetForm.Jcon.PreDataSet.PresentSubjectFontSize, targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold, targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic, targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout, targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline);
			// Both fonts are built in every case but are assigned only in the non-free product, so
			// the free product keeps the boxes' existing fonts.
			Font	fon = Jupiter.Controller.SetFont(targetForm.Jcon.PreDataSet.PresentBodyFontName, targetForm.Jcon.PreDataSet.PresentBodyFontSize, targetForm.Jcon.PreDataSet.IsPresentBodyFontBold, targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic, targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout, targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline);
			targetForm.tx_PresentSubject.ForeColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectFontColor);
			targetForm.tx_PresentBody.ForeColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyFontColor);
			if(!targetForm.IsFreeProduct)
			{
				targetForm.tx_PresentSubject.Font = fnt;
			}
			if(!targetForm.IsFreeProduct)
			{
				targetForm.tx_PresentBody.Font = fon;
			}

			string	FileName;
			// The title changes only on request. An empty FilePath gives DEF_CREATED_FILENAME;
			// otherwise only the file name part is used, so "C:\data\quiz.xml" becomes "quiz.xml".
			if(isNeedTitleInitial == true)
			{
				FileName = "";
				if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty))
				{
					FileName = targetForm.Jcon.IniParameter.DEF_CREATED_FILENAME;
				}
				else
				{
					FileName = Path.GetFileName(targetForm.Jcon.PreDataSet.FilePath);
				}
				targetForm.Text					= FileName;
			}
		}
		
		/// <summary>
		/// Chooses one of three display modes. Single box shows only the subject. "nothing", or a
		/// new record with Id 0, shows both boxes in normal colors. "up" or "down" hides one box by
		/// painting its background in its own text color. It then loads the text, the ID, the links
		/// and the position counter.
		/// </summary>
		public virtual void RefreshControl(bool isNeedInitial, bool isNeedTitleInitial)
		{
			//ｺﾝﾄﾛｰﾙを初期化する
			if(isNeedInitial)
			{
				RefreshControl(isNeedTitleInitial);
			}
			// In this mode the body box is hidden here; RefreshControlSingle later swaps which
			// half is visible.
			if(targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)//ﾃｷｽﾄを単独で表示する場合
			{
				targetForm.lb_SubjectTag.Visible = true;
				targetForm.lb_BodyTag.Visible = false;
				targetForm.tx_PresentSubject.Visible = true;
				targetForm.tx_PresentBody.Visible = false;
				targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
				targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
				if(targetForm.Jcon.CurRecord.PresentMark)
				{
					targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
				}
			}
			else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("nothing") || targetForm.Jcon.CurRecord.Id == 0)
			{
				// A new record (Id 0) is always shown fully, whatever hidden mode is configured.
				targetForm.lb_SubjectTag.Visible = true;
				targetForm.lb_BodyTag.Visible = true;
				targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
				targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
				if(targetForm.Jcon.CurRecord.PresentMark)
				{
					targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
				}
			}
			else
			{
				// The subject text stays in the box but becomes unreadable because background
				// equals foreground. The mark color is applied only to the box that stays
				// readable.
				if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("up"))//上下が入れ代わる
				{
					targetForm.lb_SubjectTag.Visible = false;
					targetForm.lb_BodyTag.Visible = true;
					targetForm.tx_PresentSubject.BackColor = targetForm.tx_PresentSubject.ForeColor;
					targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
					if(targetForm.Jcon.CurRecord.PresentMark)
					{
						targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					}
				}
				// This mirrors the "up" case for the body box.
				if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("down"))//上下が入れ代わる
				{
					targetForm.lb_SubjectTag.Visible = true;
					targetForm.lb_BodyTag.Visible = false;
					targetForm.tx_PresentBody.BackColor = targetForm.tx_PresentBody.ForeColor;
					targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
					if(targetForm.Jcon.CurRecord.PresentMark)
					{
						targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					}
				}
			}
			//ﾃｷｽﾄﾎﾞｯｸｽをそれぞれ表示する
			targetForm.tx_PresentSubject.Text = targetForm.Jcon.CurRecord.PresentSubject.Replace("\n", "\r\n");
			// Both boxes get "\n" replaced with "\r\n" so that line breaks display in the TextBox.
			targetForm.tx_PresentBody.Text = targetForm.Jcon.CurRecord.PresentBody.Replace("\n", "\r\n");
			targetForm.cb_PresentMark.Checked = targetForm.Jcon.CurRecord.PresentMark;
			// The current Id is written back to the data set as an int.
			targetForm.Jcon.PreDataSet.PresentCurrentId = (int)targetForm.Jcon.CurRecord.Id;

			//問題ＩＤを表示する
			if (targetForm.Jcon.CurRecord.Id == 0)
			{//新しい問題の場合
				// A new record has Id 0. Read-only mode hides the real Id behind "------".
				// tx_dummy copies whatever text ends up here.
				targetForm.tx_ID.Text = "新しい問題";
			}//新しい問題の場合
			else
			{
				if (targetForm.Jcon.PreDataSet.IsPresentReadOnly)
				{//読み取り専用で開いている場合
					targetForm.tx_ID.Text = "------";
				}//読み取り専用で開いている場合
				else
				{
					targetForm.tx_ID.Text = targetForm.Jcon.CurRecord.Id.ToString();
				}
			}
			targetForm.tx_dummy.Text = targetForm.tx_ID.Text;
			//初期設定値を表示する
			targetForm.cb_PresentMark.Text = targetForm.Jcon.IniParameter.MARK_TEXT;
			targetForm.LL_Previous.Text = targetForm.Jcon.IniParameter.PREVIOUS_TEXT;
			targetForm.LL_Previous.Enabled = true;
			targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
			targetForm.LL_Open.Enabled = true;
			targetForm.LL_Next.Text = targetForm.Jcon.IniParameter.NEXT_TEXT;
			targetForm.LL_Next.Enabled = true;
			
			// In single box mode, the record counts as started only once the body half is visible.
			// So at the first record, Previous stays enabled only while the body is showing. Next
			// at the last record is allowed only when the body shows, the mode is sequential and
			// unmarked, and CanInsert is true.
			if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)//ﾃｷｽﾄを単独で表示する場合
			{
				if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
				{
					targetForm.LL_Previous.Enabled = targetForm.tx_PresentBody.Visible;
				}
				if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof && targetForm.tx_PresentBody.Visible)
				{
					if (targetForm.Jcon.PreDataSet.IsPresentSequential && !targetForm.Jcon.PreDataSet.IsPresentMark)
					{
						targetForm.LL_Next.Enabled = targetForm.Jcon.CurRecord.CanInsert;
					}
					else
					{
						targetForm.LL_Next.Enabled = false;
					}
				}
			}
			else
			{
				// In two-box mode, Previous is simply off at the first record. A new record
				// relabels Open as AUTOSLIDE_TEXT, and Open is useless when nothing is hidden.
				if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
				{
					targetForm.LL_Previous.Enabled = false;
				}
				if (targetForm.Jcon.CurRecord.Id == 0)
				{
					targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT;
				}
				if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("nothing"))
				{
					targetForm.LL_Open.Enabled = false;
				}
				if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof)
				{
					if (targetForm.Jcon.PreDataSet.IsPresentSequential && !targetForm.Jcon.PreDataSet.IsPresentMark)
					{
						targetForm.LL_Next.Enabled = targetForm.Jcon.CurRecord.CanInsert;
					}
					else
					{
						targetForm.LL_Next.Enabled = false;
					}
				}
			}

			// The counter is built from the position of the current Id in ResultArrey. For
			// example, with ResultArrey {"5","9","12"} and Id 9, Value becomes 2 and the label
			// reads "2/3". With Id 0 (a new item), Value becomes RowCount.
			if(targetForm.Jcon.CurRecord.CurrentRowTable.RowCount > 0)
			{
				targetForm.pb_Level.Maximum = targetForm.Jcon.CurRecord.CurrentRowTable.RowCount;
				for(int i=0; i< targetForm.Jcon.CurRecord.CurrentRowTable.ResultArrey.Length; i++)
				{
					if(targetForm.Jcon.CurRecord.CurrentRowTable.ResultArrey[i].Equals(targetForm.Jcon.CurRecord.Id.ToString()))
					{
						targetForm.pb_Level.Value = i + 1;
					}
					else if(targetForm.Jcon.CurRecord.Id == 0)
					{//新しい項目を追加するとき
						targetForm.pb_Level.Value = targetForm.Jcon.CurRecord.CurrentRowTable.RowCount;
					}
				}
			}
			else
			{
				// With no rows the counter reads "0/0".
				targetForm.pb_Level.Maximum = 0;
				targetForm.pb_Level.Value = 0;
			}
			targetForm.lb_Counter.Text = targetForm.pb_Level.Value.ToString() + "/" + targetForm.pb_Level.Maximum.ToString();
		}

		#region RefreshControlSingle
		/// <summary>
		/// Steps inside one record in single box mode: isToNext shows the body half, otherwise it
		/// shows the subject half. Crossing into another record (isMatagi) throws
		/// NotSupportedException in both directions. All four navigation controls are disabled
		/// first and then re-enabled case by case.
		/// </summary>
		public virtual void RefreshControlSingle(bool isToNext, bool isMatagi)
		{
			targetForm.LL_Previous.Enabled = false;
			targetForm.mi_movePrevious.Enabled = false;
			targetForm.LL_Next.Enabled = false;
			targetForm.mi_moveNext.Enabled = false;
			if (isToNext)
			{
				if(isMatagi)
				{
					throw new NotSupportedException();
				}
				else 
				{
					targetForm.lb_SubjectTag.Visible = false;
					targetForm.lb_BodyTag.Visible = true;
					targetForm.tx_PresentSubject.Visible = targetForm.lb_SubjectTag.Visible;
					targetForm.tx_PresentBody.Visible = targetForm.lb_BodyTag.Visible;
					targetForm.LL_Previous.Enabled = true;
					targetForm.mi_movePrevious.Enabled = true;
					// On the body half of the last record, Next means append, so it follows the
					// same sequential, unmarked and CanInsert rule as RefreshControl. Elsewhere
					// Next is open, and the insert items follow CanInsert.
					if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof)
					{
						if (targetForm.Jcon.PreDataSet.IsPresentSequential && !targetForm.Jcon.PreDataSet.IsPresentMark)
						{
							targetForm.LL_Next.Enabled = targetForm.Jcon.CurRecord.CanInsert;
							targetForm.mi_moveNext.Enabled = targetForm.LL_Next.Enabled;
						}
						else
						{
							targetForm.LL_Next.Enabled = false;
							targetForm.mi_moveNext.Enabled = false;
						}
					}
					else
					{
						targetForm.mi_insertEof.Enabled = targetForm.Jcon.CurRecord.CanInsert;
						targetForm.mi_insert.Enabled = targetForm.Jcon.CurRecord.CanInsert;
						targetForm.LL_Next.Enabled = true;
						targetForm.mi_moveNext.Enabled = true;
					}
				}
			}
			else
			{
				if(isMatagi)
				{
					throw new NotSupportedException();
				}
				else
				{
					targetForm.lb_SubjectTag.Visible = true;
					targetForm.lb_BodyTag.Visible = false;
					targetForm.tx_PresentSubject.Visible = targetForm.lb_SubjectTag.Visible;
					targetForm.tx_PresentBody.Visible = targetForm.lb_BodyTag.Visible;
					targetForm.LL_Next.Enabled = true;
					targetForm.mi_moveNext.Enabled = true;
					// On the subject half, Previous is only blocked at the first record.
					if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
					{//ﾚｺｰﾄﾞの先端に移動しているとき
						targetForm.LL_Previous.Enabled = false;
						targetForm.mi_movePrevious.Enabled = false;
					}//ﾚｺｰﾄﾞの先端に移動しているとき
					else
					{//ﾚｺｰﾄﾞの先端ではないとき
						targetForm.LL_Previous.Enabled = true;
						targetForm.mi_movePrevious.Enabled = true;
					}//ﾚｺｰﾄﾞの先端ではないとき
				}
			}

			// Toggles the Open label on every call, whichever direction was taken.
			if (targetForm.LL_Open.Text.Equals(targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT))
			{//ﾎﾞﾀﾝ属性を変更する
				targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
			}
			else
			{
				targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT;
			}
		}
		#endregion RefreshControlSingle
		
		/// <summary>
		/// Example: with panel2 at 300 and panel3 at 40, the subject box becomes 300 - 40 - 4 = 256
		/// pixels.
		/// </summary>
		public void ResizeTextBox1()
		{
			//1個の大きなﾃｷｽﾄﾎﾞｯｸｽ
			targetForm.tx_PresentSubject.Height = targetForm.panel2.Height - targetForm.panel3.Height - mgnHight;
		}
		
		/// <summary>
		/// Only the subject height is set. The default is half the free space minus half the
		/// margin, so (300 - 40) / 2 - 2 = 128. A stored height is used only when it is strictly
		/// between 0 and the free height, here 260.
		/// </summary>
		public void ResizeTextBox2()
		{
			int	tx_Height = (targetForm.panel2.Height - targetForm.panel3.Height) / 2 - mgnHight / 2;
			int maxHeight = targetForm.panel2.Height - targetForm.panel3.Height;
			if (targetForm.Jcon.PreDataSet.PresentSubjectHeight > 0 && targetForm.Jcon.PreDataSet.PresentSubjectHeight < maxHeight)
			{
				targetForm.tx_PresentSubject.Height = targetForm.Jcon.PreDataSet.PresentSubjectHeight;
			}
			else
			{
				targetForm.tx_PresentSubject.Height = tx_Height;
			}
		}
		
		/// <summary>
		/// Rebuilds the file and view menus from settings. It appends a separator, "全履歴を削除", a
		/// separator and "開く" after the history entries, and does the same for the header index. It
		/// also sets the save items, the font size and text box mode checks, the free-product
		/// restrictions and the read-only restrictions.
		/// </summary>
		public virtual void RefreshMenu()
		{
			targetForm.mi_fileHistory.Enabled = false;
			MenuItem mnu;
			if (targetForm.AConfig.FileHistorys != null && targetForm.AConfig.FileHistorys.Rows.Count > 0)
			{// if ﾌｧｲﾙ指定があった時
				targetForm.mi_fileHistory.Enabled = true;
				
				// The fixed items are added after AddHistoryIndex fills the entries, so they
				// always appear below the history.
				targetForm.eventHandler.AddHistoryIndex(targetForm.mi_fileHistory);
				mnu = new MenuItem();
				mnu.Text = "-";
				mnu.Enabled = true;
				targetForm.mi_fileHistory.MenuItems.Add(mnu);
				mnu = new MenuItem();
				mnu.Text = "全履歴を削除";
				mnu.Click += new System.EventHandler(targetForm.mi_fileHistoryCleanUp_Click);
				mnu.Enabled = true;
				targetForm.mi_fileHistory.MenuItems.Add(mnu);
				mnu = new MenuItem();
				mnu.Text = "-";
				mnu.Enabled = true;
				targetForm.mi_fileHistory.MenuItems.Add(mnu);
				mnu = new MenuItem();
				mnu.Text = "開く";
				mnu.Click += new System.EventHandler(targetForm.mi_openFile_Click);
				mnu.Enabled = true;
				targetForm.mi_fileHistory.MenuItems.Add(mnu);
			}
			
			targetForm.mi_openFile.Enabled = true;
			targetForm.mi_newFile.Enabled = true;
			if(targetForm.Jcon.PreDataSet.IsPresentReadOnly)
			{
				targetForm.mi_saveFile.Enabled = false;
			}
			else
			{
				targetForm.mi_saveFile.Enabled = true;
			}
			// A new record can only be saved in sequential, unmarked mode; in random or marked
			// mode saving is disabled.
			if (targetForm.Jcon.CurRecord.Id == 0)
			{
				if (!targetForm.Jcon.PreDataSet.IsPresentSequential || targetForm.Jcon.PreDataSet.IsPresentMark)
				{
					targetForm.mi_saveFile.Enabled = false;
				}
			}
			targetForm.mi_saveAsFile.Enabled = true;
			targetForm.mi_exit.Enabled = true;

			// The create item is offered only when there are rows to index.
			targetForm.eventHandler.AddHeaderIndex(targetForm.mi_moveHeaderIndex, true);
			if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount > 0)
			{
				mnu = new MenuItem();
				mnu.Text = "-";
				mnu.Enabled = true;
				targetForm.mi_moveHeaderIndex.MenuItems.Add(mnu);
				mnu = new MenuItem();
				mnu.Text = "目次を作成";
				mnu.Click += new System.EventHandler(targetForm.mi_createHeaderIndex_Click);
				mnu.Enabled = true;
				targetForm.mi_moveHeaderIndex.MenuItems.Add(mnu);
			}
			//fontsize現在地
			targetForm.mi_fontSize1.Checked = false;
			// All ten checks are cleared first, so at most one stays checked.
			targetForm.mi_fontSize2.Checked = false;
			targetForm.mi_fontSize3.Checked = false;
			targetForm.mi_fontSize4.Checked = false;
			targetForm.mi_fontSize5.Checked = false;
			targetForm.mi_fontSize6.Checked = false;
			targetForm.mi_fontSize7.Checked = false;
			targetForm.mi_fontSize8.Checked = false;
			targetForm.mi_fontSize9.Checked = false;
			targetForm.mi_fontSize10.Checked = false;
			#region if_call
			// Only the subject font size is consulted. Sizes 8 through 17 map to items 1 through
			// 10, and any other size leaves every item unchecked.
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(8))
			{
				targetForm.mi_fontSize1.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(9))
			{
				targetForm.mi_fontSize2.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(10))
			{
				targetForm.mi_fontSize3.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(11))
			{
				targetForm.mi_fontSize4.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(12))
			{
				targetForm.mi_fontSize5.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(13))
			{
				targetForm.mi_fontSize6.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(14))
			{
				targetForm.mi_fontSize7.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(15))
			{
				targetForm.mi_fontSize8.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(16))
			{
				targetForm.mi_fontSize9.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize.Equals(17))
			{
				targetForm.mi_fontSize10.Checked = true;
			}
			#endregion
            
			//textbox現在地1
			targetForm.mi_setTextBox1.Enabled = true;
			// The single box setting takes precedence over the hidden setting. An unrecognised
			// hidden value leaves all four items unchecked.
			targetForm.mi_setTextBox1.Checked = false;
			targetForm.mi_hiddenTop.Checked = false;
			targetForm.mi_hiddenBottom.Checked = false;
			targetForm.mi_hiddenNothing.Checked = false;
			if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
			{
				targetForm.mi_setTextBox1.Checked = true;
			}
			else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("up"))//上行を見えなくする
			{
				targetForm.mi_hiddenTop.Checked = true;
			}
			else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("down"))//下行を見えなくする
			{
				targetForm.mi_hiddenBottom.Checked = true;
			}
			else if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("nothing"))//すべて見えている
			{
				targetForm.mi_hiddenNothing.Checked = true;
			}
			targetForm.mi_orikaesi.Checked = targetForm.Jcon.PreDataSet.IsPresentOrikaesi;
			// ErrorCheck.HasMarked decides whether marked-record mode can be chosen.
			targetForm.mi_markedRecords.Enabled = ErrorCheck.HasMarked(targetForm.Jcon, true);
			// In the free product the edit and export features are turned off. mi_font depends on
			// IsPda as well, and the else branch does not touch mi_saveFile, so its state from
			// above is kept.
			if (targetForm.IsFreeProduct)
			{
				targetForm.mi_newFile.Enabled = false;
				targetForm.mi_saveAsFile.Enabled = false;
				targetForm.mi_saveFile.Enabled = false;
				targetForm.mi_exportCSVsjis.Enabled = false;
				targetForm.mi_exportCSVutf8.Enabled = false;
				targetForm.mi_search.Enabled = false;
				if(targetForm.IsPda)
				{
					targetForm.mi_font.Enabled = false;
				}
				targetForm.mi_fontSize.Enabled = false;
				targetForm.mi_setTextBox1.Enabled = false;
				targetForm.mi_readOnly.Enabled= false;
			}
			else
			{
				targetForm.mi_newFile.Enabled = true;
				targetForm.mi_saveAsFile.Enabled = true;
				targetForm.mi_exportCSVsjis.Enabled = true;
				targetForm.mi_exportCSVutf8.Enabled = true;
				targetForm.mi_search.Enabled = true;
				if(targetForm.IsPda)
				{
					targetForm.mi_font.Enabled = true;
				}
				targetForm.mi_fontSize.Enabled = true;
				targetForm.mi_setTextBox1.Enabled = true;
				targetForm.mi_readOnly.Enabled= true;
			}
			// Read-only blocks every edit command regardless of the record's own permissions.
			if(targetForm.Jcon.PreDataSet.IsPresentReadOnly)
			{
				targetForm.mi_insertEof.Enabled = false;
				targetForm.mi_insert.Enabled = false;
				targetForm.mi_delete.Enabled = false;
				targetForm.mi_update.Enabled = false;
			}
			targetForm.mi_readOnly.Checked = targetForm.Jcon.PreDataSet.IsPresentReadOnly;
		}

		/// <summary>
		/// Sets the menu items that depend on the current record and its position, after optionally
		/// rebuilding the whole menu. Because it runs after RefreshMenu(), its row-count rule for
		/// mi_search and its export rule replace what RefreshMenu() set.
		/// </summary>
		public virtual void RefreshMenu(bool isParamChanged)
		{
			if(isParamChanged)
			{
				RefreshMenu();
			}
			targetForm.mi_insertEof.Enabled = false;
			targetForm.mi_insert.Enabled = false;
			targetForm.mi_delete.Enabled = false;
			// Update follows CanUpdate, but read-only overrides it below.
			targetForm.mi_update.Enabled = targetForm.Jcon.CurRecord.CanUpdate;

			if (targetForm.Jcon.PreDataSet.IsPresentReadOnly)
			{
				targetForm.mi_update.Enabled = false;
			}
			else
			{
				// Insert and delete are offered only for a saved record (Id not 0) in sequential,
				// unmarked mode. The insert items also need CanInsert.
				if (targetForm.Jcon.CurRecord.Id != 0 && targetForm.Jcon.PreDataSet.IsPresentSequential && !targetForm.Jcon.PreDataSet.IsPresentMark)
				{
					if (targetForm.Jcon.CurRecord.CanInsert)
					{
						targetForm.mi_insertEof.Enabled = targetForm.Jcon.CurRecord.CanInsert;
						targetForm.mi_insert.Enabled = targetForm.Jcon.CurRecord.CanInsert;
					}
					targetForm.mi_delete.Enabled = true;
				}
			}
			
			targetForm.mi_movePrevious.Enabled = true;
			targetForm.mi_moveNext.Enabled = true;
			// These navigation rules match the link rules in two-box RefreshControl: no Previous
			// at the first record, and Next at the last record only as a sequential, unmarked
			// append.
			if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnBof)
			{
				targetForm.mi_movePrevious.Enabled = false;
			}
			if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof)
			{
				if (targetForm.Jcon.PreDataSet.IsPresentSequential && !targetForm.Jcon.PreDataSet.IsPresentMark)
				{
					targetForm.mi_moveNext.Enabled = targetForm.Jcon.CurRecord.CanInsert;
				}
				else
				{
					targetForm.mi_moveNext.Enabled = false;
				}
			}
			
			targetForm.mi_moveBof.Enabled = true;
			targetForm.mi_moveEof.Enabled = true;
			if(targetForm.Jcon.CurRecord.CurrentRowTable.RowCount == 0)
			{
				targetForm.mi_moveBof.Enabled = false;
				targetForm.mi_moveEof.Enabled = false;
			}
			// Enabled only if AddHeaderIndex and the optional create item have filled the submenu,
			// so RefreshMenu() must have run at least once.
			targetForm.mi_moveHeaderIndex.Enabled = false;
			if (targetForm.mi_moveHeaderIndex.MenuItems.Count > 0)
			{
				targetForm.mi_moveHeaderIndex.Enabled = true;
			}
			if(targetForm.Jcon.CurRecord.CurrentRowTable.RowCount > 0)
			{
				targetForm.mi_search.Enabled = true;
			}
			else
			{
				targetForm.mi_search.Enabled = false;
			}
			targetForm.mi_markedRecords.Checked	= targetForm.Jcon.PreDataSet.IsPresentMark;
			targetForm.mi_random.Enabled = true;
			// In sequential mode, random order is pointless with fewer than two index rows. In
			// random mode the item stays enabled so the user can switch back.
			if(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count < 2)
			{
				if(targetForm.Jcon.PreDataSet.IsPresentSequential)
				{
					targetForm.mi_random.Enabled = false;
				}
			}
			if (targetForm.Jcon.PreDataSet.IsPresentSequential)
			{
				targetForm.mi_random.Checked = false;
			}
			else
			{
				targetForm.mi_random.Checked = true;
			}
			// Export needs both the paid product and at least one row in the index table named by
			// INDEX_DATATABLE_NAME.
			if (!targetForm.IsFreeProduct && targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count > 0)
			{
				targetForm.mi_exportCSVsjis.Enabled = true;
				targetForm.mi_exportCSVutf8.Enabled = true;
			}
			else
			{
				targetForm.mi_exportCSVsjis.Enabled = false;
				targetForm.mi_exportCSVutf8.Enabled = false;
			}
		}

		/// <summary>
		/// Records the first and last phrase ranges of each box, with phrases separated by
		/// targetPeriod. For example, with a one-character targetPeriod "。" and text "AB。CD。", Bof
		/// is [0, 2) and Eof is [3, 6).
		/// </summary>
		public virtual void SetCaretInfo()
		{
			SubjectBofStart = this.GetBofStart(targetForm.tx_PresentSubject.Text);
			SubjectBofEnd = this.GetBofEnd(targetForm.tx_PresentSubject.Text);
			SubjectEofStart = this.GetEofStart(targetForm.tx_PresentSubject.Text);
			SubjectEofEnd = this.GetEofEnd(targetForm.tx_PresentSubject.Text);

			// The length check keeps Substring away from the -1 indices returned for an empty box.
			if (targetForm.tx_PresentSubject.Text.Length > 0)
			{
				if (targetForm.tx_PresentSubject.Text.Substring(SubjectBofStart, SubjectBofEnd - SubjectBofStart).Equals(this.targetPeriod))
				{
					//"。"だけのﾌﾚｰｽﾞには間のため
					SubjectBofEnd = SubjectBofStart;
				}
			}

			if (targetForm.tx_PresentSubject.Text.Length > 0)
			{
				// A trailing phrase that is only the separator collapses to an empty range. For
				// example, "AB。。" gives EofStart 3 and EofEnd 4, Substring(3, 1) is "。", so EofEnd
				// becomes 3.
				if (targetForm.tx_PresentSubject.Text.Substring(SubjectEofStart, SubjectEofEnd - SubjectEofStart).Equals(this.targetPeriod))
				{
					//"。"だけのﾌﾚｰｽﾞには間のため
					SubjectEofEnd = SubjectEofStart;
				}
			}
			

			BodyBofStart = this.GetBofStart(targetForm.tx_PresentBody.Text);
			BodyBofEnd = this.GetBofEnd(targetForm.tx_PresentBody.Text);
			BodyEofStart = this.GetEofStart(targetForm.tx_PresentBody.Text);
			BodyEofEnd = this.GetEofEnd(targetForm.tx_PresentBody.Text);
			// Same checks for the body box.
			if (targetForm.tx_PresentBody.Text.Length > 0)
			{
				if (targetForm.tx_PresentBody.Text.Substring(BodyBofStart, BodyBofEnd - BodyBofStart).Equals(this.targetPeriod))
				{
					//"。"だけのﾌﾚｰｽﾞには間のため
					BodyBofEnd = BodyBofStart;
				}
			}
			if (targetForm.tx_PresentBody.Text.Length > 0)
			{
				if (targetForm.tx_PresentBody.Text.Substring(BodyEofStart, BodyEofEnd - BodyEofStart).Equals(this.targetPeriod))
				{
					//"。"だけのﾌﾚｰｽﾞには間のため
					BodyEofEnd = BodyEofStart;
				}
			}
		}
		
		/// <summary>
		/// 0 for any text, -1 for empty text.
		/// </summary>
		private int GetBofStart(string contents)
		{
			int bof = -1;
			if (contents.Length > 0)
			{
				bof = 0;
			}
			return bof;
		}
		
		/// <summary>
		/// Exclusive end of the first phrase, so the separator itself is not included. "AB。CD"
		/// gives 2, text with no separator gives its full length, and empty text gives -1.
		/// </summary>
		private int GetBofEnd(string contents)
		{
			int bof = -1;
			if (contents.Length > 0)
			{
				bof = contents.IndexOf(this.targetPeriod);
				if (bof <= -1)
				{
					bof = contents.Length;
				}
			}
			return bof;
		}
		
		/// <summary>
		/// Start of the last phrase. If the text ends with the separator, that separator is ignored
		/// and the search continues for the one before it. "AB。CD。" and "AB。CD" both give 3, "CD。"
		/// and "ABC" give 0, and empty text gives -1.
		/// </summary>
		private int GetEofStart(string contents)
		{
			string temp = contents;
			int	eof = -1;
			if (temp.Length > 0)
			{
				if (temp.LastIndexOf(this.targetPeriod) > -1)
				{//最後に句点を有しているとき
					// Safe to cut here, since a found separator means the text is at least
					// targetPeriodLength long, provided that field matches targetPeriod.
					string sub = contents.Substring(temp.Length - this.targetPeriodLength, this.targetPeriodLength);
					if (sub == this.targetPeriod)
					{//句点で終わっているとき
						// LastIndexOf at this point is the trailing separator just confirmed, so
						// it is the one that gets removed.
						temp = temp.Remove(temp.LastIndexOf(this.targetPeriod), this.targetPeriodLength);
						if (temp.LastIndexOf(this.targetPeriod) > -1)
						{//途中で句点を有しているとき
							eof = temp.LastIndexOf(this.targetPeriod) + this.targetPeriodLength;
						}//途中で句点を有しているとき
						else
						{//途中で句点を有していないとき
							eof = GetBofStart(temp);
						}//途中で句点を有していないとき
					}//句点で終わっているとき
					else
					{//句点で終わっていないとき
						eof = temp.LastIndexOf(this.targetPeriod) + this.targetPeriodLength;
					}//句点で終わっていないとき
				}//最後に句点を有しているとき
				else
				{//最後に句点を有していないとき
					eof = this.GetBofStart(temp);
				}//最後に句点を有していないとき
			}
			return eof;
		}

		/// <summary>
		/// Exclusive end of the last phrase: the full length, or -1 for empty text.
		/// </summary>
		private int GetEofEnd(string contents)
		{
			int	eof = -1;
			if (contents.Length > 0)
			{
				eof = contents.Length;
			}
			return eof;
		}
		#endregion 来歴
	}
}
