/*
 * Sets the contract every event handler of the paging form and its search form must fulfill. Each
 * UI event maps to one method, with no sender or event arguments. Only a few methods carry data,
 * such as a MenuItem, a search flag or a ref path. EventHandler6Pro implements it through
 * EventHandlerSmart, overriding the arrow keys, file dialogs, search Enter and paging clicks. The
 * form reaches these handlers through its eventHandler member, which is how tx_KeyWord_Enter calls
 * tx_IDSearch.
 */
using System.Windows.Forms;

namespace JupiterSmartSE
{
	public interface IEventHandler
	{
        void LL_Next_Click();
        void LL_Open_Click();
        void LL_Open_GotFocus();
        void LL_Open_LostFocus();
        void LL_Previous_Click();
        void tx_dummy_GotFocus();
        void tx_dummy_LostFocus();
        void mi_about_Click();
        void mi_allRecords_Click();
        void mi_delete_Click();
        void mi_exit_Click();
        void mi_font_Click(bool IsSubject, bool IsBody);
        void mi_fontSize1_Click();
        void mi_fontSize2_Click();
        void mi_fontSize3_Click();
        void mi_fontSize4_Click();
        void mi_fontSize5_Click();
        void mi_fontSize6_Click();
        void mi_fontSize7_Click();
        void mi_fontSize8_Click();
        void mi_fontSize9_Click();
        void mi_fontSize10_Click();
        void mi_getDefault_Click();
        void mi_insert_Click();
        void mi_insertEof_Click();
        void mi_markedRecords_Click();
        void mi_moveBof_Click();
        void mi_moveEof_Click();
        void mi_moveNext_Click();
        void mi_movePrevious_Click();
        void mi_newFile_Click();
        void mi_random_Click();
        void mi_saveAsFile_Click();
        void mi_saveFile_Click();
        void mi_sequential_Click();
        void mi_setTextBox1_Click();
        void mi_update_Click();
        /// <summary>
        /// EventHandler6Pro implements KeysUp and KeysDown to move focus between ID, subject, body,
        /// the open button and the mark checkbox.
        /// </summary>
        void KeysUp();
        void KeysDown();
        void KeysLeft();
        void KeysRight();
        void KeysEnter();
        /// <summary>
        /// This is the only file-open entry point that takes a flag.
        /// </summary>
        void mi_openFile_Click(bool isGetFilePath);
        void mi_hiddenTop_Click();
        void mi_hiddenBottom_Click();
        void mi_hiddenNothing_Click();
        void mi_orikaesi_Click();
        void cb_PresentMark_Click();
        void mi_licenseKey_Click();
        void mi_help_Click();
        
        void PagingForm_Resize();
        void PagingForm_Load();
        
        void splitter1_Resize();
        void panel2_Resize();

        void tx_ID_GotFocus();
        void tx_ID_LostFocus();
        
        void cm_undo_Click();
        void cm_cut_Click();
        void cm_copy_Click();
        void cm_paste_Click();
        void cm_selectAll_Click();
        void cm_delete_Click();
        void contextMenu1_Popup();

        /// <summary>
        /// Called after the ID box is filled in, for example by tx_KeyWord_Enter from a single
        /// search result.
        /// </summary>
        void tx_IDSearch();

        /// <summary>
        /// Both dialog methods return a bool and pass the chosen path back through the ref string.
        /// </summary>
        bool HasFilePath(string formText, 
            string openInitialDirectory, 
            string openPathFilter,
            ref string openedFilePath);
        bool HasSaveFilePath(string formText, 
            string fileName, 
            string saveInitialDirectory, 
            string savePathFilter,
            ref string savedFilePath,
            string defaultExtension);
        
		/// <summary>
		/// These handlers serve the search form's keyword box and result grid.
		/// </summary>
		void tx_KeyWord_Up();
		void tx_KeyWord_Down();
		void tx_KeyWord_Enter();
		void tx_KeyWord_TextChanged();
		void dg_SearchedResult_Up();
		void dg_SearchedResult_Down();
		void dg_SearchedResult_Enter();
		void dg_SearchedResult_CurrentCellChanged();

        void mi_readOnly_Click();
		
        void mi_file_Click(MenuItem objectSender);
        void mi_fileHistoryCleanUp_Click();
		
        void mi_importCSV_Click();
        void mi_exportCSV_Click(int encode);

        void mi_search_Click();
		void PagingForm_Closing();
        void cb_Body_CheckStateChanged();
		void KeysInsert();
		void KeysDelete();

        void mi_moveHeaderIndex_Click(MenuItem objectSender);
        void AddHeaderIndex(MenuItem parentMenuItem, bool isMoveHeaderIndexClicked);
        void AddHistoryIndex(MenuItem parentMenuItem);
        void mi_createHeaderIndex_Click();
		/// <summary>
		/// These are the search form's own context-menu commands, separate from the main form's
		/// set.
		/// </summary>
		void contextMenu1_Popup_Search();
		void cm_undo_Click_Search();
		void cm_cut_Click_Search();
		void cm_copy_Click_Search();
		void cm_paste_Click_Search();
		void cm_delete_Click_Search();
		void cm_selectAll_Click_Search();
	}
}
