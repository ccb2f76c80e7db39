/*
 * Forwards every form event and file-dialog request to one platform-specific EventHandler, chosen
 * once in the constructor from the form's OsCategory. Each public member is a single delegation
 * that passes its arguments unchanged. The behaviour therefore lives in the chosen handler, and
 * this class only fixes the IEventHandler surface that callers use. SearchForm is not stored here;
 * it reads and writes the handler's own field.
 */
namespace JupiterSmartSE {
	using System;
	using System.Windows.Forms;
	using Evdavio;
	using Jupiter;
	using Lc;

	/* EventHandler
	 * 
	 * イベントフォームのフィールドや必要なオブジェクト参照には親フォームを参照すること
	 * 
	 */
	public class EventHandlerLogic:IEventHandler {
		/// <summary>
		/// The only handler all calls go to. It is assigned only in the constructor and is never
		/// null afterwards, because an unknown OS category throws instead.
		/// </summary>
		private EventHandler targetEventHandler;
		/// <summary>
		/// Reads and writes the handler's searchForm field directly, so there is a single
		/// search-form reference shared by this object and its handler.
		/// </summary>
		public SearchForm SearchForm {
			get {
				return targetEventHandler.searchForm;
			}
			set {
				targetEventHandler.searchForm = value;
			}
		}
		/// <summary>
		/// win32xp selects EventHandlerWin32xp, wm6standard selects EventHandler6Std, and wm6pro
		/// selects EventHandler6Pro. The form is passed on by ref to the chosen handler's
		/// constructor.
		/// </summary>
		public EventHandlerLogic(ref PagingForm argTargetForm) {
			switch (argTargetForm.OsCategory) {
				case Common.win32xp:
					targetEventHandler = new EventHandlerWin32xp(ref argTargetForm);
					break;
				case Common.wm6standard:
					targetEventHandler = new EventHandler6Std(ref argTargetForm);
					break;
				case Common.wm6pro:
					targetEventHandler = new EventHandler6Pro(ref argTargetForm);
					break;
				default:
					// Any other category fails construction with a plain Exception, so no instance
					// ever exists without a handler.
					throw new Exception("OS unknown");
			}
		}

		/* **************************
		 * 親フォームのイベント処理
		 * ***************************
		 */

		public void LL_Next_Click() {
			targetEventHandler.LL_Next_Click();
		}

		public void LL_Open_Click() {
			targetEventHandler.LL_Open_Click();
		}

		public void LL_Open_GotFocus() {
			targetEventHandler.LL_Open_GotFocus();
		}

		public void LL_Open_LostFocus() {
			targetEventHandler.LL_Open_LostFocus();
		} 

		public void LL_Previous_Click() {
			targetEventHandler.LL_Previous_Click();
		}

		public void tx_dummy_GotFocus() {
			targetEventHandler.tx_dummy_GotFocus();
		}

		public void tx_dummy_LostFocus() {
			targetEventHandler.tx_dummy_LostFocus();
		}

		public void mi_about_Click() {
			targetEventHandler.mi_about_Click();
		}

		public void mi_allRecords_Click() {
			targetEventHandler.mi_allRecords_Click();
		}

		public void mi_delete_Click() {
			targetEventHandler.mi_delete_Click();
		}

		public void mi_exit_Click() {
			targetEventHandler.mi_exit_Click();
		}

		/// <summary>
		/// Both flags are passed through as given; which text areas they select is decided by the
		/// handler.
		/// </summary>
		public void mi_font_Click(bool IsSubject, bool IsBody) {
			targetEventHandler.mi_font_Click(IsSubject, IsBody);
		}

		public void mi_fontSize1_Click() {
			targetEventHandler.mi_fontSize1_Click();
		}

		public void mi_fontSize2_Click() {
			targetEventHandler.mi_fontSize2_Click();
		}

		public void mi_fontSize3_Click() {
			targetEventHandler.mi_fontSize3_Click();
		}

		public void mi_fontSize4_Click() {
			targetEventHandler.mi_fontSize4_Click();
		}

		public void mi_fontSize5_Click() {
			targetEventHandler.mi_fontSize5_Click();
		}

		public void mi_fontSize6_Click() {
			targetEventHandler.mi_fontSize6_Click();
		}

		public void mi_fontSize7_Click() {
			targetEventHandler.mi_fontSize7_Click();
		}

		public void mi_fontSize8_Click() {
			targetEventHandler.mi_fontSize8_Click();
		}

		public void mi_fontSize9_Click() {
			targetEventHandler.mi_fontSize9_Click();
		}

		public void mi_fontSize10_Click() {
			targetEventHandler.mi_fontSize10_Click();
		}

		public void mi_getDefault_Click() {
			targetEventHandler.mi_getDefault_Click();
		}

		public void mi_insert_Click() {
			targetEventHandler.mi_insert_Click();
		}

