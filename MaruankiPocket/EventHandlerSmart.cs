/*
 * Adds a smart-device layer over the base EventHandler. It sends Enter in the ID box to the ID
 * search, turns IME conversion off when the ID box gains focus, and resets the subject height
 * before a panel resize. EventHandler6Std inherits this behaviour, and its two dialog overrides
 * simply call the base.
 */
namespace JupiterSmartSE {
	using System;
	using System.Windows.Forms;
	using Jupiter;
	using System.Runtime.InteropServices;

	#region EventHandlerSmart
	/* EventHandlerSmart
	 * 
	 * <!-- EventHandler6_std,6_probで共通処理を記述 -->
	 * 
	 * 
	 */
	public class EventHandlerSmart:EventHandler {

		/// <summary>
		/// P/Invoke into the Windows CE core library. Conversion mode 0 (IME_CMODE_NOCONVERSION)
		/// turns IME conversion off.
		/// </summary>
		[DllImport("Coredll.dll")]
		public static extern bool ImmSetConversionStatus(IntPtr hIMC, uint fdwConversion, uint fdwSentence);
		// 定数
		private const uint IME_CMODE_NOCONVERSION =0x00000000;

		public EventHandlerSmart(ref PagingForm argTargetForm):base(ref argTargetForm) {
				;
		}

		public override void KeysEnter() {
			if (targetForm.tx_ID.Focused) {
				this.tx_IDSearch();
			} else {
				base.KeysEnter();
			}
		}

		public override void tx_ID_GotFocus() {
			// IntPtr.Zero is passed as the input context handle, and the returned bool is ignored,
			// so base handling runs whether or not the call succeeds.
			ImmSetConversionStatus(IntPtr.Zero, IME_CMODE_NOCONVERSION, 0);
			base.tx_ID_GotFocus();
		}

		public override void tx_ID_LostFocus() {
			base.tx_ID_LostFocus();
		}

		/// <summary>
		/// TextBoxの大きさをPanelに合わせて表示する
		/// </summary>
		public override void panel2_Resize() {
			// Outside single-text-box mode, the subject height is zeroed before base.panel2_Resize
			// uses it.
			if (!targetForm.Jcon.PreDataSet.IsPresentSingleTextBox) {
				targetForm.Jcon.PreDataSet.PresentSubjectHeight=0;
			}
			base.panel2_Resize();
		}

	}
	#endregion



	#region EventHandler6Std
	public class EventHandler6Std:EventHandlerSmart {

		public EventHandler6Std(ref PagingForm argTargetForm)
			:base(ref argTargetForm) {
			;
		}

		public override bool HasFilePath(string formText, string openInitialDirectory, string openPathFilter, ref string openedFilePath) {
			return base.HasFilePath(formText, openInitialDirectory, openPathFilter, ref openedFilePath);
		}

		public override bool HasSaveFilePath(string formText, string fileName, string saveInitialDirectory, string savePathFilter, ref string savedFilePath, string defaultExtension) {
			return base.HasSaveFilePath(formText, fileName, saveInitialDirectory, savePathFilter, ref savedFilePath, defaultExtension);
		}

	}
	#endregion
}
