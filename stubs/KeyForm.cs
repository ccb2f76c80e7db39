// Stand-in for Lc.KeyForm, the licence key window of the PDA builds (the licence library is not here).
// A key can be typed, but none is ever accepted: HasKey() is always false, so the licence check stays in force.
// IsTapMode() is false: there is no touch screen here.
using System.Drawing;
using System.Windows.Forms;

namespace Lc
{
	/// <summary>
	/// ライセンスキー入力画面（代用品）
	/// </summary>
	public class KeyForm : Form
	{
		private TextBox tx_Key = new TextBox();
		private Button bt_OK = new Button();

		public KeyForm()
		{
			this.Text = "ライセンスキー";
			this.ClientSize = new Size(240, 64);
			this.tx_Key.Location = new Point(8, 8);
			this.tx_Key.Width = 224;
			this.bt_OK.Location = new Point(157, 34);
			this.bt_OK.Text = "OK";
			this.bt_OK.DialogResult = DialogResult.OK;
			this.AcceptButton = this.bt_OK;
			this.Controls.Add(this.tx_Key);
			this.Controls.Add(this.bt_OK);
		}

		/// <summary>
		/// 有効なライセンスキーがあるか（代用品では常にない）
		/// </summary>
		public bool HasKey()
		{
			return false;
		}

		/// <summary>
		/// タップモードの端末か
		/// </summary>
		public bool IsTapMode()
		{
			return false;
		}
	}
}