		public void mi_insertEof_Click() {
			targetEventHandler.mi_insertEof_Click();
		}

		public void mi_markedRecords_Click() {
			targetEventHandler.mi_markedRecords_Click();
		}

		public void mi_moveBof_Click() {
			targetEventHandler.mi_moveBof_Click();
		}

		public void mi_moveEof_Click() {
			targetEventHandler.mi_moveEof_Click();
		}

		public void mi_moveNext_Click() {
			targetEventHandler.mi_moveNext_Click();
		}

		public void mi_movePrevious_Click() {
			targetEventHandler.mi_movePrevious_Click();
		}

		public void mi_newFile_Click() {
			targetEventHandler.mi_newFile_Click();
		}

		/// <summary>
		/// The flag is passed through unchanged; its meaning is decided by the handler.
		/// </summary>
		public void mi_openFile_Click(bool isGetFilePath) {
			targetEventHandler.mi_openFile_Click(isGetFilePath);
		}

		public void mi_random_Click() {
			targetEventHandler.mi_random_Click();
		}

		public void mi_saveAsFile_Click() {
			targetEventHandler.mi_saveAsFile_Click();
		}

		public void mi_saveFile_Click() {
			targetEventHandler.mi_saveFile_Click();
		}

		public void mi_sequential_Click() {
			targetEventHandler.mi_sequential_Click();
		}

		public void mi_setTextBox1_Click() {
			targetEventHandler.mi_setTextBox1_Click();
		}

		public void mi_hiddenTop_Click() {
			targetEventHandler.mi_hiddenTop_Click();
		}

		public void mi_hiddenBottom_Click() {
			targetEventHandler.mi_hiddenBottom_Click();
		}

		public void mi_hiddenNothing_Click() {
			targetEventHandler.mi_hiddenNothing_Click();
		}

		public void mi_orikaesi_Click() {
			targetEventHandler.mi_orikaesi_Click();
		}

		public void mi_update_Click() {
			targetEventHandler.mi_update_Click();
		}

		/// <summary>
		/// The key entry points take no key data. The handler works out the context from the form
		/// itself, as EventHandlerSmart.KeysEnter does by checking whether tx_ID has focus.
		/// </summary>
		public void KeysUp() {
			targetEventHandler.KeysUp();
		}

		public void KeysDown() {
			targetEventHandler.KeysDown();
		}

		public void KeysLeft() {
			targetEventHandler.KeysLeft();
		}

		public void KeysRight() {
			targetEventHandler.KeysRight();
		}

		public void KeysEnter() {
			// With EventHandler6Std, which inherits from EventHandlerSmart, Enter pressed while
			// tx_ID has focus runs tx_IDSearch instead of the base Enter handling.
			targetEventHandler.KeysEnter();
		}

		public void cb_PresentMark_Click() {
			targetEventHandler.cb_PresentMark_Click();
		}

		public void mi_help_Click() {
			targetEventHandler.mi_help_Click();
		}

		public void mi_licenseKey_Click() {
			targetEventHandler.mi_licenseKey_Click();
		}

		public void PagingForm_Load() {
			targetEventHandler.PagingForm_Load();
		}

		public void PagingForm_Resize() {
			targetEventHandler.PagingForm_Resize();
		}

		/// <summary>
		/// With EventHandler6Std, the subject height is set to 0 when the form is not in
		/// single-text-box mode, before the base resize logic runs.
		/// </summary>
		public void panel2_Resize() {
			targetEventHandler.panel2_Resize();
		}

		public void splitter1_Resize() {
			targetEventHandler.splitter1_Resize();
		}

		public void tx_ID_GotFocus() {
			// With EventHandler6Std, gaining focus first switches the IME to no-conversion.
			targetEventHandler.tx_ID_GotFocus();
		}

		public void tx_ID_LostFocus() {
			targetEventHandler.tx_ID_LostFocus();
		}

		public void cm_undo_Click() {
			targetEventHandler.cm_undo_Click();
		}

		public void cm_cut_Click() {
			targetEventHandler.cm_cut_Click();
		}

		public void cm_copy_Click() {
			targetEventHandler.cm_copy_Click();
		}

		public void cm_paste_Click() {
			targetEventHandler.cm_paste_Click();
		}

		public void cm_selectAll_Click() {
			targetEventHandler.cm_selectAll_Click();
		}

		public void cm_delete_Click() {
			targetEventHandler.cm_delete_Click();
		}

		public void contextMenu1_Popup() {
			targetEventHandler.contextMenu1_Popup();
		}

		public void tx_IDSearch() {
			targetEventHandler.tx_IDSearch();
		}

