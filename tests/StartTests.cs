/*
 * Checks a freshly started window before any question exists: the default file name as title, the
 * new-question id with a 0/0 counter, exactly two top menus, the button captions from
 * IniParameter, an empty subject pane and a visible form.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void WindowStartsWithANewEmptySet()
		{
			using (Window window = new Window())
			{
				Assert.Equal(window.Form.Jcon.IniParameter.DEF_CREATED_FILENAME, window.Form.Text);
				Assert.Equal("新しい問題", window.Form.tx_ID.Text);
				Assert.Equal("0/0", window.Form.lb_Counter.Text);
				Assert.Equal(new[] { "ファイル", "設定" }, window.Form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray());
				Assert.Equal(window.Form.Jcon.IniParameter.AUTOSLIDE_TEXT, window.Form.BT_Open.Text);
				Assert.Equal(window.Form.Jcon.IniParameter.NEXT_TEXT, window.Form.BT_Next.Text);
				Assert.Equal(string.Empty, window.Form.tx_PresentSubject.Text);
				Assert.True(window.Form.Visible);
			}
		}
	}
}
