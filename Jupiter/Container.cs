using System;

namespace Jupiter
{
	/// <summary>
	/// 設定値、表示中のファイル、表示中のレコードをまとめて保持するクラスです。
	/// </summary>
	public class Container
	{
		public InitialParameterMaster IniParameter;
		public PresentDataSet PreDataSet;
		public CurrentRecord CurRecord;
		public CurrentRecord FindRecord;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Container() : this(false, 0)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// 設定の既定値を、読込時の値と現在の値（PC用とPDA用）の両方に持ちます。
		/// </summary>
		/// <param name="isPda">PDAの画面用の値を使うか</param>
		/// <param name="pdaType">PDAの種類</param>
		public Container(bool isPda, int pdaType)
		{
			IniParameter = new InitialParameterMaster();
			PreDataSet = new PresentDataSet(false);
			// The login user name is kept here and later written into each record's last-update
			// user column.
			PreDataSet.User = Environment.UserName;
			IniParameter.IsHidden = IniParameter.HIDDEN;

			// The same property names are set once with isPdaOkikae false and once with it true,
			// so the PC and the PDA copies of these settings both receive the defaults.
			foreach(bool isPdaValue in new bool[] { false, true })
			{
				PreDataSet.isPdaOkikae = isPdaValue;

				PreDataSet.OriginalSubjectFontName = PreDataSet.PresentSubjectFontName = IniParameter.DEF_SUBJECT_FONT_NAME;
				PreDataSet.OriginalSubjectFontSize = PreDataSet.PresentSubjectFontSize = IniParameter.DEF_SUBJECT_FONT_SIZE;
				PreDataSet.IsOriginalSubjectFontBold = PreDataSet.IsPresentSubjectFontBold = IniParameter.DEF_SUBJECT_IS_BOLD;
				PreDataSet.IsOriginalSubjectFontItalic = PreDataSet.IsPresentSubjectFontItalic = IniParameter.DEF_SUBJECT_IS_ITALIC;
				PreDataSet.IsOriginalSubjectFontStrikeout = PreDataSet.IsPresentSubjectFontStrikeout = IniParameter.DEF_SUBJECT_IS_STRIKEOUT;
				PreDataSet.IsOriginalSubjectFontUnderline = PreDataSet.IsPresentSubjectFontUnderline = IniParameter.DEF_SUBJECT_IS_UNDERLINE;
				PreDataSet.OriginalSubjectFontColor = PreDataSet.PresentSubjectFontColor = IniParameter.DEF_SUBJECT_FONT_COLOR;
				PreDataSet.OriginalSubjectBackColor = PreDataSet.PresentSubjectBackColor = IniParameter.DEF_SUBJECT_BACK_COLOR;

				PreDataSet.OriginalBodyFontName = PreDataSet.PresentBodyFontName = IniParameter.DEF_BODY_FONT_NAME;
				PreDataSet.OriginalBodyFontSize = PreDataSet.PresentBodyFontSize = IniParameter.DEF_BODY_FONT_SIZE;
				PreDataSet.IsOriginalBodyFontBold = PreDataSet.IsPresentBodyFontBold = IniParameter.DEF_BODY_IS_BOLD;
				PreDataSet.IsOriginalBodyFontItalic = PreDataSet.IsPresentBodyFontItalic = IniParameter.DEF_BODY_IS_ITALIC;
				PreDataSet.IsOriginalBodyFontStrikeout = PreDataSet.IsPresentBodyFontStrikeout = IniParameter.DEF_BODY_IS_STRIKEOUT;
				PreDataSet.IsOriginalBodyFontUnderline = PreDataSet.IsPresentBodyFontUnderline = IniParameter.DEF_BODY_IS_UNDERLINE;
				PreDataSet.OriginalBodyFontColor = PreDataSet.PresentBodyFontColor = IniParameter.DEF_BODY_FONT_COLOR;
				PreDataSet.OriginalBodyBackColor = PreDataSet.PresentBodyBackColor = IniParameter.DEF_BODY_BACK_COLOR;

				PreDataSet.IsOriginalOrikaesi = PreDataSet.IsPresentOrikaesi = IniParameter.DEF_IS_ORIKAESI;
				PreDataSet.IsOriginalSingleTextBox = PreDataSet.IsPresentSingleTextBox = IniParameter.DEF_IS_SINGLE_TEXTBOX;
				PreDataSet.IsOriginalReadOnly = PreDataSet.IsPresentReadOnly = IniParameter.DEF_IS_READONLY;
			}
			// The mode is restored only after the loop, so later reads and writes go to the mode
			// the caller asked for.
			PreDataSet.isPdaOkikae = isPda;

			// These are assigned once, outside the loop, because the parameter table holds a
			// single column for each of them.
			PreDataSet.IsOriginalSequential = PreDataSet.IsPresentSequential = IniParameter.IS_SEQUENTIAL;
			PreDataSet.IsOriginalMark = PreDataSet.IsPresentMark = IniParameter.IS_MARK;
			PreDataSet.OriginalHidden = PreDataSet.PresentHidden = IniParameter.HIDDEN;
			// A new container starts at the latest format version for both the loaded and the
			// current value.
			PreDataSet.OriginalFormatVersion = PreDataSet.PresentFormatVersion = CreateDataSet.LatestFormatVersion;
		}
	}
}
