/*
 * Builds the Windows XP-style presentation of PagingForm. It places the Previous, Open and Next
 * link labels in one row and copies their layout, text and state onto real buttons, which call the
 * same click handlers. The link labels stay the source the buttons copy from. Every refresh path
 * lets the base class run first, then copies each label's Text and Enabled onto its button and
 * moves focus to the Open button. The constructor also removes the context menus, hides the ID box
 * border, disposes the license key menu item and appends shortcut hints to the menu captions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Jupiter;
using Lc;
using Evdavio;

namespace JupiterSmartSE
{
	/// <summary>
	/// 表示クラス。
	/// Windows XPの標準的なGUIを表示する。
	/// </summary>
	public class PresenWin32xp:Presen
	{
		#region public PresenWin32xp(ref PagingForm argTargetForm)

		/// <summary>
		/// クラスのコンストラクタ。
		/// </summary>
		/// <param Name="argTargetForm">対象のフォーム</param>
		public PresenWin32xp(ref PagingForm argTargetForm)
			:base(ref argTargetForm)
		{	
			//イベントハンドラ登録
			targetForm.splitter1.Resize += new System.EventHandler(targetForm.splitter1_Resize);
			//ユーザIDのtboxの枠線を消す
			targetForm.tx_ID.BorderStyle = BorderStyle.None;
			//不必要なものをこわす
			targetForm.tx_PresentSubject.ContextMenu=null;
			targetForm.tx_PresentBody.ContextMenu=null;
			// The license key menu item is disposed here, not just hidden.
			targetForm.mi_licenseKey.Dispose();

			//先頭、一行戻る、一行進む、末尾ボタンのセットアップ
			int highmost_y=3;
			// Added to each button's height: a label 16 high gives a button 23 high, for example
			// BT_Next at 52 by 23.
			int defaultHeight=7;
			// Labels sit in one row at y 3: Previous spans x 0 to 52, Open 55 to 120 and Next 124
			// to 176, leaving gaps of 3 and 4 pixels.
			targetForm.LL_Previous.Location=new Point(0,highmost_y);
			targetForm.LL_Previous.Size=new Size(52,16);
			targetForm.LL_Open.Location=new Point(55,highmost_y);
			targetForm.LL_Open.Size=new Size(65,16);
			targetForm.LL_Next.Location=new Point(124,highmost_y);
			targetForm.LL_Next.Size=new Size(52,16);

			/*------------------------------------*/
			//buttonを追加して表示する。
			//リンクラベルの配置、アンカー、表示内容をボタンに引き継ぐ。
			targetForm.BT_Next.Anchor=targetForm.LL_Next.Anchor;
			// Each button copies its label's geometry, so the labels must be placed above before
			// this runs.
			targetForm.BT_Next.Font=targetForm.LL_Next.Font;
			targetForm.BT_Next.Location=new Point(targetForm.LL_Next.Location.X,targetForm.LL_Next.Location.Y);
			targetForm.BT_Next.Name="BT_Next";
			targetForm.BT_Next.Size=targetForm.LL_Next.Size;
			targetForm.BT_Next.TabIndex=targetForm.LL_Next.TabIndex;
			targetForm.BT_Next.Text=targetForm.LL_Next.Text;
			targetForm.BT_Next.Enabled=targetForm.LL_Next.Enabled;
			// Applied after Size is copied, because copying Size would undo the extra height.
			targetForm.BT_Next.Height+=defaultHeight;
			// The button reuses the link label's handler, so both run the same navigation code.
			targetForm.BT_Next.Click += new System.EventHandler(targetForm.LL_Next_Click);
			/*------------------------------------*/
			targetForm.BT_Open.Anchor=targetForm.LL_Open.Anchor;
			targetForm.BT_Open.Font=targetForm.LL_Open.Font;
			targetForm.BT_Open.Location=new Point(targetForm.LL_Open.Location.X,targetForm.LL_Open.Location.Y);
			targetForm.BT_Open.Name="BT_Open";
			targetForm.BT_Open.Size=targetForm.LL_Open.Size;
			targetForm.BT_Open.TabIndex=targetForm.LL_Open.TabIndex;
			targetForm.BT_Open.Text=targetForm.LL_Open.Text;
			targetForm.BT_Open.Enabled=targetForm.LL_Open.Enabled;
			targetForm.BT_Open.Height+=defaultHeight;
			targetForm.BT_Open.Click += new System.EventHandler(targetForm.LL_Open_Click);
			/*------------------------------------*/
			targetForm.BT_Previous.Anchor=targetForm.LL_Previous.Anchor;
			targetForm.BT_Previous.Font=targetForm.LL_Previous.Font;
			targetForm.BT_Previous.Location=new Point(targetForm.LL_Previous.Location.X,targetForm.LL_Previous.Location.Y);
			targetForm.BT_Previous.Name="BT_Previous";
			targetForm.BT_Previous.Size=targetForm.LL_Previous.Size;
			targetForm.BT_Previous.TabIndex=targetForm.LL_Previous.TabIndex;
			targetForm.BT_Previous.Text=targetForm.LL_Previous.Text;
			targetForm.BT_Previous.Enabled=targetForm.LL_Previous.Enabled;
			targetForm.BT_Previous.Height+=defaultHeight;
			targetForm.BT_Previous.Click += new System.EventHandler(targetForm.LL_Previous_Click);
			/*------------------------------------*/

			/* メニューテキストのアップデート */
			targetForm.mi_moveBof.Text=targetForm.Jcon.IniParameter.BOF_TEXT;
			// These IniParameter captions must be set before the shortcut hints below are
			// appended, because the hints are added to whatever text is already there.
			targetForm.mi_movePrevious.Text=targetForm.Jcon.IniParameter.PREVIOUS_TEXT;
			targetForm.mi_moveNext.Text=targetForm.Jcon.IniParameter.NEXT_TEXT;
			targetForm.mi_moveEof.Text=targetForm.Jcon.IniParameter.EOF_TEXT;

			// Each hint is appended to the current caption, so the base text set earlier is kept,
			// for example "Open  (Ctrl + O)".
			targetForm.mi_openFile.Text=targetForm.mi_openFile.Text
				+ "  (Ctrl + O)";
			targetForm.mi_newFile.Text=targetForm.mi_newFile.Text
				+ "  (Ctrl + N)";
			targetForm.mi_saveFile.Text=targetForm.mi_saveFile.Text
				+ "  (Ctrl + S)";
			targetForm.mi_insertEof.Text=targetForm.mi_insertEof.Text
				+ "  (Ctrl + Insert)";
			targetForm.mi_delete.Text=targetForm.mi_delete.Text
				+ "  (Ctrl + Delete)";
			targetForm.mi_moveBof.Text=targetForm.mi_moveBof.Text
				+ "  (Crl + Home)";
			targetForm.mi_movePrevious.Text=targetForm.mi_movePrevious.Text
				+ "  (Crl + ←)";
			targetForm.mi_moveNext.Text=targetForm.mi_moveNext.Text
				+ "  (Crl + →)";
			targetForm.mi_moveEof.Text=targetForm.mi_moveEof.Text
				+ "  (Crl + End)";
			targetForm.mi_search.Text=targetForm.mi_search.Text
				+ "  (F3)";
			targetForm.mi_markedRecords.Text=targetForm.mi_markedRecords.Text
				+ "  (Ctrl + M)";
			targetForm.mi_random.Text=targetForm.mi_random.Text
				+ "  (Ctrl + R)";
			targetForm.mi_readOnly.Text=targetForm.mi_readOnly.Text
				+ "  (Ctrl + E)";
			targetForm.mi_orikaesi.Text=targetForm.mi_orikaesi.Text
				+ "  (Ctrl + W)";
			targetForm.mi_getDefault.Text=targetForm.mi_getDefault.Text
				+ "  (Ctrl + I)";
			targetForm.mi_about.Text=targetForm.mi_about.Text
				+ "  (Ctrl + A)";

		}
		#endregion


		public override void ResizeForm() {
			// Adds nothing beyond the base resize.
			base.ResizeForm();
		}
		#region public override void RefreshInitial(bool isNeedInitial)	
		/// <summary>
		/// 見たままの表示を制御する。初期設定をする。
		/// </summary>
		/// <param Name="isNeedInitial">初期描画を行うかどうか</param>
		/// <param Name="isNeedTitleInitial">表題の初期描画を行うかどうか</param>
		/// <param Name="isParamChanged">初期設定が変更されているかどうか</param>
		public override void RefreshInitial(
			bool isNeedInitial,
			bool isNeedTitleInitial,
			bool isParamChanged)
		{
			// 見たままの表示を制御する。Windows標準エミュレートバージョン。
			targetForm.presen.RefreshControl(isNeedInitial, isNeedTitleInitial);
			// メニューバー表示を制御する。Windows標準エミュレートバージョン。
			targetForm.presen.RefreshMenu(isParamChanged);

			// The refresh above goes through the form's current presen object rather than this
			// instance; afterwards focus is put on the Open button.
			targetForm.BT_Open.Focus();
		}
		#endregion
		#region public override void RefreshControl(bool isNeedInitial)
		/// <summary>
		/// 見たままの表示を制御する。
		/// </summary>
		/// <param name="isNeedInitial">初期描画を行うかどうか</param>
		/// <param name="isNeedTitleInitial">表題の初期描画を行うかどうか</param>
		public override void RefreshControl(
			bool isNeedInitial,
			bool isNeedTitleInitial)
		{
			// Every tab stop is switched off here, unlike the 6.0 presentation.
			targetForm.tx_PresentSubject.TabStop=false;
			targetForm.tx_PresentBody.TabStop=false;
			targetForm.cb_PresentMark.TabStop=false;
			targetForm.BT_Previous.TabStop=false;
			targetForm.BT_Open.TabStop=false;
			targetForm.BT_Next.TabStop=false;
			targetForm.tx_ID.TabStop=false;
			targetForm.tx_PresentSubject.ScrollBars=ScrollBars.Both;
			targetForm.tx_PresentBody.ScrollBars=ScrollBars.Both;

			// Runs after the flags above, so the base redraw sees them.
			base.RefreshControl(isNeedInitial,isNeedTitleInitial);

			// Copied after the base call so the buttons take whatever Text and Enabled state the
			// link labels hold once the base has run.
			targetForm.BT_Previous.Text=targetForm.LL_Previous.Text;
			targetForm.BT_Open.Text=targetForm.LL_Open.Text;
			targetForm.BT_Next.Text=targetForm.LL_Next.Text;
			targetForm.BT_Previous.Enabled=targetForm.LL_Previous.Enabled;
			targetForm.BT_Open.Enabled=targetForm.LL_Open.Enabled;
			targetForm.BT_Next.Enabled=targetForm.LL_Next.Enabled;

			targetForm.BT_Open.Focus();		
		}
		#endregion

		public override void RefreshControlSingle(
			bool isToNext,
			bool isMatagi)
		{
			// Same order as RefreshControl: base first, then the buttons copy from the labels.
			base.RefreshControlSingle(isToNext,isMatagi);

			targetForm.BT_Previous.Text=targetForm.LL_Previous.Text;
			targetForm.BT_Open.Text=targetForm.LL_Open.Text;
			targetForm.BT_Next.Text=targetForm.LL_Next.Text;
			targetForm.BT_Previous.Enabled=targetForm.LL_Previous.Enabled;
			targetForm.BT_Open.Enabled=targetForm.LL_Open.Enabled;
			targetForm.BT_Next.Enabled=targetForm.LL_Next.Enabled;

			targetForm.BT_Open.Focus();
		}
	}
}
