// Stand-in for the FastColoredTextBox library: its find and replace window.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class FindForm : Form
    {
        readonly FastColoredTextBox tb;
        public TextBox tbFind = new TextBox();
        TextBox tbReplace = new TextBox();

        public FindForm(FastColoredTextBox tb, bool replace)
        {
            this.tb = tb;
            Text = replace ? "Replace" : "Find";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(420, replace ? 100 : 70);
            Controls.Add(new Label { Text = "Find:", Location = new Point(10, 12), AutoSize = true });
            tbFind.SetBounds(80, 10, 330, 22);
            Controls.Add(tbFind);
            int y = 40;
            if (replace)
            {
                Controls.Add(new Label { Text = "Replace:", Location = new Point(10, 42), AutoSize = true });
                tbReplace.SetBounds(80, 40, 330, 22);
                Controls.Add(tbReplace);
                y = 70;
                AddButton("Replace all", 170, y, (s, e) => ReplaceAll());
                AddButton("Replace", 250, y, (s, e) => Replace());
            }
            AcceptButton = AddButton("Find next", 330, y, (s, e) => FindNext(tbFind.Text));
        }

        Button AddButton(string text, int x, int y, EventHandler click)
        {
            var button = new Button { Text = text, Location = new Point(x, y), Width = 80 };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // keep the pattern for Find Next
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Hide();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>Selects the next match after the selection, from the top again past the end.</summary>
        public void FindNext(string pattern)
        {
            if (pattern == "") return;
            string text = tb.Text;
            // In this stub the search is always plain text and ignores case, while the library's
            // find window also offers match-case, regex and whole-word options.
            int i = text.IndexOf(pattern, tb.SelectionStart + tb.SelectionLength, StringComparison.OrdinalIgnoreCase);
            if (i < 0) i = text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase);
            if (i < 0)
            {
                MessageBox.Show(this, string.Format("'{0}' was not found.", pattern), Text);
                return;
            }
            tb.Select(i, pattern.Length);
            tb.ScrollToCaret();
        }

        void Replace()
        {
            if (string.Compare(tb.SelectedText, tbFind.Text, true) == 0 && tbFind.Text != "") tb.SelectedText = tbReplace.Text;
            FindNext(tbFind.Text);
        }

        void ReplaceAll()
        {
            if (tbFind.Text == "") return;
            tb.ReplaceText(0, tb.Text.Length, Regex.Replace(tb.Text, Regex.Escape(tbFind.Text), tbReplace.Text.Replace("$", "$$"), RegexOptions.IgnoreCase));
        }
    }
}
