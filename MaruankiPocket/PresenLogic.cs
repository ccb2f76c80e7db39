namespace JupiterSmartSE{
using System;


/// <summary>
/// Implementation Layor of the Form(View).
/// Call PagingForm as argTargetForm.
/// </summary>
public class PresenLogic: IPresen {
	
	/// <summary>
	/// This is assigned exactly once, in the constructor, and every member below forwards to it.
	/// </summary>
	private Presen targetPresen = null;
	
	/// <summary>
	/// This reads and writes the field on the chosen Presen, so a form set here is the one that
	/// Presen uses.
	/// </summary>
	public SearchForm SearchForm{
		get{return targetPresen.searchForm;}
		set{targetPresen.searchForm = value ;}
	}
	
	/// <summary>
	/// The subject and body offsets are passed through unchanged from the chosen Presen.
	/// </summary>
	public int SubjectBofStart {
		get{
			return targetPresen.SubjectBofStart;
		}
	}
	
	public int SubjectBofEnd {
		get{
			return targetPresen.SubjectBofEnd;
		}
	}
	
	public int SubjectEofStart {
		get{
			return targetPresen.SubjectEofStart;
		}
	}
	
	public int SubjectEofEnd {
		get{
			return targetPresen.SubjectEofEnd;
		}
	}
	
	public int BodyBofStart {
		get{
			return targetPresen.BodyBofStart;
		}
	}
	
	public int BodyBofEnd {
		get{
			return targetPresen.BodyBofEnd;
		}
	}
	
	public int BodyEofStart {
		get{
			return targetPresen.BodyEofStart;
		}
	}
	
	public int BodyEofEnd {
		get{
			return targetPresen.BodyEofEnd;
		}
	}
	
	/// <summary>
	/// This is the line separator the chosen Presen set; Presen6Pro sets "\r\n".
	/// </summary>
	public string TargetPeriod{
		get{
			return targetPresen.targetPeriod;
		}
	}

	/// <summary>
	/// The Presen subclass is chosen by OsCategory, and its constructor wires handlers onto the
	/// form with +=. Building a second instance on the same form therefore subscribes
	/// splitter1_Resize and the button clicks a second time.
	/// </summary>
	public PresenLogic(ref PagingForm argTargetForm) {

		switch (argTargetForm.OsCategory){
			case Common.wm6standard:
				targetPresen = new Presen6Std(ref argTargetForm);
				break;
			case Common.wm6pro:
				targetPresen = new Presen6Pro(ref argTargetForm);
				break;
			case Common.win32xp:
				targetPresen = new PresenWin32xp(ref argTargetForm);
				break;
			default:
				// Any other OsCategory throws, so no instance exists without a Presen.
				throw(new Exception("OS unknown"));
		}
	}

	/// <summary>
	/// Resize the starting size of the size. 
	/// </summary>
	public void ResizeForm() {
		targetPresen.ResizeForm();
	}

	/// <summary>
	/// Move the screen to the center of the screen. 
	/// </summary>
	public void MoveCenterForm() {
		targetPresen.MoveCenterForm();
	}

	/// <summary>
	/// The label of the start is reset. 
	/// </summary>
	/// <param name="isNeedInitial="></param>
	/// <param name="isNeedTitleInitial="></param>
	public void RefreshInitial(bool isNeedInitial,bool isNeedTitleInitial, bool isParamChanged){
		targetPresen.RefreshInitial(isNeedInitial,isNeedTitleInitial, isParamChanged);
	}

	/// <summary>
	/// Call the method of the menu Pressen (For the editing disable/ enable). 
	/// </summary>
	public void RefreshMenu(bool isParamChanged){
		targetPresen.RefreshMenu(isParamChanged);
	}
	
	/// <summary>
	/// Delete and update of the text box. 
	/// </summary>
	/// <param name="isNeedInitial="></param>
	/// <param name="isNeedTitleInitial="></param>
	public void RefreshControl(bool isNeedInitial,bool isNeedTitleInitial) {
		targetPresen.RefreshControl(isNeedInitial,isNeedTitleInitial);
	}

	/// <summary>
	/// Delete of the text box, and the update.(REfresh) 
	/// </summary>
	/// <param name="isToNext="></param>
	/// <param name="isMatagi="></param>
	public void RefreshControlSingle(bool isToNext,bool isMatagi) {
		targetPresen.RefreshControlSingle(isToNext,isMatagi);
	}

	/// <summary>
	/// Adjust the size of the text box according to the setting value(1). 
	/// </summary>
	public void ResizeTextBox1(){
		targetPresen.ResizeTextBox1();
	}

	/// <summary>
	/// Adjust the size of the text box according to the setting value (2) 
	/// </summary>
	public void ResizeTextBox2() {
		targetPresen.ResizeTextBox2();
	}

	/// <summary>
	/// The display of the Caret Address information is updated. 
	/// </summary>
	public void SetCaretInfo() {
		targetPresen.SetCaretInfo();
	}



}

}
