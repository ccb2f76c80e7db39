using System.Data;

namespace Jupiter
{
	/// <summary>
	/// 表示中のファイルの設定値を保持するクラスの基底です。
	/// Original はファイルを開いた時の値、Present は現在の値です。
	/// Pda の付く値はPDAの画面用です。
	/// </summary>
	public class PresentDataSetMaster
	{
		#region ファイル
		public virtual DataSet CurrentDataSet { get; set; }
		public virtual string FilePath { get; set; } = string.Empty;
		public virtual long FileSize { get; set; }
		public virtual string User { get; set; } = string.Empty;
		#endregion

		#region 読込時の値
		public virtual int OriginalFormHeight { get; set; }
		public virtual int OriginalFormWidth { get; set; }
		public virtual int OriginalSubjectHeight { get; set; }
		public virtual int OriginalSubjectWidth { get; set; }
		public virtual int OriginalBodyHeight { get; set; }
		public virtual string OriginalSubjectFontName { get; set; } = string.Empty;
		public virtual int OriginalSubjectFontSize { get; set; }
		public virtual bool IsOriginalSubjectFontBold { get; set; }
		public virtual bool IsOriginalSubjectFontItalic { get; set; }
		public virtual bool IsOriginalSubjectFontStrikeout { get; set; }
		public virtual bool IsOriginalSubjectFontUnderline { get; set; }
		public virtual int OriginalSubjectFontColor { get; set; }
		public virtual int OriginalSubjectBackColor { get; set; }
		public virtual string OriginalBodyFontName { get; set; } = string.Empty;
		public virtual int OriginalBodyFontSize { get; set; }
		public virtual bool IsOriginalBodyFontBold { get; set; }
		public virtual bool IsOriginalBodyFontItalic { get; set; }
		public virtual bool IsOriginalBodyFontStrikeout { get; set; }
		public virtual bool IsOriginalBodyFontUnderline { get; set; }
		public virtual int OriginalBodyFontColor { get; set; }
		public virtual int OriginalBodyBackColor { get; set; }
		public virtual bool IsOriginalOrikaesi { get; set; }
		public virtual bool IsOriginalSingleTextBox { get; set; }
		public virtual bool IsOriginalReadOnly { get; set; }
		public virtual int OriginalPdaFormHeight { get; set; }
		public virtual int OriginalPdaFormWidth { get; set; }
		public virtual int OriginalPdaSubjectHeight { get; set; }
		public virtual int OriginalPdaSubjectWidth { get; set; }
		public virtual int OriginalPdaBodyHeight { get; set; }
		public virtual string OriginalPdaSubjectFontName { get; set; } = string.Empty;
		public virtual int OriginalPdaSubjectFontSize { get; set; }
		public virtual bool IsOriginalPdaSubjectFontBold { get; set; }
		public virtual bool IsOriginalPdaSubjectFontItalic { get; set; }
		public virtual bool IsOriginalPdaSubjectFontStrikeout { get; set; }
		public virtual bool IsOriginalPdaSubjectFontUnderline { get; set; }
		public virtual int OriginalPdaSubjectFontColor { get; set; }
		public virtual int OriginalPdaSubjectBackColor { get; set; }
		public virtual string OriginalPdaBodyFontName { get; set; } = string.Empty;
		public virtual int OriginalPdaBodyFontSize { get; set; }
		public virtual bool IsOriginalPdaBodyFontBold { get; set; }
		public virtual bool IsOriginalPdaBodyFontItalic { get; set; }
		public virtual bool IsOriginalPdaBodyFontStrikeout { get; set; }
		public virtual bool IsOriginalPdaBodyFontUnderline { get; set; }
		public virtual int OriginalPdaBodyFontColor { get; set; }
		public virtual int OriginalPdaBodyBackColor { get; set; }
		public virtual bool IsOriginalPdaOrikaesi { get; set; }
		public virtual bool IsOriginalPdaSingleTextBox { get; set; }
		public virtual bool IsOriginalPdaReadOnly { get; set; }
		public virtual bool IsOriginalSequential { get; set; }
		public virtual bool IsOriginalMark { get; set; }
		public virtual string OriginalHidden { get; set; } = string.Empty;
		public virtual int OriginalCurrentId { get; set; }
		public virtual double OriginalFormatVersion { get; set; }
		public virtual bool UseOriginalHeaderIndex { get; set; }
		public virtual bool IsOriginalHeaderIndexSelect { get; set; }
		public virtual bool IsOriginalKeywordSelect { get; set; }
		public virtual int OriginalSelectedHeaderId { get; set; }
		public virtual string OriginalSelectedHeaderString { get; set; } = string.Empty;
		public virtual string OriginalSelectedKeywordString { get; set; } = string.Empty;
		#endregion

