/*
 * Xunit tests that drive the designer form through its own controls. Each test adds elements by
 * clicking toolbox buttons, then checks where their host controls land on the design surface and
 * what the property grid and code box show. Mouse input goes straight into a control's WndProc,
 * followed by Application.DoEvents so queued work finishes before the asserts. xUnit builds a new
 * instance per test, so each test gets a fresh Form1 that Dispose tears down.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VisualTemplateEditor.Tests
{
    public class FormDesignerTests : IDisposable
    {
        readonly Form1 form = new Form1();

        public FormDesignerTests()
        {
            // Showing the form creates the window handles that Mouse puts into each message.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        Control Surface { get { return Ui.Get<SplitContainer>(form, "splitContainer2").Panel1; } }
        PickBox PickBox { get { return Ui.Field<PickBox>(form, "pickbox"); } }

        /// <summary>
        /// Clicks the toolbox button with the given item name and returns whatever the property
        /// grid then shows, so the result is the new element only if the form selects what it adds.
        /// </summary>
        TemplateUIElement Add(string tool)
        {
            Ui.Get<ToolStrip>(form, "toolBox").Items[tool].PerformClick();
            Application.DoEvents();
            return (TemplateUIElement)Ui.Get<PropertyGrid>(form, "pgElement").SelectedObject;
        }

        static void Mouse(Control control, int message)
        {
            // lParam is zero, so the message carries no point; the drag test instead sets
            // Cursor.Position before each message.
            Ui.WndProc(control, Message.Create(control.Handle, message, (IntPtr)1, IntPtr.Zero));
            Application.DoEvents();
        }

        static void Click(Control control)
        {
            Mouse(control, 0x0201);  // WM_LBUTTONDOWN
            Mouse(control, 0x0202);  // WM_LBUTTONUP
        }

        [Fact]
        public void ToolboxAddsElementsBelowTheLastOneOrIntoTheSelectedSheetsTab()
        {
            var text = Add("bString");
            var check = Add("bCheckbox");
            var display = Add("bDisplay");
            var sheet = Add("bSheet");

            Assert.IsType<PromptString>(text);
            // Host controls sit on the surface in the order they were added, the sheet included.
            Assert.Equal(new[] { text, check, display, sheet }.Select(e => e.HostControl), Surface.Controls.Cast<Control>());
            Assert.True(check.HostControl.Top > text.HostControl.Bottom);
            Assert.True(sheet.HostControl.Top > display.HostControl.Bottom);

            // With the sheet picked, later elements go into its selected tab, the first one at Top
            // 0.
            Click(sheet.HostControl);
            var first = Add("bDisplay");
            var second = Add("bCheckbox");
            var tab = ((TabControl)sheet.HostControl).SelectedTab;
            Assert.Same(tab, first.HostControl.Parent);
            Assert.Same(tab, second.HostControl.Parent);
            Assert.Equal(0, first.HostControl.Top);
            Assert.True(second.HostControl.Top > first.HostControl.Bottom);
            // The expected text uses \r\n and is switched to Environment.NewLine so the comparison
            // holds whatever the platform newline is.
            Assert.Equal("#SHEET\r\n  #TAB('Tab1')\r\n    #DISPLAY('Display')\r\n    #PROMPT('Checkbox',CHECK),%Checkbox\r\n  #ENDTAB\r\n#ENDSHEET".Replace("\r\n", Environment.NewLine), sheet.ToString());
        }

        [Fact]
        public void ClickedElementIsPickedShownInGridAndCodeAndDragsOnTheGrid()
        {
            var prompt = (PromptString)Add("bString");
            prompt.Text = "User's name";
            var display = Add("bDisplay");

            // Clicks the host's first child control, which must still pick the host itself.
            Click(prompt.HostControl.Controls[0]);
            Assert.Same(prompt.HostControl, PickBox.ActiveControl);
            Assert.Same(prompt, Ui.Get<PropertyGrid>(form, "pgElement").SelectedObject);
            string code = Ui.Get<TextBox>(form, "txtCode").Text;
            // The apostrophe is doubled in the generated code, and the parse below must read it
            // back as one.
            Assert.Equal("#PROMPT('User''s name',@S20),%String", code);
            var parsed = new ItemParser(new TplItem(code, new LineParser(code).GetItemType(), 3, "", "", 1));
            Assert.Equal(TplItemType.Prompt, parsed.GetItemType());
            Assert.Equal("User's name", parsed.Text);
            // Counts the visible 7x7 labels on the surface; eight are expected while an element is
            // picked.
            Assert.Equal(8, Surface.Controls.OfType<Label>().Count(l => l.Visible && l.Size == new Size(7, 7)));

            // The cursor moves 120 right and 60 down between button down and up; 104 and a
            // remainder of 4 modulo 50 pin where the designer places the dragged control.
            Cursor.Position = new Point(100, 100);
            Mouse(display.HostControl, 0x0201);
            Cursor.Position = new Point(220, 160);
            Mouse(display.HostControl, 0x0200);  // WM_MOUSEMOVE
            Mouse(display.HostControl, 0x0202);
            Assert.Equal(104, display.HostControl.Left);
            Assert.Equal(4, display.HostControl.Top % 50);
            Assert.Equal("#DISPLAY('Display')", Ui.Get<TextBox>(form, "txtCode").Text);

            // A click on the bare surface drops the pick.
            Click(Surface);
            Assert.Null(PickBox.ActiveControl);
        }
    }
}
