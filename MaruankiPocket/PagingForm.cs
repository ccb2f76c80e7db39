/*
 * Main window of a question-and-answer drill: the top text box shows a record's question, the
 * lower one its answer, and menus, link labels and keys move through the records, mark them, and
 * load or save files. The constructor picks one of two layouts from the platform and the tap-mode
 * check, builds the shared Jupiter.Container, then creates PresenLogic and EventHandlerLogic,
 * handing each this form so they can reach its public controls and fields. After that it applies
 * the licence limits, sets the title, default file name and dialog filters, and opens a new empty
 * file. Each control event and keyboard shortcut is a thin wrapper that forwards to
 * EventHandlerLogic inside a try/catch. Failures are shown in a Stop message box captioned with
 * FormTitle. Handlers that can fire before eventHandler exists check it for null first.
 */
namespace JupiterSmartSE 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.IO;
	using System.Resources;

	#region クラス定義
	/// <summary>
	/// Holds the controls of both layouts as fields. Controls that only the parameterless
	/// InitializeComponent creates (splitter1, the BT_ buttons, contextMenu1 and its items) stay
	/// null when the PDA non-tap layout is used, so any code that touches them must allow for null.
	/// </summary>
	public class PagingForm : System.Windows.Forms.Form
	{
		#region メンバー変数宣言

		/// <summary>
		/// Container released in Dispose; the designer methods shown never assign it, so Dispose
		/// only acts on it if other code does.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// panel1 is docked to the top, 34 px high, and holds the ID box, counter, question/answer
		/// tags and level bar. panel2 fills the rest and holds the two text panes over panel3,
		/// which is docked to the bottom and holds the navigation links and the mark check box.
		/// </summary>
		public System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Panel panel2;
		public System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem29;
		public System.Windows.Forms.MenuItem mi_newFile;
		public System.Windows.Forms.MenuItem mi_openFile;
		public System.Windows.Forms.MenuItem mi_saveFile;
		public System.Windows.Forms.MenuItem mi_saveAsFile;
		public System.Windows.Forms.MenuItem mi_insertEof;
		public System.Windows.Forms.MenuItem mi_insert;
		public System.Windows.Forms.MenuItem mi_delete;
		public System.Windows.Forms.MenuItem mi_update;
		public System.Windows.Forms.MenuItem mi_moveBof;
		public System.Windows.Forms.MenuItem mi_movePrevious;
		public System.Windows.Forms.MenuItem mi_exit;
		public System.Windows.Forms.MenuItem mi_moveNext;
		public System.Windows.Forms.MenuItem mi_moveEof;
		public System.Windows.Forms.MenuItem mi_font;
		public System.Windows.Forms.MenuItem mi_fontSize;
		public System.Windows.Forms.MenuItem mi_random;
		public System.Windows.Forms.MenuItem mi_getDefault;
		public System.Windows.Forms.MenuItem mi_about;
		/// <summary>
		/// Question pane: multiline, docked Top with a designed height of 53 px, so it keeps that
		/// height while the answer pane takes whatever space is left.
		/// </summary>
		public System.Windows.Forms.TextBox tx_PresentSubject;
		/// <summary>
		/// The three link labels are wired to LL_Previous_Click, LL_Open_Click and LL_Next_Click,
		/// which forward to the matching EventHandlerLogic methods.
		/// </summary>
		public System.Windows.Forms.LinkLabel LL_Previous;
		public System.Windows.Forms.LinkLabel LL_Open;
		public System.Windows.Forms.LinkLabel LL_Next;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Its Click forwards to EventHandlerLogic.cb_PresentMark_Click; the form itself never
		/// reads Checked.
		/// </summary>
		public System.Windows.Forms.CheckBox cb_PresentMark;
		public System.Windows.Forms.Label lb_ID;
		public System.Windows.Forms.ProgressBar pb_Level;
		/// <summary>
		/// Hidden, read-only and not a tab stop; LL_Open_Click asks it for focus when BT_Open is
		/// missing or disabled, and its focus events are forwarded to EventHandlerLogic.
		/// </summary>
		public System.Windows.Forms.TextBox tx_dummy;
		public System.Windows.Forms.MenuItem mi_fontSize1;
		public System.Windows.Forms.MenuItem mi_fontSize2;
		public System.Windows.Forms.MenuItem mi_fontSize3;
		public System.Windows.Forms.MenuItem mi_fontSize4;
		public System.Windows.Forms.MenuItem mi_fontSize5;
		public System.Windows.Forms.MenuItem mi_fontSize6;
		public System.Windows.Forms.MenuItem mi_fontSize7;
		public System.Windows.Forms.MenuItem mi_fontSize8;
		public System.Windows.Forms.MenuItem mi_fontSize9;
		public System.Windows.Forms.MenuItem mi_fontSize10;
		public System.Windows.Forms.MenuItem mi_setTextBox1;
		/// <summary>
		/// Its Checked state chooses the direction of the toggle in mi_markedRecords_Click and in
		/// the Ctrl+M shortcut: checked leads to showing all records, unchecked to showing only
		/// marked ones.
		/// </summary>
		public System.Windows.Forms.MenuItem mi_markedRecords;
		public System.Windows.Forms.MenuItem mi_hiddenTop;
		public System.Windows.Forms.MenuItem mi_hiddenBottom;
		public System.Windows.Forms.MenuItem mi_hiddenNothing;
		public System.Windows.Forms.MenuItem mi_orikaesi;
		public System.Windows.Forms.Label lb_BodyTag;
		public System.Windows.Forms.Label lb_SubjectTag;
		public System.Windows.Forms.Label lb_Counter;
		public System.Windows.Forms.MenuItem mi_licenseKey;
		public System.Windows.Forms.MenuItem menuItem1;
		public System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MainMenu mainMenu1;
		public System.Windows.Forms.MenuItem mi_help;
		/// <summary>
		/// Answer pane: multiline and docked Fill, so it takes the height panel2 has left after the
		/// question pane, the 4 px divider and panel3.
		/// </summary>
		public System.Windows.Forms.TextBox tx_PresentBody;
        /// <summary>
        /// 4 px strip docked under the question pane; only the PDA non-tap layout creates it, in
        /// place of splitter1.
        /// </summary>
        private Label label1;
        public MenuItem mi_search;
        private MenuItem menuItem4;
        public MenuItem mi_readOnly;
        public MenuItem mi_fontSubject;
        public MenuItem mi_fontBody;
        private MenuItem menuItem3;

        /// <summary>
        /// Recent-file settings object created near the end of the constructor with
        /// FileHistoryLimit, so it is null while earlier constructor steps run.
        /// </summary>
        public AppConfig AConfig;
        /// <summary>
        /// Has no Click handler in either layout; the public handlers mi_file_Click and
        /// mi_fileHistoryCleanUp_Click exist so that items added at run time can be attached to
        /// them.
        /// </summary>
        public MenuItem mi_fileHistory;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        public MenuItem mi_importCSV;
        private MenuItem menuItem11;
        public MenuItem mi_exportCSVsjis;
        public MenuItem mi_exportCSVutf8;
        private MenuItem menuItem12;
        /// <summary>
        /// Has no Click handler in either layout; mi_moveHeaderIndex_Click and
        /// mi_createHeaderIndex_Click are public so that items added at run time can use them.
        /// </summary>
        public MenuItem mi_moveHeaderIndex;
        /// <summary>
        /// F2 moves focus here on the desktop, and Enter pressed while it has focus calls
        /// KeysEnter; its focus events are forwarded to EventHandlerLogic.
        /// </summary>
        public TextBox tx_ID;
        /// <summary>
        /// Created only by the parameterless InitializeComponent, docked Top between the two panes
        /// so that dragging it changes the question pane's height.
        /// </summary>
        public Splitter splitter1;
        /// <summary>
        /// Created, together with the cm_ items, only by the parameterless InitializeComponent; its
        /// Popup event forwards to contextMenu1_Popup.
        /// </summary>
        public ContextMenu contextMenu1;
        public MenuItem cm_cut;
        public MenuItem cm_copy;
        public MenuItem cm_paste;
        public MenuItem cm_delete;
        public MenuItem cm_selectAll;
        private MenuItem cm_line2;
        /// <summary>
        /// The three buttons exist only in the parameterless layout and have no Click handlers
        /// there; BT_Open is also used as a focus target by LL_Open_Click.
        /// </summary>
        public Button BT_Previous;
        public Button BT_Open;
        public Button BT_Next;
        #endregion
		/// <summary>
		/// Created in the constructor from the local reference t. PresenLogic receives it by ref
		/// because C# does not allow this to be passed by ref inside a class.
		/// </summary>
		internal PresenLogic presen;
		/// <summary>
		/// Target of every forwarded event. It is null until the constructor assigns it, so any
		/// event raised earlier (for example Resize while a layout is built) must test for null.
		/// </summary>
		internal EventHandlerLogic eventHandler;
			
		#region クラス変数・定数宣言
		/// <summary>
		/// 直近の履歴クリア制限数
		/// </summary>
		public readonly int FileHistoryLimit = 10;
		/// <summary>
		/// Trial record cap: it is written into the caution text and, on a PDA with no key but with
		/// the agreement file present, copied into IniParameter.Max_Records.
		/// </summary>
		public int LimitedRecords = 20;
		#region セッション管理

        /// <summary>
        /// Created first in the constructor because IsTapMode picks the layout and HasKey decides
        /// whether the trial or free limits apply.
        /// </summary>
        public Lc.KeyForm LK;
		public Splash spForm;
		/// <summary>
		/// Set to true only on a PDA that has no licence key and no LicenseAgreemente.txt next to
		/// the module; otherwise it stays false.
		/// </summary>
		public bool IsFreeProduct;
		///<summary>
		///問題ライセンス
		///</summary>
		public readonly string LisenceCaution = string.Empty;
        
		///<summary>
		///FORMのTITLE
		///</summary>
		public readonly string Product = "まる暗記ポケット";
		/// <summary>
		/// Starts empty and is set in the constructor to Product on Windows CE or ProductNameWin
		/// elsewhere; on an unlicensed PDA a free or trial suffix is then appended.
		/// </summary>
		public string ProductName =  "";
		public readonly string ProductVersion = "2.2.2";
		public readonly string ProductNameWin = "まる暗記";
		/// <summary>
		/// Caption for every error message box. It stays empty until the constructor builds it, so
		/// an error raised earlier in construction shows a box with no caption.
		/// </summary>
		public string FormTitle = string.Empty;
		#endregion
		#region ファイル管理
		///<summary>
		///初期起動ファイル
		///</summary>
		public readonly string NewFileName = string.Empty;
		///<summary>
		///INITIALDIRECTORY
		///</summary>
		public string InitialDirectory = string.Empty;
		///<summary>
		///XML拡張ファイル
		///</summary>
		public readonly string XMLPathFilter = string.Empty;
		///<summary>
		///CSV拡張ファイル
		///</summary>
		public readonly string CSVPathFilter = string.Empty;
		///<summary>
		///XMLとCSV拡張ファイル混在
		///</summary>
		public readonly string BothPathFilter = string.Empty;
		///<summary>
		///初期問題リサイズ
		///</summary>
		public int InitialMaxRecords;
		#endregion
		#region OS種別管理
		/// <summary>
		/// Shared rendering and data container created in the constructor from IsPda and PdaType.
		/// Other classes reach it through Jcon, and KeyDown reads
		/// Jcon.PreDataSet.IsPresentReadOnly.
		/// </summary>
		private Jupiter.Container jcon = null;
		public Jupiter.Container Jcon
		{
			get{return jcon;}
			set{jcon = value;}
		}

		///<summary>
		///OSによって使い分ける画面オブジェクト
		///0:パソコン
		///1:PDA
		///2:PDA。タップモード
		///</summary>
		private int osCategory = Common.win32xp;
		/// <summary>
		/// Holds Common.wm6pro for the tap-mode layout, Common.wm6standard for the PDA non-tap
		/// layout, or Common.win32xp on the desktop; the constructor sets it directly.
		/// </summary>
		public int OsCategory
		{
			get{return osCategory;}
			set{osCategory = value;}
		}
		/// <summary>
		/// readonly and assigned only in the constructor: true when the platform is Windows CE. It
		/// chooses between plain and Ctrl-modified arrow keys, disables the other desktop
		/// shortcuts, and turns on the licence check.
		/// </summary>
		public readonly bool IsPda;
		/// <summary>
		/// 1 on Windows CE and 0 elsewhere; passed with IsPda to the Jupiter.Container constructor.
		/// </summary>
		public readonly int PdaType;
		///<summary>
		///セーブ処理をメッセージ表示するかどうか設定(メッセージあり：False)
		///</summary>
		public readonly bool IsSaveMessaging = false;
		#endregion
		#region データセット管理
		public DataSet DsBackup;
		public bool HasDataChanges = false;
		#endregion
		#endregion

		#region クラス実体化ブロック
		/// <summary>
		/// Standard dispose pattern: the component container is disposed only on an explicit
		/// Dispose call (disposing true) and only if it exists, then the base form cleans up its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		///<summary>
		///PDA(タップモード以外)は旧タイプのInitializeComponentを利用する
		///それ以外は新しいInitializeComponentを利用する
		///</summary>
		///<param name="isSplitter"></param>
		#region コンパクトFW befor903 VerのInitializeComponent
		private void InitializeComponent(bool isSplitter)
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagingForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mi_fileHistory = new System.Windows.Forms.MenuItem();
            this.mi_openFile = new System.Windows.Forms.MenuItem();
            this.mi_newFile = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mi_importCSV = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mi_exportCSVsjis = new System.Windows.Forms.MenuItem();
            this.mi_exportCSVutf8 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mi_saveFile = new System.Windows.Forms.MenuItem();
            this.mi_saveAsFile = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mi_insertEof = new System.Windows.Forms.MenuItem();
            this.mi_insert = new System.Windows.Forms.MenuItem();
            this.mi_delete = new System.Windows.Forms.MenuItem();
            this.mi_update = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mi_moveBof = new System.Windows.Forms.MenuItem();
            this.mi_movePrevious = new System.Windows.Forms.MenuItem();
            this.mi_moveNext = new System.Windows.Forms.MenuItem();
            this.mi_moveEof = new System.Windows.Forms.MenuItem();
            this.mi_moveHeaderIndex = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.mi_licenseKey = new System.Windows.Forms.MenuItem();
            this.mi_exit = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.mi_search = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mi_markedRecords = new System.Windows.Forms.MenuItem();
            this.mi_random = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize = new System.Windows.Forms.MenuItem();
            this.mi_fontSize1 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize2 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize3 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize4 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize5 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize6 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize7 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize8 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize9 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize10 = new System.Windows.Forms.MenuItem();
            this.mi_font = new System.Windows.Forms.MenuItem();
            this.mi_fontSubject = new System.Windows.Forms.MenuItem();
            this.mi_fontBody = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mi_setTextBox1 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.mi_hiddenTop = new System.Windows.Forms.MenuItem();
            this.mi_hiddenBottom = new System.Windows.Forms.MenuItem();
            this.mi_hiddenNothing = new System.Windows.Forms.MenuItem();
            this.mi_readOnly = new System.Windows.Forms.MenuItem();
            this.mi_orikaesi = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.mi_getDefault = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.mi_help = new System.Windows.Forms.MenuItem();
            this.mi_about = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lb_Counter = new System.Windows.Forms.Label();
            this.lb_BodyTag = new System.Windows.Forms.Label();
            this.lb_SubjectTag = new System.Windows.Forms.Label();
            this.pb_Level = new System.Windows.Forms.ProgressBar();
            this.lb_ID = new System.Windows.Forms.Label();
            this.tx_ID = new System.Windows.Forms.TextBox();
            this.tx_dummy = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tx_PresentBody = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tx_PresentSubject = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cb_PresentMark = new System.Windows.Forms.CheckBox();
            this.LL_Next = new System.Windows.Forms.LinkLabel();
            this.LL_Open = new System.Windows.Forms.LinkLabel();
            this.LL_Previous = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem20);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.mi_fileHistory);
            this.menuItem1.MenuItems.Add(this.mi_openFile);
            this.menuItem1.MenuItems.Add(this.mi_newFile);
            this.menuItem1.MenuItems.Add(this.menuItem9);
            this.menuItem1.MenuItems.Add(this.menuItem3);
            this.menuItem1.MenuItems.Add(this.mi_saveFile);
            this.menuItem1.MenuItems.Add(this.mi_saveAsFile);
            this.menuItem1.MenuItems.Add(this.menuItem17);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItem18);
            this.menuItem1.MenuItems.Add(this.menuItem7);
            this.menuItem1.MenuItems.Add(this.mi_moveHeaderIndex);
            this.menuItem1.MenuItems.Add(this.menuItem19);
            this.menuItem1.MenuItems.Add(this.mi_licenseKey);
            this.menuItem1.MenuItems.Add(this.mi_exit);
            this.menuItem1.Text = "ファイル";
            // 
            // mi_fileHistory
            // 
            this.mi_fileHistory.Text = "最近使ったファイル";
            // 
            // mi_openFile
            // 
            this.mi_openFile.Text = "開く";
            this.mi_openFile.Click += new System.EventHandler(this.mi_openFile_Click);
            // 
            // mi_newFile
            // 
            this.mi_newFile.Text = "新規作成";
            this.mi_newFile.Click += new System.EventHandler(this.mi_newFile_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.MenuItems.Add(this.mi_importCSV);
            this.menuItem9.MenuItems.Add(this.menuItem11);
            this.menuItem9.MenuItems.Add(this.mi_exportCSVsjis);
            this.menuItem9.MenuItems.Add(this.mi_exportCSVutf8);
            this.menuItem9.Text = "ファイル変換";
            // 
            // mi_importCSV
            // 
            this.mi_importCSV.Text = "CSVを読込み";
            this.mi_importCSV.Click += new System.EventHandler(this.mi_importCSV_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // mi_exportCSVsjis
            // 
            this.mi_exportCSVsjis.Text = "CSVへSHIFT_JIS書出し";
            this.mi_exportCSVsjis.Click += new System.EventHandler(this.mi_exportCSVsjis_Click);
            // 
            // mi_exportCSVutf8
            // 
            this.mi_exportCSVutf8.Text = "CSVへUTF-8書出し";
            this.mi_exportCSVutf8.Click += new System.EventHandler(this.mi_exportCSVutf8_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mi_saveFile
            // 
            this.mi_saveFile.Text = "上書き保存";
            this.mi_saveFile.Click += new System.EventHandler(this.mi_saveFile_Click);
            // 
            // mi_saveAsFile
            // 
            this.mi_saveAsFile.Text = "名前を付けて保存";
            this.mi_saveAsFile.Click += new System.EventHandler(this.mi_saveAsFile_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.MenuItems.Add(this.mi_insertEof);
            this.menuItem6.MenuItems.Add(this.mi_insert);
            this.menuItem6.MenuItems.Add(this.mi_delete);
            this.menuItem6.MenuItems.Add(this.mi_update);
            this.menuItem6.Text = "編集";
            // 
            // mi_insertEof
            // 
            this.mi_insertEof.Text = "末尾に新しい問題を追加";
            this.mi_insertEof.Click += new System.EventHandler(this.mi_insertEof_Click);
            // 
            // mi_insert
            // 
            this.mi_insert.Text = "この前に新しい問題を追加";
            this.mi_insert.Click += new System.EventHandler(this.mi_insert_Click);
            // 
            // mi_delete
            // 
            this.mi_delete.Text = "この問題を削除";
            this.mi_delete.Click += new System.EventHandler(this.mi_delete_Click);
            // 
            // mi_update
            // 
            this.mi_update.Text = "この問題を更新";
            this.mi_update.Click += new System.EventHandler(this.mi_update_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "-";
            // 
            // menuItem7
            // 
            this.menuItem7.MenuItems.Add(this.mi_moveBof);
            this.menuItem7.MenuItems.Add(this.mi_movePrevious);
            this.menuItem7.MenuItems.Add(this.mi_moveNext);
            this.menuItem7.MenuItems.Add(this.mi_moveEof);
            this.menuItem7.Text = "移動";
            // 
            // mi_moveBof
            // 
            this.mi_moveBof.Text = "先頭へ";
            this.mi_moveBof.Click += new System.EventHandler(this.mi_moveBof_Click);
            // 
            // mi_movePrevious
            // 
            this.mi_movePrevious.Text = "戻る";
            this.mi_movePrevious.Click += new System.EventHandler(this.mi_movePrevious_Click);
            // 
            // mi_moveNext
            // 
            this.mi_moveNext.Text = "進む";
            this.mi_moveNext.Click += new System.EventHandler(this.mi_moveNext_Click);
            // 
            // mi_moveEof
            // 
            this.mi_moveEof.Text = "末尾へ";
            this.mi_moveEof.Click += new System.EventHandler(this.mi_moveEof_Click);
            // 
            // mi_moveHeaderIndex
            // 
            this.mi_moveHeaderIndex.Text = "目次";
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "-";
            // 
            // mi_licenseKey
            // 
            this.mi_licenseKey.Text = "ライセンスキー登録";
            this.mi_licenseKey.Click += new System.EventHandler(this.mi_licenseKey_Click);
            // 
            // mi_exit
            // 
            this.mi_exit.Text = "終了";
            this.mi_exit.Click += new System.EventHandler(this.mi_exit_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.MenuItems.Add(this.mi_search);
            this.menuItem20.MenuItems.Add(this.menuItem4);
            this.menuItem20.MenuItems.Add(this.mi_markedRecords);
            this.menuItem20.MenuItems.Add(this.mi_random);
            this.menuItem20.MenuItems.Add(this.menuItem12);
            this.menuItem20.MenuItems.Add(this.mi_fontSize);
            this.menuItem20.MenuItems.Add(this.mi_font);
            this.menuItem20.MenuItems.Add(this.menuItem27);
            this.menuItem20.MenuItems.Add(this.menuItem2);
            this.menuItem20.MenuItems.Add(this.mi_readOnly);
            this.menuItem20.MenuItems.Add(this.mi_orikaesi);
            this.menuItem20.MenuItems.Add(this.menuItem28);
            this.menuItem20.MenuItems.Add(this.mi_getDefault);
            this.menuItem20.MenuItems.Add(this.menuItem29);
            this.menuItem20.MenuItems.Add(this.mi_help);
            this.menuItem20.MenuItems.Add(this.mi_about);
            this.menuItem20.Text = "設定";
            // 
            // mi_search
            // 
            this.mi_search.Text = "検索";
            this.mi_search.Click += new System.EventHandler(this.mi_search_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mi_markedRecords
            // 
            this.mi_markedRecords.Text = "マークのみ出題";
            this.mi_markedRecords.Click += new System.EventHandler(this.mi_markedRecords_Click);
            // 
            // mi_random
            // 
            this.mi_random.Text = "ランダムに出題";
            this.mi_random.Click += new System.EventHandler(this.mi_random_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "-";
            // 
            // mi_fontSize
            // 
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize1);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize2);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize3);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize4);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize5);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize6);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize7);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize8);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize9);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize10);
            this.mi_fontSize.Text = "フォントサイズ";
            // 
            // mi_fontSize1
            // 
            this.mi_fontSize1.Text = "フォントサイズ8px";
            this.mi_fontSize1.Click += new System.EventHandler(this.mi_fontSize1_Click);
            // 
            // mi_fontSize2
            // 
            this.mi_fontSize2.Text = "フォントサイズ9px";
            this.mi_fontSize2.Click += new System.EventHandler(this.mi_fontSize2_Click);
            // 
            // mi_fontSize3
            // 
            this.mi_fontSize3.Text = "フォントサイズ10px";
            this.mi_fontSize3.Click += new System.EventHandler(this.mi_fontSize3_Click);
            // 
            // mi_fontSize4
            // 
            this.mi_fontSize4.Text = "フォントサイズ11px";
            this.mi_fontSize4.Click += new System.EventHandler(this.mi_fontSize4_Click);
            // 
            // mi_fontSize5
            // 
            this.mi_fontSize5.Text = "フォントサイズ12px";
            this.mi_fontSize5.Click += new System.EventHandler(this.mi_fontSize5_Click);
            // 
            // mi_fontSize6
            // 
            this.mi_fontSize6.Text = "フォントサイズ13px";
            this.mi_fontSize6.Click += new System.EventHandler(this.mi_fontSize6_Click);
            // 
            // mi_fontSize7
            // 
            this.mi_fontSize7.Text = "フォントサイズ14px";
            this.mi_fontSize7.Click += new System.EventHandler(this.mi_fontSize7_Click);
            // 
            // mi_fontSize8
            // 
            this.mi_fontSize8.Text = "フォントサイズ15px";
            this.mi_fontSize8.Click += new System.EventHandler(this.mi_fontSize8_Click);
            // 
            // mi_fontSize9
            // 
            this.mi_fontSize9.Text = "フォントサイズ16px";
            this.mi_fontSize9.Click += new System.EventHandler(this.mi_fontSize9_Click);
            // 
            // mi_fontSize10
            // 
            this.mi_fontSize10.Text = "フォントサイズ17px";
            this.mi_fontSize10.Click += new System.EventHandler(this.mi_fontSize10_Click);
            // 
            // mi_font
            // 
            this.mi_font.MenuItems.Add(this.mi_fontSubject);
            this.mi_font.MenuItems.Add(this.mi_fontBody);
            this.mi_font.Text = "フォント";
            this.mi_font.Click += new System.EventHandler(this.mi_font_Click);
            // 
            // mi_fontSubject
            // 
            this.mi_fontSubject.Text = "問題(上段)ペイン";
            this.mi_fontSubject.Click += new System.EventHandler(this.mi_fontSubject_Click);
            // 
            // mi_fontBody
            // 
            this.mi_fontBody.Text = "答え(下段)ペイン";
            this.mi_fontBody.Click += new System.EventHandler(this.mi_fontBody_Click);
            // 
            // menuItem27
            // 
            this.menuItem27.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.mi_setTextBox1);
            this.menuItem2.MenuItems.Add(this.menuItem8);
            this.menuItem2.MenuItems.Add(this.mi_hiddenTop);
            this.menuItem2.MenuItems.Add(this.mi_hiddenBottom);
            this.menuItem2.MenuItems.Add(this.mi_hiddenNothing);
            this.menuItem2.Text = "画面モード";
            // 
            // mi_setTextBox1
            // 
            this.mi_setTextBox1.Text = "1段";
            this.mi_setTextBox1.Click += new System.EventHandler(this.mi_setTextBox1_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // mi_hiddenTop
            // 
            this.mi_hiddenTop.Text = "2段 問題を隠す";
            this.mi_hiddenTop.Click += new System.EventHandler(this.mi_hiddenTop_Click);
            // 
            // mi_hiddenBottom
            // 
            this.mi_hiddenBottom.Text = "2段 答えを隠す";
            this.mi_hiddenBottom.Click += new System.EventHandler(this.mi_hiddenBottom_Click);
            // 
            // mi_hiddenNothing
            // 
            this.mi_hiddenNothing.Text = "2段 隠さない";
            this.mi_hiddenNothing.Click += new System.EventHandler(this.mi_hiddenNothing_Click);
            // 
            // mi_readOnly
            // 
            this.mi_readOnly.Text = "読取専用モード";
            this.mi_readOnly.Click += new System.EventHandler(this.mi_readOnly_Click);
            // 
            // mi_orikaesi
            // 
            this.mi_orikaesi.Text = "右端で折り返す";
            this.mi_orikaesi.Click += new System.EventHandler(this.mi_orikaesi_Click);
            // 
            // menuItem28
            // 
            this.menuItem28.Text = "-";
            // 
            // mi_getDefault
            // 
            this.mi_getDefault.Text = "設定を初期化する";
            this.mi_getDefault.Click += new System.EventHandler(this.mi_getDefault_Click);
            // 
            // menuItem29
            // 
            this.menuItem29.Text = "-";
            // 
            // mi_help
            // 
            this.mi_help.Text = "ヘルプ";
            this.mi_help.Click += new System.EventHandler(this.mi_help_Click);
            // 
            // mi_about
            // 
            this.mi_about.Text = "バージョン情報";
            this.mi_about.Click += new System.EventHandler(this.mi_about_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.lb_ID);
            this.panel1.Controls.Add(this.lb_Counter);
            this.panel1.Controls.Add(this.lb_BodyTag);
            this.panel1.Controls.Add(this.lb_SubjectTag);
            this.panel1.Controls.Add(this.pb_Level);
            this.panel1.Controls.Add(this.tx_ID);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 34);
            // 
            // lb_ID
            // 
            this.lb_ID.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.lb_ID.Location = new System.Drawing.Point(3, 2);
            this.lb_ID.Name = "lb_ID";
            this.lb_ID.Size = new System.Drawing.Size(14, 13);
            this.lb_ID.Text = "ID";
            // 
            // tx_ID
            // 
            this.tx_ID.BackColor = System.Drawing.SystemColors.Info;
            this.tx_ID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tx_ID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tx_ID.Location = new System.Drawing.Point(18, 0);
            this.tx_ID.Name = "tx_ID";
            this.tx_ID.Size = new System.Drawing.Size(65, 13);
            this.tx_ID.TabIndex = 11;
            this.tx_ID.Text = "2147483647";
            this.tx_ID.LostFocus += new System.EventHandler(this.tx_ID_LostFocus);
            this.tx_ID.GotFocus += new System.EventHandler(this.tx_ID_GotFocus);
            // 
            // lb_Counter
            // 
            this.lb_Counter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_Counter.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.lb_Counter.Location = new System.Drawing.Point(91, 2);
            this.lb_Counter.Name = "lb_Counter";
            this.lb_Counter.Size = new System.Drawing.Size(82, 13);
            this.lb_Counter.Text = "Counter";
            this.lb_Counter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lb_BodyTag
            // 
            this.lb_BodyTag.BackColor = System.Drawing.SystemColors.GrayText;
            this.lb_BodyTag.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.lb_BodyTag.Location = new System.Drawing.Point(48, 19);
            this.lb_BodyTag.Name = "lb_BodyTag";
            this.lb_BodyTag.Size = new System.Drawing.Size(35, 15);
            this.lb_BodyTag.Text = "答え";
            this.lb_BodyTag.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lb_SubjectTag
            // 
            this.lb_SubjectTag.BackColor = System.Drawing.SystemColors.GrayText;
            this.lb_SubjectTag.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.lb_SubjectTag.Location = new System.Drawing.Point(3, 19);
            this.lb_SubjectTag.Name = "lb_SubjectTag";
            this.lb_SubjectTag.Size = new System.Drawing.Size(35, 15);
            this.lb_SubjectTag.Text = "問題";
            this.lb_SubjectTag.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pb_Level
            // 
            this.pb_Level.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_Level.Location = new System.Drawing.Point(91, 21);
            this.pb_Level.Name = "pb_Level";
            this.pb_Level.Size = new System.Drawing.Size(82, 10);
            // 
            // tx_dummy
            // 
            this.tx_dummy.AcceptsReturn = true;
            this.tx_dummy.Location = new System.Drawing.Point(39, 20);
            this.tx_dummy.Name = "tx_dummy";
            this.tx_dummy.ReadOnly = true;
            this.tx_dummy.Size = new System.Drawing.Size(5, 21);
            this.tx_dummy.TabIndex = 0;
            this.tx_dummy.TabStop = false;
            this.tx_dummy.Visible = false;
            this.tx_dummy.LostFocus += new System.EventHandler(this.tx_dummy_LostFocus);
            this.tx_dummy.GotFocus += new System.EventHandler(this.tx_dummy_GotFocus);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel2.Controls.Add(this.tx_PresentBody);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tx_PresentSubject);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 146);
            // 
            // tx_PresentBody
            // 
            this.tx_PresentBody.AcceptsReturn = true;
            this.tx_PresentBody.AcceptsTab = true;
            this.tx_PresentBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tx_PresentBody.Location = new System.Drawing.Point(0, 57);
            this.tx_PresentBody.Multiline = true;
            this.tx_PresentBody.Name = "tx_PresentBody";
            this.tx_PresentBody.Size = new System.Drawing.Size(176, 53);
            this.tx_PresentBody.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 4);
            // 
            // tx_PresentSubject
            // 
            this.tx_PresentSubject.AcceptsReturn = true;
            this.tx_PresentSubject.AcceptsTab = true;
            this.tx_PresentSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.tx_PresentSubject.Location = new System.Drawing.Point(0, 0);
            this.tx_PresentSubject.Multiline = true;
            this.tx_PresentSubject.Name = "tx_PresentSubject";
            this.tx_PresentSubject.Size = new System.Drawing.Size(176, 53);
            this.tx_PresentSubject.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.cb_PresentMark);
            this.panel3.Controls.Add(this.LL_Next);
            this.panel3.Controls.Add(this.LL_Open);
            this.panel3.Controls.Add(this.LL_Previous);
            this.panel3.Controls.Add(this.tx_dummy);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 110);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(176, 36);
            // 
            // cb_PresentMark
            // 
            this.cb_PresentMark.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cb_PresentMark.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.cb_PresentMark.Location = new System.Drawing.Point(53, 20);
            this.cb_PresentMark.Name = "cb_PresentMark";
            this.cb_PresentMark.Size = new System.Drawing.Size(60, 15);
            this.cb_PresentMark.TabIndex = 4;
            this.cb_PresentMark.Text = "  マーク";
            this.cb_PresentMark.Click += new System.EventHandler(this.cb_PresentMark_Click);
            // 
            // LL_Next
            // 
            this.LL_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LL_Next.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.LL_Next.Location = new System.Drawing.Point(135, 3);
            this.LL_Next.Name = "LL_Next";
            this.LL_Next.Size = new System.Drawing.Size(40, 15);
            this.LL_Next.TabIndex = 6;
            this.LL_Next.Text = "次へ";
            this.LL_Next.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.LL_Next.Click += new System.EventHandler(this.LL_Next_Click);
            // 
            // LL_Open
            // 
            this.LL_Open.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LL_Open.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.LL_Open.Location = new System.Drawing.Point(53, 3);
            this.LL_Open.Name = "LL_Open";
            this.LL_Open.Size = new System.Drawing.Size(65, 15);
            this.LL_Open.TabIndex = 3;
            this.LL_Open.Text = "答えを見る";
            this.LL_Open.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LL_Open.LostFocus += new System.EventHandler(this.LL_Open_LostFocus);
            this.LL_Open.Click += new System.EventHandler(this.LL_Open_Click);
            this.LL_Open.GotFocus += new System.EventHandler(this.LL_Open_GotFocus);
            // 
            // LL_Previous
            // 
            this.LL_Previous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LL_Previous.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.LL_Previous.Location = new System.Drawing.Point(0, 3);
            this.LL_Previous.Name = "LL_Previous";
            this.LL_Previous.Size = new System.Drawing.Size(40, 15);
            this.LL_Previous.TabIndex = 5;
            this.LL_Previous.Text = "戻る";
            this.LL_Previous.Click += new System.EventHandler(this.LL_Previous_Click);
            // 
            // PagingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "PagingForm";
            this.Resize += new System.EventHandler(this.PagingForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PagingForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PagingForm_KeyDown);
            this.Load += new System.EventHandler(this.PagingForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region ノートブックデファイン
		///<summary>
		///コンポーネント初期化
		///</summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagingForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mi_fileHistory = new System.Windows.Forms.MenuItem();
            this.mi_openFile = new System.Windows.Forms.MenuItem();
            this.mi_newFile = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mi_importCSV = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mi_exportCSVsjis = new System.Windows.Forms.MenuItem();
            this.mi_exportCSVutf8 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mi_saveFile = new System.Windows.Forms.MenuItem();
            this.mi_saveAsFile = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mi_insertEof = new System.Windows.Forms.MenuItem();
            this.mi_insert = new System.Windows.Forms.MenuItem();
            this.mi_delete = new System.Windows.Forms.MenuItem();
            this.mi_update = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mi_moveBof = new System.Windows.Forms.MenuItem();
            this.mi_movePrevious = new System.Windows.Forms.MenuItem();
            this.mi_moveNext = new System.Windows.Forms.MenuItem();
            this.mi_moveEof = new System.Windows.Forms.MenuItem();
            this.mi_moveHeaderIndex = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.mi_licenseKey = new System.Windows.Forms.MenuItem();
            this.mi_exit = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.mi_search = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mi_markedRecords = new System.Windows.Forms.MenuItem();
            this.mi_random = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize = new System.Windows.Forms.MenuItem();
            this.mi_fontSize1 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize2 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize3 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize4 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize5 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize6 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize7 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize8 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize9 = new System.Windows.Forms.MenuItem();
            this.mi_fontSize10 = new System.Windows.Forms.MenuItem();
            this.mi_font = new System.Windows.Forms.MenuItem();
            this.mi_fontSubject = new System.Windows.Forms.MenuItem();
            this.mi_fontBody = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mi_setTextBox1 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.mi_hiddenTop = new System.Windows.Forms.MenuItem();
            this.mi_hiddenBottom = new System.Windows.Forms.MenuItem();
            this.mi_hiddenNothing = new System.Windows.Forms.MenuItem();
            this.mi_readOnly = new System.Windows.Forms.MenuItem();
            this.mi_orikaesi = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.mi_getDefault = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.mi_help = new System.Windows.Forms.MenuItem();
            this.mi_about = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lb_ID = new System.Windows.Forms.Label();
            this.lb_Counter = new System.Windows.Forms.Label();
            this.lb_BodyTag = new System.Windows.Forms.Label();
            this.lb_SubjectTag = new System.Windows.Forms.Label();
            this.pb_Level = new System.Windows.Forms.ProgressBar();
            this.tx_ID = new System.Windows.Forms.TextBox();
            this.tx_dummy = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tx_PresentBody = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tx_PresentSubject = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cb_PresentMark = new System.Windows.Forms.CheckBox();
            this.BT_Next = new System.Windows.Forms.Button();
            this.BT_Open = new System.Windows.Forms.Button();
            this.BT_Previous = new System.Windows.Forms.Button();
            this.LL_Next = new System.Windows.Forms.LinkLabel();
            this.LL_Open = new System.Windows.Forms.LinkLabel();
            this.LL_Previous = new System.Windows.Forms.LinkLabel();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.cm_cut = new System.Windows.Forms.MenuItem();
            this.cm_copy = new System.Windows.Forms.MenuItem();
            this.cm_paste = new System.Windows.Forms.MenuItem();
            this.cm_delete = new System.Windows.Forms.MenuItem();
            this.cm_line2 = new System.Windows.Forms.MenuItem();
            this.cm_selectAll = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem20);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.mi_fileHistory);
            this.menuItem1.MenuItems.Add(this.mi_openFile);
            this.menuItem1.MenuItems.Add(this.mi_newFile);
            this.menuItem1.MenuItems.Add(this.menuItem9);
            this.menuItem1.MenuItems.Add(this.menuItem3);
            this.menuItem1.MenuItems.Add(this.mi_saveFile);
            this.menuItem1.MenuItems.Add(this.mi_saveAsFile);
            this.menuItem1.MenuItems.Add(this.menuItem17);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItem18);
            this.menuItem1.MenuItems.Add(this.menuItem7);
            this.menuItem1.MenuItems.Add(this.mi_moveHeaderIndex);
            this.menuItem1.MenuItems.Add(this.menuItem19);
            this.menuItem1.MenuItems.Add(this.mi_licenseKey);
            this.menuItem1.MenuItems.Add(this.mi_exit);
            this.menuItem1.Text = "ファイル";
            // 
            // mi_fileHistory
            // 
            this.mi_fileHistory.Text = "最近使ったファイル";
            // 
            // mi_openFile
            // 
            this.mi_openFile.Text = "開く";
            this.mi_openFile.Click += new System.EventHandler(this.mi_openFile_Click);
            // 
            // mi_newFile
            // 
            this.mi_newFile.Text = "新規作成";
            this.mi_newFile.Click += new System.EventHandler(this.mi_newFile_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.MenuItems.Add(this.mi_importCSV);
            this.menuItem9.MenuItems.Add(this.menuItem11);
            this.menuItem9.MenuItems.Add(this.mi_exportCSVsjis);
            this.menuItem9.MenuItems.Add(this.mi_exportCSVutf8);
            this.menuItem9.Text = "ファイル変換";
            // 
            // mi_importCSV
            // 
            this.mi_importCSV.Text = "CSVを読込み";
            this.mi_importCSV.Click += new System.EventHandler(this.mi_importCSV_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // mi_exportCSVsjis
            // 
            this.mi_exportCSVsjis.Text = "CSVへSHIFT_JIS書出し";
            this.mi_exportCSVsjis.Click += new System.EventHandler(this.mi_exportCSVsjis_Click);
            // 
            // mi_exportCSVutf8
            // 
            this.mi_exportCSVutf8.Text = "CSVへUTF-8書出し";
            this.mi_exportCSVutf8.Click += new System.EventHandler(this.mi_exportCSVutf8_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mi_saveFile
            // 
            this.mi_saveFile.Text = "上書き保存";
            this.mi_saveFile.Click += new System.EventHandler(this.mi_saveFile_Click);
            // 
            // mi_saveAsFile
            // 
            this.mi_saveAsFile.Text = "名前を付けて保存";
            this.mi_saveAsFile.Click += new System.EventHandler(this.mi_saveAsFile_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.MenuItems.Add(this.mi_insertEof);
            this.menuItem6.MenuItems.Add(this.mi_insert);
            this.menuItem6.MenuItems.Add(this.mi_delete);
            this.menuItem6.MenuItems.Add(this.mi_update);
            this.menuItem6.Text = "編集";
            // 
            // mi_insertEof
            // 
            this.mi_insertEof.Text = "末尾に新しい問題を追加";
            this.mi_insertEof.Click += new System.EventHandler(this.mi_insertEof_Click);
            // 
            // mi_insert
            // 
            this.mi_insert.Text = "この前に新しい問題を追加";
            this.mi_insert.Click += new System.EventHandler(this.mi_insert_Click);
            // 
            // mi_delete
            // 
            this.mi_delete.Text = "この問題を削除";
            this.mi_delete.Click += new System.EventHandler(this.mi_delete_Click);
            // 
            // mi_update
            // 
            this.mi_update.Text = "この問題を更新";
            this.mi_update.Click += new System.EventHandler(this.mi_update_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "-";
            // 
            // menuItem7
            // 
            this.menuItem7.MenuItems.Add(this.mi_moveBof);
            this.menuItem7.MenuItems.Add(this.mi_movePrevious);
            this.menuItem7.MenuItems.Add(this.mi_moveNext);
            this.menuItem7.MenuItems.Add(this.mi_moveEof);
            this.menuItem7.Text = "移動";
            // 
            // mi_moveBof
            // 
            this.mi_moveBof.Text = "先頭へ";
            this.mi_moveBof.Click += new System.EventHandler(this.mi_moveBof_Click);
            // 
            // mi_movePrevious
            // 
            this.mi_movePrevious.Text = "戻る";
            this.mi_movePrevious.Click += new System.EventHandler(this.mi_movePrevious_Click);
            // 
            // mi_moveNext
            // 
            this.mi_moveNext.Text = "進む";
            this.mi_moveNext.Click += new System.EventHandler(this.mi_moveNext_Click);
            // 
            // mi_moveEof
            // 
            this.mi_moveEof.Text = "末尾へ";
            this.mi_moveEof.Click += new System.EventHandler(this.mi_moveEof_Click);
            // 
            // mi_moveHeaderIndex
            // 
            this.mi_moveHeaderIndex.Text = "目次";
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "-";
            // 
            // mi_licenseKey
            // 
            this.mi_licenseKey.Text = "ライセンスキー登録";
            this.mi_licenseKey.Click += new System.EventHandler(this.mi_licenseKey_Click);
            // 
            // mi_exit
            // 
            this.mi_exit.Text = "終了";
            this.mi_exit.Click += new System.EventHandler(this.mi_exit_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.MenuItems.Add(this.mi_search);
            this.menuItem20.MenuItems.Add(this.menuItem4);
            this.menuItem20.MenuItems.Add(this.mi_markedRecords);
            this.menuItem20.MenuItems.Add(this.mi_random);
            this.menuItem20.MenuItems.Add(this.menuItem12);
            this.menuItem20.MenuItems.Add(this.mi_fontSize);
            this.menuItem20.MenuItems.Add(this.mi_font);
            this.menuItem20.MenuItems.Add(this.menuItem27);
            this.menuItem20.MenuItems.Add(this.menuItem2);
            this.menuItem20.MenuItems.Add(this.mi_readOnly);
            this.menuItem20.MenuItems.Add(this.mi_orikaesi);
            this.menuItem20.MenuItems.Add(this.menuItem28);
            this.menuItem20.MenuItems.Add(this.mi_getDefault);
            this.menuItem20.MenuItems.Add(this.menuItem29);
            this.menuItem20.MenuItems.Add(this.mi_help);
            this.menuItem20.MenuItems.Add(this.mi_about);
            this.menuItem20.Text = "設定";
            // 
            // mi_search
            // 
            this.mi_search.Text = "検索";
            this.mi_search.Click += new System.EventHandler(this.mi_search_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mi_markedRecords
            // 
            this.mi_markedRecords.Text = "マークのみ出題";
            this.mi_markedRecords.Click += new System.EventHandler(this.mi_markedRecords_Click);
            // 
            // mi_random
            // 
            this.mi_random.Text = "ランダムに出題";
            this.mi_random.Click += new System.EventHandler(this.mi_random_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "-";
            // 
            // mi_fontSize
            // 
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize1);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize2);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize3);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize4);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize5);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize6);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize7);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize8);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize9);
            this.mi_fontSize.MenuItems.Add(this.mi_fontSize10);
            this.mi_fontSize.Text = "フォントサイズ";
            // 
            // mi_fontSize1
            // 
            this.mi_fontSize1.Text = "フォントサイズ8px";
            this.mi_fontSize1.Click += new System.EventHandler(this.mi_fontSize1_Click);
            // 
            // mi_fontSize2
            // 
            this.mi_fontSize2.Text = "フォントサイズ9px";
            this.mi_fontSize2.Click += new System.EventHandler(this.mi_fontSize2_Click);
            // 
            // mi_fontSize3
            // 
            this.mi_fontSize3.Text = "フォントサイズ10px";
            this.mi_fontSize3.Click += new System.EventHandler(this.mi_fontSize3_Click);
            // 
            // mi_fontSize4
            // 
            this.mi_fontSize4.Text = "フォントサイズ11px";
            this.mi_fontSize4.Click += new System.EventHandler(this.mi_fontSize4_Click);
            // 
            // mi_fontSize5
            // 
            this.mi_fontSize5.Text = "フォントサイズ12px";
            this.mi_fontSize5.Click += new System.EventHandler(this.mi_fontSize5_Click);
            // 
            // mi_fontSize6
            // 
            this.mi_fontSize6.Text = "フォントサイズ13px";
            this.mi_fontSize6.Click += new System.EventHandler(this.mi_fontSize6_Click);
            // 
            // mi_fontSize7
            // 
            this.mi_fontSize7.Text = "フォントサイズ14px";
            this.mi_fontSize7.Click += new System.EventHandler(this.mi_fontSize7_Click);
            // 
            // mi_fontSize8
            // 
            this.mi_fontSize8.Text = "フォントサイズ15px";
            this.mi_fontSize8.Click += new System.EventHandler(this.mi_fontSize8_Click);
            // 
            // mi_fontSize9
            // 
            this.mi_fontSize9.Text = "フォントサイズ16px";
            this.mi_fontSize9.Click += new System.EventHandler(this.mi_fontSize9_Click);
            // 
            // mi_fontSize10
            // 
            this.mi_fontSize10.Text = "フォントサイズ17px";
            this.mi_fontSize10.Click += new System.EventHandler(this.mi_fontSize10_Click);
            // 
            // mi_font
            // 
            this.mi_font.MenuItems.Add(this.mi_fontSubject);
            this.mi_font.MenuItems.Add(this.mi_fontBody);
            this.mi_font.Text = "フォント";
            this.mi_font.Click += new System.EventHandler(this.mi_font_Click);
            // 
            // mi_fontSubject
            // 
            this.mi_fontSubject.Text = "問題(上段)ペイン";
            this.mi_fontSubject.Click += new System.EventHandler(this.mi_fontSubject_Click);
            // 
            // mi_fontBody
            // 
            this.mi_fontBody.Text = "答え(下段)ペイン";
            this.mi_fontBody.Click += new System.EventHandler(this.mi_fontBody_Click);
            // 
            // menuItem27
            // 
            this.menuItem27.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.mi_setTextBox1);
            this.menuItem2.MenuItems.Add(this.menuItem8);
            this.menuItem2.MenuItems.Add(this.mi_hiddenTop);
            this.menuItem2.MenuItems.Add(this.mi_hiddenBottom);
            this.menuItem2.MenuItems.Add(this.mi_hiddenNothing);
            this.menuItem2.Text = "画面モード";
            // 
            // mi_setTextBox1
            // 
            this.mi_setTextBox1.Text = "1段";
            this.mi_setTextBox1.Click += new System.EventHandler(this.mi_setTextBox1_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // mi_hiddenTop
            // 
            this.mi_hiddenTop.Text = "2段 問題を隠す";
            this.mi_hiddenTop.Click += new System.EventHandler(this.mi_hiddenTop_Click);
            // 
            // mi_hiddenBottom
            // 
            this.mi_hiddenBottom.Text = "2段 答えを隠す";
            this.mi_hiddenBottom.Click += new System.EventHandler(this.mi_hiddenBottom_Click);
            // 
            // mi_hiddenNothing
            // 
            this.mi_hiddenNothing.Text = "2段 隠さない";
            this.mi_hiddenNothing.Click += new System.EventHandler(this.mi_hiddenNothing_Click);
            // 
            // mi_readOnly
            // 
            this.mi_readOnly.Text = "読取専用モード";
            this.mi_readOnly.Click += new System.EventHandler(this.mi_readOnly_Click);
            // 
            // mi_orikaesi
            // 
            this.mi_orikaesi.Text = "右端で折り返す";
            this.mi_orikaesi.Click += new System.EventHandler(this.mi_orikaesi_Click);
            // 
            // menuItem28
            // 
            this.menuItem28.Text = "-";
            // 
            // mi_getDefault
            // 
            this.mi_getDefault.Text = "設定を初期化する";
            this.mi_getDefault.Click += new System.EventHandler(this.mi_getDefault_Click);
            // 
            // menuItem29
            // 
            this.menuItem29.Text = "-";
            // 
            // mi_help
            // 
            this.mi_help.Text = "ヘルプ";
            this.mi_help.Click += new System.EventHandler(this.mi_help_Click);
            // 
            // mi_about
            // 
            this.mi_about.Text = "バージョン情報";
            this.mi_about.Click += new System.EventHandler(this.mi_about_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.lb_ID);
            this.panel1.Controls.Add(this.lb_Counter);
            this.panel1.Controls.Add(this.lb_BodyTag);
            this.panel1.Controls.Add(this.lb_SubjectTag);
            this.panel1.Controls.Add(this.pb_Level);
            this.panel1.Controls.Add(this.tx_ID);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(176, 34);
            // 
            // lb_ID
            // 
            this.lb_ID.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.lb_ID.Location = new System.Drawing.Point(3, 2);
            this.lb_ID.Name = "lb_ID";
            this.lb_ID.Size = new System.Drawing.Size(14, 13);
            this.lb_ID.Text = "ID";
            // 
            // lb_Counter
            // 
            this.lb_Counter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_Counter.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
            this.lb_Counter.Location = new System.Drawing.Point(91, 2);
            this.lb_Counter.Name = "lb_Counter";
            this.lb_Counter.Size = new System.Drawing.Size(82, 13);
            this.lb_Counter.Text = "問題数:2147483647";
            this.lb_Counter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lb_BodyTag
            // 
            this.lb_BodyTag.BackColor = System.Drawing.SystemColors.GrayText;
            this.lb_BodyTag.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.lb_BodyTag.Location = new System.Drawing.Point(48, 19);
            this.lb_BodyTag.Name = "lb_BodyTag";
            this.lb_BodyTag.Size = new System.Drawing.Size(35, 15);
            this.lb_BodyTag.Text = "答え";
            this.lb_BodyTag.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lb_SubjectTag
            // 
            this.lb_SubjectTag.BackColor = System.Drawing.SystemColors.GrayText;
            this.lb_SubjectTag.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.lb_SubjectTag.Location = new System.Drawing.Point(3, 19);
            this.lb_SubjectTag.Name = "lb_SubjectTag";
            this.lb_SubjectTag.Size = new System.Drawing.Size(35, 15);
            this.lb_SubjectTag.Text = "問題";
            this.lb_SubjectTag.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pb_Level
            // 
            this.pb_Level.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_Level.Location = new System.Drawing.Point(91, 21);
            this.pb_Level.Name = "pb_Level";
            this.pb_Level.Size = new System.Drawing.Size(82, 10);
            // 
            // tx_ID
            // 
            this.tx_ID.BackColor = System.Drawing.SystemColors.Info;
            this.tx_ID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tx_ID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tx_ID.Location = new System.Drawing.Point(18, 0);
            this.tx_ID.Name = "tx_ID";
            this.tx_ID.Size = new System.Drawing.Size(65, 19);
            this.tx_ID.TabIndex = 11;
            this.tx_ID.Text = "2147483647";
            this.tx_ID.GotFocus += new System.EventHandler(this.tx_ID_GotFocus);
            this.tx_ID.LostFocus += new System.EventHandler(this.tx_ID_LostFocus);
            // 
            // tx_dummy
            // 
            this.tx_dummy.AcceptsReturn = true;
            this.tx_dummy.Location = new System.Drawing.Point(44, 3);
            this.tx_dummy.Name = "tx_dummy";
            this.tx_dummy.ReadOnly = true;
            this.tx_dummy.Size = new System.Drawing.Size(5, 21);
            this.tx_dummy.TabIndex = 0;
            this.tx_dummy.TabStop = false;
            this.tx_dummy.Visible = false;
            this.tx_dummy.GotFocus += new System.EventHandler(this.tx_dummy_GotFocus);
            this.tx_dummy.LostFocus += new System.EventHandler(this.tx_dummy_LostFocus);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel2.Controls.Add(this.tx_PresentBody);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.tx_PresentSubject);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 146);
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // tx_PresentBody
            // 
            this.tx_PresentBody.AcceptsReturn = true;
            this.tx_PresentBody.AcceptsTab = true;
            this.tx_PresentBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tx_PresentBody.Location = new System.Drawing.Point(0, 57);
            this.tx_PresentBody.Multiline = true;
            this.tx_PresentBody.Name = "tx_PresentBody";
            this.tx_PresentBody.Size = new System.Drawing.Size(176, 46);
            this.tx_PresentBody.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.GrayText;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 53);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(176, 4);
            // 
            // tx_PresentSubject
            // 
            this.tx_PresentSubject.AcceptsReturn = true;
            this.tx_PresentSubject.AcceptsTab = true;
            this.tx_PresentSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.tx_PresentSubject.Location = new System.Drawing.Point(0, 0);
            this.tx_PresentSubject.Multiline = true;
            this.tx_PresentSubject.Name = "tx_PresentSubject";
            this.tx_PresentSubject.Size = new System.Drawing.Size(176, 53);
            this.tx_PresentSubject.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.cb_PresentMark);
            this.panel3.Controls.Add(this.BT_Next);
            this.panel3.Controls.Add(this.BT_Open);
            this.panel3.Controls.Add(this.BT_Previous);
            this.panel3.Controls.Add(this.LL_Next);
            this.panel3.Controls.Add(this.LL_Open);
            this.panel3.Controls.Add(this.LL_Previous);
            this.panel3.Controls.Add(this.tx_dummy);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 103);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(176, 43);
            // 
            // cb_PresentMark
            // 
            this.cb_PresentMark.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cb_PresentMark.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.cb_PresentMark.Location = new System.Drawing.Point(57, 27);
            this.cb_PresentMark.Name = "cb_PresentMark";
            this.cb_PresentMark.Size = new System.Drawing.Size(60, 15);
            this.cb_PresentMark.TabIndex = 4;
            this.cb_PresentMark.Text = "  マーク";
            this.cb_PresentMark.Click += new System.EventHandler(this.cb_PresentMark_Click);
            // 
            // BT_Next
            // 
            this.BT_Next.Location = new System.Drawing.Point(156, 20);
            this.BT_Next.Name = "BT_Next";
            this.BT_Next.Size = new System.Drawing.Size(17, 20);
            this.BT_Next.TabIndex = 0;
            this.BT_Next.TabStop = false;
            // 
            // BT_Open
            // 
            this.BT_Open.Location = new System.Drawing.Point(133, 20);
            this.BT_Open.Name = "BT_Open";
            this.BT_Open.Size = new System.Drawing.Size(17, 20);
            this.BT_Open.TabIndex = 0;
            // 
            // BT_Previous
            // 
            this.BT_Previous.Location = new System.Drawing.Point(0, 20);
            this.BT_Previous.Name = "BT_Previous";
            this.BT_Previous.Size = new System.Drawing.Size(17, 20);
            this.BT_Previous.TabIndex = 0;
            this.BT_Previous.TabStop = false;
            // 
            // LL_Next
            // 
            this.LL_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LL_Next.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.LL_Next.Location = new System.Drawing.Point(134, 3);
            this.LL_Next.Name = "LL_Next";
            this.LL_Next.Size = new System.Drawing.Size(42, 15);
            this.LL_Next.TabIndex = 6;
            this.LL_Next.Text = "次へ";
            this.LL_Next.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.LL_Next.Click += new System.EventHandler(this.LL_Next_Click);
            // 
            // LL_Open
            // 
            this.LL_Open.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LL_Open.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.LL_Open.Location = new System.Drawing.Point(55, 3);
            this.LL_Open.Name = "LL_Open";
            this.LL_Open.Size = new System.Drawing.Size(65, 15);
            this.LL_Open.TabIndex = 3;
            this.LL_Open.Text = "答えを見る";
            this.LL_Open.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LL_Open.Click += new System.EventHandler(this.LL_Open_Click);
            this.LL_Open.GotFocus += new System.EventHandler(this.LL_Open_GotFocus);
            this.LL_Open.LostFocus += new System.EventHandler(this.LL_Open_LostFocus);
            // 
            // LL_Previous
            // 
            this.LL_Previous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LL_Previous.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.LL_Previous.Location = new System.Drawing.Point(0, 3);
            this.LL_Previous.Name = "LL_Previous";
            this.LL_Previous.Size = new System.Drawing.Size(42, 15);
            this.LL_Previous.TabIndex = 5;
            this.LL_Previous.Text = "戻る";
            this.LL_Previous.Click += new System.EventHandler(this.LL_Previous_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.cm_cut);
            this.contextMenu1.MenuItems.Add(this.cm_copy);
            this.contextMenu1.MenuItems.Add(this.cm_paste);
            this.contextMenu1.MenuItems.Add(this.cm_delete);
            this.contextMenu1.MenuItems.Add(this.cm_line2);
            this.contextMenu1.MenuItems.Add(this.cm_selectAll);
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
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
            // cm_line2
            // 
            this.cm_line2.Text = "-";
            // 
            // cm_selectAll
            // 
            this.cm_selectAll.Text = "すべて選択";
            this.cm_selectAll.Click += new System.EventHandler(this.cm_selectAll_Click);
            // 
            // PagingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(176, 180);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "PagingForm";
            this.Load += new System.EventHandler(this.PagingForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PagingForm_Closing);
            this.Resize += new System.EventHandler(this.PagingForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PagingForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

		#region クラス用メソッド


		/// <summary>
		/// Construction order matters: the layout must exist before PresenLogic and
		/// EventHandlerLogic are given this form, Max_Records is read before the trial cap may
		/// overwrite it, and the new-file call comes last because it relies on everything set
		/// before it. Any exception stops the remaining steps and is shown in a message box.
		/// </summary>
		public  PagingForm(Splash sp)
		{
			try
			{
			    this.spForm = sp;

                // Read before any layout is built, since IsTapMode decides which
                // InitializeComponent to run.
                LK = new Lc.KeyForm();
				// Windows CE branch: tap mode gets the full layout with splitter, buttons and
				// context menu, and non-tap devices get the older layout that lacks them.
				if (Environment.OSVersion.Platform == PlatformID.WinCE)
				{
					this.ProductName =  this.Product;
                    if (LK.IsTapMode())
                    {
                        this.InitializeComponent();
                        this.osCategory = Common.wm6pro;
                    }
                    else
                    {
                        this.InitializeComponent(false);
                        this.osCategory = Common.wm6standard;
                    }
					this.IsPda = true;
					this.PdaType = 1;
					// readonly fields may be assigned in the constructor; with false here and true
					// on the desktop, the desktop is the only case where this flag is set.
					this.IsSaveMessaging = false;
				}
				else
				{
                    this.InitializeComponent();
					// Loads the form icon again through a ResourceManager for the desktop build,
					// after the parameterless InitializeComponent has already set one.
					System.Resources.ResourceManager resource = new System.Resources.ResourceManager(typeof(PagingForm));
					this.Icon = ((System.Drawing.Icon)(resource.GetObject("$this.Icon")));
					this.osCategory = Common.win32xp;
					this.IsPda = false;
					this.PdaType = 0;
					this.IsSaveMessaging = true;
					this.ProductName = this.ProductNameWin;
				}
				//**************************************************
				//描画変数
				//**************************************************
				//画面描画の基準となるポインタ
				jcon = new Jupiter.Container(IsPda, PdaType);
				// Captured before the licence check, so it keeps the configured maximum even when
				// the trial branch later lowers IniParameter.Max_Records to LimitedRecords.
				InitialMaxRecords = ((Jupiter.InitialParameterMaster)jcon.IniParameter).Max_Records;
				// Must run after jcon is created, because it writes into jcon.IniParameter.
				this.ErrorPramInitialize();
				// Local copy of this so it can be passed by ref; PresenLogic is created before
				// EventHandlerLogic.
				PagingForm t = this;
				presen = new PresenLogic(ref t);							//出題を制御する
				this.eventHandler = new EventHandlerLogic(ref t);		//イベントを制御する
				// Builds the trial notice line by line with CRLF breaks. With LimitedRecords at
				// 20, the last two lines say that files with more than 20 records cannot be opened
				// and that no more than 20 records can be added.
				this.LisenceCaution = "ライセンスキー登録を" + "\r\n" + "行ってください。";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + "";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + "ライセンスキーの取得方法は、";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + "ホームページまたは";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + "Readme.txtを参照ください。";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + "\r\n" + "【試用の制限】";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + this.LimitedRecords.ToString() + "件を超えるファイルを開けません。";
				this.LisenceCaution = this.LisenceCaution + "\r\n" + this.LimitedRecords.ToString() + "件を超える問題追加はできません。";
                
				string f;
				// Only a PDA without a licence key is limited; the desktop build skips this block
				// whatever HasKey returns.
				if(LK.HasKey() == false && IsPda)
			    {
                    // Folder of the executing assembly's first module, to which the agreement file
                    // name is appended with a backslash.
                    f = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                    f = f + "\\LicenseAgreemente.txt";
                    // No agreement file means free edition, flagged through IsFreeProduct; if the
                    // file exists, the trial edition caps Max_Records at LimitedRecords (20)
                    // instead.
                    if(! System.IO.File.Exists(f))
                    {
                        this.IsFreeProduct = true;
                        this.ProductName = this.ProductName + " 無料版";
                    }
                    else
                    {
					    ((Jupiter.InitialParameterMaster)this.jcon.IniParameter).Max_Records = this.LimitedRecords;
                        this.ProductName = this.ProductName + " 試用版";
                    }
                
				}
				// For example, a desktop run gives ProductNameWin followed by two spaces and
				// "Ver2.2.2"; a PDA trial inserts the trial suffix after Product.
				FormTitle = ProductName +"  Ver" + this.ProductVersion;
				// Default name for a new file, made from the configured base name, a dot and the
				// application extension.
				NewFileName = this.Jcon.IniParameter.DEF_CREATED_FILENAME + "." + this.Jcon.IniParameter.APPLICATION_EXTENSION;
				InitialDirectory = "\\My Documents";
				// Builds a dialog filter from the configured extension; for an extension ext it
				// reads "extファイル|*.ext|すべてのファイル|*.*".
				XMLPathFilter = this.Jcon.IniParameter.APPLICATION_EXTENSION + "ファイル|*." + this.Jcon.IniParameter.APPLICATION_EXTENSION + "|すべてのファイル|*.*";
				CSVPathFilter = "csvファイル|*.csv|すべてのファイル|*.*";
				// Appends CSVPathFilter, so it has to come after that assignment; the result
				// offers the application files, all files, CSV and all files again, in that order.
				BothPathFilter = this.Jcon.IniParameter.APPLICATION_EXTENSION + "ファイル|*." + this.Jcon.IniParameter.APPLICATION_EXTENSION + "|" + this.CSVPathFilter;
				AConfig = new AppConfig(FileHistoryLimit);
				// Starts with an empty new document; called through t.eventHandler, which was
				// assigned just above.
				t.eventHandler.mi_newFile_Click();
			}
			catch (System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
				MessageBox.Show(exc.Message.ToString(), this.FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		#region コードで変数初期化する
		///<summary>
		///エラー情報初期化
		///</summary>
		public void ErrorPramInitialize()
		{
			// Fixes three error and save parameters in IniParameter right after the container is
			// built, replacing whatever values the container started with.
			try
			{
				//(2006/02/09)格納障害対応
				this.jcon.IniParameter.IS_RELEASE = true;
				this.jcon.IniParameter.IS_ERROR_SAVE = false;
				// The retry count is fixed at 1 here; SAVE_RETRY is read by code outside this
				// form.
				this.jcon.IniParameter.SAVE_RETRY = 1;
			}
			catch (System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
				MessageBox.Show(exc.Message.ToString(), this.FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
			// Errors are shown rather than rethrown, so construction goes on even if these
			// assignments fail.
			return;
		}
		#endregion


		#endregion

		#region サーキットハンドラ

		#region アプリケーション起動イメージ
		private void PagingForm_Load(object sender, System.EventArgs e)
		{
		try
		{
			// All load-time work is done by EventHandlerLogic; an exception is shown and the form
			// still opens.
			eventHandler.PagingForm_Load();
		}
		catch(System.Exception exc)
		{
			//必要に応じて書き換えることを前提とする標準処理
            MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
		}
		}
		#endregion
		#endregion

		#region サーキットハンドラ

		private void PagingForm_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Any Resize raised before the constructor assigns eventHandler, for instance
				// while a layout sets its sizes, is skipped by this guard instead of throwing.
				if (eventHandler == null)
				{
					return;
				}
				eventHandler.PagingForm_Resize();
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }	
		}

		/// <summary>
		/// Keyboard routing (KeyPreview is on, so the form sees keys first): a PDA uses the plain
		/// arrow keys and Enter, the desktop uses Ctrl with the arrows, plus Ctrl and function-key
		/// shortcuts. Each block returns after it runs; because the return sits inside the try, a
		/// failing call shows its error and the later checks still run.
		/// </summary>
		private void PagingForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		// The PDA reacts to the plain Up key whatever modifiers are held; the desktop test below
		// requires Modifiers to equal Control exactly, so Ctrl+Shift+Up matches neither.
		if((IsPda && e.KeyCode == System.Windows.Forms.Keys.Up))
		{
			try
			{
				eventHandler.KeysUp();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		if((IsPda == false && e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Up))
		{
			try
			{
				eventHandler.KeysUp();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		// Down, Left and Right follow the same two-way pattern as Up, calling KeysDown, KeysLeft
		// and KeysRight.
		if((IsPda && e.KeyCode == System.Windows.Forms.Keys.Down))
		{
			try
			{
				eventHandler.KeysDown();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
			    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		if((IsPda == false && e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Down))
		{
			try
			{
				eventHandler.KeysDown();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		if((IsPda && e.KeyCode == System.Windows.Forms.Keys.Left))
		{
			try
			{
				eventHandler.KeysLeft();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		if((IsPda == false && e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Left))
		{
			try
			{
				eventHandler.KeysLeft();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		if((IsPda && e.KeyCode == System.Windows.Forms.Keys.Right))
		{
			try
			{
				eventHandler.KeysRight();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		if((IsPda == false && e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Right))
		{
			try
			{
				eventHandler.KeysRight();
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		// Matches Enter with any modifiers, so this block handles Ctrl+Enter on the desktop too.
		if((e.KeyCode == System.Windows.Forms.Keys.Enter))
		{
			try
			{
				// On a PDA, Enter always goes to KeysEnter.
				if(IsPda)
				{
					eventHandler.KeysEnter();
				}
				else
				{
					// On the desktop, Enter in a pane calls KeysEnter only in read-only mode; in
					// edit mode it is left to the multiline text box, which accepts Return as a
					// newline.
					if(Jcon.PreDataSet.IsPresentReadOnly)
					{
						if(this.tx_PresentSubject.Focused || this.tx_PresentBody.Focused)
						{
							eventHandler.KeysEnter();
						}

					}
					// Enter in the ID box always goes to KeysEnter, read-only mode or not; since
					// only one control has focus, at most one of these calls runs.
					if(this.tx_ID.Focused)
					{
						eventHandler.KeysEnter();
					}
				}
				return;
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		if((IsPda == false && e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Enter))
		{
			try
			{
				eventHandler.KeysEnter();
				return;
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		if((e.KeyCode == System.Windows.Forms.Keys.Delete || e.KeyCode == System.Windows.Forms.Keys.Insert || e.KeyCode == System.Windows.Forms.Keys.Home || e.KeyCode == System.Windows.Forms.Keys.End || e.KeyCode == System.Windows.Forms.Keys.PageDown || e.KeyCode == System.Windows.Forms.Keys.PageUp) && IsPda)
		{
			return;
		}

		// Every check below is desktop-only; a PDA leaves here for any key not handled above.
		if(IsPda)
		{
			return;
		}

			//【F2】
			if(e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				// F2 only moves focus to the ID box; Enter pressed there then reaches KeysEnter.
				try
				{
					tx_ID.Focus() ;
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Ｏ】ファイルを開く
			//[2007/11/15]メソッドをデザイン用から分離した
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.O)
			{
				try
				{
					// Each menu shortcut first checks the matching menu item's Enabled flag, so a
					// disabled command cannot be started from the keyboard either; Ctrl+O passes
					// true, the same argument the menu handler uses.
					if(mi_openFile.Enabled)
					{
						eventHandler.mi_openFile_Click(true);
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Ｎ】新規作成
			//[2007/11/15]メソッドをデザイン用から分離した
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.N)
			{
				try
				{
					// Ctrl+N starts a new file through the same call the constructor makes.
					if(mi_newFile.Enabled)
					{
						eventHandler.mi_newFile_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}

			//【Ｓ】
			//[2007/11/15]メソッドをデザイン用から分離した
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.S)
			{
				try
				{
					// Ctrl+S saves over the current file when the save item is enabled.
					if(mi_saveFile.Enabled)
					{
						eventHandler.mi_saveFile_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}

			//【Insert】次の行に挿入
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Insert)
			{
				try
				{
					// Ctrl+Insert and Ctrl+Delete call the record insert and delete logic
					// directly, with no menu-item Enabled check.
					eventHandler.KeysInsert();
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Delete】current削除
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				try
				{
					eventHandler.KeysDelete();
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Home】先頭へ
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.Home)
			{
				try
				{
					// Ctrl+Home and Ctrl+End go to the first and last record, gated by the move
					// items.
					if(mi_moveBof.Enabled)
					{
						eventHandler.mi_moveBof_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【End】末尾へ
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.End)
			{
						try
					{
						if(mi_moveEof.Enabled)
						{
						
							eventHandler.mi_moveEof_Click();
						}
						return;
					}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【F3】検索
			if(e.KeyCode == System.Windows.Forms.Keys.F3)
			{
				try
				{
					// F3 opens search when mi_search is enabled.
					if(mi_search.Enabled)
					{
						eventHandler.mi_search_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Ｍ】キー
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.M)
			{
				try
				{
					if(mi_markedRecords.Enabled)
					{
						// Same toggle as mi_markedRecords_Click: checked leads to all records,
						// unchecked to marked records only.
						if(mi_markedRecords.Checked)
						{
							eventHandler.mi_allRecords_Click();
						}
						else
						{
							eventHandler.mi_markedRecords_Click();
						}
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Ｒ】キー
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.R)
			{
				try
				{
					if(mi_random.Enabled)
					{
						// Calls the form's own click handler, passing the KeyEventArgs as its
						// EventArgs, so the random/sequential toggle and its own error handling
						// are shared with the menu item.
						this.mi_random_Click(sender, e);
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Ｅ】キー
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.E)
			{
				try
				{
					// Ctrl+E switches read-only mode, which in turn changes how Enter is routed in
					// the panes above.
					if(mi_readOnly.Enabled)
					{
						eventHandler.mi_readOnly_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【W】キー
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.W)
			{
				try
				{
					// Ctrl+W forwards the wrap option, matching the menu item that wraps text at
					// the right edge.
					if(mi_orikaesi.Enabled)
					{
						eventHandler.mi_orikaesi_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【Ｉ】キー
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.I)
			{
				try
				{
					if(mi_getDefault.Enabled)
					{
						eventHandler.mi_getDefault_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【F1】
			if(e.KeyCode == System.Windows.Forms.Keys.F1)
			{
				try
				{
					// F1 opens help when mi_help is enabled.
					if(mi_help.Enabled)
					{
						eventHandler.mi_help_Click();
					}
					return;
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
			//【A】キー
			if(e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.A)
			{
				try
				{
					// Ctrl+A shows version information; it is the last check, so the method ends
					// here without an explicit return.
					if(mi_about.Enabled)
					{
						eventHandler.mi_about_Click();
					}
				}
				catch(System.Exception exc)
				{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
				}
			}
		}

		public void LL_Previous_Click(object sender, System.EventArgs e)
		{
			//必要に応じて書き換えることを前提とする標準処理
			try
			{
				// Moves to the previous record; wired to the 戻る link label in both layouts.
				eventHandler.LL_Previous_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Focus is moved before the answer is revealed: to BT_Open when it exists and is enabled,
		/// otherwise to the hidden tx_dummy. BT_Open is null in the PDA non-tap layout, which is
		/// why it is tested for null.
		/// </summary>
		public void LL_Open_Click(object sender, System.EventArgs e)
		{
			try
			{
				//ボタンが使える場合はボタンに、使えない場合はダミーにフォーカスを合わせておく
				if(BT_Open != null && BT_Open.Enabled)
				{
					BT_Open.Focus();
				}
				else
				{
					tx_dummy.Focus();
				}
				// Reveals the answer through EventHandlerLogic after focus has been moved away
				// from the link.
				eventHandler.LL_Open_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		public void LL_Next_Click(object sender, System.EventArgs e)
		{
			try
			{
				//必要に応じて書き換えることを前提とする標準処理
				eventHandler.LL_Next_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}


		public void tx_dummy_GotFocus(object sender, System.EventArgs e)
		{
			//必要に応じて書き換えることを前提とする標準処理
			try
			{
				// The hidden dummy box's focus changes are passed on so EventHandlerLogic can
				// track that state.
				eventHandler.tx_dummy_GotFocus();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		public void tx_dummy_LostFocus(object sender, System.EventArgs e)
		{
			//必要に応じて書き換えることを前提とする標準処理
			try
			{
				eventHandler.tx_dummy_LostFocus();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}


		public void LL_Open_GotFocus(object sender, System.EventArgs e)
		{
			//必要に応じて書き換えることを前提とする標準処理
			try
			{
				// Focus events of the answer link are forwarded in both directions, as with
				// tx_dummy.
				eventHandler.LL_Open_GotFocus();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		public void LL_Open_LostFocus(object sender, System.EventArgs e)
		{
			//必要に応じて書き換えることを前提とする標準処理
			try
			{
				eventHandler.LL_Open_LostFocus();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		#endregion

		#region サーキットハンドラ
		private void mi_newFile_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Same call as Ctrl+N and the constructor's final step.
				eventHandler.mi_newFile_Click();
			}
			catch(System.Exception exc)
			{
				//必要に応じて書き換えることを前提とする標準処理
                MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		public void mi_openFile_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Passes true, as the Ctrl+O shortcut does.
				eventHandler.mi_openFile_Click(true);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_saveFile_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Save over the current file; Save As below is forwarded the same way.
				eventHandler.mi_saveFile_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_saveAsFile_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_saveAsFile_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_insertEof_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// The four edit items forward to add a record at the end, add one before the
				// current record, delete the current record, and update it.
				eventHandler.mi_insertEof_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_insert_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_insert_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_delete_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_delete_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_update_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_update_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_moveBof_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// The four move items forward to first, previous, next and last record; only first
				// and last also have Ctrl shortcuts.
				eventHandler.mi_moveBof_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_movePrevious_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_movePrevious_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_moveNext_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_moveNext_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_moveEof_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_moveEof_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}


		private void mi_exit_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Exit is forwarded; the form's Closing event is handled separately in
				// PagingForm_Closing.
				eventHandler.mi_exit_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}


		private void mi_font_Click(object sender, System.EventArgs e)
		{
		}

		private void mi_fontSubject_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The two flags select the pane: true, false for the question (upper) pane, and
				// false, true for the answer (lower) pane in mi_fontBody_Click.
				eventHandler.mi_font_Click(true, false);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontBody_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_font_Click(false, true);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);

			}

		}
		private void mi_fontSize1_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// The ten size items are labelled 8px to 17px, one step each (mi_fontSize5 reads
				// 12px); each forwards to its own numbered method, where the actual size is
				// applied.
				eventHandler.mi_fontSize1_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize2_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize2_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize3_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize3_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize4_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize4_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize5_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize5_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize6_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize6_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize7_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize7_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize8_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize8_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize9_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize9_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_fontSize10_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_fontSize10_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_setTextBox1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// One-pane screen mode; the two-pane modes that hide the question, hide the answer
				// or hide nothing are forwarded by the three handlers that follow.
				eventHandler.mi_setTextBox1_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_setTextBox2_Click(object sender, System.EventArgs e)
		{
		}

		private void mi_hiddenTop_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_hiddenTop_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_hiddenBottom_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_hiddenBottom_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_hiddenNothing_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_hiddenNothing_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_readOnly_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Shared with Ctrl+E; read-only mode also changes Enter routing in
				// PagingForm_KeyDown.
				eventHandler.mi_readOnly_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_orikaesi_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				eventHandler.mi_orikaesi_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_random_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Reads Checked but does not set it: checked means random order is on and is
				// switched back to sequential, otherwise random order is turned on.
				if(mi_random.Checked)
				{
					eventHandler.mi_sequential_Click();
				}
				else
				{
					eventHandler.mi_random_Click();
				}
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_markedRecords_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Toggles between marked-only and all records based on the item's current Checked
				// state.
				if(mi_markedRecords.Checked)
				{
					eventHandler.mi_allRecords_Click();
				}
				else
				{
					eventHandler.mi_markedRecords_Click();
				}
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_getDefault_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Reset of settings, shared with Ctrl+I.
				eventHandler.mi_getDefault_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			
			}
		}

		private void mi_about_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				
				eventHandler.mi_about_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cb_PresentMark_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// The check box click is forwarded; the mark itself is applied by
				// EventHandlerLogic.
				eventHandler.cb_PresentMark_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_licenseKey_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
			    // Licence key registration is forwarded.
			    eventHandler.mi_licenseKey_Click();
			}

			catch(System.Exception exc)
			    {
			    	//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			    }
			
		}
		private void PagingForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The CancelEventArgs is not forwarded; EventHandlerLogic.PagingForm_Closing is
				// called with no arguments.
				eventHandler.PagingForm_Closing();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_help_Click(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.mi_help_Click();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void panel2_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// panel2_Resize is wired only in the parameterless layout; the null guard covers
				// resizes raised before eventHandler is assigned.
				if(eventHandler == null)
				{
					return;
				}
				eventHandler.panel2_Resize();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		public void splitter1_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Same null guard as the other resize handlers, for any resize raised before
				// construction finishes.
				if(eventHandler == null)
				{
					return;
				}
				eventHandler.splitter1_Resize();
			}

			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void tx_ID_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				// Focus changes of the ID box are forwarded in both directions.
				eventHandler.tx_ID_GotFocus();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void tx_ID_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				eventHandler.tx_ID_LostFocus();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cm_undo_Click(object sender, System.EventArgs e)
		{
			//コンテキストメニュー用ハンドラ
			try
			{
					eventHandler.cm_undo_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cm_cut_Click(object sender, System.EventArgs e)
		{
			//コンテキストメニュー用ハンドラ
			try
			{
				// The cut, copy, paste, delete and select-all items belong to contextMenu1, which
				// only the parameterless layout creates, so these handlers only run in that
				// layout.
				eventHandler.cm_cut_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cm_copy_Click(object sender, System.EventArgs e)
		{
			//コンテキストメニュー用ハンドラ
			try
			{
				eventHandler.cm_copy_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cm_paste_Click(object sender, System.EventArgs e)
		{
			//コンテキストメニュー用ハンドラ
			try
			{
				eventHandler.cm_paste_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cm_delete_Click(object sender, System.EventArgs e)
		{
			//コンテキストメニュー用ハンドラ
			try
			{
				eventHandler.cm_delete_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void cm_selectAll_Click(object sender, System.EventArgs e)
		{
			//コンテキストメニュー用ハンドラ
			try
			{
				eventHandler.cm_selectAll_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			try
			{
				// Popup is raised before the menu is shown, letting EventHandlerLogic act on the
				// items before they appear.
				eventHandler.contextMenu1_Popup();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		private void mi_search_Click(object sender, System.EventArgs e)
		{
			//[2007/11/15]メソッドをデザイン用から分離した
			try
			{
				// Shared with F3.
				eventHandler.mi_search_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// ファイル項目クリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void mi_file_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The cast means any sender that is not a MenuItem raises InvalidCastException,
				// which is caught and shown; passing the item lets one handler serve every
				// recent-file entry.
				eventHandler.mi_file_Click((System.Windows.Forms.MenuItem)sender);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// fileHistoryクリアクリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void mi_fileHistoryCleanUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing of the recent-file list is forwarded.
				eventHandler.mi_fileHistoryCleanUp_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// CSV取込みクリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mi_importCSV_Click(object sender, System.EventArgs e)
		{
			try
			{
				// CSV import is forwarded; the encoding is chosen inside EventHandlerLogic.
				eventHandler.mi_importCSV_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// CSVSHIFT_JIS書き出しクリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mi_exportCSVsjis_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 932 is the Windows code page for Shift_JIS, matching the menu text.
				eventHandler.mi_exportCSV_Click(932);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// CSVUTF-8書き出しクリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mi_exportCSVutf8_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 65001 is the code page for UTF-8.
				eventHandler.mi_exportCSV_Click(65001);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// ドラッグ＆ドロップでファイルのフルパスを取得する。
		/// </summary>
		/// <param name="ddfiles">ファイルのフルパス</param>
		/// <returns>フルパス</returns>
		private string GetDropedFilePath(string[] ddfiles)
		{
			// Only an array of exactly two entries yields a path, the second one; one entry or
			// three entries give string.Empty, and a null array throws when Length is read.
			string result = string.Empty;
			if (ddfiles.Length == 2)
			{
				//ドキュメントにドラッグ＆ドロップされたファイルのフルパスを取得する
				result = ddfiles[1];
			}
			return result;
		}

		/// <summary>
		/// 目次項目クリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void mi_moveHeaderIndex_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same cast-and-forward pattern as mi_file_Click, so one handler can serve every
				// header-index item.
				eventHandler.mi_moveHeaderIndex_Click((System.Windows.Forms.MenuItem)sender);
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// 目次挿入クリック時のイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void mi_createHeaderIndex_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Header index creation is forwarded without arguments.
				eventHandler.mi_createHeaderIndex_Click();
			}
			catch(System.Exception exc)
			{
					//必要に応じて書き換えることを前提とする標準処理
                    MessageBox.Show(exc.Message.ToString(), FormTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		}

		#endregion

	}
	#endregion
}
