// Stand-in for the FastColoredTextBox library (FastColoredTextBoxNS), which no registry here serves.
// Written from the editor's calls only, on top of the RichTextBox that does the text, caret, selection, colour and undo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    /// <summary>
    /// Holds only the actions this editor maps. The library's enum has many more, navigation
    /// actions among them, and custom actions CustomAction1 to CustomAction20.
    /// </summary>
    public enum FCTBAction
    {
        Undo, Redo, IndentIncrease, IndentDecrease, UpperCase, LowerCase, CommentSelected,
        FindDialog, FindNext, ReplaceDialog, GoToDialog,
        BookmarkLine, UnbookmarkLine, GoNextBookmark, GoPrevBookmark,
        MacroRecord, MacroExecute, CustomAction1
    }

    public enum TextAreaBorderType { None, Single, Shadow }

    /// <summary>
    /// Empty here, while the library's ServiceColors carries the colours of the collapse and expand
    /// markers.
    /// </summary>
    public class ServiceColors { }

    public class TextChangedEventArgs : EventArgs
    {
        public Range ChangedRange { get; private set; }
        public TextChangedEventArgs(Range changedRange) { ChangedRange = changedRange; }
    }

    public class CustomActionEventArgs : EventArgs
    {
        public FCTBAction Action { get; private set; }
        public CustomActionEventArgs(FCTBAction action) { Action = action; }
    }

    public class TextSource
    {
        /// <summary>
        /// These args carry nothing here, whereas the library's give the first and last changed
        /// line indexes.
        /// </summary>
        public class TextChangedEventArgs : EventArgs { }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        internal void OnTextChanged() { if (TextChanged != null) TextChanged(this, new TextChangedEventArgs()); }
    }

    public class MacrosManager
    {
        readonly FastColoredTextBox tb;
        readonly List<object> macro = new List<object>();  // typed chars and keys
        bool isRecording;
        internal MacrosManager(FastColoredTextBox tb) { this.tb = tb; }

        public bool IsRecording
        {
            get { return isRecording && tb.AllowMacroRecording; }
            set { if (value) macro.Clear(); isRecording = value; }
        }
        internal void Record(object key) { if (IsRecording) macro.Add(key); }
        public void ExecuteMacros()
        {
            IsRecording = false;
            foreach (var key in macro) tb.Replay(key);
        }
        public void ClearMacros() { macro.Clear(); }
    }

    /// <summary>
    /// Built on a RichTextBox, whereas the library's FastColoredTextBox is a UserControl that draws
    /// its own text.
    /// </summary>
    public class FastColoredTextBox : RichTextBox, ISupportInitialize
    {
        static readonly Keys[] navigationKeys = { Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.Home, Keys.End, Keys.Delete };
        string lastText = "";
        string lineBreak = Environment.NewLine;
        string hotkeys = "";
        bool styling, undoing;
        // the edits as (position, removed text, inserted text), for undo and redo
        readonly Stack<Tuple<int, string, string>> undoStack = new Stack<Tuple<int, string, string>>();
        readonly Stack<Tuple<int, string, string>> redoStack = new Stack<Tuple<int, string, string>>();
        readonly SortedSet<int> bookmarks = new SortedSet<int>();
        readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
        // the style shown on each char; inserted chars are Unknown until styled
        static readonly TextStyle Unknown = new TextStyle(null, null, FontStyle.Regular);
        const int LargeRange = 2000;
        readonly List<TextStyle> shown = new List<TextStyle>();
        TextStyle[] wanted;  // the styles the TextChanged handlers set on the changed range
        int wantedStart;
        internal AutocompleteMenu autocompleteMenu;
        public FindForm findForm;
        FindForm replaceForm;

        public FastColoredTextBox()
        {
            Font = new Font(FontFamily.GenericMonospace, 9.75f);
            WordWrap = false;
            AcceptsTab = true;
            DetectUrls = false;
            HideSelection = false;
            CommentPrefix = "//";
            // The mapping starts empty here, while the library's starts filled with its default
            // hotkeys, such as Control+Z for Undo.
            HotkeysMapping = new Dictionary<Keys, FCTBAction>();
            MacrosManager = new MacrosManager(this);
            TextSource = new TextSource();
        }

        public new event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EventArgs> UndoRedoStateChanged;
        public event EventHandler<CustomActionEventArgs> CustomAction;

        public TextSource TextSource { get; private set; }
        public MacrosManager MacrosManager { get; private set; }
        public Dictionary<Keys, FCTBAction> HotkeysMapping { get; private set; }
        public bool IsChanged { get; set; }
        public bool AllowMacroRecording { get; set; }
        public string CommentPrefix { get; set; }
        /// <summary>
        /// Gives a new Range on each read and cannot be set, unlike the library's Selection, which
        /// is settable.
        /// </summary>
        public Range Selection { get { return new Range(this, SelectionStart, SelectionStart + SelectionLength); } }
        public bool UndoEnabled { get { return undoStack.Count > 0; } }
        // Mono counts each line break in the selection as two chars
        public override int SelectionLength { get { return SelectedText.Length; } set { base.SelectionLength = value; } }

        // Set by the form designer; the stand-in draws none of them.
        public char[] AutoCompleteBracketsList { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Brush BackBrush { get; set; }
        public int CharHeight { get; set; }
        public int CharWidth { get; set; }
        public Color CurrentLineColor { get; set; }
        public Color DisabledColor { get; set; }
        public bool IsReplaceMode { get; set; }
        public Padding Paddings { get; set; }
        public new Color SelectionColor { get; set; }
        public ServiceColors ServiceColors { get; set; }
        public TextAreaBorderType TextAreaBorder { get; set; }
        public int Zoom { get; set; }

        /// <summary>Key-to-action pairs, e.g. "Control+Z=Undo, Shift+Tab=IndentDecrease".</summary>
        public string Hotkeys
        {
            get { return hotkeys; }
            set
            {
                hotkeys = value ?? "";
                HotkeysMapping.Clear();
                foreach (var pair in hotkeys.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = pair.Split('=');
                    Keys keys = parts[0].Split('+').Aggregate(Keys.None, (k, name) => k | (Keys)Enum.Parse(typeof(Keys), name.Trim()));
                    HotkeysMapping[keys] = (FCTBAction)Enum.Parse(typeof(FCTBAction), parts[1].Trim());
                }
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public void OpenFile(string fileName)
        {
            string text = File.ReadAllText(fileName, Encoding.Default);
            lineBreak = text.Contains("\r\n") ? "\r\n" : "\n";
            Text = text.Replace("\r\n", "\n");
            Select(0, 0);
            IsChanged = false;
        }

        public void SaveToFile(string fileName, Encoding encoding)
        {
            File.WriteAllText(fileName, Text.Replace("\n", lineBreak), encoding);
            IsChanged = false;
        }

        public void Navigate(int iLine)
        {
            Select(LineStart(Text, iLine), 0);
            ScrollToCaret();
        }

        internal static int LineStart(string text, int iLine)
        {
            int pos = 0;
            for (int i = 0; i < iLine && pos >= 0; i++)
            {
                pos = text.IndexOf('\n', pos);
                if (pos >= 0) pos++;
            }
            return pos < 0 ? text.Length : pos;
        }

        /// <summary>The start of the line that holds a char position.</summary>
        internal static int LineStartAt(string text, int pos)
        {
            return pos == 0 ? 0 : text.LastIndexOf('\n', pos - 1) + 1;
        }

        /// <summary>The lengths of the head and the tail that two texts share, not overlapping.</summary>
        static void CommonEnds(string a, string b, out int head, out int tail)
        {
            int max = Math.Min(a.Length, b.Length);
            head = tail = 0;
            while (head < max && a[head] == b[head]) head++;
            while (tail < max - head && a[a.Length - 1 - tail] == b[b.Length - 1 - tail]) tail++;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            string text = Text;
            if (styling || text == lastText) return;
            // the changed lines lie between the common head and tail of the old and new text
            int head, tail;
            CommonEnds(lastText, text, out head, out tail);
            if (!undoing)
            {
                undoStack.Push(Tuple.Create(head, lastText.Substring(head, lastText.Length - tail - head), text.Substring(head, text.Length - tail - head)));
                redoStack.Clear();
            }
            shown.RemoveRange(head, lastText.Length - tail - head);
            shown.InsertRange(head, Enumerable.Repeat(Unknown, text.Length - tail - head));
            lastText = text;
            int start = LineStartAt(text, head);
            int end = text.IndexOf('\n', text.Length - tail);
            if (end < 0) end = text.Length;
            IsChanged = true;
            TextSource.OnTextChanged();
            wantedStart = start;
            wanted = shown.Skip(start).Take(end - start).Select(st => st == Unknown ? null : st).ToArray();
            // Mono may show the rest of the line in another style after a replace: paint it anew
            for (int i = text.Length - tail; i < end; i++) shown[i] = Unknown;
            try
            {
                if (TextChanged != null) TextChanged(this, new TextChangedEventArgs(new Range(this, start, end)));
            }
            finally
            {
                var styles = wanted;
                wanted = null;
                ShowStyles(start, styles);
            }
            OnUndoRedoStateChanged();
        }

        /// <summary>Shows the styles wanted on a range: run by run where they changed, or the whole text anew for a large range.</summary>
        void ShowStyles(int start, TextStyle[] styles)
        {
            if (styles.Length > LargeRange)
            {
                for (int i = 0; i < styles.Length; i++) shown[start + i] = styles[i];
                ShowAllStyles();
                return;
            }
            for (int i = 0; i < styles.Length; )
            {
                int j = i;
                while (j < styles.Length && styles[j] == styles[i] && styles[j] != shown[start + j]) j++;
                if (j == i) i++;
                else
                {
                    Paint(start + i, j - i, styles[i]);
                    i = j;
                }
            }
        }

        /// <summary>Loads the text again as RTF with every char's style: one load instead of a format call a run.</summary>
        void ShowAllStyles()
        {
            string text = Text;
            var colors = new List<Color>();
            Func<Brush, int> colorIndex = brush =>
            {
                var solid = brush as SolidBrush;
                if (solid == null) return 0;
                if (!colors.Contains(solid.Color)) colors.Add(solid.Color);
                return colors.IndexOf(solid.Color) + 1;
            };
            var body = new StringBuilder();
            TextStyle current = Unknown;
            for (int i = 0; i < text.Length; i++)
            {
                TextStyle style = shown[i] ?? Unknown;
                if (style != current)
                {
                    body.AppendFormat(@"\plain\f0\fs{0}\cf{1}\highlight{2}", (int)Math.Round(Font.SizeInPoints * 2), colorIndex(style.ForeBrush), colorIndex(style.BackgroundBrush));
                    if ((style.FontStyle & FontStyle.Bold) != 0) body.Append(@"\b");
                    if ((style.FontStyle & FontStyle.Italic) != 0) body.Append(@"\i");
                    if ((style.FontStyle & FontStyle.Underline) != 0) body.Append(@"\ul");
                    body.Append(' ');
                    current = style;
                }
                char c = text[i];
                if (c == '\n') body.Append("\\par\n");
                else if (c == '\\' || c == '{' || c == '}') body.Append('\\').Append(c);
                else if (c == '\t') body.Append(@"\tab ");
                else if (c > 127) body.Append(@"\u").Append((int)c).Append('?');
                else body.Append(c);
            }
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 ").Append(Font.Name).Append(@";}}{\colortbl;");
            foreach (var color in colors) rtf.AppendFormat(@"\red{0}\green{1}\blue{2};", color.R, color.G, color.B);
            rtf.Append('}').Append(body).Append('}');
            int selStart = SelectionStart, selLength = SelectionLength;
            styling = true;
            Rtf = rtf.ToString();
            Select(selStart, selLength);
            styling = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            // right of a line's end Mono puts the caret past its line break: back to the end of the line under the mouse
            int lineStart = GetCharIndexFromPosition(new Point(0, e.Y)), lineEnd = Text.IndexOf('\n', lineStart);
            int start = SelectionStart, end = start + SelectionLength;
            if (lineEnd < 0) return;
            if (start > lineEnd) Select(lineEnd, start == end ? 0 : end - lineEnd);
            else if (start < lineStart && end > lineEnd) Select(start, lineEnd - start);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!styling) base.OnSelectionChanged(e);
        }

        void OnUndoRedoStateChanged()
        {
            if (UndoRedoStateChanged != null) UndoRedoStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The library keeps every style set on a char, as a bit mask, and draws them all, while
        /// this keeps one style per char.
        /// </summary>
        internal void ApplyStyle(int start, int length, TextStyle style)
        {
            if (wanted != null && start >= wantedStart && start + length <= wantedStart + wanted.Length)
                for (int i = start; i < start + length; i++) wanted[i - wantedStart] = style == null ? null : wanted[i - wantedStart] ?? style;  // the first style set on a char stays till cleared
            else
                Paint(start, length, style);
        }

        void Paint(int start, int length, TextStyle style)
        {
            for (int i = start; i < start + length; i++) shown[i] = style;
            int selStart = SelectionStart, selLength = SelectionLength;
            FontStyle fontStyle = style == null ? FontStyle.Regular : style.FontStyle;
            Font font;
            if (!fonts.TryGetValue(fontStyle, out font)) fonts[fontStyle] = font = new Font(Font, fontStyle);
            styling = true;
            Select(start, length);
            base.SelectionColor = style != null && style.ForeBrush is SolidBrush ? ((SolidBrush)style.ForeBrush).Color : ForeColor;
            SelectionBackColor = style != null && style.BackgroundBrush is SolidBrush ? ((SolidBrush)style.BackgroundBrush).Color : BackColor;
            SelectionFont = font;
            Select(selStart, selLength);
            styling = false;
        }

        public new void ClearUndo()
        {
            undoStack.Clear();
            redoStack.Clear();
            OnUndoRedoStateChanged();
        }

        public new void Undo()
        {
            if (undoStack.Count > 0) Apply(undoStack.Pop(), true);
        }

        public new void Redo()
        {
            if (redoStack.Count > 0) Apply(redoStack.Pop(), false);
        }

        void Apply(Tuple<int, string, string> edit, bool undo)
        {
            undoing = true;
            Select(edit.Item1, (undo ? edit.Item3 : edit.Item2).Length);
            SelectedText = undo ? edit.Item2 : edit.Item3;
            undoing = false;
            (undo ? redoStack : undoStack).Push(edit);
            OnUndoRedoStateChanged();
        }

        void ChangeSelectedLines(Func<string[], IEnumerable<string>> change)
        {
            string text = Text;
            int start = LineStartAt(text, SelectionStart);
            int end = text.IndexOf('\n', Math.Max(SelectionStart, SelectionStart + SelectionLength - 1));
            if (end < 0) end = text.Length;
            string block = string.Join("\n", change(text.Substring(start, end - start).Split('\n')));
            ReplaceText(start, end - start, block);
            Select(start, block.Length);
        }

        /// <summary>Replaces a span of the text by selecting only the part that changes, so the rest keeps its colours.</summary>
        internal void ReplaceText(int start, int length, string text)
        {
            string old = Text.Substring(start, length);
            int head, tail;
            CommonEnds(old, text, out head, out tail);
            Select(start + head, old.Length - head - tail);
            SelectedText = text.Substring(head, text.Length - head - tail);
        }

        public void IncreaseIndent()
        {
            // Always four spaces here, while the library indents by its TabLength, which is 4 by
            // default.
            ChangeSelectedLines(lines => lines.Select(l => "    " + l));
        }

        public void DecreaseIndent()
        {
            ChangeSelectedLines(lines => lines.Select(l => l.StartsWith("\t") ? l.Substring(1) : l.Substring(l.Length - l.TrimStart(' ').Length > 4 ? 4 : l.Length - l.TrimStart(' ').Length)));
        }

        public void CommentSelected()
        {
            ChangeSelectedLines(lines =>
                lines.All(l => l.Trim().Length == 0 || l.TrimStart().StartsWith(CommentPrefix))
                ? lines.Select(l => l.Trim().Length == 0 ? l : l.Remove(l.IndexOf(CommentPrefix), CommentPrefix.Length))
                : lines.Select(l => CommentPrefix + l));
        }

        public void UpperCase() { ChangeCase(SelectedText.ToUpper()); }
        public void LowerCase() { ChangeCase(SelectedText.ToLower()); }

        void ChangeCase(string text)
        {
            int start = SelectionStart;
            ReplaceText(start, SelectionLength, text);
            Select(start, text.Length);
        }

        public void ShowFindDialog()
        {
            if (findForm == null) findForm = new FindForm(this, false);
            ShowFindForm(findForm);
        }

        public void ShowReplaceDialog()
        {
            if (replaceForm == null) replaceForm = new FindForm(this, true);
            ShowFindForm(replaceForm);
        }

        void ShowFindForm(FindForm form)
        {
            if (SelectionLength > 0 && !SelectedText.Contains("\n")) form.tbFind.Text = SelectedText;
            if (!form.Visible) form.Show(FindForm());
            form.Activate();
            form.tbFind.Focus();
        }

        public void ShowGoToDialog()
        {
            int lines = Text.Split('\n').Length;
            using (var form = new Form { Text = "Go To Line", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(260, 80), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var label = new Label { Text = string.Format("Line number (1 - {0}):", lines), Location = new Point(10, 12), AutoSize = true };
                var number = new NumericUpDown { Minimum = 1, Maximum = lines, Value = Math.Min(lines, Selection.Start.iLine + 1), Location = new Point(150, 10), Width = 100 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 45) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 45) };
                form.Controls.AddRange(new Control[] { label, number, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(FindForm()) == DialogResult.OK) Navigate((int)number.Value - 1);
            }
        }

        public void BookmarkLine(int iLine) { bookmarks.Add(iLine); }
        public void UnbookmarkLine(int iLine) { bookmarks.Remove(iLine); }

        public void GotoNextBookmark(int iLine)
        {
            if (bookmarks.Count > 0) Navigate(bookmarks.Where(b => b > iLine).DefaultIfEmpty(bookmarks.Min).First());
        }

        public void GotoPrevBookmark(int iLine)
        {
            if (bookmarks.Count > 0) Navigate(bookmarks.Reverse().Where(b => b < iLine).DefaultIfEmpty(bookmarks.Max).First());
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (autocompleteMenu != null && autocompleteMenu.ProcessKey(keyData)) return true;
            FCTBAction action;
            bool mapped = HotkeysMapping.TryGetValue(keyData, out action);
            if (mapped ? action != FCTBAction.MacroRecord && action != FCTBAction.MacroExecute : navigationKeys.Contains(keyData))
                MacrosManager.Record(keyData);
            return ProcessKey(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            MacrosManager.Record(e.KeyChar);
            base.OnKeyPress(e);
        }

        internal bool ProcessKey(Keys keyData)
        {
            FCTBAction action;
            if (HotkeysMapping.TryGetValue(keyData, out action))
            {
                DoAction(action);
                return true;
            }
            return false;
        }

        void DoAction(FCTBAction action)
        {
            int iLine = Selection.Start.iLine;
            switch (action)
            {
                case FCTBAction.Undo: Undo(); break;
                case FCTBAction.Redo: Redo(); break;
                case FCTBAction.IndentIncrease: IncreaseIndent(); break;
                case FCTBAction.IndentDecrease: DecreaseIndent(); break;
                case FCTBAction.UpperCase: UpperCase(); break;
                case FCTBAction.LowerCase: LowerCase(); break;
                case FCTBAction.CommentSelected: CommentSelected(); break;
                case FCTBAction.FindDialog: ShowFindDialog(); break;
                case FCTBAction.FindNext: if (findForm == null || findForm.tbFind.Text == "") ShowFindDialog(); else findForm.FindNext(findForm.tbFind.Text); break;
                case FCTBAction.ReplaceDialog: ShowReplaceDialog(); break;
                case FCTBAction.GoToDialog: ShowGoToDialog(); break;
                case FCTBAction.BookmarkLine: BookmarkLine(iLine); break;
                case FCTBAction.UnbookmarkLine: UnbookmarkLine(iLine); break;
                case FCTBAction.GoNextBookmark: GotoNextBookmark(iLine); break;
                case FCTBAction.GoPrevBookmark: GotoPrevBookmark(iLine); break;
                case FCTBAction.MacroRecord: if (AllowMacroRecording) MacrosManager.IsRecording = !MacrosManager.IsRecording; break;
                case FCTBAction.MacroExecute: MacrosManager.ExecuteMacros(); break;
                default: if (CustomAction != null) CustomAction(this, new CustomActionEventArgs(action)); break;
            }
        }

        /// <summary>Plays a recorded key again: a mapped key performs its action, others reach the text box as typed.</summary>
        internal void Replay(object key)
        {
            if (key is Keys && ProcessKey((Keys)key)) return;
            var m = key is char ? Message.Create(Handle, 0x0102, (IntPtr)(char)key, IntPtr.Zero)  // WM_CHAR
                                : Message.Create(Handle, 0x0100, (IntPtr)(Keys)key, IntPtr.Zero); // WM_KEYDOWN
            WndProc(ref m);
        }
    }
}
