/*
 * Handles the button, menu, key, focus, resize and clipboard events of a PagingForm that pages
 * through DataSet rows held in targetForm.Jcon, each shown as a subject box and a body box. Most
 * handlers first call RecordUpdate, which copies on-screen edits into Jcon.CurRecord, saves them
 * and returns false on error. They then build a new CurrentRecord from the data table, the index
 * table and a key, and redraw through targetForm.presen.RefreshInitial. File handlers chain
 * ConfirmSave, openFile or mi_newFile_Click and the XML writes. Those writes clear the shared
 * HasDataChanges flag that edits, insert, delete and CSV import set. Only one instance may be
 * constructed per process.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SmartPDA.Windows.Forms;

using Jupiter;
using Evdavio;

namespace JupiterSmartSE
{
	/// <summary>
	/// EventHandler の概要の説明です。
	/// </summary>
	public class EventHandler : IEventHandler
	{
		
		/// <summary>
		/// The form whose controls, menus and Jcon container all handlers read and change; none of
		/// them tests it for null, so it must be set before any event arrives.
		/// </summary>
		protected PagingForm targetForm;

		//おかわり防止用コンストラクタ
		private static int eventHandlerCount = 0;

		/// <summary>
		/// 検索ウィンドウ
		/// </summary>
		public SearchForm searchForm;

		//コンストラクタ
		public EventHandler(ref PagingForm argTargetForm)
		{
			//おかわり防止
			if (eventHandlerCount != 0) 
			{
				// eventHandlerCount is static and nothing in this class lowers it, so any second
				// construction in the same process throws and the first instance must serve the
				// form for the whole run.
				throw new Exception("This was already created!");
			}
			eventHandlerCount += 1;

			// Only the reference is kept; the ref parameter is never reassigned, so the caller's
			// variable is left as it was.
			targetForm = argTargetForm;
		}

		//「＜前へ」ボタンイベント
		public virtual void LL_Previous_Click() 
		{
			//テキストエリア1ペイン表示時
			if (   targetForm.Jcon.PreDataSet.IsPresentSingleTextBox 
				&& targetForm.tx_PresentBody.Visible == true)
			{
				// In single-box mode with the body box visible, Previous does not change records:
				// it only asks presen.RefreshControlSingle to redraw with both flags false and
				// skips RecordUpdate, so nothing is saved on this path.
				targetForm.presen.RefreshControlSingle(false, false);

			}
			else
			{
					
				//表示画面のUpDate処理
				if (RecordUpdate() == false)
					return;
						
				//前のレコードがなかった場合は何もしない
				if (targetForm.Jcon.CurRecord.CurrentRowTable.PreviousKeyColumnValue == null)
					return;
						
				//コントローラコールして、前レコード取得
				targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
					targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
					System.Convert.ToInt64(targetForm.Jcon.CurRecord.CurrentRowTable.PreviousKeyColumnValue),
					targetForm.Jcon.PreDataSet.FileSize,
					targetForm.Jcon,
					targetForm.IsSaveMessaging,
					false,
					targetForm.Jcon.PreDataSet.IsPresentReadOnly);
							
				//新レコードを表示
				targetForm.presen.RefreshInitial(false, false, false);
			}
			
		}

		//「中央」ボタンイベント
		public virtual void LL_Open_Click() 
		{
			// The centre button's role depends on mode and caption. In single-box mode with the
			// AUTOSLIDE caption it advances, or at the end offers a restart. In single-box mode
			// otherwise it only redraws through RefreshControlSingle. In two-pane mode it saves
			// first, then advances on AUTOSLIDE, offers a restart at the end, or else reveals or
			// hides the hidden pane and cycles the caption among OPEN, CLOSE and AUTOSLIDE.
			string confirmSaveMessage = string.Empty;
			string addingHistoryExplanation = "「いいえ」を選択して、\r\n";
			// Tells the user that answering No and then pressing the Next button, named by its
			// current caption, adds a new question; it is appended only when inserting is
			// possible.
			addingHistoryExplanation = addingHistoryExplanation + "「" + targetForm.LL_Next.Text + "」で新しい問題を追加できます。\r\n";
			string onConfirmSaveMessage = "「はい」を選択すると、";
			// optionExplanation1 names the random menu, optionExplanation2 the marked-records
			// menu, and optionExplanation3 closes the sentence. They are joined in the order
			// prefix, 2, 1, 3, so with both modes on the prompt lists the marked menu before the
			// random menu.
			string optionExplanation1 = "\r\n「" + targetForm.mi_random.Text;
			optionExplanation1 += "」";
			string optionExplanation2 = "\r\n「" + targetForm.mi_markedRecords.Text;
			optionExplanation2 += "」";
			string optionExplanation3 = "\r\nで再出題します。";
			// Read once, before LL_Next_Click can replace CurRecord; both end-of-data branches
			// treat Id 0 as the blank record past the last row and simply advance instead of
			// offering a restart.
			long currentId = targetForm.Jcon.CurRecord.Id;
			
			//	コントロールテキスト判定
			//	テキストエリア1ペイン表示時
			if (   targetForm.Jcon.PreDataSet.IsPresentSingleTextBox 
				&& targetForm.LL_Open.Text.Equals(targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT))
			{
				// Not yet at the end: advance. At the end, a record with Id 0 also advances, and
				// any other record builds the move-to-first prompt below.
				if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof == false) 
				{
					//次へ
					targetForm.eventHandler.LL_Next_Click();
				}
				else
				{
					//終端ファイル保存後の新しい問題追加
					if (currentId == 0) 
					{
						//次へ
						targetForm.eventHandler.LL_Next_Click();
					}
					else
					{
						//ランダムと、マークが keyがいる場合のみ、その説明分出力
						confirmSaveMessage = "先頭へ移動しますか?\r\n\r\n";

						//連続、マークONでIDがひとつでも存在する場合、新ID出力
						//かつ、INSERT出来る時のみ、その説明を出力		
						if (targetForm.Jcon.PreDataSet.IsPresentSequential == true 
							&& targetForm.Jcon.PreDataSet.IsPresentMark == false 
							&& targetForm.Jcon.CurRecord.CanInsert == true)
						{
							// Sequential order, no mark filter and CanInsert true is the only case
							// where the prompt explains that No followed by Next adds a question.
							confirmSaveMessage += addingHistoryExplanation;
						}

						//ランダムと、マークの説明
						if (confirmSaveMessage.Equals(string.Empty) == false)
						{
							// Random order or the mark filter adds the Yes explanation, naming
							// which of those menus will run again before the move to the first
							// record. Example: random on and mark off gives the prefix, the random
							// menu text and the closing phrase.
							if (	targetForm.Jcon.PreDataSet.IsPresentSequential == false 
								||	targetForm.Jcon.PreDataSet.IsPresentMark == true)
							{
								confirmSaveMessage += onConfirmSaveMessage;

								if (targetForm.Jcon.PreDataSet.IsPresentMark == true)
								{
									confirmSaveMessage += optionExplanation2;
								}

								if (targetForm.Jcon.PreDataSet.IsPresentSequential == false)
								{
									confirmSaveMessage += optionExplanation1;
								}

								confirmSaveMessage += optionExplanation3;
							}
						}


						// The filter text ends in the bool's string form, so with the mark filter
						// off it reads like T_mark=False and needs at least one unmarked row; with
						// it on, at least one marked row. With no such row no prompt appears and
						// nothing happens.
						if (Querry.SelectIndex(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME], 
							targetForm.Jcon.IniParameter.DATATABLE_NAME + "_mark="
							+ targetForm.Jcon.PreDataSet.IsPresentMark).Rows.Count >= 1)
						{
							//確認メッセージがあるなら、確認メッセージ表示
							if (confirmSaveMessage.Equals(string.Empty) == false) 
							{
								// On Yes the active modes run again in a fixed order, random
								// first, then the mark filter, each rebuilding the index table;
								// mi_moveBof_Click then shows the first key of that rebuilt index.
								// No leaves the current record in place.
								if (DialogResult.Yes 
									== MessageBox.Show(confirmSaveMessage,
									targetForm.FormTitle,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button1))
								{
									//先頭に戻る
									if (targetForm.Jcon.PreDataSet.IsPresentSequential == false)
									{
										mi_random_Click();
									}

									//先頭に戻る
									if (targetForm.Jcon.PreDataSet.IsPresentMark == true)
									{
										mi_markedRecords_Click();
									}

									//先頭に戻る
									this.mi_moveBof_Click();
								}
							}
						}
					}
				}
			}
			else if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
			{
				// Single-box mode without the AUTOSLIDE caption: only RefreshControlSingle(true,
				// false) runs, with no save and no record change.
				targetForm.presen.RefreshControlSingle(true, false);
			}
			else
			{
				//表示画面のUpDate処理
				if (RecordUpdate() == false)
					return;

				//テキストエリア2ペイン表示時
				if (targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT 
					&& targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof == false)
				{
					//次へ
					targetForm.eventHandler.LL_Next_Click();
				}
				else
				{
					//終端でボタンを選択した場合の　保存画面表示
					if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof == true) 
					{
						//終端でオート再生した場合
						if (targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT)
						{
							//終端ファイル保存後の新しい問題追加
							if (currentId == 0) 
							{
								//次へ
								targetForm.eventHandler.LL_Next_Click();
								// Returns so the pane toggle below is not applied to the record
								// LL_Next_Click just loaded.
								return;
							}
							else
							{
								//先頭に戻る
								confirmSaveMessage = "先頭へ移動しますか?\r\n\r\n";
							}
						}

						//終端でCLOSEした場合
						if (targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.CLOSE_TEXT)
						{
	

							//終端ファイル保存後の新しい問題追加
							if (currentId == 0) 
							{
								//次へ
								targetForm.eventHandler.LL_Next_Click();
								// Same as the AUTOSLIDE case: the CLOSE caption at the end on the
								// Id 0 record advances and must skip the toggle.
								return;
							}
							else
							{
								//先頭に戻る
								confirmSaveMessage = "先頭へ移動しますか?\r\n\r\n";
							}
						}


						//連続で、IDがひとつでも存在する場合、新ID出力
						//かつ、INSERT出来る時のみ、その説明を出力
						if (  !confirmSaveMessage.Equals(string.Empty)
							&& targetForm.Jcon.PreDataSet.IsPresentSequential == true 
							&& targetForm.Jcon.PreDataSet.IsPresentMark == false 
							&& targetForm.Jcon.CurRecord.CanInsert == true)
						{
							// Only reached with a non-empty prompt, which needs the end of data,
							// an AUTOSLIDE or CLOSE caption and an Id other than 0; an OPEN
							// caption at the end leaves the prompt empty and falls through to the
							// toggle.
							confirmSaveMessage += addingHistoryExplanation;
						}
						//IsPresentMark も説明分を付加
						if (confirmSaveMessage.Equals(string.Empty) == false) 
						{
							// Adds the same Yes explanation as the single-box branch when random
							// order or the mark filter is on.
							if (   targetForm.Jcon.PreDataSet.IsPresentSequential == false 
								|| targetForm.Jcon.PreDataSet.IsPresentMark == true)
							{
								confirmSaveMessage += onConfirmSaveMessage;

								if (targetForm.Jcon.PreDataSet.IsPresentMark == true)
								{
									confirmSaveMessage += optionExplanation2;
								}

								if (targetForm.Jcon.PreDataSet.IsPresentSequential == false)
								{
									confirmSaveMessage += optionExplanation1;
								}

								confirmSaveMessage += optionExplanation3;
							}
						}

						//マークドレコードがある時しか表示しない
						if (!confirmSaveMessage.Equals(string.Empty))
						{
							// When at least one row matches the current mark filter value, the
							// prompt is shown and the method returns whatever the answer; with no
							// match it falls through and toggles the pane as usual.
							if (Querry.SelectIndex(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME], targetForm.Jcon.IniParameter.DATATABLE_NAME + "_mark=" + targetForm.Jcon.PreDataSet.IsPresentMark).Rows.Count >= 1)
							{
								if (DialogResult.Yes == MessageBox.Show(confirmSaveMessage,
									targetForm.FormTitle,
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button1))
								{
									//先頭に戻る
									if (targetForm.Jcon.PreDataSet.IsPresentSequential == false)
									{
										mi_random_Click();
									}

									//先頭に戻る
									if (targetForm.Jcon.PreDataSet.IsPresentMark == true)
									{
										mi_markedRecords_Click();
									}

									//先頭に戻る
									this.mi_moveBof_Click();
								}
								// Leaving here, after Yes or No, keeps the pane toggle from
								// running on a record that mi_moveBof_Click may have replaced.
								return;
							}
						}
					}

					//テキスト非表示設定の画面切替
					//アップ側
					if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("up"))
					{
						//切替
						if (targetForm.tx_PresentSubject.BackColor == targetForm.tx_PresentSubject.ForeColor)
						{
							//下半分表示
							targetForm.lb_SubjectTag.Visible = true;
							// A pane is hidden by giving its box the same BackColor as ForeColor,
							// which makes the text unreadable. This branch finds the subject
							// hidden and reveals it, so both tag labels show and the caption
							// becomes CLOSE.
							targetForm.lb_BodyTag.Visible = true;
							// The text is reloaded from OriginalSubject with \n line breaks turned
							// into \r\n for the text box; SetFormValue converts \r\n back to \n
							// before saving.
							targetForm.tx_PresentSubject.Text = targetForm.Jcon.CurRecord.OriginalSubject.Replace("\n", "\r\n");
							// The stored back colour restores normal display; a marked record then
							// gets DEF_MARKED_COLOR2 instead.
							targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);

							//チェックがついていたら、マーク色出力
							if (targetForm.Jcon.CurRecord.PresentMark == true) 
							{
								targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
							}

							//表示状態を変更したらボタンテキストも連動させる
							targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.CLOSE_TEXT;
						}
						else
						{
							//上半分表示
							targetForm.lb_SubjectTag.Visible = false;
							// Hides the subject again: its tag goes, the body tag stays, BackColor
							// is set equal to ForeColor and the caption returns to OPEN; the text
							// itself stays in the box.
							targetForm.lb_BodyTag.Visible = true;
							targetForm.tx_PresentSubject.BackColor = targetForm.tx_PresentSubject.ForeColor;

							//チェックがついていたら、マーク色出力
							if (targetForm.Jcon.CurRecord.PresentMark == true) 
							{
								targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
							}

							//表示状態を変更したらボタンテキストも連動させる
							targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
						}
					}
					//ダウン側
					if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("down")) 
					{
						//切替
						if (targetForm.tx_PresentBody.BackColor == targetForm.tx_PresentBody.ForeColor) 
						{
							//上半分表示
							targetForm.lb_SubjectTag.Visible = true;
							targetForm.lb_BodyTag.Visible = true;
							// Mirror of the up case for the body box: reloads OriginalBody with \n
							// changed to \r\n and restores the stored body back colour, or the
							// marked colour.
							targetForm.tx_PresentBody.Text = targetForm.Jcon.CurRecord.OriginalBody.Replace("\n", "\r\n");
							targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);

							//チェックがついていたら、マーク色出力
							if (targetForm.Jcon.CurRecord.PresentMark == true) 
							{
								targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
							}

							//表示状態を変更したらボタンテキストも連動させる
							targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.CLOSE_TEXT;
						}
						else
						{
							//下半分表示
							targetForm.lb_SubjectTag.Visible = true;
							targetForm.lb_BodyTag.Visible = false;
							// Hides the body by matching BackColor to ForeColor and hiding its
							// tag, leaving the subject tag visible.
							targetForm.tx_PresentBody.BackColor = targetForm.tx_PresentBody.ForeColor;

							//チェックがついていたら、マーク色出力
							if (targetForm.Jcon.CurRecord.PresentMark == true) 
							{
								targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
							}

							//表示状態を変更したらボタンテキストも連動させる
							targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.OPEN_TEXT;
						}
					}

					//CLOSE中に「次へ」が有効だった場合のみ　AUTOSLIDEで　次へで使用
					if (   targetForm.LL_Next.Enabled == true 
						&& targetForm.LL_Open.Text == targetForm.Jcon.IniParameter.CLOSE_TEXT 
						&& targetForm.Jcon.CurRecord.Id != 0)
					{
						// After a reveal, with Next enabled and a real record (Id not 0), the
						// caption becomes AUTOSLIDE so the next press advances. Trace: an OPEN
						// press reveals and sets CLOSE, which turns into AUTOSLIDE here; the
						// following press, if not at the end, calls LL_Next_Click.
						targetForm.LL_Open.Text = targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT;
					}
				}
			}
		}

		//「＞次へ」ボタンイベント
		public virtual void LL_Next_Click() 
		{

		//テキストエリア1ペイン表示時
			if (   targetForm.Jcon.PreDataSet.IsPresentSingleTextBox 
				&& (targetForm.LL_Open.Text.Equals(targetForm.Jcon.IniParameter.AUTOSLIDE_TEXT) == false))
			{
				// Single-box mode without the AUTOSLIDE caption: Next only asks
				// presen.RefreshControlSingle(true, false) to redraw and returns, with no save and
				// no move. With the AUTOSLIDE caption it falls through to a normal move.
				targetForm.presen.RefreshControlSingle(true, false);
				return;
			}

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//「次へ」後にボタンが押せないようになっている場合入る
			if (targetForm.LL_Next.Enabled == false)
				return;

			//次のレコードがなかった場合は何もしない
			if (targetForm.Jcon.CurRecord.CurrentRowTable.NextKeyColumnValue == null)
			{
				// With no next key there is nowhere to move. The message, built from the current
				// tag and button captions, says a new question left empty is not saved and cannot
				// be moved past.
				string message = "「" + targetForm.lb_SubjectTag.Text + "」";
				message = message + "または「" + targetForm.lb_BodyTag.Text + "」\r\n";
				message = message + "に何も入力されないていない場合は、\r\n";
				message = message + "この新しい問題は保存されません。\r\n";
				message = message + "また「" + targetForm.LL_Next.Text + "」\r\n";
				message = message + "の移動もできません。";

				MessageBox.Show(message,
								targetForm.FormTitle,
								MessageBoxButtons.OK,
								MessageBoxIcon.None,
								MessageBoxDefaultButton.Button1);
				return;
			}

			//終端でINSERTしようとしているかどうか
			if (targetForm.Jcon.CurRecord.CurrentRowTable.IsCurrentColumnEof == true)
			{
				//ライセンス判定
				if (!targetForm.Jcon.CurRecord.CanInsert && !targetForm.LK.HasKey())
				{
					// At the end, a record that cannot be inserted is refused unless a license key
					// is present; the caution is shown and the same record redrawn.
					MessageBox.Show(targetForm.LisenceCaution,
									targetForm.FormTitle,
									MessageBoxButtons.OK,
									MessageBoxIcon.None,
									MessageBoxDefaultButton.Button1);

					targetForm.presen.RefreshInitial(false, false, false);
					return;
				}

				//マーク、ランダムでINSERTしようとしている場合
				string message2 = string.Empty;

				// Random order and the mark filter each add a line naming its menu with OFF. A
				// non-empty message refuses the move in this mode. Example: mark filter on in
				// sequential order yields one line for the marked menu.
				if (targetForm.Jcon.PreDataSet.IsPresentSequential == false)
				{
					message2 = message2 + "「" + targetForm.mi_random.Text + "」OFF";
				}

				if (targetForm.Jcon.PreDataSet.IsPresentMark == true)
				{
					message2 = message2 + "\r\n「" + targetForm.mi_markedRecords.Text + "」OFF";
				}

				//各設定値が正常な場合（メッセージが表示されない）のみ例外チェック
				if (message2.Equals(string.Empty) == false) 
				{
					// The tail suggests switching the listed options off or using the
					// reset-defaults menu, named by its caption.
					message2 += "\r\nに設定変更するか、";
					message2 = message2 + "「" + targetForm.mi_getDefault.Text + "」";
					message2 += "\r\nと新しい問題が追加できます。";
			
					MessageBox.Show(message2,
						targetForm.FormTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
					return;
				}
							
			}

			//コントローラコールして、次レコード取得
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(targetForm.Jcon.CurRecord.CurrentRowTable.NextKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//新レコードを表示
			targetForm.presen.RefreshInitial(false, false, false);
		}

		/// <summary>
		/// 「中央」ボタンGotFocus
		/// </summary>
		public virtual void LL_Open_GotFocus() 
		{
			//中央のボタンをアクティブに
			targetForm.LL_Open.ForeColor = Color.Red;
			targetForm.LL_Previous.ForeColor = Color.Blue;
			targetForm.LL_Next.ForeColor = Color.Blue;
			// Focus moves on to tx_dummy at once; the arrow and Enter handlers act only when
			// tx_dummy or LL_Open has focus, and tx_dummy_GotFocus repeats this colouring.
			targetForm.tx_dummy.Focus();
		}

		/// <summary>
		/// 「中央」ボタンLostFocus
		/// </summary>
		public virtual void LL_Open_LostFocus() 
		{
			//中央のボタンを非アクティブに
			targetForm.LL_Open.ForeColor = Color.Blue;
		}

		/// <summary>
		/// ダミーのボックスGotFocus
		/// </summary>
		public virtual void tx_dummy_GotFocus() 
		{
			//中央のボタンをアクティブに
			targetForm.LL_Open.ForeColor = Color.Red;
			// Same highlight as LL_Open_GotFocus, without moving focus again, since tx_dummy
			// already has it.
			targetForm.LL_Previous.ForeColor = Color.Blue;
			targetForm.LL_Next.ForeColor = Color.Blue;
		}

		/// <summary>
		/// ダミーのボックスLostFocus
		/// </summary>
		public virtual void tx_dummy_LostFocus() 
		{
			//中央のボタンを非アクティブに
			targetForm.LL_Open.ForeColor = Color.Blue;
		}

		//保存確認
		protected void ConfirmSave()
		{
			
			// With no current record there is nothing to check and no prompt is shown.
			if (targetForm.Jcon.CurRecord == null)
				return;

			//社員PC用、終端が非表示時は呼ばないように変更
			if (targetForm.mi_readOnly.Enabled == false)
				return;

			//未保存確認
			if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty))
			{
				// A sheet never saved has an empty FilePath and is offered save-as first.
				ConfirmFileAsSave();
			}
			
			// Tested again rather than with else: a path set by the save-as just above sends the
			// new file through ConfirmFileSave too, while a cancelled save-as leaves the path
			// empty and skips it.
			if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty) == false)
			{
				ConfirmFileSave();
			}
		}

		//名前を付けて保存確認
		protected void ConfirmFileAsSave()
		{
			
			string parameterModifiedString = string.Empty;

			//データベース更新確認
			if (targetForm.HasDataChanges == true
				|| ErrorCheck.HasParameterModified(targetForm.Jcon, false, ref parameterModifiedString))
			{
				//新規0件時は保存処理コールしない
				if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount == 0)
					return;

				// Prompts only when rows or file parameters changed and the data has at least one
				// row; the form's caption heads the message.
				string message = targetForm.Text + "\r\n\r\n";
				message = message + "名前を付けて保存しますか?";
				
				
				if (DialogResult.Yes == MessageBox.Show(message,
					targetForm.FormTitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1))
				{
					// Yes runs the full save-as, which can still be cancelled in its file dialog.
					mi_saveAsFile_Click();
				}
			}
		}


		//保存確認
		protected void ConfirmFileSave()
		{
			// If rows or parameters changed, it asks when IsSaveMessaging is set and returns on
			// No; otherwise it saves without asking. If nothing changed, it saves only when the
			// current record id differs from the id stored in the file, so the position is written
			// silently.
			string parameterModifiedString = string.Empty;
			//データベース更新確認
			if (targetForm.HasDataChanges == true
				|| ErrorCheck.HasParameterModified(targetForm.Jcon, false, ref parameterModifiedString))
			{
				if (targetForm.IsSaveMessaging)
				{
					string message = targetForm.Text + "\r\n\r\n";
					message = message + "変更を上書き保存しますか?";
					if (DialogResult.No == MessageBox.Show(message,
						targetForm.FormTitle,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1))
					{
						return;
					}
				}
			}
			else
			{
				if (targetForm.Jcon.PreDataSet.PresentCurrentId.Equals(targetForm.Jcon.PreDataSet.OriginalCurrentId))
				{
					return;
				}
			}
			// Reached on Yes, when no prompt is needed, or when only the current id moved;
			// mi_saveFile_Click runs RecordUpdate again and overwrites the existing file.
			mi_saveFile_Click();
		}


		//終了時、保存確認メッセージを出さずに、カレントIDだけ更新
		protected void SaveCurrentIdCheanged()
		{
			// Needs DsBackup, which openFile sets when IsSaveMessaging is on, and a file path;
			// without either nothing is written.
			if (targetForm.DsBackup == null)
				return;

			if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty))
			{
				return;
			}
			//ID設定はここで
			targetForm.Jcon.PreDataSet.PresentCurrentId = (int)targetForm.Jcon.CurRecord.Id;

			// PresentCurrentId was just set from CurRecord.Id; if it equals OriginalCurrentId the
			// position did not move and nothing is written.
			if (targetForm.Jcon.PreDataSet.PresentCurrentId.Equals(targetForm.Jcon.PreDataSet.OriginalCurrentId))
			{
				return;
			}

			//テキスト、ID以外の属性情報を取得
			Controller.ParameterUpdate(targetForm.Jcon, false, true);
			
			//バックアップデータで丸め込み
			targetForm.Jcon.PreDataSet.CurrentDataSet = targetForm.DsBackup;
			// CurrentDataSet has just been replaced by DsBackup, so the DataSet held in DsBackup
			// is written. With USE_ENCODE it goes through JDataSet.WriteXml with ENCODE_PASSWORD,
			// otherwise through DataSet.WriteXml as plain XML; the save methods below use the same
			// switch.
			if (targetForm.Jcon.IniParameter.USE_ENCODE) 
			{
				JDataSet.WriteXml(targetForm.Jcon.PreDataSet.CurrentDataSet, 
					targetForm.Jcon.PreDataSet.FilePath, 
					targetForm.Jcon.IniParameter.ENCODE_PASSWORD);
			}
			else
			{
				targetForm.Jcon.PreDataSet.CurrentDataSet.WriteXml(targetForm.Jcon.PreDataSet.FilePath);
			}
			
		}

		//ファイルを開く
		public virtual void mi_openFile_Click(bool isGetFilePath)
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//保存確認
			ConfirmSave();

			//CSVの場合より後ろの処理が続く
			openFile(isGetFilePath);
		}
		/// <summary>
		/// Loads a file into Jcon and shows it. With isGetFilePath true a dialog picks the file and
		/// its extension decides the route; with false the caller must already have set
		/// Jcon.PreDataSet.FilePath, as mi_file_Click does. After Controller.ReLoad it repairs an
		/// empty index, picks a valid start key, rebuilds CurRecord, records the path in history
		/// and redraws.
		/// </summary>
		public void openFile(bool isGetFilePath)
		{
			string openedFilePath = string.Empty;
			//openFileRouteOn を再取得出来るようにした理由は、assosiate で開く場合は、openedFilePathに入っているものが目的とは異なるから
			if (isGetFilePath) 
			{
				// A cancelled dialog returns false and the method ends with Jcon untouched.
				if (targetForm.eventHandler.HasFilePath(targetForm.mi_openFile.Text,
					targetForm.AConfig.OpenPathHistory,
					targetForm.BothPathFilter,
					ref openedFilePath) == false) 
				{
					return;
				}
				
				// Extensions are compared ignoring case, so .CSV and .csv both match; the
				// application extension sets the path that ReLoad reads below.
				if ((string.Compare(System.IO.Path.GetExtension(openedFilePath), "." + targetForm.Jcon.IniParameter.APPLICATION_EXTENSION, true) 
					== 0))
				{
					targetForm.Jcon.PreDataSet.FilePath = openedFilePath;
				}else if (string.Compare(System.IO.Path.GetExtension(openedFilePath), ".csv", true) 
					== 0)
				{
					// CSV files go to importCSV, which builds its own sheet, and this method
					// stops.
					importCSV(openedFilePath);
					return;
				} else {
					// Any other extension throws with the extension in the message.
					throw new Exception("[ " + System.IO.Path.GetExtension(openedFilePath) + " ] は未対応のファイル形式です。");
				}
			}

			//ファイル読込処理
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			String errMessage = string.Empty;
			// ReLoad returns an empty string when loading succeeds, otherwise the message to show.
			errMessage = Controller.ReLoad(targetForm.Jcon);
			
			if (errMessage.Equals(string.Empty) == false) 
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				//ファイルを開く事が出来たが制限数オーバーはライセンスキー入力！
				if (!targetForm.IsFreeProduct
					&& targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME].Rows.Count 
						> targetForm.LimitedRecords
					&& !targetForm.LK.HasKey())
				{
					// When the product is not the free one, the loaded rows exceed LimitedRecords
					// and no license key exists, the ReLoad message is replaced by the license
					// caution.
					errMessage = targetForm.LisenceCaution;
				}
				MessageBox.Show(errMessage,
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				//エラー時は全部クリアして 新規シートを出す様にした
				targetForm.Jcon.PreDataSet.FilePath = string.Empty;
				// After the error the path is cleared and a new blank sheet is built without a
				// save prompt, so the form is left on a blank sheet.
				mi_newFile_Click(false);
				return;
			}

			if (targetForm.IsSaveMessaging)
			{
				//保存確認ように、読込直後の情報を保管しておく
				targetForm.DsBackup = targetForm.Jcon.PreDataSet.CurrentDataSet;
			}

			// カレントIDがこのファイル中で存在しない場合
			if (targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count == 0
				&& targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME].Rows.Count > 0)
			{
				//最初にdefaultで開いた時 id=0 で開くとエラーになる
				if (targetForm.Jcon.CurRecord.Id == 0)
				{
					string tableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
					// An empty index table with data rows leaves no valid key. If CurRecord.Id is
					// 0, PresentCurrentId takes the first data row's id;
					// mi_getDefault_Click(false) then resets settings and rebuilds the index
					// without asking.
					targetForm.Jcon.PreDataSet.PresentCurrentId = System.Convert.ToInt32(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[tableName].Rows[0][tableName+"_id"]);
				}
				//それでもエラーになる場合のデフォルトから読み込むようにした
				mi_getDefault_Click(false);
			}

			//ファイル読込処理。　カレントID取得、レコードレンジ外のカレントIDの場合指定されるレコード番号を強制修正
			long recId = System.Convert.ToInt64(targetForm.Jcon.PreDataSet.PresentCurrentId);
			// A start key of 0, or one outside the Int32 range, is replaced by the first key of
			// the index table. Example: a stored id of 0 opens on the first indexed row.
			if (recId == 0 || recId > int.MaxValue || recId < int.MinValue)
			{
				CurrentRow cr = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
				recId = System.Convert.ToInt64(cr.BofKeyColumnValue);
			}
			//コントローラコールして、カレントレコード取得　新規取込時はランダムに抽出できるように
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				recId,
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);

			//項目情報　open,saveが組織単位にならないように
			targetForm.AConfig.OpenPathHistory = targetForm.Jcon.PreDataSet.FilePath;


			System.Windows.Forms.Cursor.Current = Cursors.Default;

			//ForEvent() 読込
			//読込に関するコントロールリサイズ
			Presen.subjectResizeCount = 0;
			// PagingForm_Resize ignores every resize while Presen.subjectResizeCount is 0. Zeroing
			// it before ResizeForm means resizes at that count do not copy control sizes back over
			// the sizes just loaded into PreDataSet.
			targetForm.presen.ResizeForm();

			//新レコードを表示
			targetForm.presen.RefreshInitial(true, true, true);

			//SAVE確認
			targetForm.HasDataChanges = false;
		}

		//新規作成
		public virtual void mi_newFile_Click()
		{
			// The menu entry always asks about saving the current sheet first.
			mi_newFile_Click(true);
		}
		/// <summary>
		/// Builds a blank sheet: it saves the on-screen record if one exists, optionally asks to
		/// save, replaces Jcon with a fresh Container, creates an empty DataSet and index, and
		/// shows a record at key 0. openFile after a load error and importCSV call it with false,
		/// skipping the save prompt.
		/// </summary>
		public virtual void mi_newFile_Click(bool NeedConfirmSaveCheck)
		{
			
			//ファイル初期化処理
			if (targetForm.Jcon.CurRecord != null)
			{
				//表示画面のUpDate処理
				if (RecordUpdate() == false)
					return;
			}

			if (NeedConfirmSaveCheck) 
			{
				//保存確認
				ConfirmSave();
			}

			//読込制限  InitialParameter　かえない
			int tmpMax = targetForm.Jcon.IniParameter.Max_Records;
			
			// Jcon is replaced by a new Container built for the device type; Max_Records, which
			// the license state sets, is the only value copied across from the old one.
			targetForm.Jcon = new Jupiter.Container(targetForm.IsPda, targetForm.PdaType);

			targetForm.Jcon.IniParameter.Max_Records = tmpMax;

			//選択テキストエラー判定初期値を追加
			targetForm.ErrorPramInitialize();

			// CreateDataSet.Create builds the empty DataSet, and GetIndexTable is called before
			// the CurrentRecord below, which is given the index table.
			targetForm.Jcon.PreDataSet.CurrentDataSet = CreateDataSet.Create(targetForm.Jcon, true);

			Controller.GetIndexTable(targetForm.Jcon, false);

			//コントローラコールして、カレントレコード取得
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				0,
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);

			// FindRecord is set to the same CurrentRecord object as CurRecord.
			targetForm.Jcon.FindRecord = targetForm.Jcon.CurRecord;

			//保存時大きさも初期化
			targetForm.Jcon.PreDataSet.PresentFormHeight = 0;
			// Stored window and subject-box sizes are zeroed so none from the previous file carry
			// over when ResizeForm lays out the new sheet.
			targetForm.Jcon.PreDataSet.PresentFormWidth = 0;
			targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;
			targetForm.Jcon.PreDataSet.PresentSubjectWidth = 0;

			//ForEvent() 新規作成
			//読込に関するコントロールリサイズ
			Presen.subjectResizeCount = 0;
			// With the resize counter at 0, PagingForm_Resize ignores resizes caused by this
			// layout.
			targetForm.presen.ResizeForm();

			//UI初期化
			targetForm.presen.RefreshInitial(true, true, true);

			//フォントの初期化
			if (targetForm.tx_PresentSubject.Font.Name.Equals(targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_NAME) == false)
			{
				// When the subject box's actual font name differs from the default name, that
				// actual name is stored as both original and present name, so GetFont, which warns
				// when the box font name differs from PresentSubjectFontName, finds them equal.
				targetForm.Jcon.PreDataSet.OriginalSubjectFontName = targetForm.tx_PresentSubject.Font.Name;
				targetForm.Jcon.PreDataSet.PresentSubjectFontName = targetForm.tx_PresentSubject.Font.Name;
			}
			if (targetForm.tx_PresentBody.Font.Name.Equals(targetForm.Jcon.IniParameter.DEF_BODY_FONT_NAME) == false)
			{
				// Same rule for the body box.
				targetForm.Jcon.PreDataSet.OriginalBodyFontName = targetForm.tx_PresentBody.Font.Name;
				targetForm.Jcon.PreDataSet.PresentBodyFontName = targetForm.tx_PresentBody.Font.Name;
			}

			//SAVE確認
			targetForm.HasDataChanges = false;
		}

		//ファイルを上書き保存
		public void mi_saveFile_Click() 
		{
			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
		
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;
			
			//上書きできるコードかどうか
			if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty))
			{
				//名前を付けて保存へ
				mi_saveAsFile_Click();
				// With no path yet, saving becomes save-as and this method ends; save-as clears
				// HasDataChanges itself.
				return;
			}
			else
			{
				// Overwrites only a file that still exists; a missing file is reported and nothing
				// is written, leaving HasDataChanges unchanged.
				if (File.Exists(targetForm.Jcon.PreDataSet.FilePath))
				{
					//名前を付けて保存処理
					Controller.ParameterUpdate(targetForm.Jcon, false, true);

					// ParameterUpdate runs before the write; encoding follows USE_ENCODE as in
					// SaveCurrentIdCheanged.
					try {
						if (targetForm.Jcon.IniParameter.USE_ENCODE) 
						{
							JDataSet.WriteXml(targetForm.Jcon.PreDataSet.CurrentDataSet, 
								targetForm.Jcon.PreDataSet.FilePath, 
								targetForm.Jcon.IniParameter.ENCODE_PASSWORD);
						}
						else
						{
							targetForm.Jcon.PreDataSet.CurrentDataSet.WriteXml(targetForm.Jcon.PreDataSet.FilePath);
						}
					}
					catch(UnauthorizedAccessException){
						// A permission failure resets the cursor, shows how to grant access and
						// returns with HasDataChanges unchanged; any other exception resets the
						// cursor and is rethrown.
						System.Windows.Forms.Cursor.Current = Cursors.Default;
						MessageBox.Show("保存権限がありません。ファイル｜プロパティー｜セキュリティー｜でユーザー[everyone]を追加して、フルアクセス件をPCにて付与してください。", targetForm.FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
						return;
					}
					catch (Exception ex) 
					{
						System.Windows.Forms.Cursor.Current = Cursors.Default;
						throw ex;
					}
					//追加　ファイル情報
					targetForm.AConfig.SavePathHistory = targetForm.Jcon.PreDataSet.FilePath;
				}
				else
				{
					MessageBox.Show(targetForm.Jcon.PreDataSet.FilePath + " がありません。ファイルは保存されませんでした。",targetForm.FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return;
				}
			}
			
			//名前を表示
			targetForm.presen.RefreshInitial(false, false, false);

			//保存完了
			targetForm.HasDataChanges = false;

			// Reached only after a successful overwrite: the form is redrawn, the unsaved flag
			// cleared and the cursor restored.
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}


		//名前を付けて保存
		public void mi_saveAsFile_Click() 
		{
			// Save-as asks for a path, stores the current window and box sizes into PreDataSet and
			// writes the DataSet. It then reloads from the new path through Controller.ReLoad and
			// rebuilds CurRecord as openFile does.
			string savedFilePath = string.Empty;
		
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//枠サイズを取得
			int formHeight = targetForm.Height;
			// Sizes are read before the dialog opens and stored only after a path is chosen, so a
			// cancelled dialog leaves PreDataSet's sizes unchanged.
			int formWidth = targetForm.Width;
			
			int subjectHeight = targetForm.tx_PresentSubject.Height;
			int subjectWidth = targetForm.tx_PresentSubject.Width;
			
			int bodyHeight = targetForm.tx_PresentBody.Height;

			//保存先を取得
			if (targetForm.eventHandler.HasSaveFilePath(targetForm.mi_saveAsFile.Text,
				targetForm.Text,
				targetForm.AConfig.SavePathHistory,
				targetForm.XMLPathFilter,
				ref savedFilePath,
				"." + targetForm.Jcon.IniParameter.APPLICATION_EXTENSION) == false) 
			{
				// Cancelling the dialog shows that nothing was saved and leaves FilePath and
				// HasDataChanges as they were.
				MessageBox.Show("ファイルは保存されませんでした。",
								targetForm.FormTitle,
								MessageBoxButtons.OK,
								MessageBoxIcon.Information,
								MessageBoxDefaultButton.Button1);
				return;
			}

			//保存ファイル情報を取得
			targetForm.Jcon.PreDataSet.FilePath = savedFilePath;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			//枠サイズを保存
			targetForm.Jcon.PreDataSet.PresentFormHeight = formHeight;
			targetForm.Jcon.PreDataSet.PresentFormWidth = formWidth;
			
			targetForm.Jcon.PreDataSet.PresentSubjectHeight = subjectHeight;
			targetForm.Jcon.PreDataSet.PresentSubjectWidth = subjectWidth;
			
			targetForm.Jcon.PreDataSet.PresentBodyHeight = bodyHeight;

			//名前を付けて保存処理
			Controller.ParameterUpdate(targetForm.Jcon, false, true);

			// Same write and error handling as mi_saveFile_Click; FilePath already points at the
			// new file even if the write then fails.
			try {
				if (targetForm.Jcon.IniParameter.USE_ENCODE) 
				{
					JDataSet.WriteXml(targetForm.Jcon.PreDataSet.CurrentDataSet, 
						targetForm.Jcon.PreDataSet.FilePath, 
						targetForm.Jcon.IniParameter.ENCODE_PASSWORD);
				}
				else
				{
					targetForm.Jcon.PreDataSet.CurrentDataSet.WriteXml(targetForm.Jcon.PreDataSet.FilePath);
				}
			}
			catch(UnauthorizedAccessException){
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				MessageBox.Show("保存権限がありません。ファイル｜プロパティー｜セキュリティー｜でユーザー[everyone]を追加して、フルアクセス件をPCにて付与してください。", targetForm.FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return;
			}
			catch (Exception ex) 
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				throw ex;
			}
			//項目情報　open,saveが組織単位にならないように
			targetForm.AConfig.SavePathHistory = targetForm.Jcon.PreDataSet.FilePath;

			//オープン時パスも変わったので指定しなおしてコンストラクタを呼出してから
			//オープン処理
			String errMessage = Controller.ReLoad(targetForm.Jcon);
			// Reloading from the file just written gives the same state as opening it. A failure
			// shows the license caution whenever no key exists and returns, with HasDataChanges
			// unchanged.
			if (!errMessage.Equals(string.Empty))
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				if (!targetForm.LK.HasKey()) 
				{
					errMessage = targetForm.LisenceCaution;
				}
				MessageBox.Show(errMessage,
								targetForm.FormTitle,
								MessageBoxButtons.OK,
								MessageBoxIcon.None,
								MessageBoxDefaultButton.Button1);
				return;
			}

			//ファイル読込処理。　カレントID取得、レコードレンジ外のカレントIDの場合指定されるレコード番号を強制修正
			long recId = System.Convert.ToInt64(targetForm.Jcon.PreDataSet.PresentCurrentId);
			// Same start-key fallback as openFile: 0 or an id outside the Int32 range opens the
			// first indexed row.
			if (recId == 0 || recId > int.MaxValue || recId < int.MinValue)
			{
				CurrentRow cr = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
				recId = System.Convert.ToInt64(cr.BofKeyColumnValue);
			}
			//コントローラコールして、カレントレコード取得
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				recId,
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);

			//項目情報　open,saveが組織単位にならないように
			targetForm.AConfig.OpenPathHistory = targetForm.Jcon.PreDataSet.FilePath;

			//読込に関するコントロールリサイズ
			targetForm.presen.ResizeForm();

			//新レコードを表示
			targetForm.presen.RefreshInitial(true, true, true);

			// Cleared only after the reload succeeds.
			targetForm.HasDataChanges = false;

			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		//問題追加
		public void mi_insert_Click() 
		{


			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//現在表示しているコントロールを保存 
			Controller.Insert(targetForm.Jcon);
			
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;
					

			//UI初期化
			targetForm.presen.RefreshInitial(false, false, true);
			// After the redraw both tag labels are forced visible and both boxes get their stored
			// back colours, so the inserted record starts fully readable even when a pane is set
			// to hide; HasDataChanges is then set so closing asks to save.
			targetForm.lb_SubjectTag.Visible = true;
			targetForm.lb_BodyTag.Visible = true;
			targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
			targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
			//xmlファイルへの上書き保存を促す
			targetForm.HasDataChanges = true;
		}

		/// <summary>
		/// Moves to the record at key 0 without inserting anything, so HasDataChanges is left
		/// alone.
		/// </summary>
		public void mi_insertEof_Click() 
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//追加せず表示
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				0,
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);

			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			//UI初期化
			targetForm.presen.RefreshInitial(false, false, true);
		}

		//問題削除
		public void mi_delete_Click()
		{
			//テキスト短縮画面生成
			string subject = targetForm.tx_PresentSubject.Text;
			// The prompt shows at most the first 10 characters plus an ellipsis. Example: a
			// 25-character subject shows characters 0 to 9 and "...".
			if (subject.Length > 10)
			{
				subject = subject.Substring(0, 10) + "...";
			}
			// A blank subject is replaced by the record id. The length cut runs first, so a
			// subject of 12 spaces becomes 10 spaces and "...", which is not blank and is kept.
			if (subject.Trim().Length == 0) { subject = "問題ID:" + targetForm.Jcon.CurRecord.Id.ToString(); }

			// Button2, No, is the default answer. Deleting does not call RecordUpdate first, so
			// unsaved edits in the boxes are not written before Controller.Delete runs.
			if (MessageBox.Show( subject + "\nを削除しますか？",
				"レコード削除確認",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				//マウスポインタを砂時計にする
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// After Controller.Delete the form is redrawn and HasDataChanges set so closing
				// asks to save.
				Controller.Delete(targetForm.Jcon);

				//マウスポインタを元に戻す
				System.Windows.Forms.Cursor.Current = Cursors.Default;

				//UI初期化
				targetForm.presen.RefreshInitial(false, false, true);

				//保存確認
				targetForm.HasDataChanges = true;
			}
		}

		//入力変更の保存
		public void mi_update_Click()
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//UI初期化
			targetForm.presen.RefreshInitial(false, false, true);
		}
		//先頭レコードへ
		public void mi_moveBof_Click() 
		{
	
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//レコードがなかった場合は何もしない
			if (targetForm.Jcon.CurRecord.CurrentRowTable.BofKeyColumnValue == null)
				return;

			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//コントローラコールして、先頭レコード取得
			CurrentRow curRow = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
			// A fresh CurrentRow over the index table supplies the first key of that table.
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(curRow.BofKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			//新レコードを表示
			targetForm.presen.RefreshInitial(false, false, false);

		}

		//前のレコードへ
		public void mi_movePrevious_Click() 
		{
			// Previous from the menu runs only when the on-screen button is enabled; Next has no
			// such check because LL_Next_Click tests LL_Next.Enabled after saving.
			if (targetForm.LL_Previous.Enabled)
			{
				LL_Previous_Click();
			}

		}

		//次のレコードへ
		public void mi_moveNext_Click() 
		{
			// Called through targetForm.eventHandler, so an overriding handler held by the form
			// takes the call.
			targetForm.eventHandler.LL_Next_Click();
		}

		//最新レコードへ
		public void mi_moveEof_Click() 
		{

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//レコードがなかった場合は何もしない
			if (targetForm.Jcon.CurRecord.CurrentRowTable.BofKeyColumnValue == null)
				return;

			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//マーク制御扱いを今のチェック状態に合わせておく
			targetForm.Jcon.PreDataSet.IsPresentMark = targetForm.mi_markedRecords.Checked;

			//コントローラコールして、終端レコード取得
			CurrentRow curRow = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
			// Uses EofKeyColumnValue, the last key of the index table, after IsPresentMark has
			// been synced with the marked menu's check state.
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(curRow.EofKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			//新レコードを表示
			targetForm.presen.RefreshInitial(false, false, false);
		
		}
		
		//終了
		public virtual void mi_exit_Click() 
		{
			//保存確認
			ConfirmSave();
			// ConfirmSave runs first, then AConfig.Write stores the application settings such as
			// path history before the form closes.
			targetForm.AConfig.Write();
			targetForm.Close();
		}

		//検索
		public void mi_search_Click() 
		{
			//データ0件時はifを通らない
			if (targetForm.Jcon.CurRecord.CurrentRowTable.RowCount == 0) 
			{
				// An empty data set opens no search window.
				return;
			}

			// The window is handed to both the form's event handler and presen; the *_Search
			// clipboard handlers reach it through targetForm.eventHandler.SearchForm while the
			// dialog is open.
			SearchForm sForm = new SearchForm(ref targetForm, false, false);

			//親フォームから提供
			targetForm.eventHandler.SearchForm = sForm;
			targetForm.presen.SearchForm = sForm;
			//Show();にしなかったのは、編集ペインへのFocus制御が利かなくなったから
			sForm.ShowDialog();

			// ShowDialog blocks until the window closes; only then are the references cleared and
			// the window disposed.
			targetForm.eventHandler.SearchForm = null;
			targetForm.presen.SearchForm = null;
			sForm.Dispose();
		}
		//全レコード
		public void mi_allRecords_Click() 
		{
			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// Turns the mark filter off and rebuilds the index before taking its first key.
			targetForm.Jcon.PreDataSet.IsPresentMark = false;

			Controller.GetIndexTable(targetForm.Jcon, false);
			CurrentRow curRow = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(curRow.BofKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			targetForm.presen.RefreshInitial(false, false, true);
		}

		//マークしたレコードのみ
		public void mi_markedRecords_Click() 
		{
			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// Turns the mark filter on, rebuilds the index and shows its first key.
			targetForm.Jcon.PreDataSet.IsPresentMark = true;
			Controller.GetIndexTable(targetForm.Jcon, false);

			CurrentRow curRow = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);

			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(curRow.BofKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			targetForm.presen.RefreshInitial(false, false, true);
		}

		//連続
		public void mi_sequential_Click() 
		{
	
			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// Turns sequential order on, rebuilds the index and shows its first key; the wait
			// cursor is set before RecordUpdate, as in the other mode handlers.
			targetForm.Jcon.PreDataSet.IsPresentSequential = true;
			Controller.GetIndexTable(targetForm.Jcon, false);

			CurrentRow curRow = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(curRow.BofKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			targetForm.presen.RefreshInitial(false, false, true);
			
		}

		//ランダム
		public void mi_random_Click() 
		{
			//マウスポインタを砂時計にする
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// Sequential off is the state the messages in this class pair with the random menu;
			// LL_Open_Click also calls this method to run random order again at the end.
			targetForm.Jcon.PreDataSet.IsPresentSequential = false;
			Controller.GetIndexTable(targetForm.Jcon, false);

			CurrentRow curRow = new CurrentRow(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME]);
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(curRow.BofKeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
						
			//マウスポインタを元に戻す
			System.Windows.Forms.Cursor.Current = Cursors.Default;

			targetForm.presen.RefreshInitial(false, false, true);
		}

		//フォント倍数_1
		public void mi_fontSize1_Click() 
		{
			// Menu item n sets both fonts to size n + 7, from 8 for item 1 to 17 for item 10;
			// FontBinder then applies the fonts and checks the matching item.
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 8;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 8;
			FontBinder();
		}

		//フォント倍数_2
		public void mi_fontSize2_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 9;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 9;
			FontBinder();
		}

		//フォント倍数_3
		public void mi_fontSize3_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 10;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 10;
			FontBinder();
		}

		//フォント倍数_4
		public void mi_fontSize4_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 11;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 11;
			FontBinder();
		}

		//フォント倍数_5
		public void mi_fontSize5_Click()
		{
			// Item 5 gives size 12, which FontBinder marks by checking mi_fontSize5.
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 12;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 12;
			FontBinder();
		}

		//フォント倍数_6
		public void mi_fontSize6_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 13;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 13;
			FontBinder();
		}

		//フォント倍数_7
		public void mi_fontSize7_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 14;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 14;
			FontBinder();
		}

		//フォント倍数_8
		public void mi_fontSize8_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 15;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 15;
			FontBinder();
		}

		//フォント倍数_9
		public void mi_fontSize9_Click() 
		{
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 16;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 16;
			FontBinder();
		}

		//フォント倍数_10
		public void mi_fontSize10_Click() 
		{
			// Item 10 gives size 17, the largest size the menu can show checked.
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = 17;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = 17;
			FontBinder();
		}

		//フォント変更
		public void mi_font_Click(bool isSubject, bool isBody) 
		{
			// Opens the font dialog for the subject box, the body box or both, as the flags say.
			GetFont(isSubject, isBody);
		}

		//テキスト合体_1枠
		public void mi_setTextBox1_Click() 
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;
			// Single-box mode always pairs with hiding down, and the choice is copied into
			// IniParameter.IsHidden; ResizeForm then lays out the form before the redraw.
			targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = true;
			targetForm.Jcon.PreDataSet.PresentHidden = "down";
			targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
			targetForm.presen.ResizeForm();
			targetForm.presen.RefreshInitial(true, false, true);
		}

		//テキスト非表示_上1枠表示
		public void mi_hiddenTop_Click() 
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;
			targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = false;
			// Two panes with the upper subject pane hidden; LL_Open_Click's "up" branch toggles
			// it.
			targetForm.Jcon.PreDataSet.PresentHidden = "up";
			targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
			targetForm.presen.ResizeForm();
			targetForm.presen.RefreshInitial(true, false, true);
		}
		
		//テキスト非表示_下1枠表示
		public void mi_hiddenBottom_Click() 
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;
			targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = false;
			// Two panes with the lower body pane hidden, handled by LL_Open_Click's "down" branch.
			targetForm.Jcon.PreDataSet.PresentHidden = "down";
			targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
			targetForm.presen.ResizeForm();
			targetForm.presen.RefreshInitial(true, false, true);
		}

		//テキスト非表示_2枠維持
		public void mi_hiddenNothing_Click() 
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;
			targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = false;
			// "nothing" matches neither toggle branch in LL_Open_Click, so in this mode the centre
			// button does not hide or reveal a pane.
			targetForm.Jcon.PreDataSet.PresentHidden = "nothing";
			targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
			targetForm.presen.ResizeForm();
			targetForm.presen.RefreshInitial(true, false, true);
		}

		//終端非表示
		public void mi_readOnly_Click()
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// The flag is set to the opposite of the menu's current check state: a checked menu
			// turns read-only off and an unchecked one turns it on. CurRecord is then rebuilt at
			// the same key just to pass the new read-only value.
			targetForm.Jcon.PreDataSet.IsPresentReadOnly = true;
			if (targetForm.mi_readOnly.Checked)
			{
				targetForm.Jcon.PreDataSet.IsPresentReadOnly = false;
			}

			//ReadOnlyの反映のためだけに、更新前の処理をコール
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(targetForm.Jcon.CurRecord.CurrentRowTable.CurrentkeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);

			//オプションメニューと連動
			targetForm.presen.RefreshInitial(true, false, true);
		}

		//折り返し
		public void mi_orikaesi_Click()
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// Same inverted toggle as mi_readOnly_Click: a checked menu switches orikaesi off, an
			// unchecked one switches it on, and the redraw applies it.
			targetForm.Jcon.PreDataSet.IsPresentOrikaesi = true;
			if (targetForm.mi_orikaesi.Checked)
			{
				targetForm.Jcon.PreDataSet.IsPresentOrikaesi = false;
			}

			//オプションメニューと連動
			targetForm.presen.RefreshInitial(true, false, true);
		}

		//現在の出題条件・設定を初期化
		public virtual void mi_getDefault_Click() 
		{
			// The menu entry asks before resetting.
			mi_getDefault_Click(true);
		}
		//現在の出題条件・設定を初期化
		public virtual void mi_getDefault_Click(bool isMassage) 
		{
			//確認メッセージ
			if (isMassage) 
			{
				string message = "このファイルの出題条件・設定を\r\n";
				message = message + "初期化しますか？\r\n\r\n";
				message = message + "「はい」を選択すると、\r\n";
				// Only non-PDA forms mention that the form size is reset too.
				if (!targetForm.IsPda) 
				{
					message = message + "フォームサイズ、\r\n";
				}
				message = message + "フォント設定も\r\n初期化されます。";
			
				// Button2, No, is the default, and No leaves every setting as it is.
				if (DialogResult.No == MessageBox.Show(message,
					targetForm.FormTitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button2))
				{
					return;
				}
			}
			// The wait cursor is set only when called from the menu; openFile calls with false in
			// the middle of its own cursor handling.
			if (isMassage) 
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			}
		
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//初期値をセット
			targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;

			// Every font, colour and pane setting in PreDataSet is copied from its IniParameter
			// default; header and keyword selections are cleared, and the mark and order flags
			// reset.
			targetForm.Jcon.PreDataSet.PresentSubjectFontName = targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_NAME;
			targetForm.Jcon.PreDataSet.PresentSubjectFontSize = targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_SIZE;
			targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_BOLD;
			targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_ITALIC;
			targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_STRIKEOUT;
			targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline = targetForm.Jcon.IniParameter.DEF_SUBJECT_IS_UNDERLINE;
			targetForm.Jcon.PreDataSet.PresentSubjectFontColor = targetForm.Jcon.IniParameter.DEF_SUBJECT_FONT_COLOR;
			targetForm.Jcon.PreDataSet.PresentSubjectBackColor = targetForm.Jcon.IniParameter.DEF_SUBJECT_BACK_COLOR;
			targetForm.Jcon.PreDataSet.PresentBodyFontName = targetForm.Jcon.IniParameter.DEF_BODY_FONT_NAME;
			targetForm.Jcon.PreDataSet.PresentBodyFontSize = targetForm.Jcon.IniParameter.DEF_BODY_FONT_SIZE;
			targetForm.Jcon.PreDataSet.IsPresentBodyFontBold = targetForm.Jcon.IniParameter.DEF_BODY_IS_BOLD;
			targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic = targetForm.Jcon.IniParameter.DEF_BODY_IS_ITALIC;
			targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout = targetForm.Jcon.IniParameter.DEF_BODY_IS_STRIKEOUT;
			targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline = targetForm.Jcon.IniParameter.DEF_BODY_IS_UNDERLINE;
			targetForm.Jcon.PreDataSet.PresentBodyFontColor = targetForm.Jcon.IniParameter.DEF_BODY_FONT_COLOR;
			targetForm.Jcon.PreDataSet.PresentBodyBackColor = targetForm.Jcon.IniParameter.DEF_BODY_BACK_COLOR;
			targetForm.Jcon.PreDataSet.IsPresentSingleTextBox = targetForm.Jcon.IniParameter.DEF_IS_SINGLE_TEXTBOX;
			targetForm.Jcon.PreDataSet.PresentHidden = targetForm.Jcon.IniParameter.HIDDEN;
			targetForm.Jcon.IniParameter.IsHidden = targetForm.Jcon.PreDataSet.PresentHidden;
			//終端非表示が、DEF_IS_READONLYと離れのはバージョン古いファイルを開いても、ReadOnlyが反映されないため
			targetForm.Jcon.PreDataSet.IsPresentOrikaesi = targetForm.Jcon.IniParameter.DEF_IS_ORIKAESI;
			targetForm.Jcon.PreDataSet.IsPresentHeaderIndexSelect = false;
			targetForm.Jcon.PreDataSet.PresentSelectedHeaderString = string.Empty;
			targetForm.Jcon.PreDataSet.IsPresentKeywordSelect = false;
			targetForm.Jcon.PreDataSet.PresentSelectedKeywordString = string.Empty;
			targetForm.Jcon.PreDataSet.IsPresentMark = targetForm.Jcon.IniParameter.IS_MARK;
			targetForm.Jcon.PreDataSet.IsPresentSequential = targetForm.Jcon.IniParameter.IS_SEQUENTIAL;
			// Read-only comes from DEF_IS_READONLY, except that the free product always forces it
			// on.
			targetForm.Jcon.PreDataSet.IsPresentReadOnly = targetForm.Jcon.IniParameter.DEF_IS_READONLY;

			//フリーペイン用に常時ReadOnly固定
			if (targetForm.IsFreeProduct) 
			{
				targetForm.Jcon.PreDataSet.IsPresentReadOnly = true;
			}
			// The index is rebuilt after the mark and sequential flags are reset, then CurRecord
			// is rebuilt at the current key with the new read-only value.
			Controller.GetIndexTable(targetForm.Jcon, false);

			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				System.Convert.ToInt64(targetForm.Jcon.CurRecord.CurrentRowTable.CurrentkeyColumnValue),
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);
					
			//マウスポインタを元に戻す
			//ifがないと、ファイル開いた時にcursor nullエラーが出る場合がある
			if (System.Windows.Forms.Cursor.Current != null) 
			{
				// Cursor.Current is tested for null before being reset.
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}

			//UI初期化
			targetForm.presen.ResizeForm();
			targetForm.presen.RefreshInitial(true, false, true);
		}

		//ヘルプ
		public virtual void mi_help_Click()
		{
			string helpFilePath = string.Empty;
			//コンストラクタで根っこのオブジェクトポインタを取得可能です。
			helpFilePath = System.IO.Path.GetDirectoryName
		(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			// The help file is looked for as help\index.htm in the folder of the first module of
			// the running assembly.
			helpFilePath = Path.Combine(Path.Combine(helpFilePath, "help"), "index.htm");
			// A missing help file is reported with its expected place and nothing is started.
			if (File.Exists(helpFilePath) == false) 
			{
				MessageBox.Show("HELPファイルが見つかりませんでした。\r\n"
					+ "インストールフォルダのhelp/index.htmを確認ください。",
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				return;
			}
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = helpFilePath;
			// On Unix, xdg-open is started with the path quoted as one argument; elsewhere the
			// .htm path itself is the started file.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				//Monoでは関連付けで開けないため、xdg-open で開く
				p.StartInfo.FileName = "xdg-open";
				p.StartInfo.Arguments = "\"" + helpFilePath + "\"";
			}
			p.Start();
		}

		//ライセンスキー入力
		public void mi_licenseKey_Click() 
		{
			// The license dialog is modal; its result is read afterwards through LK.HasKey, not
			// from ShowDialog.
			targetForm.LK.ShowDialog();

			if (targetForm.LK.HasKey())
			{
				//インスタンス生成時のリストサイズ初期化
				Jupiter.Container contller = new Jupiter.Container();
				// With a key, the record limit returns to a fresh Container's Max_Records, the
				// product name and title are rebuilt from Product and ProductVersion, and
				// IsFreeProduct turns off.
				targetForm.Jcon.IniParameter.Max_Records = contller.IniParameter.Max_Records;
				targetForm.ProductName = targetForm.Product;
				targetForm.FormTitle = targetForm.ProductName + "  Ver" + targetForm.ProductVersion;
				targetForm.IsFreeProduct = false;
				targetForm.presen.RefreshInitial(true, false, true);
			}
			else
			{
				// Without a key the limit is LimitedRecords; importCSV and mi_exportCSV_Click trim
				// rows only when Max_Records equals this value.
				targetForm.Jcon.IniParameter.Max_Records = targetForm.LimitedRecords;
			}
		}

		//バージョン情報
		public void mi_about_Click()
		{
			string version = string.Empty;
			version = version + "\r\n[製品]" + targetForm.ProductName;
			version = version + "\r\n[製品Version]" + targetForm.ProductVersion;
			version = version + "\r\n[ファイルフォーマット]" + Convert.ToString(CreateDataSet.LatestFormatVersion);
			version = version + "\r\n[著作権]\r\n" + targetForm.Jcon.IniParameter.COPYLIGHT;

			MessageBox.Show(version,
				targetForm.FormTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// 「チェック」ボタンイベント
		/// </summary>
		public virtual void cb_PresentMark_Click() 
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;


			// RecordUpdate has just saved the new check state. Single-box mode recolours both
			// boxes: the marked colour when marked, the stored back colours otherwise.
			if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox) 
			{
				//問題表示の背景色をセットする．
				if (targetForm.Jcon.CurRecord.PresentMark == true) 
				{
					//チェックされている.
					targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
				}
				else 
				{
					//チェックされていない.
					targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
					targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
				}
			}
			else
			{
				//問題表示の背景色をセットする．
				if (targetForm.Jcon.CurRecord.PresentMark == true) 
				{
					//チェックされている.
					if (targetForm.tx_PresentSubject.BackColor != targetForm.tx_PresentSubject.ForeColor) 
					{
						// In two-pane mode a box is recoloured only when it is not hidden, that is
						// when BackColor differs from ForeColor, so a hidden pane stays hidden.
						targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					}
					if (targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor) 
					{
						targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.IniParameter.DEF_MARKED_COLOR2);
					}
				}
				else 
				{
					//チェックされていない.
					if (targetForm.tx_PresentSubject.BackColor != targetForm.tx_PresentSubject.ForeColor) 
					{
						targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
					}
					if (targetForm.tx_PresentBody.BackColor != targetForm.tx_PresentBody.ForeColor) 
					{
						targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
					}
				}
			}

			// markedCount counts marked rows after the save above; it drives the menu states and
			// the prompt below.
			int markedCount = ErrorCheck.MarkedCount(targetForm.Jcon);
			//VersionUp表示メニューと連動 カレントレコードがマークしてないと、マークしたレコードの入り口メニューをOFFに
			if (markedCount  >= 1)
			{
				// The marked-records menu is enabled when any row is marked and disabled when none
				// is, except while the mark filter is on.
				targetForm.mi_markedRecords.Enabled = true;
			}
			else
			{
				if (targetForm.Jcon.PreDataSet.IsPresentMark == false)
				{
					targetForm.mi_markedRecords.Enabled = false;
				}
			}

			//ランダム制御ON、カレントレコードがマークしてないと、ランダム制御Offに出来なくなるように変更
			if (targetForm.Jcon.PreDataSet.IsPresentMark == true)
			{
				targetForm.mi_random.Enabled = true;
				// In mark mode the random menu is re-enabled, but disabled when fewer than two
				// rows are marked in sequential order. Example: with the mark filter on,
				// sequential order and one marked row, random is disabled; with two marked rows it
				// stays enabled.
				if (markedCount < 2 && targetForm.Jcon.PreDataSet.IsPresentSequential == true)
				{
					targetForm.mi_random.Enabled = false;
				}
			}
				
			// Clearing the last mark while filtering on marks offers to switch to all records
			// through mi_allRecords_Click; No keeps the filter on with no marked rows.
			if (markedCount == 0 && targetForm.Jcon.PreDataSet.IsPresentMark == true)
			{
				string confirmSaveMessage = string.Empty;
				string message1 = "すべてのマークが解除されました！\r\n\r\n";
				string message2 = "全問出題に設定変更しますか？";
				confirmSaveMessage = message1 + message2;
				
				if (DialogResult.Yes == MessageBox.Show(confirmSaveMessage,
					targetForm.FormTitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1))
				{
					mi_allRecords_Click();
				}
			}
			
			//フォーカス再設定
			targetForm.tx_dummy.Focus();
		}

		/// <summary>
		/// 上キー
		/// </summary>
		public virtual void KeysUp() 
		{
		}

		/// <summary>
		/// 下キー
		/// </summary>
		public virtual void KeysDown() 
		{
			// Down acts only when tx_dummy has focus. It moves focus to the mark check box, flips
			// its Checked value, then runs cb_PresentMark_Click. The order matters because that
			// handler's RecordUpdate reads the flipped value.
			if (targetForm.tx_dummy.Focused) 
			{
				targetForm.cb_PresentMark.Focus();
				targetForm.LL_Open.ForeColor = Color.Blue;
				//チェックボックス反転
				if (targetForm.cb_PresentMark.Checked == true) 
				{
					targetForm.cb_PresentMark.Checked = false;
				}
				else 
				{
					targetForm.cb_PresentMark.Checked = true;
				}
				cb_PresentMark_Click();
			}
		}

		/// <summary>
		/// 左キー
		/// </summary>
		public virtual void KeysLeft() 
		{
			//「前へ」
			if (targetForm.tx_dummy.Focused || targetForm.LL_Open.Focused) 
			{
				// Left and Right act when tx_dummy or the centre button has focus; focus returns
				// to tx_dummy first, and Previous runs only if its button is enabled.
				targetForm.tx_dummy.Focus();
				if (targetForm.LL_Previous.Enabled) 
				{
					LL_Previous_Click();
				}
			}
		}

		/// <summary>
		/// 右キー
		/// </summary>
		public virtual void KeysRight() 
		{
			//「次へ」
			if (targetForm.tx_dummy.Focused || targetForm.LL_Open.Focused)  
			{
				targetForm.tx_dummy.Focus();
				// Right does not test LL_Next.Enabled here; LL_Next_Click tests it after saving.
				targetForm.eventHandler.LL_Next_Click();
			}
		}

		/// <summary>
		/// 決定キー
		/// </summary>
		public virtual void KeysEnter() 
		{
			if (targetForm.tx_dummy.Focused || targetForm.LL_Open.Focused) 
			{
				// In read-only mode any hidden pane is refilled with its original text, without
				// the \r\n conversion the reveal applies, before the centre-button action runs.
				targetForm.tx_dummy.Focus();
				//readonly時の非表示プロパティ保持
				if (   (targetForm.tx_PresentSubject.BackColor == targetForm.tx_PresentSubject.ForeColor)
					&& targetForm.Jcon.PreDataSet.IsPresentReadOnly == true )
				{
					targetForm.tx_PresentSubject.Text = targetForm.Jcon.CurRecord.OriginalSubject;
				}

				if (   (targetForm.tx_PresentBody.BackColor == targetForm.tx_PresentBody.ForeColor)
					&& targetForm.Jcon.PreDataSet.IsPresentReadOnly == true )
				{
					targetForm.tx_PresentBody.Text = targetForm.Jcon.CurRecord.OriginalBody;
				}

				//「終了へ」
				LL_Open_Click();

				return;
			}
			//readonly時はGotFocus出来ないので　下記追加
			if (  targetForm.Jcon.PreDataSet.IsPresentReadOnly == true
				&& targetForm.tx_PresentSubject.Focused == true )
			{
				// In read-only mode Enter in the subject box only sends focus back to tx_dummy,
				// where the arrow and Enter keys act.
				targetForm.tx_dummy.Focus();
				return;
			}
			//readonly時はGotFocus出来ないので　下記追加
			if (  targetForm.Jcon.PreDataSet.IsPresentReadOnly == true
				&& targetForm.tx_PresentBody.Focused == true )
			{
				// Same for the body box.
				targetForm.tx_dummy.Focus();
				return;
			}
		}

		/// <summary>
		/// Insertキー
		/// </summary>
		public virtual void KeysInsert() 
		{
		}

		/// <summary>
		/// Deleteキー
		/// </summary>
		public virtual void KeysDelete() 
		{
		}

		/// <summary>
		/// レコード更新処理
		/// </summary>
		protected bool RecordUpdate()
		{
			//返却値の初期化
			bool retVal = true;
			// Returns true when nothing changed or the save succeeded, false when Controller.Save
			// returned a message. In read-only mode only the mark check box is compared with
			// OriginalMark; otherwise SetFormValue copies subject, body and mark into CurRecord
			// and ErrorCheck.HasModified decides.
			string errMessage = string.Empty;


			//関数内共通領域の設定
			if (targetForm.Jcon.PreDataSet.IsPresentReadOnly == true) 
			{
				//閉めた時に、重複するので削除する事にした
				targetForm.Jcon.CurRecord.PresentMark = targetForm.cb_PresentMark.Checked;
				if (targetForm.Jcon.CurRecord.PresentMark.Equals(targetForm.Jcon.CurRecord.OriginalMark) == false) 
				{
					// HasDataChanges is set before saving, so it stays set even if the save
					// reports an error.
					targetForm.HasDataChanges = true;
					errMessage = Controller.Save(targetForm.Jcon, targetForm.IsSaveMessaging, false, targetForm.Jcon.PreDataSet.IsPresentReadOnly);
				}
			}
			else 
			{
				SetFormValue();
				if (ErrorCheck.HasModified(targetForm.Jcon))
				{
					targetForm.HasDataChanges = true;
					errMessage = Controller.Save(targetForm.Jcon, targetForm.IsSaveMessaging, false, targetForm.Jcon.PreDataSet.IsPresentReadOnly);
				}
			}

			if (errMessage.Equals(string.Empty) == false) 
			{
				retVal = false;
				// Without a license key any save error is shown as the license caution; with a key
				// the message from Controller.Save is shown as it is.
				if (!targetForm.LK.HasKey()) 
				{
					errMessage = targetForm.LisenceCaution;
				}
				MessageBox.Show(errMessage,
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.None,
					MessageBoxDefaultButton.Button1);
			}
			
			// Callers treat false as a stop and leave the current record on screen.
			return retVal;
		}

		/// <summary>
		/// 画面の内容をフォームに反映
		/// </summary>
		protected void SetFormValue() 
		{
			//問題
			targetForm.Jcon.CurRecord.PresentSubject = targetForm.tx_PresentSubject.Text.Replace("\r\n", "\n");

			//回答
			targetForm.Jcon.CurRecord.PresentBody = targetForm.tx_PresentBody.Text.Replace("\r\n", "\n");

			//マーク
			targetForm.Jcon.CurRecord.PresentMark = targetForm.cb_PresentMark.Checked;
		}

		/// <summary>
		/// ファイル指定ダイアログ戻
		/// </summary>
		/// <returns>HasFilePath 移行可否</returns>
		public virtual bool HasFilePath(string formText,
			string openInitialDirectory,
			string openPathFilter,
			ref string openedFilePath) {

			// Returns true and sets openedFilePath only on OK; otherwise the ref value is left
			// untouched and false is returned.
			SmartPDA.Windows.Forms.OpenFileDialog filePathDialog = FileDialogFactory.MakeOpenFileDialog();
			bool returnValue = false;

			//表示するディレクトリを指定します。
			//ディレクトリがない場合は指定されない．
			if (System.IO.Directory.Exists(openInitialDirectory))
			{
				// The history directory becomes the start folder only when it still exists.
				filePathDialog.InitialDirectory = openInitialDirectory;
			}

			//ダイアログ表示
			filePathDialog.Filter = openPathFilter;
			filePathDialog.FilterIndex = 1;
			filePathDialog.Text = formText;
			filePathDialog.Activation = ItemActivation.OneClick;
			if (filePathDialog.ShowDialog() == DialogResult.OK) 
			{
				openedFilePath = filePathDialog.FileName;
				returnValue = true;
			}
			// Disposed on both paths before returning.
			filePathDialog.Dispose();
			return returnValue;
		}

		/// <summary>
		/// ファイル指定ダイアログ戻
		/// </summary>
		/// <returns>HasFilePath 移行可否</returns>
		public virtual bool HasSaveFilePath(string formText,
			string fileName,
			string saveInitialDirectory,
			string savePathFilter,
			ref string savedFilePath,
			string defaultExtension) 
		{

			SmartPDA.Windows.Forms.SaveFileDialog filePathDialog = FileDialogFactory.MakeSaveFileDialog();
			bool returnValue = false;

			//表示するディレクトリを指定します。
			//ディレクトリがない場合は指定されない．
			if (System.IO.Directory.Exists(saveInitialDirectory))
			{
				filePathDialog.InitialDirectory = saveInitialDirectory;
			}

			//ダイアログ表示
			filePathDialog.Filter = savePathFilter;
			filePathDialog.FilterIndex = 1;
			filePathDialog.Text = formText;
			filePathDialog.Activation = ItemActivation.OneClick;
			// FileName is preset; save-as passes the form caption as the suggested name.
			filePathDialog.FileName = fileName;
			if (filePathDialog.ShowDialog() == DialogResult.OK) 
			{
				//拡張子の指定がなかった場合に、デフォルト拡張子が付加されるようにした
				string tmpExtension = Path.GetExtension(filePathDialog.FileName);
				// Path.GetExtension returns an empty string when the name has no extension, and
				// then defaultExtension is appended. Example: "notes" with ".csv" becomes
				// "notes.csv", while "notes.txt" is kept as typed.
				if (tmpExtension == string.Empty) 
				{
					filePathDialog.FileName = filePathDialog.FileName + defaultExtension;
				}
				savedFilePath = filePathDialog.FileName;
				returnValue = true;
			}
			filePathDialog.Dispose();

			return returnValue;
		}

		//フォント設定
		protected void GetFont(bool isSubject, bool isBody) 
		{
			//フォントの指定が異なっていたらメッセージ表示
			if (targetForm.tx_PresentSubject.Font.Name.Equals(targetForm.Jcon.PreDataSet.PresentSubjectFontName) == false 
				|| targetForm.tx_PresentBody.Font.Name.Equals(targetForm.Jcon.PreDataSet.PresentBodyFontName) == false) 
			{
				// Warns when either box's actual font name differs from the name stored in
				// PreDataSet; the message names only the subject fonts.
				string noFont = "このファイルで設定されている\r\n";
				noFont += "フォント\r\n";
				noFont += "「" + targetForm.Jcon.PreDataSet.PresentSubjectFontName;
				noFont += "」\r\n";
				noFont += "が見つかりませんでしたので、\r\n";
				noFont += "「" + targetForm.tx_PresentSubject.Font.Name;
				noFont += "」\r\n";
				noFont += "が使用されています。\r\n";
				noFont += "次の画面でフォント変更できます。";
				MessageBox.Show(noFont,
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);
			}

			//フォント指定用ローカル変数
			string fontFamilyName = string.Empty;
			string fontStiyle = string.Empty;
			int fontSize = 0;

			//ローカルのダイアログクラスをインスタンス化
			SmartPDA.Windows.Forms.FontDialog fontDialog = new SmartPDA.Windows.Forms.FontDialog();

			//Gotfocus　DSを使ってからフォーカスを外すと　空白DataSourceが当たるので、
			//直前のフォーカスコントロールをpresentSubject　presenBody　で使い分けるようにした。
			if (targetForm.IsPda) 
			{
				// When IsPda is set the dialog starts with the box's current font; with both flags
				// set the body font wins because it is assigned last.
				if (isSubject) 
				{
					fontDialog.SelectedFont = targetForm.tx_PresentSubject.Font;
				}
				if (isBody) 
				{
					fontDialog.SelectedFont = targetForm.tx_PresentBody.Font;
				}
			}
			//ダイアログをハンドラーにする
			if (fontDialog.ShowDialog() == DialogResult.OK) 
			{
				// The size is truncated to an int, so 10.5 is stored as 10.
				fontFamilyName = fontDialog.FontName;
				// The style's text form lists every set flag, for example "Bold, Italic", so each
				// flag is found by substring search after all four are reset to false; "Regular"
				// matches none.
				fontStiyle = fontDialog.SelectedFont.Style.ToString();
				fontSize = (int)fontDialog.SelectedFont.Size;
				if (isSubject)
				{
					targetForm.Jcon.PreDataSet.PresentSubjectFontName = fontFamilyName;
					targetForm.Jcon.PreDataSet.PresentSubjectFontSize = fontSize;
					targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold = false;
					targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic = false;
					targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout = false;
					targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline = false;
			
					//スタイルの表示
					if (fontStiyle.IndexOf(FontStyle.Bold.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold = true;
					}
					if (fontStiyle.IndexOf(FontStyle.Italic.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic = true;
					}
					if (fontStiyle.IndexOf(FontStyle.Strikeout.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout = true;
					}
					if (fontStiyle.IndexOf(FontStyle.Underline.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline = true;
					}
				}
				// The body receives the same dialog choice when isBody is set, so with both flags
				// the two boxes get one font.
				if (isBody)
				{
					targetForm.Jcon.PreDataSet.PresentBodyFontName = fontFamilyName;
					targetForm.Jcon.PreDataSet.PresentBodyFontSize = fontSize;
					targetForm.Jcon.PreDataSet.IsPresentBodyFontBold = false;
					targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic = false;
					targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout = false;
					targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline = false;
			
					//スタイルの表示
					if (fontStiyle.IndexOf(FontStyle.Bold.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentBodyFontBold = true;
					}
					if (fontStiyle.IndexOf(FontStyle.Italic.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic = true;
					}
					if (fontStiyle.IndexOf(FontStyle.Strikeout.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout = true;
					}
					if (fontStiyle.IndexOf(FontStyle.Underline.ToString()) > -1) 
					{
						targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline = true;
					}
				}

				// FontBinder applies the fonts and checks a size item by the subject size alone;
				// the block below clears them again and checks an item only when subject and body
				// sizes are equal. Example: subject 12 and body 10 leave no item checked; both 12
				// checks mi_fontSize5.
				FontBinder();

				//メニュー初期化
				targetForm.mi_fontSize1.Checked = false;
				targetForm.mi_fontSize2.Checked = false;
				targetForm.mi_fontSize3.Checked = false;
				targetForm.mi_fontSize4.Checked = false;
				targetForm.mi_fontSize5.Checked = false;
				targetForm.mi_fontSize6.Checked = false;
				targetForm.mi_fontSize7.Checked = false;
				targetForm.mi_fontSize8.Checked = false;
				targetForm.mi_fontSize9.Checked = false;
				targetForm.mi_fontSize10.Checked = false;

				//点を入れる
				if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == targetForm.Jcon.PreDataSet.PresentBodyFontSize) 
				{
					// Sizes 8 to 17 map to items 1 to 10; any other size, such as 18 chosen in the
					// dialog, leaves every item unchecked.
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 8) 
					{
						targetForm.mi_fontSize1.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 9) 
					{
						targetForm.mi_fontSize2.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 10) 
					{
						targetForm.mi_fontSize3.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 11) 
					{
						targetForm.mi_fontSize4.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 12) 
					{
						targetForm.mi_fontSize5.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 13)
					{
						targetForm.mi_fontSize6.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 14)
					{
						targetForm.mi_fontSize7.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 15)
					{
						targetForm.mi_fontSize8.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 16)
					{
						targetForm.mi_fontSize9.Checked = true;
					}
					if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 17)
					{
						targetForm.mi_fontSize10.Checked = true;
					}
				}
			}
			// Disposed whether or not the dialog returned OK.
			fontDialog.Dispose();
		}

		//フォントをバインド
		protected void FontBinder() 
		{
			//フォントを指定して各フィールドに格納
			targetForm.tx_PresentSubject.Font = Controller.SetFont(targetForm.Jcon.PreDataSet.PresentSubjectFontName, (float)targetForm.Jcon.PreDataSet.PresentSubjectFontSize, targetForm.Jcon.PreDataSet.IsPresentSubjectFontBold, targetForm.Jcon.PreDataSet.IsPresentSubjectFontItalic, targetForm.Jcon.PreDataSet.IsPresentSubjectFontStrikeout, targetForm.Jcon.PreDataSet.IsPresentSubjectFontUnderline);
			// Controller.SetFont builds each box's font from the name, size and four style flags
			// stored in PreDataSet.
			targetForm.tx_PresentBody.Font = Controller.SetFont(targetForm.Jcon.PreDataSet.PresentBodyFontName, (float)targetForm.Jcon.PreDataSet.PresentBodyFontSize, targetForm.Jcon.PreDataSet.IsPresentBodyFontBold, targetForm.Jcon.PreDataSet.IsPresentBodyFontItalic, targetForm.Jcon.PreDataSet.IsPresentBodyFontStrikeout, targetForm.Jcon.PreDataSet.IsPresentBodyFontUnderline);

			//倍数メニューのチェック状態にする
			targetForm.mi_fontSize1.Checked = false;
			targetForm.mi_fontSize2.Checked = false;
			targetForm.mi_fontSize3.Checked = false;
			targetForm.mi_fontSize4.Checked = false;
			targetForm.mi_fontSize5.Checked = false;
			targetForm.mi_fontSize6.Checked = false;
			targetForm.mi_fontSize7.Checked = false;
			targetForm.mi_fontSize8.Checked = false;
			targetForm.mi_fontSize9.Checked = false;
			targetForm.mi_fontSize10.Checked = false;

			// Size s checks item s − 7, so 8 checks mi_fontSize1 and 17 checks mi_fontSize10.
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 8) 
			{
				targetForm.mi_fontSize1.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 9) 
			{
				targetForm.mi_fontSize2.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 10) 
			{
				targetForm.mi_fontSize3.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 11) 
			{
				targetForm.mi_fontSize4.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 12) 
			{
				targetForm.mi_fontSize5.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 13)
			{
				targetForm.mi_fontSize6.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 14)
			{
				targetForm.mi_fontSize7.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 15)
			{
				targetForm.mi_fontSize8.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 16)
			{
				targetForm.mi_fontSize9.Checked = true;
			}
			if (targetForm.Jcon.PreDataSet.PresentSubjectFontSize == 17)
			{
				targetForm.mi_fontSize10.Checked = true;
			}
			//色指定
			targetForm.tx_PresentSubject.ForeColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectFontColor);
			// Font colours come from PreDataSet.
			targetForm.tx_PresentBody.ForeColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyFontColor);
			//色マーク指定
			targetForm.tx_PresentSubject.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentSubjectBackColor);
			// Back colours are reset to the stored ones, which replaces any hiding or marked
			// colour set earlier on the boxes.
			targetForm.tx_PresentBody.BackColor = Color.FromArgb(targetForm.Jcon.PreDataSet.PresentBodyBackColor);
		}
	
		/// <summary>
		/// ページング画面Load
		/// </summary>
		public virtual void PagingForm_Load() 
		{
			//スプラッシュ画面解除
			if (targetForm.spForm != null) 
			{
				// Closes the splash form, if one was set, once the paging form has loaded.
				targetForm.spForm.Close();
			}
		}

		/// <summary>
		/// ページング画面Resize
		/// </summary>
		public virtual void PagingForm_Resize() 
		{
			// Resizes are ignored while Presen.subjectResizeCount is 0, which openFile,
			// mi_newFile_Click and importCSV set before ResizeForm.
			if (Presen.subjectResizeCount == 0) 
			{
				return;
			}
			//Presen未インスタンス
			if (targetForm.presen == null) 
			{
				// Resizes arriving before presen exists are ignored.
				return;
			}
			//正しい枠の大きさを取得
			targetForm.Jcon.PreDataSet.PresentFormHeight = targetForm.Height;
			// Stores the real form size into PreDataSet, and in two-pane mode the subject and body
			// box sizes too.
			targetForm.Jcon.PreDataSet.PresentFormWidth = targetForm.Width;

			if (!targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
			{
				targetForm.Jcon.PreDataSet.PresentSubjectHeight = targetForm.tx_PresentSubject.Height;
				targetForm.Jcon.PreDataSet.PresentSubjectWidth = targetForm.tx_PresentSubject.Width;
				targetForm.Jcon.PreDataSet.PresentBodyHeight = targetForm.tx_PresentBody.Height;
			}

			if (this.searchForm == null) 
			{
				// Focus goes back to tx_dummy only while the searchForm field is null.
				targetForm.tx_dummy.Focus();
			}
		}

		/// <summary>
		/// panel2_Resize
		/// </summary>
		public virtual void panel2_Resize()
		{

			//Presen未インスタンス
			if (targetForm.presen == null) 
			{
				return;
			}
			//リサイズ　１ペイン
			if (targetForm.Jcon.PreDataSet.IsPresentSingleTextBox)
			{	
				// Single-box mode resizes through ResizeTextBox1; two-pane mode zeroes
				// PresentSubjectHeight before ResizeTextBox2, so a size left from single-box mode
				// is not reused.
				targetForm.presen.ResizeTextBox1();
			} else {
				//1ペインから戻ってきた場合のためにサイズ情報を初期値に戻す
				targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;
				//リサイズ　２ペイン
				targetForm.presen.ResizeTextBox2();
			}
		}
		/// <summary>
		/// splitter1_Resize
		/// </summary>
		public virtual void splitter1_Resize()
		{
			// Moving the splitter stores sizes the same way as a form resize.
			this.PagingForm_Resize();
		}

		/// <summary>
		/// 「ID」テキストボックスGotFocus
		/// </summary>
		public virtual void tx_ID_GotFocus() 
		{
			//IDをクリア
			targetForm.tx_ID.Text = string.Empty;
		}

		/// <summary>
		/// 「ID」テキストボックスLostFocus
		/// </summary>
		public virtual void tx_ID_LostFocus() 
		{
			//IDを戻す
			targetForm.tx_ID.Text = targetForm.tx_dummy.Text;
		}

		/// <summary>
		/// ID検索
		/// </summary>
		public void tx_IDSearch() 
		{
			

			// Jumps to the record whose id is typed in tx_ID. int.Parse rejects letters, empty
			// text and values beyond the Int32 range, and the message gives the digit count of
			// int.MaxValue, which is 10.
			string temp;
			temp = targetForm.tx_ID.Text;
			long id = 0;

			try {
				//intの範囲チェック
				int.Parse(temp);
			}catch {
				MessageBox.Show(int.MaxValue.ToString().Length + "桁以内の数字を入力してください。", 
					targetForm.FormTitle, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand, 
					MessageBoxDefaultButton.Button1);
				return;
			}

			//IDを数値型に変換し、idに格納
			id = System.Convert.ToInt64(targetForm.tx_ID.Text);

			//親テーブルからindexを生成
			DataTable idxTable = Querry.Find(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME], new object[] { id });
						
			//IDが見つからないケース以外は、処理を続ける
			if (idxTable.Rows.Count != 1) 
			{
				// Exactly one index row must match; otherwise the id is reported as not found.
				// Nothing is saved in that case, since RecordUpdate runs only after the id is
				// confirmed.
				MessageBox.Show("ID: " + temp + " が見つかりませんでした。",
					targetForm.FormTitle, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Hand, 
					MessageBoxDefaultButton.Button1);
				return;
			}

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			// CurRecord is rebuilt at the typed id and redrawn; search-window Enter and
			// header-index jumps reach this same path by writing tx_ID first.
			targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
				id,
				targetForm.Jcon.PreDataSet.FileSize,
				targetForm.Jcon,
				targetForm.IsSaveMessaging,
				false,
				targetForm.Jcon.PreDataSet.IsPresentReadOnly);

			//新レコードを表示
			targetForm.presen.RefreshInitial(false, false, false);

		}

		/// <summary>
		/// cm_undo_Click
		/// </summary>
		public void cm_undo_Click() 
		{
			// Each box undoes only when it is focused and able to undo; both tests run, though
			// only one control can have focus at a time.
			if (targetForm.tx_PresentSubject.Focused 
				&& targetForm.tx_PresentSubject.CanUndo)
			{
				targetForm.tx_PresentSubject.Undo();
			}
			if (targetForm.tx_PresentBody.Focused  
				&& targetForm.tx_PresentBody.CanUndo)
			{
				targetForm.tx_PresentBody.Undo();
			}
		}
		/// <summary>
		/// cm_undo_Click_Search
		/// </summary>		
		public void cm_undo_Click_Search() 
		{
			// The search variants reach the keyword box through
			// targetForm.eventHandler.SearchForm, which mi_search_Click sets while the search
			// window is open.
			if (targetForm.eventHandler.SearchForm.tx_KeyWord.Focused 
				&& targetForm.eventHandler.SearchForm.tx_KeyWord.CanUndo)
			{
				targetForm.eventHandler.SearchForm.tx_KeyWord.Undo();
			}
		}
		/// <summary>
		/// cm_cut_Click
		/// </summary>		
		public void cm_cut_Click() 
		{
			if (   targetForm.tx_PresentSubject.Focused 
				&& targetForm.tx_PresentSubject.SelectionLength > 0 )
			{
				// Cut copies the selection to the clipboard and then replaces it with an empty
				// string; an empty selection does nothing.
				Clipboard.SetDataObject(targetForm.tx_PresentSubject.SelectedText);
				targetForm.tx_PresentSubject.SelectedText = "";
			}
			if (   targetForm.tx_PresentBody.Focused 
				&& targetForm.tx_PresentBody.SelectionLength > 0 )
			{
				Clipboard.SetDataObject(targetForm.tx_PresentBody.SelectedText);
				targetForm.tx_PresentBody.SelectedText = "";
			}
		}
		/// <summary>
		/// cm_cut_Click_Search
		/// </summary>		
		public void cm_cut_Click_Search() 
		{
			if (   targetForm.eventHandler.SearchForm.tx_KeyWord.Focused 
				&& targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 )
			{
				Clipboard.SetDataObject(targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText);
				targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText = "";
			}
		}
		/// <summary>
		/// cm_copy_Click
		/// </summary>		
		public void cm_copy_Click() 
		{
			if (   targetForm.tx_PresentSubject.Focused 
				&& targetForm.tx_PresentSubject.SelectionLength > 0 
				)
			{
				// Copy puts only the selected text on the clipboard and leaves the box unchanged.
				Clipboard.SetDataObject(targetForm.tx_PresentSubject.SelectedText);
			}
			if (   targetForm.tx_PresentBody.Focused 
				&& targetForm.tx_PresentBody.SelectionLength > 0 
				)
			{
				Clipboard.SetDataObject(targetForm.tx_PresentBody.SelectedText);
			}
		}
		/// <summary>
		/// cm_copy_Click_Search
		/// </summary>		
		public void cm_copy_Click_Search() 
		{
			if (   targetForm.eventHandler.SearchForm.tx_KeyWord.Focused 
				&& targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0) 
			{
				Clipboard.SetDataObject(targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText);
			}
		}
		/// <summary>
		/// cm_paste_Click
		/// </summary>		
		public void cm_paste_Click() 
		{
			// Paste replaces the selection, or inserts at the caret, with the clipboard text;
			// non-text clipboard data is ignored.
			if ( targetForm.tx_PresentSubject.Focused 
				&& Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) )
			{
				IDataObject data = Clipboard.GetDataObject();
				if (data.GetDataPresent(DataFormats.Text) )
				{
					//挿入なので、テキストのカーソルがある箇所をハイライトで挿入したテキストに
					targetForm.tx_PresentSubject.SelectedText = (string)data.GetData(DataFormats.Text);
				}
			}
			if ( targetForm.tx_PresentBody.Focused
				&& Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) )
			{
				IDataObject data = Clipboard.GetDataObject();
				if (data.GetDataPresent(DataFormats.Text) )
				{
					//挿入なので、テキストのカーソルがある箇所をハイライトで挿入したテキストに
					targetForm.tx_PresentBody.SelectedText = (string)data.GetData(DataFormats.Text);
				}
			}
		}
		/// <summary>
		/// cm_paste_Click_Search
		/// </summary>		
		public void cm_paste_Click_Search() 
		{
			if (   targetForm.eventHandler.SearchForm.tx_KeyWord.Focused 
				&& Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) )
			{
				IDataObject data = Clipboard.GetDataObject();
				if (data.GetDataPresent(DataFormats.Text) )
				{
					//挿入なので、テキストのカーソルがある箇所をハイライトで挿入したテキストに
					targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText = (string)data.GetData(DataFormats.Text);
				}
			}
		}
		/// <summary>
		/// cm_delete_Click
		/// </summary>		
		public void cm_delete_Click() 
		{
			if (   targetForm.tx_PresentSubject.Focused 
				&& targetForm.tx_PresentSubject.SelectionLength > 0  
				)
			{
				// Delete clears the selection without touching the clipboard.
				targetForm.tx_PresentSubject.SelectedText = "";
			}
			if (   targetForm.tx_PresentBody.Focused 
				&& targetForm.tx_PresentBody.SelectionLength > 0 
				)
			{
				targetForm.tx_PresentBody.SelectedText = "";
			}
		}
		/// <summary>
		/// cm_delete_Click_Search
		/// </summary>		
		public void cm_delete_Click_Search() 
		{
			if (   targetForm.eventHandler.SearchForm.tx_KeyWord.Focused 
				&& targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0 
				)
			{
				targetForm.eventHandler.SearchForm.tx_KeyWord.SelectedText = "";
			}
		}
		/// <summary>
		/// cm_selectAll_Click
		/// </summary>		
		public void cm_selectAll_Click() 
		{
			if (targetForm.tx_PresentSubject.Focused) 
			{
				// Select all acts only on the box that has focus.
				targetForm.tx_PresentSubject.SelectAll();
			}
			if (targetForm.tx_PresentBody.Focused) 
			{
				targetForm.tx_PresentBody.SelectAll();
			}
		}
		/// <summary>
		/// cm_selectAll_Click_Search
		/// </summary>		
		public void cm_selectAll_Click_Search() 
		{
			if (targetForm.eventHandler.SearchForm.tx_KeyWord.Focused) 
			{
				targetForm.eventHandler.SearchForm.tx_KeyWord.SelectAll();
			}
		}
		/// <summary>
		/// ctxForm_Popup
		/// </summary>		
		public void contextMenu1_Popup() 
		{
			// All items start disabled and are then enabled from state: paste by clipboard text
			// alone, and cut, copy, delete and select all from the focused box's selection and
			// content.
			targetForm.cm_cut.Enabled = false;
			targetForm.cm_copy.Enabled = false;
			targetForm.cm_paste.Enabled = false;
			targetForm.cm_delete.Enabled = false;
			targetForm.cm_selectAll.Enabled = false;

			//ペーストは常時（状況に限らず）判定
			targetForm.cm_paste.Enabled = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);

			if (targetForm.tx_PresentSubject.Focused) 
			{
				if (targetForm.tx_PresentSubject.SelectionLength > 0)
				{
					targetForm.cm_cut.Enabled = true;
				}
				if (targetForm.tx_PresentSubject.SelectionLength > 0)
				{
					targetForm.cm_copy.Enabled = true;
				}
				if (targetForm.tx_PresentSubject.SelectionLength > 0)
				{
					targetForm.cm_delete.Enabled = true;
				}
				//targetForm.presenのPresent ToPeriod プロパティを使用できるようにした
				if (targetForm.tx_PresentSubject.Text.Trim().Replace(targetForm.presen.TargetPeriod, "").Length > 0) 
				{
					// Select all needs text left after trimming and removing presen.TargetPeriod.
					// Example: a box holding only spaces and TargetPeriod strings keeps select all
					// disabled.
					targetForm.cm_selectAll.Enabled = true;
				}
			}

			if (targetForm.tx_PresentBody.Focused) 
			{
				if (targetForm.tx_PresentBody.SelectionLength > 0)
				{
					targetForm.cm_cut.Enabled = true;
				}
				if (targetForm.tx_PresentBody.SelectionLength > 0)
				{
					targetForm.cm_copy.Enabled = true;
				}
				if (targetForm.tx_PresentBody.SelectionLength > 0)
				{
					targetForm.cm_delete.Enabled = true;
				}
				if (targetForm.tx_PresentBody.Text.Trim().Replace(targetForm.presen.TargetPeriod, "").Length > 0) 
				{
					targetForm.cm_selectAll.Enabled = true;
				}
			}
		}
		/// <summary>
		/// ctxForm_Popup_Search
		/// </summary>		
		public void contextMenu1_Popup_Search() 
		{
			// Same rules for the search window's keyword box.
			targetForm.eventHandler.SearchForm.cm_cut.Enabled = false;
			targetForm.eventHandler.SearchForm.cm_copy.Enabled = false;
			targetForm.eventHandler.SearchForm.cm_paste.Enabled = false;
			targetForm.eventHandler.SearchForm.cm_delete.Enabled = false;
			targetForm.eventHandler.SearchForm.cm_selectAll.Enabled = false;

			//ペーストは常時（状況に限らず）判定
			targetForm.eventHandler.SearchForm.cm_paste.Enabled = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);

			if (targetForm.eventHandler.SearchForm.tx_KeyWord.Focused) 
			{
				if (targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0)
				{
					targetForm.eventHandler.SearchForm.cm_cut.Enabled = true;
				}
				if (targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0)
				{
					targetForm.eventHandler.SearchForm.cm_copy.Enabled = true;
				}
				if (targetForm.eventHandler.SearchForm.tx_KeyWord.SelectionLength > 0)
				{
					targetForm.eventHandler.SearchForm.cm_delete.Enabled = true;
				}
				//targetForm.presenのPresent ToPeriod プロパティを使用できるようにした
				if (targetForm.eventHandler.SearchForm.tx_KeyWord.Text.Trim().Replace(targetForm.presen.TargetPeriod, "").Length > 0) 
				{
					targetForm.eventHandler.SearchForm.cm_selectAll.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Resets the result grid's initial style when the body check box changes.
		/// </summary>
		public virtual void cb_Body_CheckStateChanged() 
		{
			this.searchForm.SetGridStyleInitial();
		}
		/// <summary>
		/// Up in the keyword box flips the body check box.
		/// </summary>
		public virtual void tx_KeyWord_Up() 
		{
			if (this.searchForm.cb_Body.Checked) 
			{
				this.searchForm.cb_Body.Checked = false;
			}
			else 
			{
				this.searchForm.cb_Body.Checked = true;
			}
		}
		public virtual void tx_KeyWord_Down() 
		{
			// The grid's DataSource is taken as a DataTable. With results, the row and column
			// trackers are reset to 0 before focus moves to cell (0, 0), so
			// dg_SearchedResult_CurrentCellChanged, if raised, returns at once.
			DataTable dt = (DataTable)this.searchForm.dg_SearchedResult.DataSource;
			if (dt.Rows.Count > 0) 
			{
				this.searchForm.dg_SearchedResult.Focus();
				this.searchForm.BeforeMovedIndex = 0;
				this.searchForm.RowNum = 0;
				this.searchForm.ColumnNum = 0;
				this.searchForm.GridHidden();
				this.searchForm.dg_SearchedResult.CurrentCell = new DataGridCell(this.searchForm.RowNum, this.searchForm.ColumnNum);
			}
		}
		public virtual void tx_KeyWord_Enter() 
		{
			DataTable dt = (DataTable)this.searchForm.dg_SearchedResult.DataSource;

			// Enter jumps only when the keyword is non-empty and exactly one row matched, through
			// tx_IDSearch; the window closes in every case.
			if (!this.searchForm.tx_KeyWord.Text.Equals(string.Empty) && dt.Rows.Count == 1) 
			{
				DataRow dr = dt.Rows[0];
				targetForm.tx_ID.Text = Convert.ToString(dr[this.searchForm.TargetTableName + "_id"]);
				targetForm.eventHandler.tx_IDSearch();
			}
			this.searchForm.Close();
		}
		public virtual void tx_KeyWord_TextChanged() 
		{
			// Each text change runs the search again and calls GridHidden.
			this.searchForm.Search();
			this.searchForm.GridHidden();
		}
		public virtual void dg_SearchedResult_Up() 
		{
			// Up returns to the keyword box only when the last move left the grid at row 0.
			if (this.searchForm.BeforeMovedIndex == 0) 
			{
				this.searchForm.RowNum = 0;
				this.searchForm.ColumnNum = 0;
				this.searchForm.tx_KeyWord.Focus();
			}
		}
		public virtual void dg_SearchedResult_Down() 
		{
			// Down runs tx_KeyWord_Down, which selects the top cell, and then puts focus back on
			// the keyword box.
			tx_KeyWord_Down();
			this.searchForm.tx_KeyWord.Focus();
		}
		public virtual void dg_SearchedResult_Enter() 
		{
			// Enter jumps to the id PickUpID returns and closes the window.
			targetForm.tx_ID.Text = this.searchForm.PickUpID();
			targetForm.eventHandler.tx_IDSearch();
			this.searchForm.Close();
		}
		public virtual void dg_SearchedResult_CurrentCellChanged() 
		{
			// Setting CurrentCell below raises this event again. RowNum and ColumnNum are updated
			// first, so the re-entered call matches them and returns at once instead of looping.
			if (this.searchForm.dg_SearchedResult.CurrentCell.RowNumber == this.searchForm.RowNum 
				&& this.searchForm.dg_SearchedResult.CurrentCell.ColumnNumber == this.searchForm.ColumnNum) 
			{
				return;
			}
			this.searchForm.RowNum = this.searchForm.dg_SearchedResult.CurrentCell.RowNumber;
			this.searchForm.ColumnNum = this.searchForm.dg_SearchedResult.CurrentCell.ColumnNumber;
			this.searchForm.Search();
			this.searchForm.GridHidden();
			this.searchForm.dg_SearchedResult.CurrentCell = new DataGridCell(this.searchForm.RowNum, this.searchForm.ColumnNum);
			// The row reached is remembered for dg_SearchedResult_Up, which leaves the grid only
			// from row 0.
			this.searchForm.BeforeMovedIndex = this.searchForm.dg_SearchedResult.CurrentRowIndex;
		}
		/// <summary>
		/// Opens a file picked from the history menu. Any failure, including a missing history row,
		/// rebuilds the history menu and shows the path with a hint to use Open.
		/// </summary>
		public void mi_file_Click(MenuItem objectSender)
		{
			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//保存確認
			this.ConfirmSave();

			// Starts as an empty item in case no sibling matches the clicked text.
			MenuItem selectedMI = new MenuItem();
			foreach (MenuItem m in objectSender.Parent.MenuItems)
			{
				if (m.Text.Equals(objectSender.Text))
				{
					selectedMI = m;
					break;
				}
			}
			string openedFilePath = string.Empty;
			try
			{
				// Single quotes in the menu text are doubled for the Select filter, so a name such
				// as it's.xml is matched as 'it''s.xml'. No matching row makes the [0] index
				// throw, which the catch below handles.
				DataRow dr = this.targetForm.AConfig.FileHistorys.Select(this.targetForm.AConfig.FileHistorys.TableName + "_FILENAME='" + selectedMI.Text.Replace("'","''") + "'")[0];

				//このままだと移行先の format randam できない　パスは指定されるが、ダブルクリックでReadしない
				openedFilePath = Convert.ToString(dr[this.targetForm.AConfig.FileHistorys.TableName + "_FULL_PATH"]);

				if ((string.Compare(System.IO.Path.GetExtension(openedFilePath), "." 
					+ targetForm.Jcon.IniParameter.APPLICATION_EXTENSION, true) == 0))
				{
					//dsBackupは別に　Readで設定される
					targetForm.Jcon.PreDataSet.FilePath = openedFilePath;
					// FilePath is set first because openFile(false) skips the dialog and loads
					// whatever FilePath holds.
					this.openFile(false);
				}else if (string.Compare(System.IO.Path.GetExtension(openedFilePath), ".csv", true) == 0)
				{
					importCSV(openedFilePath);
					return;
				} else {
					// An unknown extension throws inside the try, so it ends in the same history
					// rebuild and message.
					throw new Exception("[ " + System.IO.Path.GetExtension(openedFilePath) + " ] は未対応のファイル形式です。");
				}
			}
			catch (Exception)
			{
				// Rebuilding the menu greys out entries whose files no longer exist.
				targetForm.eventHandler.AddHistoryIndex(targetForm.mi_fileHistory);

				//テキスト短縮画面生成
				string message = string.Empty;
				message = message + "\r\n\r\n" + openedFilePath;
				message = message + "\r\n\r\n「開く」からファイルを開いてください。";
				
				MessageBox.Show(message,
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
			}
		}
		public void AddHistoryIndex(MenuItem parentMenuItem)
		{
			// The menu is rebuilt from scratch from AConfig.FileHistorys, one item per row in row
			// order.
			parentMenuItem.MenuItems.Clear();
			DataTable dtHistory = targetForm.AConfig.FileHistorys;
			MenuItem historyMI; 
			for (int i = 0; i < dtHistory.Rows.Count; i++)
			{
				historyMI = new MenuItem();
				historyMI.Text = Convert.ToString(dtHistory.Rows[i][targetForm.AConfig.FileHistorys.TableName + "_FILENAME"]);
				historyMI.Enabled = false;
				// An item is enabled only when its full path exists; every item, enabled or not,
				// is wired to the form's mi_file_Click.
				if (System.IO.File.Exists(Convert.ToString(dtHistory.Rows[i][targetForm.AConfig.FileHistorys.TableName + "_FULL_PATH"]))) 
				{
					historyMI.Enabled = true;
				}
				historyMI.Click += new System.EventHandler(targetForm.mi_file_Click);
				parentMenuItem.MenuItems.Add(historyMI);
			}
			dtHistory.Dispose();
		}
		public void mi_fileHistoryCleanUp_Click()
		{
			//テキスト短縮画面生成
			string message = targetForm.mi_fileHistory.Text;
			message = message + "\r\n\r\n全履歴を削除しますか?";

			// No is the default; Yes clears the history through AConfig.CleanUp and redraws.
			if (MessageBox.Show(message,
				targetForm.FormTitle,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2)
				== DialogResult.Yes) 
			{
				targetForm.AConfig.CleanUp(true, true, true);
				targetForm.presen.RefreshInitial(false, false, true);
			}
		}
		public void mi_importCSV_Click()
		{
			// Saves the on-screen record and asks about saving the sheet before any CSV is read;
			// the empty path makes importCSV show its own file dialog.
			if (RecordUpdate() == false)
				return;

			ConfirmSave();

			this.importCSV(string.Empty);
		}
		public void importCSV(string opendFilePath)
		{
			// Reads a CSV into a new sheet. dtImport is a Clone of the current data table, so it
			// has the same name and columns and no rows. After ReadCSV fills it, a fresh sheet is
			// built and its data table is swapped for dtImport.
			string readResult = string.Empty;
			string savedFilePath = string.Empty;
			
			//メモ XMLテーブルの列が７列でCSVが６列の場合、XMLテーブルの
			//　　フィールドが合わなくて　Cloneしたデータテーブルを追加しようとして、エラーが出たのを確認。

			//readションの中身が空の場合に Cloneが６列になってたらエラー（CSVの列は、xmlを無視して強制的に決める　このモジュールでは）
			//show messageをコールしてるのでreadに返り値作るか考える必要がある。
			//インポートの目的は移行来ない事の方が問題なので、６列を壊してもOK!!!!

			//システムテーブルを含まなくした
			//＆エクスポートの時は６列取り出す様にすれば解決する。

			//この状態で、新規追加して　６列作成してもエクセプションが出る　クローンテーブルが６列なので。

			//Controllerにメソッド化しない方向で解決する
			//Create()コールで列情報が保っている事を確認したので、コメント外して対応する　2009/06/29
			//読込先テーブル作成		
			DataTable dtImport = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME].Clone();

			if (opendFilePath.Equals(string.Empty)) 
			{
				// With no path given, a dialog filtered to CSV opens at the open-path history;
				// cancelling ends the import with nothing changed.
				if (targetForm.eventHandler.HasFilePath(targetForm.mi_importCSV.Text,
					targetForm.AConfig.OpenPathHistory,
					targetForm.CSVPathFilter,
					ref opendFilePath) == false) 
				{
					return;
				}
			}
			
			try
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				
				FormatExchange fe = new FormatExchange();
				// ReadCSV fills dtImport and savedFilePath and returns an empty string on success;
				// any other text is shown and the import stops.
				readResult = fe.ReadCSV(opendFilePath, ref dtImport, ref savedFilePath);

				if (readResult.Equals(string.Empty) == false)
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					MessageBox.Show(readResult,
						targetForm.FormTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
					return;
				}

				// 読み込み制限数を確認
				if (targetForm.Jcon.IniParameter.Max_Records == targetForm.LimitedRecords && dtImport.Rows.Count > targetForm.Jcon.IniParameter.Max_Records) 
				{
					//指定上限で無いもの削除
					dtImport = Querry.Select(dtImport, targetForm.Jcon.IniParameter.DATATABLE_NAME + "_id<=" + targetForm.Jcon.IniParameter.Max_Records);
					// The cut applies only when Max_Records equals LimitedRecords and there are
					// more rows than that. Rows are kept by id value, _id <= Max_Records, not by
					// position. Example: with a limit of 50, rows whose id is at most 50 stay,
					// wherever they sit in the file.
					readResult = targetForm.LisenceCaution + "\r\n\r\n先頭から " + targetForm.Jcon.IniParameter.Max_Records + " 件分のレコードのみ読込みました。";

					System.Windows.Forms.Cursor.Current = Cursors.Default;
					MessageBox.Show(readResult,
						targetForm.FormTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
				}

				//　ファイル名に置換
				string tmpFullPath = targetForm.mi_importCSV.Text 
					+ "(" + savedFilePath + ")";


				// The new sheet is built only after a successful read, so a failed read leaves the
				// current sheet untouched; false skips the save prompt the callers already gave.
				mi_newFile_Click(false);

				//Create()コールで列情報が保っている事を確認したので、コメント外して対応する　2009/06/29
				//普通に読込できるようになる
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Remove(dtImport.TableName);
				// The new sheet's empty data table was removed by name, and dtImport, which
				// carries that same name, takes its place.
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Add(dtImport);
				
				//メモ　移行先を読み込んで切出を出来るようにはまだなってない。　書出し情報と読込情報のデータが合わない

				//ここなぜか必要
				if (targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME].Rows.Count == 0 
					&& targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME].Rows.Count > 0 )
				{
					//最初にdefaultで開いた時 id=0 で開くとエラーになる
					if (targetForm.Jcon.CurRecord.Id == 0)
					{
						string tableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
						// With an empty index but data rows, if CurRecord.Id is 0 the first
						// imported row's id becomes PresentCurrentId, and GetIndexTable rebuilds
						// the index for the imported rows.
						targetForm.Jcon.PreDataSet.PresentCurrentId = System.Convert.ToInt32(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[tableName].Rows[0][tableName+"_id"]);
					}
					//id=0 で開くとエラーになる
					Controller.GetIndexTable(targetForm.Jcon, false);
				}
				//コントローラコールして、カレントレコード取得
				targetForm.Jcon.CurRecord = new CurrentRecord(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME],
					targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.INDEX_DATATABLE_NAME],
					targetForm.Jcon.PreDataSet.PresentCurrentId,
					targetForm.Jcon.PreDataSet.FileSize,
					targetForm.Jcon,
					targetForm.IsSaveMessaging,
					false,
					targetForm.Jcon.PreDataSet.IsPresentReadOnly);

				// The CSV path becomes the open history, and the resize counter is zeroed before
				// the layout as in openFile.
				targetForm.AConfig.OpenPathHistory = opendFilePath;

				//ForEvent() 読込
				//読込に関するコントロールリサイズ
				Presen.subjectResizeCount = 0;
				targetForm.presen.ResizeForm();

				//新レコードを表示
				targetForm.presen.RefreshInitial(true, true, true);
				
				//SAVE確認
				targetForm.HasDataChanges = true;		//後でSAVEさせるため
				// HasDataChanges is set so that closing offers save-as, and the caption becomes
				// the CSV's base name with the application extension. Example: list.csv shows as
				// list plus that extension.
				targetForm.Text = System.IO.Path.GetFileNameWithoutExtension(opendFilePath) + "." + targetForm.Jcon.IniParameter.APPLICATION_EXTENSION;
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				// Exceptions are rethrown; the finally block resets any non-null cursor on every
				// path.
				throw ex;
			}
			finally
			{
				if (System.Windows.Forms.Cursor.Current != null) 
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Exports to CSV. encode picks the dialog caption: 932 uses mi_exportCSVsjis's text, 65001
		/// uses mi_exportCSVutf8's, and any other value leaves it empty. The value is passed
		/// unchanged to WriteCSV.
		/// </summary>
		public void mi_exportCSV_Click(int encode)
		{
			string errMessage = string.Empty;
			string savedFilePath = string.Empty;

			try
			{
				//表示画面のUpDate処理
				if (RecordUpdate() == false)
					return;

				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			
				//ファイル出力による、レコードの更新が確実に出来るように
				//RecordUpdateの後でDataSetにはメモリ上のデータが更新されているため。
				DataTable exportDataBase = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME];
				//xmlで０件などありえないが、DataBaseのままチェックすると、０件も出力してしまうので修正した
				if (targetForm.Jcon.PreDataSet.IsPresentMark)
				{
					// With the mark filter on, only rows whose mark is true are exported.
					exportDataBase = Querry.Select(targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.DATATABLE_NAME], targetForm.Jcon.IniParameter.DATATABLE_NAME + "_mark=true");
				}

			

				FormatExchange fe = new FormatExchange();
				// HasXmlFieldError returns an empty string when the rows can be exported,
				// otherwise a message that is shown before stopping.
				errMessage = fe.HasXmlFieldError(exportDataBase);
				if (errMessage.Equals(string.Empty) == false) 
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					MessageBox.Show(errMessage,
						targetForm.FormTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
					return;
				}

				// 書き出し制限数を確認
				if (targetForm.Jcon.IniParameter.Max_Records == targetForm.LimitedRecords && exportDataBase.Rows.Count > targetForm.Jcon.IniParameter.Max_Records) 
				{
					//指定上限で無いもの削除
					exportDataBase = Querry.Select(exportDataBase, targetForm.Jcon.IniParameter.DATATABLE_NAME + "_id<=" + targetForm.Jcon.IniParameter.Max_Records);
					// Same trial cut as the import: when Max_Records equals LimitedRecords, rows
					// with an id above it are dropped and a notice is shown, but the export
					// continues.
					errMessage = "試用版のレコード制限 " + targetForm.Jcon.IniParameter.Max_Records + " 件\r\n"
						+ "まで書出し可能です。ライセンス登録すると制限が解除されます。";

					System.Windows.Forms.Cursor.Current = Cursors.Default;
					MessageBox.Show(errMessage,
						targetForm.FormTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
				}

				string openedFilePath = string.Empty;
				string currentInitialDirectory = String.Empty;
				string currentExportText = string.Empty;
				string currentDefaultName = string.Empty;
				if (encode == 932) 
				{
					currentExportText = targetForm.mi_exportCSVsjis.Text;
				}
				else if (encode == 65001) 
				{
					currentExportText = targetForm.mi_exportCSVutf8.Text;
				}

				// An unsaved sheet suggests the caption's base name in the save-path history
				// folder; a saved one suggests the file's own name and folder. Example: a sheet
				// saved as set1.ext suggests set1, which becomes set1.csv.
				if (targetForm.Jcon.PreDataSet.FilePath.Equals(string.Empty)) 
				{
					currentDefaultName = Path.GetFileNameWithoutExtension(targetForm.Text);
					currentInitialDirectory = targetForm.AConfig.SavePathHistory;
				} else {
					currentDefaultName = Path.GetFileNameWithoutExtension(targetForm.Jcon.PreDataSet.FilePath);
					currentInitialDirectory = Path.GetDirectoryName(targetForm.Jcon.PreDataSet.FilePath);
				}
		
				if (targetForm.eventHandler.HasSaveFilePath(currentExportText,
					currentDefaultName,
					currentInitialDirectory,
					targetForm.CSVPathFilter,
					ref savedFilePath,
					".csv") == false) 
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;

					// Cancelling reports that the export was cancelled and writes nothing.
					MessageBox.Show(targetForm.Text + "\r\n" + currentExportText + "\r\nはキャンセルされました。",
						targetForm.FormTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1);
					return;
				}

				this.exportCSV(fe, exportDataBase, 
					savedFilePath,
					encode,
					currentExportText);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (System.Windows.Forms.Cursor.Current != null) 
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}
		private void exportCSV(FormatExchange jfe,
			DataTable dt, 
			string savedFilePath,
			int encode,
			string formText) 
		{
			try
			{
				// Writes dt to savedFilePath with the given encode, records the path as save
				// history and reports how many rows were written.
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			
				//書出処理
				jfe.WriteCSV(dt, savedFilePath, encode);

				targetForm.AConfig.SavePathHistory = savedFilePath;

				//タイトルフォーマットはささやかなので、共通化しなかった　以下の様になる。
				//書き出されました　フォーム書出完了　→　題名の 'xxxxxxxxx.simppan を  'xxxxxxxxx.csv に書出ました。"
				//読みこまれました	フォーム読込完了			「題名の　 'xxxxxxxxx.Smt5 を　'xxxxxxxxx.csv　から読込ました。」
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				// The count is dt's row count after any mark filter or trial cut.
				MessageBox.Show(targetForm.Text + "\r\n" + dt.Rows.Count.ToString() + " 件の\r\n" + formText + "\r\nが完了しました。",
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.None,
					MessageBoxDefaultButton.Button1);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (System.Windows.Forms.Cursor.Current != null) 
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// PagingForm_Closing
		/// </summary>
		public virtual void PagingForm_Closing() 
		{
		}

		/// <summary>
		/// Jumps to the record of a header-index menu item. The header is looked up in the header
		/// index table by exact text. Exactly one matching row supplies the id, which goes through
		/// tx_ID and tx_IDSearch; no match or duplicates show the not-found message.
		/// </summary>
		public void mi_moveHeaderIndex_Click(MenuItem objectSender)
		{
			//メモリ渡し　検索中インデーポイタ
			DataTable dtHeaderIndex = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME];
			string tableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
			MenuItem selectedMI = new MenuItem();
			string MovedID = "0";

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			
			foreach (MenuItem m in objectSender.Parent.MenuItems)
			{
				if (m.Text.Equals(objectSender.Text))
				{
					selectedMI = m;
					break;
				}
			}
			//現在の目次に存在しない見出しの場合
			string message = objectSender.Text 
				+ "\r\n"
				+ "が見つかりませんでした。目次を再作成してください。";

			// selectedMI starts as an empty item, so a missing match shows up here as empty Text.
			if (selectedMI == null || selectedMI.Text.Equals(string.Empty))
			{
				MessageBox.Show(message,
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
				return;
			}

			//検索テーブルのフィルタ「＊＊で検索」メニューで使っているもの
			DataRow[] searchRows = dtHeaderIndex.Select(tableName + "_header='" + selectedMI.Text.Replace("'", "''") + "'");

			if (searchRows.Length == 1)
			{
				MovedID = Convert.ToString(searchRows[0][tableName + "_id"]);
				targetForm.tx_ID.Text = MovedID;
				tx_IDSearch();
			}
			else
			{
				MessageBox.Show(message,
					targetForm.FormTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1);
			}
			
		}
		/// <summary>
		/// Fills a menu with one item per header-index row. Items are wired only when
		/// isMoveHeaderIndexClicked is true. An item is then enabled only if a data row with its id
		/// exists and Controller.SearchTableHeader finds exactly one match for the header text in
		/// that row's subject.
		/// </summary>
		public void AddHeaderIndex(MenuItem parentMenuItem, 
			bool isMoveHeaderIndexClicked)
		{
			parentMenuItem.MenuItems.Clear();
			DataTable dtHeaderIndex = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME];
			DataTable dtSearchTable = new DataTable();
			string tableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
			string movedID = string.Empty;
			MenuItem headerIndexMI; 
			for (int i = 0; i < dtHeaderIndex.Rows.Count; i++)
			{
				movedID = Convert.ToString(dtHeaderIndex.Rows[i][tableName + "_id"]);
				// dtSearchTable is reset to the full data table on each pass because the previous
				// pass narrowed it.
				dtSearchTable = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[tableName];
				headerIndexMI = new MenuItem();
				headerIndexMI.Text = Convert.ToString(dtHeaderIndex.Rows[i][tableName + "_header"]);
				headerIndexMI.Enabled = false;
				if (isMoveHeaderIndexClicked) 
				{
					dtSearchTable = Querry.Select(dtSearchTable, tableName + "_id=" + movedID);
					if (dtSearchTable.Rows.Count == 1) 
					{
						dtSearchTable = Controller.SearchTableHeader(dtSearchTable, tableName + "_subject", headerIndexMI.Text);
						if (dtSearchTable.Rows.Count == 1) 
						{
							headerIndexMI.Enabled = true;
						}
					}
					headerIndexMI.Click += new System.EventHandler(targetForm.mi_moveHeaderIndex_Click);
				}
				parentMenuItem.MenuItems.Add(headerIndexMI);
			}
			dtHeaderIndex.Dispose();
		}
		public void mi_createHeaderIndex_Click()
		{
			// The notices say that the first line of each subject becomes its header, that large
			// sets take time, and that subjects without a line break give no header.
			string title = "問題（上段）ペインの改行された最初の1行目が目次として作成されます。\r\n";
			string startMessage = "問題数が多い場合はやや時間がかかる場合があります。\r\n";
			startMessage = startMessage + "OKで目次作成を開始します。\r\n";
			string explanation = "改行されていないと目次作成されません。\r\n";

			// The notice appears before the work starts; the wait cursor comes only after OK.
			MessageBox.Show(title + startMessage,
				targetForm.FormTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			//表示画面のUpDate処理
			if (RecordUpdate() == false)
				return;

			//目次を作る
			DataTable dtCreatHeaderIndex = Controller.GetHeaderIndexTable(targetForm.Jcon);
			
			//現在の見出し目次をリプレイス
			if (targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Contains(targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME)) 
			{
				// Any existing header table is removed by name and the new one added;
				// AcceptChanges then marks its rows unchanged.
				targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Remove(targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME);
			}
			targetForm.Jcon.PreDataSet.CurrentDataSet.Tables.Add(dtCreatHeaderIndex);
			targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[targetForm.Jcon.IniParameter.HEADER_INDEX_DATATABLE_NAME].AcceptChanges();

			System.Windows.Forms.Cursor.Current = Cursors.Default;
			//WebPageで埋め込んだ「見出し検索」メニューに反映
			targetForm.presen.RefreshInitial(false, false, true);

			//見出しがなかった場合の表示
			if (dtCreatHeaderIndex.Rows.Count == 0) 
			{
				// An empty result repeats the explanation; otherwise only the count is reported.
				title = "作成できる目次がありませんでした。\r\n" + title + explanation;
			}
			else
			{
				//件数を表示
				title = Convert.ToString(dtCreatHeaderIndex.Rows.Count) + " 件の目次を作成しました。";
			}

			MessageBox.Show(title,
				targetForm.FormTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);
		}
	}
}
