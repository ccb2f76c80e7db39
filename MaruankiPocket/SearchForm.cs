/*
 * Shows a search window for a PagingForm. It filters the table named by the ini parameter through
 * Jupiter.Controller.SearchTable using the keyword text, and shows the result in a two-column
 * DataGrid. Almost every key, mouse, checkbox, text and context-menu event is passed on to
 * targetForm.eventHandler. Search stores its result in resultTable, and GridHidden binds that
 * field to the grid, so GridHidden must follow Search for new results to appear. The two public
 * flags carry state between the grid's CurrentCellChanged, MouseDown and KeyDown handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;

namespace JupiterSmartSE
{
    public class SearchForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner form that supplies the settings (Jcon), the data set, IsPda and eventHandler. Only
        /// Load, Resize and KeepMinimamFormSize check it for null; the other handlers use it
        /// directly.
        /// </summary>
        PagingForm targetForm;
        /// <summary>
        /// Copied by Search into AllowNew, AllowEdit and AllowDelete of the result table's
        /// DefaultView.
        /// </summary>
        bool isEdit;
        public string TargetTableName;
        /// <summary>
        /// Last search result. Search writes it and GridHidden binds it; the grid shows nothing new
        /// until GridHidden runs.
        /// </summary>
        public DataTable resultTable;
        public int BeforeMovedIndex;
        /// <summary>
        /// PickUpID reads this as the row index into the grid's bound table, so it must be in range
        /// whenever that table has rows.
        /// </summary>
        public int RowNum;
        public int ColumnNum;
        /// <summary>
        /// Set by CurrentCellChanged and cleared at the end of each grid KeyDown. While it is set,
        /// a Down key is not passed on.
        /// </summary>
        public bool Is_dg_SearchedResult_CurrentCellChanged;
        /// <summary>
        /// Set by a mouse press on the grid; while true, each current-cell change also passes on
        /// Enter.
        /// </summary>
        public bool Is_Mouse_Down;
        /// <summary>
        /// When true, Load prefixes the window title with the keyword-question label.
        /// </summary>
        public bool IsKeyword;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.TextBox tx_KeyWord;
        public System.Windows.Forms.CheckBox cb_Body;
        public System.Windows.Forms.DataGrid dg_SearchedResult;
        private System.Windows.Forms.MenuItem menuItem5;
        public System.Windows.Forms.MenuItem cm_cut;
        public System.Windows.Forms.MenuItem cm_copy;
        public System.Windows.Forms.MenuItem cm_paste;
        public System.Windows.Forms.MenuItem cm_delete;
        public System.Windows.Forms.MenuItem cm_selectAll;
        public System.Windows.Forms.ContextMenu contextMenu1;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// argPagingForm is a ref parameter, but only the reference is stored; the caller's
        /// variable is not changed here.
        /// </summary>
        public SearchForm(ref PagingForm argPagingForm, bool argIsEdit, bool argIsKeyword)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // 引数取得
            targetForm = argPagingForm;
            isEdit = argIsEdit;
            // Fixed for the life of the form. All column names used here are built from it plus
            // "_id", "_subject" or "_body".
            TargetTableName = targetForm.Jcon.IniParameter.DATATABLE_NAME;
            IsKeyword = argIsKeyword;
            // The context menu is attached only on a PDA whose OsCategory equals Common.wm6pro. In
            // every other case both controls lose the menu that InitializeComponent assigned.
            if (targetForm.IsPda && targetForm.OsCategory == Common.wm6pro)
            {
                // 選択範囲の取得のため2003用でのみ有効にする
                tx_KeyWord.ContextMenu = contextMenu1;
                dg_SearchedResult.ContextMenu = contextMenu1;
            }
            else
            {
                tx_KeyWord.ContextMenu = null;
                dg_SearchedResult.ContextMenu = null;
            }
        }
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a Dispose(true) call frees the designer container. The base class is disposed
            // in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tx_KeyWord = new System.Windows.Forms.TextBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.cb_Body = new System.Windows.Forms.CheckBox();
            this.dg_SearchedResult = new System.Windows.Forms.DataGrid();
            this.cm_cut = new System.Windows.Forms.MenuItem();
            this.cm_copy = new System.Windows.Forms.MenuItem();
            this.cm_paste = new System.Windows.Forms.MenuItem();
            this.cm_delete = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.cm_selectAll = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.tx_KeyWord);
            this.panel1.Controls.Add(this.cb_Body);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 39);
            // 
            // tx_KeyWord
            // 
            this.tx_KeyWord.ContextMenu = this.contextMenu1;
            this.tx_KeyWord.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tx_KeyWord.Location = new System.Drawing.Point(0, 18);
            this.tx_KeyWord.Name = "tx_KeyWord";
            this.tx_KeyWord.Size = new System.Drawing.Size(176, 21);
            this.tx_KeyWord.TabIndex = 1;
            this.tx_KeyWord.Text = "textBox1";
            this.tx_KeyWord.GotFocus += new System.EventHandler(this.tx_KeyWord_GotFocus);
            this.tx_KeyWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tx_KeyWord_KeyPress);
            this.tx_KeyWord.TextChanged += new System.EventHandler(this.tx_KeyWord_TextChanged);
            this.tx_KeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_KeyWord_KeyDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.cm_cut);
            this.contextMenu1.MenuItems.Add(this.cm_copy);
            this.contextMenu1.MenuItems.Add(this.cm_paste);
            this.contextMenu1.MenuItems.Add(this.cm_delete);
            this.contextMenu1.MenuItems.Add(this.menuItem5);
            this.contextMenu1.MenuItems.Add(this.cm_selectAll);
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // cb_Body
            // 
            this.cb_Body.Dock = System.Windows.Forms.DockStyle.Top;
            this.cb_Body.Location = new System.Drawing.Point(0, 0);
            this.cb_Body.Name = "cb_Body";
            this.cb_Body.Size = new System.Drawing.Size(176, 18);
            this.cb_Body.TabIndex = 0;
            this.cb_Body.Text = "checkBox1";
            this.cb_Body.CheckStateChanged += new System.EventHandler(this.cb_Body_CheckStateChanged);
            // 
            // dg_SearchedResult
            // 
            this.dg_SearchedResult.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dg_SearchedResult.ContextMenu = this.contextMenu1;
            this.dg_SearchedResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dg_SearchedResult.Location = new System.Drawing.Point(0, 39);
            this.dg_SearchedResult.Name = "dg_SearchedResult";
            this.dg_SearchedResult.Size = new System.Drawing.Size(176, 141);
            this.dg_SearchedResult.TabIndex = 1;
            this.dg_SearchedResult.CurrentCellChanged += new System.EventHandler(this.dg_SearchedResult_CurrentCellChanged);
            this.dg_SearchedResult.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dg_SearchedResult_MouseDown);
            this.dg_SearchedResult.LostFocus += new System.EventHandler(this.dg_SearchedResult_LostFocus);
            this.dg_SearchedResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dg_SearchedResult_KeyDown);
            // 
            // cm_cut
            // 
            this.cm_cut.Text = "切り取り";
            this.cm_cut.Click += new System.EventHandler(this.cm_cut_Click);
            // 
            // cm_copy
            // 
            this.cm_copy.Text = "コピー";
            this.cm_copy.Click += new System.EventHandler(this.cm_copy_Click);
            // 
            // cm_paste
            // 
            this.cm_paste.Text = "貼り付け";
            this.cm_paste.Click += new System.EventHandler(this.cm_paste_Click);
            // 
            // cm_delete
            // 
            this.cm_delete.Text = "削除";
            this.cm_delete.Click += new System.EventHandler(this.cm_delete_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // cm_selectAll
            // 
            this.cm_selectAll.Text = "すべて選択";
            this.cm_selectAll.Click += new System.EventHandler(this.cm_selectAll_Click);
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.dg_SearchedResult);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "SearchForm";
            this.Text = "SearchForm";
            this.Deactivate += new System.EventHandler(this.SearchForm_Deactivate);
            this.Resize += new System.EventHandler(this.SearchForm_Resize);
            this.Load += new System.EventHandler(this.SearchForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void SearchForm_Load(object sender, System.EventArgs e)
        {
            // Without an owner form the designer texts "textBox1" and "checkBox1" stay visible and
            // no search runs.
            if (targetForm == null)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            // With TabStop off on all three controls, focus moves only by tap, mouse or code, such
            // as the Focus call at the end.
            cb_Body.TabStop = false;
            tx_KeyWord.TabStop = false;
            dg_SearchedResult.TabStop = false;
            // Enter and Tab are not inserted into the text; Enter reaches the key handlers, which
            // pass it on as tx_KeyWord_Enter.
            tx_KeyWord.AcceptsReturn = false;
            tx_KeyWord.AcceptsTab = false;

            // 非PDA
            if (!targetForm.IsPda)
            {
                // The icon is read from PagingForm's resources, so this form shows the same icon.
                ResourceManager resources = new ResourceManager(typeof(PagingForm));
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                KeepMinimamFormSize();	// チェック
                Rectangle rc = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                // Centres the form on the primary screen; for example a 1024x768 screen and a
                // 300x200 form give the location (362, 284).
                this.Location = new System.Drawing.Point((rc.Width - this.Width) / 2, (rc.Height - this.Height) / 2);		// フォームの位置（中央）
            }
            this.Text = "検索";
            if (this.IsKeyword)
            {
                this.Text = "キーワード出題" + this.Text;
            }
            cb_Body.Checked = false;
            cb_Body.Text = "問題と答えを表示";			// 初期化
            // The text changes from the designer's "textBox1" to empty, which raises TextChanged
            // and calls eventHandler.tx_KeyWord_TextChanged before Search runs.
            tx_KeyWord.Text = string.Empty;
            // The order matters: Search fills resultTable, SetGridStyleInitial builds the columns,
            // and GridHidden binds the table.
            Search();
            SetGridStyleInitial();
            GridHidden();
            // マウスカーソルを元に戻す
            Cursor.Current = Cursors.Default;	// マウスカーソルを戻す
            tx_KeyWord.Focus();
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void SearchForm_Resize(object sender, System.EventArgs e)
        {
            // InitializeComponent sets ClientSize before the constructor assigns targetForm, so
            // this guard covers a resize raised during construction.
            if (targetForm == null)
            {
                return;
            }
            if (!targetForm.IsPda)
            {
                KeepMinimamFormSize();	// チェック
            }
            // Recomputes the column widths from the current grid width, so widths the user set are
            // replaced on every resize.
            SetGridStyleInitial();
        }

        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void SearchForm_Deactivate(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void dg_SearchedResult_LostFocus(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cb_Body_CheckStateChanged(object sender, System.EventArgs e)
        {
            // After the owner has handled the change, the grid is rebound to resultTable. Column
            // widths are not recomputed here; SetGridStyleInitial is the method that halves them
            // when the box is checked.
            targetForm.eventHandler.cb_Body_CheckStateChanged();
            GridHidden();
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void dg_SearchedResult_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Up and Enter are always passed on. Down is passed on only if CurrentCellChanged has
            // not fired since the last grid KeyDown.
            if (e.KeyCode == Keys.Up)
            {
                targetForm.eventHandler.dg_SearchedResult_Up();
            }
            if (e.KeyCode == Keys.Down)
            {
                if (!Is_dg_SearchedResult_CurrentCellChanged)
                {
                    targetForm.eventHandler.dg_SearchedResult_Down();
                }

            }
            if (e.KeyCode == Keys.Enter)
            {
                targetForm.eventHandler.dg_SearchedResult_Enter();
            }
            // Cleared on every key so that the next key starts with no record of a cell change.
            Is_dg_SearchedResult_CurrentCellChanged = false;
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void dg_SearchedResult_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Is_Mouse_Down = true;
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void dg_SearchedResult_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // The owner is told first; the flag then tells the next KeyDown that the cell has
            // already moved.
            targetForm.eventHandler.dg_SearchedResult_CurrentCellChanged();
            Is_dg_SearchedResult_CurrentCellChanged = true;
            // After a mouse press on the grid, a cell change also acts like Enter, so a tap on a
            // row opens it.
            if (Is_Mouse_Down)
            {
                targetForm.eventHandler.dg_SearchedResult_Enter();
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void tx_KeyWord_GotFocus(object sender, System.EventArgs e)
        {
            // Each time the keyword box gets focus, the grid is rebound to the latest resultTable.
            GridHidden();
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void tx_KeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Each arrow key and Enter is passed to its own owner method; other keys are ignored
            // here.
            if (e.KeyCode.Equals(Keys.Up))
            {
                targetForm.eventHandler.tx_KeyWord_Up();
            }
            if (e.KeyCode.Equals(Keys.Down))
            {
                targetForm.eventHandler.tx_KeyWord_Down();
            }
            if (e.KeyCode.Equals(Keys.Enter))
            {
                targetForm.eventHandler.tx_KeyWord_Enter();
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void tx_KeyWord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Return is also handled on KeyPress. If both KeyDown and KeyPress are raised for one
            // press, tx_KeyWord_Enter runs twice.
            if (e.KeyChar == (char)Keys.Return)
            {
                targetForm.eventHandler.tx_KeyWord_Enter();
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void tx_KeyWord_TextChanged(object sender, System.EventArgs e)
        {
            targetForm.eventHandler.tx_KeyWord_TextChanged();
        }

        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        private void KeepMinimamFormSize()
        {
            // Only grows the form, width and height separately. For example, with MIN_FORM_WIDTH
            // 240 a 200-wide form becomes 240 and a 300-wide form stays as it is.
            if (targetForm == null)
            {
                return;
            }
            if (!targetForm.IsPda)
            {
                // 画面の幅を最小幅に設定
                if (this.Width < targetForm.Jcon.IniParameter.MIN_FORM_WIDTH)
                {
                    this.Width = targetForm.Jcon.IniParameter.MIN_FORM_WIDTH;
                }
                // 画面の高さを最小高さに設定
                if (this.Height < targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT)
                {
                    this.Height = targetForm.Jcon.IniParameter.MIN_FORM_HEIGHT;
                }
            }
        }
        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        public string PickUpID()
        {
            // Returns an empty string when the grid has no DataTable bound or the table has no
            // rows. Otherwise it reads the "<table>_id" column of row RowNum, and a RowNum out of
            // range throws.
            string result = string.Empty;
            // A cast rather than "as": a DataSource that is not a DataTable throws here.
            DataTable table = (DataTable)dg_SearchedResult.DataSource;
            if (table == null)
            {
                return result;
            }
            if (table.Rows.Count <= 0)
            {
                return result;
            }
            DataRow row = table.Rows[RowNum];
            result = Convert.ToString(row[TargetTableName + "_id"]);
            return result;
        }
        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        public void Search()
        {
            // The current data set must contain a table named TargetTableName. The raw keyword
            // text is passed on unchanged.
            DataTable tb = targetForm.Jcon.PreDataSet.CurrentDataSet.Tables[TargetTableName];
            string keyWord = tx_KeyWord.Text;
            DataTable resultTable = Jupiter.Controller.SearchTable(tb, keyWord);
            // 検索結果表示テーブルへ移す
            resultTable.DefaultView.AllowNew = isEdit;
            resultTable.DefaultView.AllowEdit = isEdit;
            resultTable.DefaultView.AllowDelete = isEdit;
            // Needed because the local variable has the same name as the field. The grid is not
            // rebound here; GridHidden does that.
            this.resultTable = resultTable;
        }
        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        public void GridHidden()
        {
            dg_SearchedResult.DataSource = resultTable;
        }
        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        public void SetGridStyleInitial()
        {
            // n is a margin in pixels taken off each column. For a 176-wide grid, checked gives
            // 176/2-5 = 83 for both columns and unchecked gives 171 for both.
            int n = 5;
            int subjectWidth;
            int bodyWidth;
            // グリッド領域をカラムサイズ初期化
            if (cb_Body.Checked)
            {
                subjectWidth = dg_SearchedResult.Width / 2 - n;
                bodyWidth = subjectWidth;
            }
            else
            {
                subjectWidth = dg_SearchedResult.Width - n;
                bodyWidth = subjectWidth;
            }
            SetGridStyle(subjectWidth, bodyWidth);
        }
        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        public void SetGridStyle()
        {
            // Keeps the widths the columns have now. A missing style or column is swallowed by the
            // catch, so that width stays 0. If only the body column is missing, the subject width
            // is kept and the body width is 0.
            int subjectWidth = 0;
            int bodyWidth = 0;
            try
            {
                subjectWidth = dg_SearchedResult.TableStyles[TargetTableName].GridColumnStyles[TargetTableName + "_subject"].Width;
                bodyWidth = dg_SearchedResult.TableStyles[TargetTableName].GridColumnStyles[TargetTableName + "_body"].Width;
            }
            catch
            {
                // 何もしない
            }
            SetGridStyle(subjectWidth, bodyWidth);
        }
        /// <summary>
        /// メソッドの実行処理
        /// </summary>
        public void SetGridStyle(int subjectWidth, int bodyWidth)
        {
            // The DataGrid applies this style only to a bound table whose name equals
            // TargetTableName.
            System.Windows.Forms.DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = TargetTableName;
            System.Windows.Forms.DataGridTextBoxColumn textCol;

            // ColumnHidden
            if (targetForm.Jcon.PreDataSet.PresentHidden.Equals("up"))
            {
                textCol = new DataGridTextBoxColumn();
                textCol.MappingName = TargetTableName + "_body";
                textCol.HeaderText = "答え";
                textCol.Width = bodyWidth;
                tableStyle.GridColumnStyles.Add(textCol);

                textCol = new DataGridTextBoxColumn();
                textCol.MappingName = TargetTableName + "_subject";
                textCol.HeaderText = "問題";
                textCol.Width = subjectWidth;
                tableStyle.GridColumnStyles.Add(textCol);
            }
            else
            {
                textCol = new DataGridTextBoxColumn();
                textCol.MappingName = TargetTableName + "_subject";
                textCol.HeaderText = "問題";
                textCol.Width = subjectWidth;
                tableStyle.GridColumnStyles.Add(textCol);

                textCol = new DataGridTextBoxColumn();
                textCol.MappingName = TargetTableName + "_body";
                textCol.HeaderText = "答え";
                textCol.Width = bodyWidth;
                tableStyle.GridColumnStyles.Add(textCol);
            }
            // Clears the old styles before adding the new one, so only one style is mapped to this
            // table name.
            dg_SearchedResult.TableStyles.Clear();
            dg_SearchedResult.TableStyles.Add(tableStyle);
        }

        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            // Any exception from the owner's popup handler is shown in an error box titled with
            // this form's title instead of being rethrown.
            try
            {
                targetForm.eventHandler.contextMenu1_Popup_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cm_undo_Click(object sender, System.EventArgs e)
        {
            try
            {
                targetForm.eventHandler.cm_undo_Click_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cm_cut_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The edit-menu handlers all follow the same pattern: each calls the matching
                // _Search method on the owner's eventHandler and shows any exception in an error
                // box.
                targetForm.eventHandler.cm_cut_Click_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cm_copy_Click(object sender, System.EventArgs e)
        {
            try
            {
                targetForm.eventHandler.cm_copy_Click_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cm_paste_Click(object sender, System.EventArgs e)
        {
            try
            {
                targetForm.eventHandler.cm_paste_Click_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cm_delete_Click(object sender, System.EventArgs e)
        {
            try
            {
                targetForm.eventHandler.cm_delete_Click_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
        /// <summary>
        /// イベントの実行処理
        /// </summary>
        private void cm_selectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                targetForm.eventHandler.cm_selectAll_Click_Search();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

    }
}
