/*
 * Sets up the PagingForm's controls in the constructor and keeps the BT_ buttons in step with the
 * LL_ link labels. The constructor copies each link's anchor, font, location, size, text and
 * enabled state onto a button, makes it 7 units taller, and wires its Click to the same form
 * handler as the link. Each refresh override lets the base update the links first and then copies
 * their text and enabled state to the buttons, so the buttons always show the links' latest
 * values.
 */
namespace JupiterSmartSE {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Evdavio;
	using Jupiter;

	/* Presen6Pro
	 * 子フォームのイベントハンドラデリゲートに関する実装は
	 * 別フォームに切りだし、
	 * フィールド参照するようにして（*このクラスは親フォームを参照し）
	 * デリゲート代入においては直接デリゲート代入を行うようにし
	 * Refreshの処理を実装する
	 * 
	 * また、フィールド参照自体も引き継いだオブジェクトに対して行い、
	 * 新らたに宣言されたオブジェクトになる直前に行う
	 */
	public class Presen6Pro:Presen
	{
		public Presen6Pro(ref PagingForm argTargetForm):base(ref argTargetForm) {
			//親フォームの参照追加(親フォームが絡むイベントは親フォームに処理させる)
			// クリックイベントはユーザーにインパクトがあるところ、それ以外の場所は呼び出し側で処理させる
			targetForm.splitter1.Resize+=new System.EventHandler(targetForm.splitter1_Resize);

			////右クリックメニューの連結
			targetForm.tx_PresentBody.ContextMenu=targetForm.contextMenu1;
			// Subject and body share the same context menu, so cut, copy and paste behave the same
			// in both boxes.
			targetForm.tx_PresentSubject.ContextMenu=targetForm.contextMenu1;

			//tx_PresentBody.Textの改行文字列定義
			targetPeriod="\r\n";
			// The length of the CRLF break (2) is stored alongside the break string itself.
			targetPeriodLength=targetPeriod.Length;
			//初期備忘録編集欄サイズ変更
			int ItemHeight=7;
			//初期タイトルボタン作成
			targetForm.BT_Next.Anchor=targetForm.LL_Next.Anchor;
			targetForm.BT_Next.Font=targetForm.LL_Next.Font;
			targetForm.BT_Next.Location=new Point(targetForm.LL_Next.Location.X,targetForm.LL_Next.Location.Y);
			targetForm.BT_Next.Name="BT_Next";
			targetForm.BT_Next.Size=targetForm.LL_Next.Size;
			targetForm.BT_Next.TabIndex=99;
			targetForm.BT_Next.Text=targetForm.LL_Next.Text;
			targetForm.BT_Next.Enabled=targetForm.LL_Next.Enabled;
			// ItemHeight is added to the height copied from the link, so each button ends up 7
			// units taller than its link.
			targetForm.BT_Next.Height+=ItemHeight;
			targetForm.BT_Next.Click+=new System.EventHandler(targetForm.LL_Next_Click);

			targetForm.BT_Open.Anchor=targetForm.LL_Open.Anchor;
			targetForm.BT_Open.Font=targetForm.LL_Open.Font;
			targetForm.BT_Open.Location=new Point(targetForm.LL_Open.Location.X,targetForm.LL_Open.Location.Y);
			targetForm.BT_Open.Name="BT_Open";
			targetForm.BT_Open.Size=targetForm.LL_Open.Size;
			// Next and Previous get a TabIndex of 99, while Open keeps the link's own TabIndex.
			targetForm.BT_Open.TabIndex=targetForm.LL_Open.TabIndex;
			targetForm.BT_Open.Text=targetForm.LL_Open.Text;
			targetForm.BT_Open.Enabled=targetForm.LL_Open.Enabled;
			targetForm.BT_Open.Height+=ItemHeight;
			// BT_Open shares tx_dummy's focus handlers, and its Click goes to the Open link's
			// handler.
			targetForm.BT_Open.LostFocus+=new System.EventHandler(targetForm.tx_dummy_LostFocus);
			targetForm.BT_Open.Click+=new System.EventHandler(targetForm.LL_Open_Click);
			targetForm.BT_Open.GotFocus+=new System.EventHandler(targetForm.tx_dummy_GotFocus);

			targetForm.BT_Previous.Anchor=targetForm.LL_Previous.Anchor;
			targetForm.BT_Previous.Font=targetForm.LL_Previous.Font;
			targetForm.BT_Previous.Location=new Point(targetForm.LL_Previous.Location.X,targetForm.LL_Previous.Location.Y);
			targetForm.BT_Previous.Name="BT_Previous";
			targetForm.BT_Previous.Size=targetForm.LL_Previous.Size;
			targetForm.BT_Previous.TabIndex=99;
			targetForm.BT_Previous.Text=targetForm.LL_Previous.Text;
			targetForm.BT_Previous.Enabled=targetForm.LL_Previous.Enabled;
			targetForm.BT_Previous.Height+=ItemHeight;
			targetForm.BT_Previous.Click+=new System.EventHandler(targetForm.LL_Previous_Click);

			//初期ジャンプメニュー作成
			targetForm.mi_moveBof.Text=targetForm.Jcon.IniParameter.BOF_TEXT;
			// The jump-menu captions come from Jcon.IniParameter rather than from the designer.
			targetForm.mi_movePrevious.Text=targetForm.Jcon.IniParameter.PREVIOUS_TEXT;
			targetForm.mi_moveNext.Text=targetForm.Jcon.IniParameter.NEXT_TEXT;
			targetForm.mi_moveEof.Text=targetForm.Jcon.IniParameter.EOF_TEXT;
		}

