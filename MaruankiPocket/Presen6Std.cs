/*
 * Sets up a presentation variant of Presen for PagingForm. The constructor removes the context
 * menus from the subject and body text boxes and takes the four navigation menu captions from the
 * form's IniParameter. RefreshControl sets which controls Tab can reach and then leaves the redraw
 * to the base class.
 */
using System.Windows.Forms;
using Jupiter;
using Lc;
using Evdavio;



namespace JupiterSmartSE
{
	/// <summary>
	/// 表示クラス。
	/// バージョン6.0デフォルト
	/// </summary>
	public class Presen6Std:Presen
	{
		#region public Presen6Std(ref PagingForm argTargetForm)
		/// <summary>
		/// クラスのコンストラクタ。
		/// </summary>
		/// <param Name="argTargetForm">対象のフォーム</param>
		public Presen6Std(ref PagingForm argTargetForm)
			:base(ref argTargetForm)
		{
			//body,subjectのコンテキストメニューを消す
			targetForm.tx_PresentSubject.ContextMenu=null;
			targetForm.tx_PresentBody.ContextMenu=null;

			/* メニューテキストのアップデート */
			targetForm.mi_moveBof.Text=targetForm.Jcon.IniParameter.BOF_TEXT;
			// Like the BOF caption above, these come from IniParameter, so changing those settings
			// changes the menu labels.
			targetForm.mi_movePrevious.Text=targetForm.Jcon.IniParameter.PREVIOUS_TEXT;
			targetForm.mi_moveNext.Text=targetForm.Jcon.IniParameter.NEXT_TEXT;
			targetForm.mi_moveEof.Text=targetForm.Jcon.IniParameter.EOF_TEXT;

		}
		#endregion

		#region public override void RefreshControl(bool isNeedInitial)
		/// <summary>
		/// 見たままの表示を制御する。
		/// </summary>
		/// <param Name="isNeedInitial">初期描画を行うかどうか</param>
		public override void RefreshControl(bool isNeedInitial)
		{
			// Tab reaches the subject, body, Open link and ID box, and skips the mark checkbox and
			// the Previous and Next links; these flags are set before the base redraw runs.
			targetForm.tx_PresentSubject.TabStop=true;
			targetForm.tx_PresentBody.TabStop=true;

			targetForm.cb_PresentMark.TabStop=false;
			targetForm.LL_Previous.TabStop=false;
			targetForm.LL_Open.TabStop=true;
			targetForm.LL_Next.TabStop=false;
			targetForm.tx_ID.TabStop=true;

			base.RefreshControl(isNeedInitial);
		}
		#endregion
	}
}
