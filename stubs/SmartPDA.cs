// Stand-in for SmartPDA.Windows.Forms, the file and font dialogs of the PDA builds (the PDA library is not here).
// Each dialog hands on to the System.Windows.Forms dialog of the same kind, which Mono provides.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartPDA.Windows.Forms
{
	/// <summary>
	/// ファイルを開くダイアログ
	/// </summary>
	public class OpenFileDialog : IDisposable
	{
		protected FileDialog dialog;

		public OpenFileDialog() : this(new System.Windows.Forms.OpenFileDialog())
		{
		}

		protected OpenFileDialog(FileDialog dialog)
		{
			this.dialog = dialog;
		}

		public string InitialDirectory
		{
			get { return dialog.InitialDirectory; }
			set { dialog.InitialDirectory = value; }
		}

		public string Filter
		{
			get { return dialog.Filter; }
			set { dialog.Filter = value; }
		}

		public int FilterIndex
		{
			get { return dialog.FilterIndex; }
			set { dialog.FilterIndex = value; }
		}

		public string Text
		{
			get { return dialog.Title; }
			set { dialog.Title = value; }
		}

		/// <summary>
		/// 項目を選ぶ操作（PDAの一覧用。PCのダイアログでは使いません）
		/// </summary>
		public ItemActivation Activation { get; set; }

		public string FileName
		{
			get { return dialog.FileName; }
			set { dialog.FileName = value; }
		}

		public DialogResult ShowDialog()
		{
			return dialog.ShowDialog();
		}

		public void Dispose()
		{
			dialog.Dispose();
		}
	}

	/// <summary>
	/// 名前を付けて保存するダイアログ
	/// </summary>
	public class SaveFileDialog : OpenFileDialog
	{
		public SaveFileDialog() : base(new System.Windows.Forms.SaveFileDialog())
		{
		}
	}

	/// <summary>
	/// ダイアログを作ります。
	/// </summary>
	public class FileDialogFactory
	{
		public static OpenFileDialog MakeOpenFileDialog()
		{
			return new OpenFileDialog();
		}

		public static SaveFileDialog MakeSaveFileDialog()
		{
			return new SaveFileDialog();
		}
	}

	/// <summary>
	/// フォントを選ぶダイアログ
	/// </summary>
	public class FontDialog : IDisposable
	{
		private System.Windows.Forms.FontDialog dialog = new System.Windows.Forms.FontDialog();

		public Font SelectedFont
		{
			get { return dialog.Font; }
			set { dialog.Font = value; }
		}

		public string FontName
		{
			get { return dialog.Font.Name; }
		}

		public DialogResult ShowDialog()
		{
			return dialog.ShowDialog();
		}

		public void Dispose()
		{
			dialog.Dispose();
		}
	}
}