		#region 現在の値
		public virtual int PresentFormHeight { get; set; }
		public virtual int PresentFormWidth { get; set; }
		public virtual int PresentSubjectHeight { get; set; }
		public virtual int PresentSubjectWidth { get; set; }
		public virtual int PresentBodyHeight { get; set; }
		public virtual string PresentSubjectFontName { get; set; } = string.Empty;
		public virtual int PresentSubjectFontSize { get; set; }
		public virtual bool IsPresentSubjectFontBold { get; set; }
		public virtual bool IsPresentSubjectFontItalic { get; set; }
		public virtual bool IsPresentSubjectFontStrikeout { get; set; }
		public virtual bool IsPresentSubjectFontUnderline { get; set; }
		public virtual int PresentSubjectFontColor { get; set; }
		public virtual int PresentSubjectBackColor { get; set; }
		public virtual string PresentBodyFontName { get; set; } = string.Empty;
		public virtual int PresentBodyFontSize { get; set; }
		public virtual bool IsPresentBodyFontBold { get; set; }
		public virtual bool IsPresentBodyFontItalic { get; set; }
		public virtual bool IsPresentBodyFontStrikeout { get; set; }
		public virtual bool IsPresentBodyFontUnderline { get; set; }
		public virtual int PresentBodyFontColor { get; set; }
		public virtual int PresentBodyBackColor { get; set; }
		public virtual bool IsPresentOrikaesi { get; set; }
		public virtual bool IsPresentSingleTextBox { get; set; }
		public virtual bool IsPresentReadOnly { get; set; }
		public virtual int PresentPdaFormHeight { get; set; }
		public virtual int PresentPdaFormWidth { get; set; }
		public virtual int PresentPdaSubjectHeight { get; set; }
		public virtual int PresentPdaSubjectWidth { get; set; }
		public virtual int PresentPdaBodyHeight { get; set; }
		public virtual string PresentPdaSubjectFontName { get; set; } = string.Empty;
		public virtual int PresentPdaSubjectFontSize { get; set; }
		public virtual bool IsPresentPdaSubjectFontBold { get; set; }
		public virtual bool IsPresentPdaSubjectFontItalic { get; set; }
		public virtual bool IsPresentPdaSubjectFontStrikeout { get; set; }
		public virtual bool IsPresentPdaSubjectFontUnderline { get; set; }
		public virtual int PresentPdaSubjectFontColor { get; set; }
		public virtual int PresentPdaSubjectBackColor { get; set; }
		public virtual string PresentPdaBodyFontName { get; set; } = string.Empty;
		public virtual int PresentPdaBodyFontSize { get; set; }
		public virtual bool IsPresentPdaBodyFontBold { get; set; }
		public virtual bool IsPresentPdaBodyFontItalic { get; set; }
		public virtual bool IsPresentPdaBodyFontStrikeout { get; set; }
		public virtual bool IsPresentPdaBodyFontUnderline { get; set; }
		public virtual int PresentPdaBodyFontColor { get; set; }
		public virtual int PresentPdaBodyBackColor { get; set; }
		public virtual bool IsPresentPdaOrikaesi { get; set; }
		public virtual bool IsPresentPdaSingleTextBox { get; set; }
		public virtual bool IsPresentPdaReadOnly { get; set; }
		public virtual bool IsPresentSequential { get; set; }
		public virtual bool IsPresentMark { get; set; }
		public virtual string PresentHidden { get; set; } = string.Empty;
		public virtual int PresentCurrentId { get; set; }
		public virtual double PresentFormatVersion { get; set; }
		public virtual bool UsePresentHeaderIndex { get; set; }
		public virtual bool IsPresentHeaderIndexSelect { get; set; }
		public virtual bool IsPresentKeywordSelect { get; set; }
		public virtual int PresentSelectedHeaderId { get; set; }
		public virtual string PresentSelectedHeaderString { get; set; } = string.Empty;
		public virtual string PresentSelectedKeywordString { get; set; } = string.Empty;
		#endregion
	}
}
