/*
 * Declares the presentation operations: form sizing and refresh, text box resizing, and the caret
 * bookkeeping the key handlers read.
 */
namespace JupiterSmartSE
{
	public interface IPresen
	{
		void ResizeForm();
		void MoveCenterForm();
		void RefreshInitial(bool isNeedInitial, bool isNeedTitleInitial, bool isParamChanged);
		void RefreshMenu(bool isParamChanged);
		void RefreshControl(bool isNeedInitial, bool isNeedTitleInitial);
		void RefreshControlSingle(bool isToNext, bool isMatagi);
		void ResizeTextBox2();
		void ResizeTextBox1(); 
		void SetCaretInfo();
	}
}
