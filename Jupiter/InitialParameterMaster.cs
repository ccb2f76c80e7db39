using System.Collections;
using System.Drawing;

namespace Jupiter
{
	/// <summary>
	/// アプリケーションの設定値と定数のクラスです。
	/// </summary>
	public class InitialParameterMaster
	{
		#region データセット

		public readonly string DATASET_NAME = "maruanki";
		public readonly string DATATABLE_NAME = "record";
		public readonly string PARAMETER_DATATABLE_NAME = "parameter";
		public readonly string INDEX_DATATABLE_NAME = "record_index";
		public readonly string HEADER_INDEX_DATATABLE_NAME = "header_index";

		/// <summary>
		/// ファイルの拡張子（ドットなし）
		/// </summary>
		public readonly string APPLICATION_EXTENSION = "maruanki";
		public readonly string DEF_CREATED_FILENAME = "新しい問題集";
		public readonly string COPYLIGHT = "Copyright (C) まる暗記 (MaruankiPocket)";

		#endregion

		#region 制限

		/// <summary>
		/// レコード数の上限（試用版では書き換えられます）
		/// </summary>
		public int Max_Records = 10000;
		public readonly int MAX_STRING_LENGTH = 32767;
		public readonly long MAX_FILESIZE = 50L * 1024L * 1024L;
		public readonly int MIN_FORM_WIDTH = 160;
		public readonly int MIN_FORM_HEIGHT = 160;
		public readonly int DEF_FORM_WIDTH = 480;
		public readonly int DEF_FORM_HEIGHT = 400;

		#endregion

		#region 表示文字

		public readonly string PREVIOUS_TEXT = "＜前へ";
		public readonly string NEXT_TEXT = "次へ＞";
		public readonly string OPEN_TEXT = "表示";
		public readonly string CLOSE_TEXT = "隠す";
		public readonly string AUTOSLIDE_TEXT = "次の問題";
		public readonly string BOF_TEXT = "先頭へ";
		public readonly string EOF_TEXT = "末尾へ";
		public readonly string MARK_TEXT = "マーク";

		#endregion

		#region 既定の表示設定

		public readonly string DEF_SUBJECT_FONT_NAME = "MS UI Gothic";
		public readonly int DEF_SUBJECT_FONT_SIZE = 10;
		public readonly bool DEF_SUBJECT_IS_BOLD = false;
		public readonly bool DEF_SUBJECT_IS_ITALIC = false;
		public readonly bool DEF_SUBJECT_IS_STRIKEOUT = false;
		public readonly bool DEF_SUBJECT_IS_UNDERLINE = false;
		public readonly int DEF_SUBJECT_FONT_COLOR = Color.Black.ToArgb();
		public readonly int DEF_SUBJECT_BACK_COLOR = Color.White.ToArgb();

		public readonly string DEF_BODY_FONT_NAME = "MS UI Gothic";
		public readonly int DEF_BODY_FONT_SIZE = 10;
		public readonly bool DEF_BODY_IS_BOLD = false;
		public readonly bool DEF_BODY_IS_ITALIC = false;
		public readonly bool DEF_BODY_IS_STRIKEOUT = false;
		public readonly bool DEF_BODY_IS_UNDERLINE = false;
		public readonly int DEF_BODY_FONT_COLOR = Color.Black.ToArgb();
		public readonly int DEF_BODY_BACK_COLOR = Color.White.ToArgb();

		/// <summary>
		/// マークしたレコードの背景色
		/// </summary>
		public readonly int DEF_MARKED_COLOR2 = Color.MistyRose.ToArgb();

		public readonly bool DEF_IS_SINGLE_TEXTBOX = false;
		public readonly bool DEF_IS_READONLY = false;
		public readonly bool DEF_IS_ORIKAESI = true;
		public readonly bool IS_SEQUENTIAL = true;
		public readonly bool IS_MARK = false;

		/// <summary>
		/// 隠す側（"up"：問題、"down"：答え、"nothing"：隠さない）
		/// </summary>
		public readonly string HIDDEN = "down";
		public string IsHidden = "down";

		#endregion

		#region 保存

		/// <summary>
		/// レコードに使用できない文字（XMLに書けない制御文字）
		/// </summary>
		public ArrayList kinsiMoji = new ArrayList();
		public bool USE_ENCODE = false;
		public readonly string ENCODE_PASSWORD = "Jupiter.Maruanki";
		public bool IS_RELEASE = true;
		public bool IS_ERROR_SAVE = false;
		public int SAVE_RETRY = 1;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InitialParameterMaster()
		{
			for(char c = '\u0000'; c < '\u0020'; c++)
			{
				if(c != '\t' && c != '\n' && c != '\r')
				{
					kinsiMoji.Add(c.ToString());
				}
			}
		}
	}
}
