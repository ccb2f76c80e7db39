/*
 * Handles the events of a paging form that shows an ID field, a subject box, a body box and
 * Previous/Open/Next controls, with a separate search form and its result grid. Each override
 * either adds behaviour around the inherited EventHandler logic or replaces it. The arrow keys
 * move focus around the cycle tx_ID, tx_PresentSubject, tx_PresentBody and BT_Open, and skip a
 * text box that is hidden or whose BackColor equals its ForeColor. Resize events are ignored while
 * Presen.subjectResizeCount is 0, which mi_getDefault_Click sets, and otherwise end by enforcing
 * the minimum size from the INI settings. Standard OpenFileDialog and SaveFileDialog boxes supply
 * file paths, and the BT_ buttons mirror the LL_ link labels after each paging click.
 */
using System;
using System.Drawing;

using System.Data;
using System.Windows.Forms;

using Jupiter;

namespace JupiterSmartSE
{
    /// <summary>
    /// Overrides the inherited handlers. Members that are not overridden keep the base behaviour,
    /// and the empty overrides below turn off the base behaviour for their events.
    /// </summary>
    public class EventHandlerWin32xp : EventHandler
    {
        public EventHandlerWin32xp(ref PagingForm argTargetForm) : base(ref argTargetForm)
        {
        }
        
        // 記入画面がloadされたとき
        public override void PagingForm_Load()
        {
            // The form is centred before the base load logic runs.
            targetForm.presen.MoveCenterForm();
            base.PagingForm_Load();
        }

        // 記入画面がResizeされたとき
        public override void PagingForm_Resize()
        {
            // A counter of 0 means the default layout is being restored (see mi_getDefault_Click),
            // so the resize is ignored. A missing presen also skips the work, because the base
            // resize uses it.
            if( Presen.subjectResizeCount==0 ) return;
            if( targetForm.presen==null )    return;
            base.PagingForm_Resize();
            keepMinimamFormSize();
        }

        public override void splitter1_Resize()
        {
            // The same guards as PagingForm_Resize apply, so a splitter move is ignored while the
            // counter is 0 or presen is not set.
            if( Presen.subjectResizeCount==0 ) return;
            if( targetForm.presen==null )    return;
            base.splitter1_Resize();
            keepMinimamFormSize();
        }

        // IDにフォーカス、テキストを選択状態に
        public override void tx_ID_GotFocus()
        {
            base.tx_ID_GotFocus();
        }

        // IDがフォーカスを失ったとき
        public override void tx_ID_LostFocus()
        {
            base.tx_ID_LostFocus();
        }

        /// <summary>
        /// Each dimension is clamped on its own. For example, with MIN_FORM_WIDTH 400, a width of
        /// 320 becomes 400 and a width of 500 is left as it is.
        /// </summary>
        public void keepMinimamFormSize()
        {
            if(   targetForm.Width  < targetForm.Jcon.IniParameter.MIN_FORM_WIDTH )
                  targetForm.Width  =  targetForm.Jcon.IniParameter.MIN_FORM_WIDTH;
            if(   targetForm.Height < targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT )
                  targetForm.Height =  targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT;
        }

        // file pathの指定のためのdialog
        public override bool HasFilePath(   string formText, string  openInitialDirectory, 
                                            string openPathFilter, ref string openedFilePath)
        {
            // Returns true and writes the chosen path only when the user confirms with OK. If the
            // dialog is cancelled, openedFilePath keeps its incoming value.
            OpenFileDialog   od = new OpenFileDialog();
            od.InitialDirectory = openInitialDirectory;
            od.Filter      = openPathFilter; 
            // FilterIndex is 1-based, so the first description/pattern pair in openPathFilter is
            // preselected.
            od.FilterIndex = 1;
            if( od.ShowDialog() == DialogResult.OK ) {
                openedFilePath = od.FileName;
                return true;
            }
            return false;
        }

