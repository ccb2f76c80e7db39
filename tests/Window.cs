using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JupiterSmartSE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Starts the main window as Program.Main does and answers the modal windows it opens.
	public class Window : IDisposable
	{
		public readonly PagingForm Form;
		public readonly string Folder;
		readonly bool ownsFolder;

		// the files of the test go to a new temporary folder, or to the given one, which outlives the window
		public Window(string folder = null)
		{
			// Only a folder this class created is deleted on Dispose.
			ownsFolder = folder == null;
			Folder = folder ?? Path.Combine(Path.GetTempPath(), "maruanki-window-" + Guid.NewGuid().ToString("N"));
			// Presen and EventHandler allow one instance per process
			typeof(Presen).GetField("presentCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			typeof(JupiterSmartSE.EventHandler).GetField("eventHandlerCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
			Directory.CreateDirectory(Folder);
			// Mono's file dialogs start in the desktop folder and refuse to save while it is missing
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			// Built only after both counters are reset. Tests run one at a time because the
			// counters are shared statics.
			Form = new PagingForm(null);
			Form.Show();
			// Lets the form's startup events run before a test touches it.
			Application.DoEvents();
		}

		public void Dispose()
		{
			Form.Dispose();
			if (ownsFolder) Directory.Delete(Folder, true);
		}

		public EventHandlerLogic Handler
		{
			get { return Form.eventHandler; }
		}

		public string FilePath(string name)
		{
			return Path.Combine(Folder, name);
		}

		// types a question and its answer into the panes
		public void Type(string subject, string body)
		{
			Form.tx_PresentSubject.Text = subject;
			Form.tx_PresentBody.Text = body;
		}

		// adds one question per subject through the new-record slot and the next button, as a user does
		public void AddQuestions(params string[] subjects)
		{
			foreach (string subject in subjects)
			{
				// Id 0 is the empty slot to type into. Otherwise a new slot is inserted at the end
				// first.
				if (Form.Jcon.CurRecord.Id != 0) Form.mi_insertEof.PerformClick();
				Type(subject, "answer of " + subject);
				// BT_Next stores the typed question.
				Form.BT_Next.PerformClick();
			}
		}

		// a mouse click on a control that has no PerformClick (the mark check box)
		public void Click(Control control)
		{
			// OnClick is protected, so it is called through reflection.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { System.EventArgs.Empty });
		}

		// a key pressed in the window (KeyPreview sends it to PagingForm_KeyDown), or in one of its controls
		public void Press(Keys keys, Control control = null)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control ?? Form, new object[] { new KeyEventArgs(keys) });
		}

		// the questions of the set, in the order of the file
		public string[] Subjects()
		{
			System.Data.DataTable records = Form.Jcon.PreDataSet.CurrentDataSet.Tables[Form.Jcon.IniParameter.DATATABLE_NAME];
			return records.Rows.Cast<System.Data.DataRow>().Where(r => r.RowState != System.Data.DataRowState.Deleted).Select(r => (string)r[records.TableName + "_subject"]).ToArray();
		}

		// runs the action; each message box it shows is answered with the next result (the last one repeats);
		// each file dialog gets the next entry typed into it and is confirmed; another window is handed to the next Action<Form>.
		// Returns the texts of the message boxes.
		public List<string> Answer(Action action, params object[] answers)
		{
			List<string> shown = new List<string>();
			HashSet<Form> answered = new HashSet<Form>();
			Queue<object> queue = new Queue<object>(answers);
			// With no answers given, every window is answered with OK.
			object last = answers.Length > 0 ? answers[answers.Length - 1] : (object)DialogResult.OK;
			Timer timer = new Timer();
			// A Forms timer ticks inside the modal loop that the action blocks in, so it can
			// answer the windows the action opens.
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
				{
					// The set answers each window once, even while it stays open across later
					// ticks.
					if (!open.Visible || open == Form || !answered.Add(open)) continue;
					object answer = queue.Count > 0 ? queue.Dequeue() : last;
					if (open.GetType().Name == "MessageBoxForm")
					{
						// The message box text is read from the private field msgbox_text of
						// MessageBoxForm.
						shown.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
						open.DialogResult = (DialogResult)answer;
					}
					else if (answer is Action<Form>)
					{
						// BeginInvoke runs the handler after this tick returns instead of nested
						// inside it.
						open.BeginInvoke((Action<Form>)answer, open);
					}
					else
					{
						Confirm(open, (string)answer);
					}
					// One window per tick, so answers are used in the order the windows appear.
					return;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				// Stopped in finally, so a failing action leaves no timer answering later windows.
				timer.Stop();
				timer.Dispose();
			}
			return shown;
		}

		// a file dialog: the name typed into its file name box, then its Open/Save button
		static void Confirm(Form dialog, string text)
		{
			List<Control> controls = Controls(dialog);
			// The file name box is the editable ComboBox of exactly that type. The type test skips
			// derived combo boxes.
			ComboBox name = controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
			name.Text = text;
			Button ok = controls.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open"));
			// Deferred so the dialog closes after this tick ends.
			dialog.BeginInvoke((MethodInvoker)ok.PerformClick);
		}

		// every control of a window, nested ones too
		public static List<Control> Controls(Control parent)
		{
			List<Control> controls = new List<Control>();
			foreach (Control child in parent.Controls)
			{
				controls.Add(child);
				// Depth first, each parent before its children.
				controls.AddRange(Controls(child));
			}
			return controls;
		}
	}
}