		public override void RefreshControl(bool isNeedInitial) {
			//tabオーダー制御...代用キーイベントの為に必要
			targetForm.tx_PresentSubject.TabStop=true;
			targetForm.tx_PresentBody.TabStop=true;
			targetForm.cb_PresentMark.TabStop=true;
			// フォーカスを一時的に当てるためにだけに存在するため、フォーカスを当てさせない
			targetForm.LL_Previous.TabStop=false;
			targetForm.LL_Open.TabStop=false;
			targetForm.LL_Next.TabStop=false;

			targetForm.tx_ID.TabStop=true;
			targetForm.BT_Next.TabStop=false;
			targetForm.BT_Open.TabStop=true;
			targetForm.BT_Previous.TabStop=false;
			targetForm.tx_dummy.TabStop=false;

			//スクロールバー制御
			targetForm.tx_PresentSubject.ScrollBars=ScrollBars.Both;
			targetForm.tx_PresentBody.ScrollBars=ScrollBars.Both;
			//表示設定、タイトルボタン設定
			base.RefreshControl(isNeedInitial);
			//カーソル設定
			SetCaretInfo();
		}

		public override void RefreshControl(bool isNeedInitial, bool isNeedTitleInitial) {
			//表示設定、タイトルボタン設定
			base.RefreshControl(isNeedInitial, isNeedTitleInitial);

			// The copy must come after the base call: copying first would give the buttons the
			// links' previous text and enabled state.
			targetForm.BT_Previous.Text=targetForm.LL_Previous.Text;
			targetForm.BT_Open.Text=targetForm.LL_Open.Text;
			targetForm.BT_Next.Text=targetForm.LL_Next.Text;

			targetForm.BT_Previous.Enabled=targetForm.LL_Previous.Enabled;
			targetForm.BT_Open.Enabled=targetForm.LL_Open.Enabled;
			targetForm.BT_Next.Enabled=targetForm.LL_Next.Enabled;

		}

		public override void RefreshControlSingle(bool isToNext, bool isMatagi) {
			//表示設定、タイトルボタン設定
			base.RefreshControlSingle(isToNext, isMatagi);
			
			// The same copy follows a single-step refresh, so the buttons also track the links
			// after Next and Previous moves.
			targetForm.BT_Previous.Text=targetForm.LL_Previous.Text;
			targetForm.BT_Open.Text=targetForm.LL_Open.Text;
			targetForm.BT_Next.Text=targetForm.LL_Next.Text;

			targetForm.BT_Previous.Enabled=targetForm.LL_Previous.Enabled;
			targetForm.BT_Open.Enabled=targetForm.LL_Open.Enabled;
			targetForm.BT_Next.Enabled=targetForm.LL_Next.Enabled;
		}
	}
}