        // save file pathの指定のためのdialog
        public override bool HasSaveFilePath(   string formText,            string fileName,
                                                string saveInitialDirectory, string savePathFilter, 
                                                ref string savedFilePath,    string defaultExtension)
        {
            // Works like HasFilePath, but also pre-fills the file name and sets a default
            // extension. The dialog appends that extension when the user types a name without one.
            SaveFileDialog   od = new SaveFileDialog();
            od.InitialDirectory = saveInitialDirectory;
            od.Filter      = savePathFilter; 
            od.FilterIndex = 1;
            od.FileName    = fileName;
            od.DefaultExt  = defaultExtension;
            if( od.ShowDialog() == DialogResult.OK ) {
                savedFilePath = od.FileName;
                return true;
            }
            return false;
        }

        public override void tx_KeyWord_Down()
        {
            // The grid's DataSource is assumed to be a DataTable. When the result table is empty
            // nothing happens and focus stays where it was.
            DataTable dt= (DataTable)   searchForm.dg_SearchedResult.DataSource;
            if(dt.Rows.Count > 0)
            {
                searchForm.dg_SearchedResult.Focus();

                // Resets the stored navigation position to the first row and column before the
                // current cell is set from it, so the grid and searchForm's indices agree at
                // (0,0).
                searchForm.BeforeMovedIndex = 0;
                searchForm.RowNum    = 0;
                searchForm.ColumnNum = 0;
                searchForm.dg_SearchedResult.CurrentCell=new DataGridCell(searchForm.RowNum, searchForm.ColumnNum);
            }
        }

        public override void KeysDown()
        {
            // Down arrow on BT_Open does not move focus. Instead it toggles the present-mark
            // checkbox, runs the base checkbox logic and returns focus to BT_Open.
            if( targetForm.BT_Open.Focused ) {

                targetForm.cb_PresentMark.Focus();
                targetForm.LL_Open.ForeColor = Color.Blue;
                // The if/else is a plain toggle, the same as setting Checked to !Checked.
                if( targetForm.cb_PresentMark.Checked ) targetForm.cb_PresentMark.Checked =false;
                else                                    targetForm.cb_PresentMark.Checked =true;
                base.cb_PresentMark_Click();
                targetForm.BT_Open.Focus();
            } else if( targetForm.tx_PresentBody.Focused ) {

                targetForm.BT_Open.Focus();
            } else if( targetForm.tx_PresentSubject.Focused ) {

                // The body is a valid target only when it is visible and its text colour differs
                // from its background. Otherwise focus goes straight to BT_Open. The caret is put
                // at the start and scrolled into view.
                if( targetForm.tx_PresentBody.Visible && 
                    targetForm.tx_PresentBody.BackColor!=targetForm.tx_PresentBody.ForeColor ) {
                    targetForm.tx_PresentBody.Focus();
                    targetForm.tx_PresentBody.SelectionStart   = 0;
                    targetForm.tx_PresentBody.SelectionLength  = 0;
                    targetForm.tx_PresentBody.ScrollToCaret(); 
                } else {
                    targetForm.BT_Open.Focus();
                }
            } else if( targetForm.tx_ID.Focused ) {

                // From tx_ID, focus goes to the subject when it is usable and otherwise to the
                // body. In this fallback the body's visibility is not checked.
                if( targetForm.tx_PresentSubject.Visible && 
                    targetForm.tx_PresentSubject.BackColor!=targetForm.tx_PresentSubject.ForeColor ) {

                    targetForm.tx_PresentSubject.Focus();
                    targetForm.tx_PresentSubject.SelectionStart   = 0;
                    targetForm.tx_PresentSubject.SelectionLength  = 0;
                    targetForm.tx_PresentSubject.ScrollToCaret();
                } else {
                    targetForm.tx_PresentBody.Focus();
                    targetForm.tx_PresentBody.SelectionStart   = 0;
                    targetForm.tx_PresentBody.SelectionLength  = 0;
                    targetForm.tx_PresentBody.ScrollToCaret(); 
                }
            }
        }

