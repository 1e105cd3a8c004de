/*
 * Defines the design-surface elements: each wraps a WinForms control and stores itself in the
 * control's Tag, so code holding only the control can find the element, and ToString writes its
 * template statement. The base constructor places the host before the subclass fills and sizes it.
 * Text-like properties read and write the shown control directly, so the surface and the generated
 * code stay in step. Sheet builds its code from the elements whose controls lie in its tab,
 * indenting every nested line.
 */
namespace VisualTemplateEditor
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	
	/// <summary>
	/// A template UI element of the designer: HostControl shows it on the design surface,
	/// its public properties are edited in the property grid, ToString() gives its template code.
	/// </summary>
	public abstract class TemplateUIElement
	{
		[Browsable(false)]
		public Control HostControl { get; private set; }
		
		protected TemplateUIElement(Control hostControl, int left, int top)
		{
			HostControl = hostControl;
			// Sheet.ToString finds the elements inside a tab through this Tag.
			HostControl.Tag = this;
			HostControl.Location = new Point(left, top);
		}
		
		protected static string Quote(string text)
		{
			// Doubles embedded single quotes, e.g. it's becomes 'it''s'.
			return "'" + text.Replace("'", "''") + "'";
		}
	}
	
	public class PromptString : TemplateUIElement
	{
		Label label = new Label();
		TextBox entry = new TextBox();
		string symbol = "%String";
		string picture = "@S20";
		
		public PromptString(int left, int top) : base(new Panel(), left, top)
		{
			entry.Dock = DockStyle.Fill;
			entry.ReadOnly = true;
			label.Dock = DockStyle.Left;
			HostControl.Controls.Add(entry);
			// The label is added last and so is docked first, taking the left strip, and the
			// Fill-docked entry then takes the rest of the width.
			HostControl.Controls.Add(label);
			// The height follows the text box so the panel fits one line of entry.
			HostControl.Size = new Size(300, entry.PreferredHeight);
			Text = "String";
		}
		
		public string Text { get { return label.Text; } set { label.Text = value; } }
		public string Picture { get { return picture; } set { picture = value; } }
		public string Symbol { get { return symbol; } set { symbol = value; } }
		
		public override string ToString()
		{
			// With the defaults this gives #PROMPT('String',@S20),%String; Picture and Symbol are
			// written as they are, without quoting.
			return String.Format("#PROMPT({0},{1}),{2}", Quote(Text), Picture, Symbol);
		}
	}
	
	public class PromptCheckbox : TemplateUIElement
	{
		string symbol = "%Checkbox";
		
		public PromptCheckbox(int left, int top) : base(new CheckBox(), left, top)
		{
			((CheckBox)HostControl).AutoCheck = false;
			HostControl.Width = 300;
			Text = "Checkbox";
		}
		
		public string Text { get { return HostControl.Text; } set { HostControl.Text = value; } }
		public string Symbol { get { return symbol; } set { symbol = value; } }
		
		public override string ToString()
		{
			return String.Format("#PROMPT({0},CHECK),{1}", Quote(Text), Symbol);
		}
	}
	
	public class Display : TemplateUIElement
	{
		public Display(int left, int top) : base(new Label(), left, top)
		{
			HostControl.Width = 300;
			Text = "Display";
		}
		
		public string Text { get { return HostControl.Text; } set { HostControl.Text = value; } }
		
		public override string ToString()
		{
			return String.Format("#DISPLAY({0})", Quote(Text));
		}
	}
	
	public class Sheet : TemplateUIElement
	{
		TabPage tab = new TabPage();
		
		public Sheet(int left, int top) : base(new TabControl(), left, top)
		{
			HostControl.Controls.Add(tab);
			HostControl.Size = new Size(400, 200);
			TabText = "Tab1";
		}
		
		public string TabText { get { return tab.Text; } set { tab.Text = value; } }
		
		/// <summary>The sheet with its tab and the elements placed in the tab, top to bottom.</summary>
		public override string ToString()
		{
			// Takes only direct children of the tab whose Tag is an element, in order of their
			// Top, so the vertical order on the surface sets the order of the code.
			var inner = tab.Controls.Cast<Control>().OrderBy(c => c.Top).Select(c => c.Tag as TemplateUIElement).Where(e => e != null);
			// Indents every line of each element's text by four spaces, including the inner lines
			// of a nested sheet.
			string body = String.Concat(inner.Select(e => "    " + e.ToString().Replace(Environment.NewLine, Environment.NewLine + "    ") + Environment.NewLine));
			// An empty tab gives #SHEET, #TAB('Tab1'), #ENDTAB and #ENDSHEET on four lines.
			return String.Format("#SHEET{0}  #TAB({1}){0}{2}  #ENDTAB{0}#ENDSHEET", Environment.NewLine, Quote(TabText), body);
		}
	}
}
