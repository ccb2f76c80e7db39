/*
 * Starts the application by running a PagingForm built with a null argument. Both branches of the
 * WinCE check make the identical call, so the platform test does not change what runs.
 */
namespace JupiterSmartSE {
	using System;
	using System.Windows.Forms;

	static class Program {

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[MTAThread]
		static void Main() {
			if (System.Environment.OSVersion.Platform == System.PlatformID.WinCE) { // Pocket
				Application.Run(new PagingForm(null));
			} else {
				Application.Run(new PagingForm(null));
			}
		}
	}
}