        public override void KeysEnter()
        {
            // Enter on BT_Open does nothing here. In read-only mode, Enter in the subject or body
            // jumps to BT_Open. In tx_ID it starts an ID search. In any other case no action is
            // taken.
            if( targetForm.BT_Open.Focused ) {
            } else if( targetForm.Jcon.PreDataSet.IsPresentReadOnly && targetForm.tx_PresentSubject.Focused ) {

                targetForm.BT_Open.Focus();
            } else if( targetForm.Jcon.PreDataSet.IsPresentReadOnly && targetForm.tx_PresentBody.Focused ) {

                targetForm.BT_Open.Focus();
            } else if( targetForm.tx_ID.Focused ) {
                tx_IDSearch();
            }
        }

        public override void KeysLeft()
        {
            // Left and Right arrows act like the Previous and Next menu items, whichever control
            // has focus.
            mi_movePrevious_Click();
        }

        public override void KeysRight()
        {
            mi_moveNext_Click();
        }

        public override void KeysUp()
        {
            // This is the reverse of KeysDown: BT_Open goes to the body, or to the subject if the
            // body is unusable; the body goes to the subject, or to tx_ID; the subject goes to
            // tx_ID. From tx_ID, focus wraps around to BT_Open.
            if( targetForm.BT_Open.Focused ) {

                if( targetForm.tx_PresentBody.Visible && 
                    targetForm.tx_PresentBody.BackColor!=targetForm.tx_PresentBody.ForeColor ) {
                    targetForm.tx_PresentBody.Focus();
                    targetForm.tx_PresentBody.SelectionStart   = 0;
                    targetForm.tx_PresentBody.SelectionLength  = 0;
                    targetForm.tx_PresentBody.ScrollToCaret(); 
                } else {
                    targetForm.tx_PresentSubject.Focus();
                    targetForm.tx_PresentSubject.SelectionStart   = 0;
                    targetForm.tx_PresentSubject.SelectionLength  = 0;
                    targetForm.tx_PresentSubject.ScrollToCaret();
                }
            } else if( targetForm.tx_PresentBody.Focused ) {

                if( targetForm.tx_PresentSubject.Visible && 
                    targetForm.tx_PresentSubject.BackColor!=targetForm.tx_PresentSubject.ForeColor ) {
                    targetForm.tx_PresentSubject.Focus();
                    targetForm.tx_PresentSubject.SelectionStart   = 0;
                    targetForm.tx_PresentSubject.SelectionLength  = 0;
                    targetForm.tx_PresentSubject.ScrollToCaret();
                } else {
                    targetForm.tx_ID.Focus();
                }
            } else if( targetForm.tx_PresentSubject.Focused ) {

                targetForm.tx_ID.Focus();
            } else if( targetForm.tx_ID.Focused ) {

                targetForm.BT_Open.Focus();
            }
        }

        public override void KeysInsert()
        {
            // Insert only works when the menu item is enabled and BT_Open has focus, so keystrokes
            // inside the text boxes do not trigger an insert.
            if(targetForm.mi_insert.Enabled && targetForm.BT_Open.Focused) {
                mi_insert_Click();
            }
        }

        public override void KeysDelete()
        {
            // Delete has the same double guard as Insert.
            if(targetForm.mi_delete.Enabled && targetForm.BT_Open.Focused) {
                mi_delete_Click();
            }
        }

        public override void cb_PresentMark_Click()
        {
            base.cb_PresentMark_Click();       
        }

        /// <summary>
        /// These empty overrides replace the base focus handlers for tx_dummy and LL_Open with no
        /// action.
        /// </summary>
        public override void tx_dummy_GotFocus()
        {
            
        }

        public override void tx_dummy_LostFocus()
        {
            
        }

        public override void LL_Open_GotFocus()
        {
            
        }

        public override void LL_Open_LostFocus()
        {
            
        }

        public override void mi_openFile_Click(bool isGetFilePath)
        {
            base.mi_openFile_Click(isGetFilePath);
            // The form is recentred only after the base open logic has finished.
            targetForm.presen.MoveCenterForm();
        }