		/// <summary>
		/// Win32xp場合は<!-- Win32xpのイベントハンドラを参照 -->, PocketPC場合は<!-- EventHandler6を参照-->
		/// </summary>
		public bool HasFilePath(string formText, string openInitialDirectory, string openPathFilter, ref string openedFilePath) {
			return targetEventHandler.HasFilePath(formText, openInitialDirectory, openPathFilter, ref openedFilePath);
		}

		/// <summary>
		/// Works like HasFilePath, but for saving. savedFilePath goes by ref, and fileName and
		/// defaultExtension are passed through as given.
		/// </summary>
		public bool HasSaveFilePath(string formText, string fileName, string saveInitialDirectory, string savePathFilter, ref string savedFilePath, string defaultExtension) {
			return targetEventHandler.HasSaveFilePath(formText, fileName, saveInitialDirectory, savePathFilter, ref savedFilePath, defaultExtension);
		}

		public void cb_Body_CheckStateChanged() {
			targetEventHandler.cb_Body_CheckStateChanged();
		}

		public void tx_KeyWord_Up() {
			targetEventHandler.tx_KeyWord_Up();
		}

		public void tx_KeyWord_Down() {
			targetEventHandler.tx_KeyWord_Down();
		}

		public void tx_KeyWord_Enter() {
			targetEventHandler.tx_KeyWord_Enter();
		}

		public void tx_KeyWord_TextChanged() {
			targetEventHandler.tx_KeyWord_TextChanged();
		}

		public void dg_SearchedResult_Up() {
			targetEventHandler.dg_SearchedResult_Up();
		}

		public void dg_SearchedResult_Down() {
			targetEventHandler.dg_SearchedResult_Down();
		}

		public void dg_SearchedResult_Enter() {
			targetEventHandler.dg_SearchedResult_Enter();
		}

		public void dg_SearchedResult_CurrentCellChanged() {
			targetEventHandler.dg_SearchedResult_CurrentCellChanged();
		}

		public void mi_readOnly_Click() {
			targetEventHandler.mi_readOnly_Click();
		}

		/// <summary>
		/// The clicked MenuItem itself is handed over, so the handler can tell which of several
		/// items raised the click.
		/// </summary>
		public void mi_file_Click(MenuItem objectSender) {
			targetEventHandler.mi_file_Click(objectSender);
		}

		public void mi_fileHistoryCleanUp_Click() {
			targetEventHandler.mi_fileHistoryCleanUp_Click();
		}

		public void mi_importCSV_Click() {
			targetEventHandler.mi_importCSV_Click();
		}

		/// <summary>
		/// encode travels as a raw int; the handler defines what each value means.
		/// </summary>
		public void mi_exportCSV_Click(int encode) {
			targetEventHandler.mi_exportCSV_Click(encode);
		}

		public void mi_search_Click() {
			targetEventHandler.mi_search_Click();
		}

		public void PagingForm_Closing() {
			targetEventHandler.PagingForm_Closing();
		}

		public void KeysInsert() {
			targetEventHandler.KeysInsert();
		}

		public void KeysDelete() {
			targetEventHandler.KeysDelete();
		}

		/// <summary>
		/// As with mi_file_Click, the sending MenuItem is passed through so the handler can
		/// identify the chosen entry.
		/// </summary>
		public void mi_moveHeaderIndex_Click(MenuItem objectSender) {
			targetEventHandler.mi_moveHeaderIndex_Click(objectSender);
		}

		/// <summary>
		/// The parent menu and the flag are passed through; which items get added under the parent
		/// is decided by the handler.
		/// </summary>
		public void AddHeaderIndex(MenuItem parentMenuItem, bool isMoveHeaderIndexClicked) {
			targetEventHandler.AddHeaderIndex(parentMenuItem, isMoveHeaderIndexClicked);
		}

		public void AddHistoryIndex(MenuItem parentMenuItem) {
			targetEventHandler.AddHistoryIndex(parentMenuItem);
		}

		public void mi_createHeaderIndex_Click() {
			targetEventHandler.mi_createHeaderIndex_Click();
		}

		/// <summary>
		/// These _Search members are separate entry points from the plain cm_ ones and reach
		/// different handler methods.
		/// </summary>
		public void contextMenu1_Popup_Search() {
			targetEventHandler.contextMenu1_Popup_Search();
		}

		public void cm_undo_Click_Search() {
			targetEventHandler.cm_undo_Click_Search();
		}

		public void cm_cut_Click_Search() {
			targetEventHandler.cm_cut_Click_Search();
		}

		public void cm_copy_Click_Search() {
			targetEventHandler.cm_copy_Click_Search();
		}

		public void cm_paste_Click_Search() {
			targetEventHandler.cm_paste_Click_Search();
		}

		public void cm_delete_Click_Search() {
			targetEventHandler.cm_delete_Click_Search();
		}

		public void cm_selectAll_Click_Search() {
			targetEventHandler.cm_selectAll_Click_Search();
		}
	}
}
