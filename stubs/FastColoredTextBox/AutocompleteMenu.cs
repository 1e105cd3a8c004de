// Stand-in for the FastColoredTextBox library: the autocomplete popup list of a text box.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class AutocompleteItem
    {
        public string Text { get; private set; }
        public string ToolTipTitle { get; set; }
        public string ToolTipText { get; set; }
        public AutocompleteItem(string text) { Text = text; }
        public override string ToString() { return Text; }
    }

    public class AutocompleteListView : ListBox
    {
        internal List<AutocompleteItem> all = new List<AutocompleteItem>();
        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items) { all = items.ToList(); }
    }

    /// <summary>
    /// Puts a ListBox on the form under the caret, whereas the library's AutocompleteMenu is a
    /// drop-down window of its own.
    /// </summary>
    public class AutocompleteMenu
    {
        readonly FastColoredTextBox tb;
        readonly ToolTip toolTip = new ToolTip();
        bool typed;
        Range fragment;

        public AutocompleteMenu(FastColoredTextBox tb)
        {
            this.tb = tb;
            tb.autocompleteMenu = this;
            SearchPattern = @"[\w\.]";
            MinFragmentLength = 2;
            SelectedColor = SystemColors.Highlight;
            Items = new AutocompleteListView { Visible = false, DrawMode = DrawMode.OwnerDrawFixed, Width = 250, IntegralHeight = false };
            Items.DrawItem += Items_DrawItem;
            Items.SelectedIndexChanged += (s, e) => ShowToolTip();
            Items.DoubleClick += (s, e) => Complete();
            tb.KeyPress += (s, e) => typed = !char.IsControl(e.KeyChar);
            // The list shows at once after a typed change. The library waits its AppearInterval
            // first, 500 ms by default, and also opens the list on Control+Space, which this stub
            // does not.
            tb.TextChanged += (s, e) => { if (typed) Show(); typed = false; };
            tb.MouseDown += (s, e) => Hide();
        }

        public AutocompleteListView Items { get; private set; }
        public string SearchPattern { get; set; }
        public int MinFragmentLength { get; set; }
        public bool AllowTabKey { get; set; }
        public Color SelectedColor { get; set; }
        public Color ForeColor { get { return Items.ForeColor; } set { Items.ForeColor = value; } }
        public Color BackColor { get { return Items.BackColor; } set { Items.BackColor = value; } }
        public bool Visible { get { return Items.Visible; } }

        /// <summary>Shows the items that start with the fragment typed before the caret.</summary>
        void Show()
        {
            Range around = tb.Selection.GetFragment(SearchPattern);
            fragment = new Range(tb, around.start, tb.SelectionStart);
            string text = fragment.Text;
            // An item whose text equals the fragment is listed here, while the library's default
            // item comparison hides it.
            var found = Items.all.Where(i => i.Text.StartsWith(text, StringComparison.OrdinalIgnoreCase)).ToArray();
            if (text.Length < MinFragmentLength || found.Length == 0 || tb.FindForm() == null)
            {
                Hide();
                return;
            }
            Form form = tb.FindForm();
            if (Items.Parent != form) form.Controls.Add(Items);
            Items.BeginUpdate();
            Items.Items.Clear();
            Items.Items.AddRange(found);
            Items.EndUpdate();
            Items.Height = Math.Min(found.Length, 10) * Items.ItemHeight + 4;
            Point caret = tb.GetPositionFromCharIndex(tb.SelectionStart);
            Items.Location = form.PointToClient(tb.PointToScreen(new Point(caret.X, caret.Y + tb.Font.Height + 2)));
            Items.Visible = true;
            Items.BringToFront();
            Items.SelectedIndex = 0;
        }

        void Hide()
        {
            Items.Visible = false;
            toolTip.Hide(Items);
        }

        void ShowToolTip()
        {
            var item = Items.SelectedItem as AutocompleteItem;
            toolTip.Hide(Items);
            if (item == null || string.IsNullOrEmpty(item.ToolTipText)) return;
            toolTip.ToolTipTitle = item.ToolTipTitle;
            toolTip.Show(item.ToolTipText, Items, Items.Width + 3, 0, 3000);
        }

        void Complete()
        {
            var item = Items.SelectedItem as AutocompleteItem;
            Hide();
            if (item == null) return;
            tb.ReplaceText(fragment.start, fragment.end - fragment.start, item.Text);
            tb.Select(fragment.start + item.Text.Length, 0);
        }

        /// <summary>Keys of the open list: arrows choose, Enter (and Tab) put the item in place, Escape closes.</summary>
        internal bool ProcessKey(Keys keyData)
        {
            if (!Visible) return false;
            switch (keyData)
            {
                case Keys.Up: Items.SelectedIndex = Math.Max(0, Items.SelectedIndex - 1); return true;
                case Keys.Down: Items.SelectedIndex = Math.Min(Items.Items.Count - 1, Items.SelectedIndex + 1); return true;
                case Keys.Escape: Hide(); return true;
                case Keys.Tab: if (!AllowTabKey) return false; Complete(); return true;
                case Keys.Enter: Complete(); return true;
            }
            return false;
        }

        void Items_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var back = new SolidBrush(selected ? SelectedColor : Items.BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, Items.Items[e.Index].ToString(), Items.Font, e.Bounds, Items.ForeColor, TextFormatFlags.Left);
        }
    }
}