        // Defaultに戻す
        /// <summary>
        /// Default表示にする。
        /// </summary>
        public override void mi_getDefault_Click()
        {
            // The stored present sizes are replaced with the INI defaults, and the subject
            // dimensions are set to 0 before the base handler runs.
            targetForm.Jcon.PreDataSet.PresentFormHeight    = targetForm.Jcon.IniParameter.DEF_FORM_HEIGHT;
            targetForm.Jcon.PreDataSet.PresentFormWidth     = targetForm.Jcon.IniParameter.DEF_FORM_WIDTH;
            targetForm.Jcon.PreDataSet.PresentSubjectHeight = 0;
            targetForm.Jcon.PreDataSet.PresentSubjectWidth  = 0;
            // Setting the counter to 0 makes PagingForm_Resize and splitter1_Resize return early,
            // so resizes caused by restoring the defaults skip the base resize and the
            // minimum-size clamp.
            Presen.subjectResizeCount = 0;
            base.mi_getDefault_Click();
            targetForm.presen.MoveCenterForm();
        }

        /// <summary>
        /// ウィンドウを閉じる前の操作。
        /// </summary>
        public override void PagingForm_Closing()
        {
            // Configuration is written once ConfirmSave has returned.
            ConfirmSave();
            targetForm.AConfig.Write();     
        }

        /// <summary>
        /// 本プログラムを終了。
        /// </summary>
        public override void mi_exit_Click()
        {
            targetForm.Close();
        }

        /// <summary>
        /// 新しいIDのセットを記入画面に指示する。
        /// </summary>
        public override void mi_newFile_Click()
        {
            base.mi_newFile_Click();
        }

        /// <summary>
        /// nextの描画。
        /// </summary>
        public override void LL_Next_Click()
        {
            base.LL_Next_Click();
            // After the base handler updates the LL_ link labels, their text and enabled state are
            // copied onto the matching BT_ buttons, and focus goes back to BT_Open.
            targetForm.BT_Previous.Text     = targetForm.LL_Previous.Text;
            targetForm.BT_Open.Text         = targetForm.LL_Open.Text;
            targetForm.BT_Next.Text         = targetForm.LL_Next.Text;
            targetForm.BT_Previous.Enabled  = targetForm.LL_Previous.Enabled;
            targetForm.BT_Open.Enabled      = targetForm.LL_Open.Enabled;
            targetForm.BT_Next.Enabled      = targetForm.LL_Next.Enabled;

            targetForm.BT_Open.Focus();
        }

        /// <summary>
        /// openの描画。
        /// </summary>
        public override void LL_Open_Click()
        {
            base.LL_Open_Click();
            // Mirrors the labels onto the buttons in the same way as LL_Next_Click, but leaves
            // focus where it is.
            targetForm.BT_Previous.Text     = targetForm.LL_Previous.Text;
            targetForm.BT_Open.Text         = targetForm.LL_Open.Text;
            targetForm.BT_Next.Text         = targetForm.LL_Next.Text;
            targetForm.BT_Previous.Enabled  = targetForm.LL_Previous.Enabled;
            targetForm.BT_Open.Enabled      = targetForm.LL_Open.Enabled;
            targetForm.BT_Next.Enabled      = targetForm.LL_Next.Enabled;
        }        

        /// <summary>
        /// prevの描画。
        /// </summary>
        public override void LL_Previous_Click()
        {
            base.LL_Previous_Click();
            // Mirrors the labels in the same way as LL_Next_Click and then refocuses BT_Open.
            targetForm.BT_Previous.Text     = targetForm.LL_Previous.Text;
            targetForm.BT_Open.Text         = targetForm.LL_Open.Text;
            targetForm.BT_Next.Text         = targetForm.LL_Next.Text;
            targetForm.BT_Previous.Enabled  = targetForm.LL_Previous.Enabled;
            targetForm.BT_Open.Enabled      = targetForm.LL_Open.Enabled;
            targetForm.BT_Next.Enabled      = targetForm.LL_Next.Enabled;
            targetForm.BT_Open.Focus();
        }

        public override void mi_help_Click()
        {
            base.mi_help_Click();          
        }
    }
}
