/*
 * Drives the template editor window through its controls in xUnit tests, on a template set of two
 * files written afresh for each test. The constructor writes Main.tpl, which includes Inc.tpw.
 * Each test opens the set with Ui.Open, mostly picks a template in the menu tree, and then checks
 * the trees, the previewer panel, the code box or the files on disk. The code box is reached as
 * editor.FCTB, so edits act on the FastColoredTextBox the form holds. Dispose closes the editor if
 * one was opened and deletes the folder with both files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using Xunit;

namespace VisualTemplateEditor.Tests
{
    public class EditorTests : IDisposable
    {
        readonly string folder = Ui.Folder();
        readonly string tpl, tpw;
        TplEditor editor;

        public EditorTests()
        {
            // Line indexes used below count from 0 in this text: 5 is the Title prompt, 6 Mode, 7
            // the CHECK prompt, 8 the #BUTTON, 9 the Extra prompt, 11 the first #ENDTAB and 15
            // #ENDAT.
            tpl = Ui.Write(folder, "Main.tpl",
                "#TEMPLATE(Main,'Main set')",
                "#INCLUDE('Inc.tpw')",
                "#PROCEDURE(Form,'A form'),WINDOW",
                "#SHEET",
                "  #TAB('General')",
                "    #PROMPT('Title:',@S40),%Title,DEFAULT('Hello')",
                "    #PROMPT('Mode:',DROP('Fast|Slow')),%Mode",
                "    #PROMPT('Use it',CHECK),%UseIt,DEFAULT(1)",
                "    #BUTTON('More')",
                "      #PROMPT('Extra:',@S10),%Extra",
                "    #ENDBUTTON",
                "  #ENDTAB",
                "  #INSERT(%Shared)",
                "#ENDSHEET",
                "#AT(%ProcedureRoutines)",
                "#ENDAT");
            // The include holds the #GROUP that Main.tpl inserts into its sheet, plus a second
            // template, #CODE, that the menu tree must list under the set.
            tpw = Ui.Write(folder, "Inc.tpw",
                "#GROUP(%Shared)",
                "  #TAB('Shared')",
                "    #DISPLAY('From the include')",
                "  #ENDTAB",
                "#CODE(Hello,'Says hello')",
                "#PROMPT('Text:',@S20),%Text");
        }

        public void Dispose()
        {
            if (editor != null) editor.Dispose();
            Directory.Delete(folder, true);
        }

        FastColoredTextBox Code { get { return editor.FCTB; } }
        TreeView Tree(string name) { return Ui.Get<TreeView>(editor, name); }

        /// <summary>
        /// Selecting the #PROCEDURE node loads Main.tpl into the code box, which the editing tests
        /// below rely on.
        /// </summary>
        void OpenProcedure()
        {
            editor = Ui.Open(tpl);
            Ui.Select(Tree("treeMenu"), "#PROCEDURE");
        }

        [Fact]
        public void OpeningTemplateSetListsTemplatesOfItAndItsIncludes()
        {
            editor = Ui.Open(tpl);

            // There is a single root, the #TEMPLATE line. Its children come from both files, with
            // the include's #CODE listed ahead of the #PROCEDURE.
            var root = Tree("treeMenu").Nodes.Cast<TreeNode>().Single();
            Assert.Equal("#TEMPLATE(Main,'Main set')", root.Text);
            Assert.Equal(new[] { "#CODE(Hello,'Says hello')", "#PROCEDURE(Form,'A form'),WINDOW" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The window caption is the path of the opened set.
            Assert.Equal(tpl, editor.Text);
            Assert.Equal(PInvoke.Config.TemplateFolders(), Ui.Get<Label>(editor, "lblTemplateFolders").Text);
        }

        [Fact]
        public void SelectingTemplateFillsInterfaceGroupsAndAtTrees()
        {
            OpenProcedure();

            // The #DISPLAY from the group sits under the include's #TAB, which #INSERT(%Shared)
            // places inside the #SHEET of Main.tpl, so inserted groups are expanded in place.
            var ui = Ui.Nodes(Tree("treeUI"));
            var display = ui.Single(n => n.Text == "#DISPLAY('From the include')");
            Assert.Equal("#TAB('Shared')", display.Parent.Text);
            Assert.Equal("#SHEET", display.Parent.Parent.Text);
            Assert.Equal("#BUTTON('More')", ui.Single(n => n.Text.StartsWith("#PROMPT('Extra:'")).Parent.Text);
            Assert.Contains(Ui.Nodes(Tree("treeGroups")), n => n.Text == "#GROUP(%Shared)");
            Assert.Contains(Ui.Nodes(Tree("treeATs")), n => n.Text == "#AT(%ProcedureRoutines)");
        }

        [Fact]
        public void SetWithoutTemplateLineFillsInterfaceUnderUnknownTemplate()
        {
            // With no #TEMPLATE line, the interface tree starts with an 'Unknown template' node,
            // followed by the procedure and its prompt in that order.
            editor = Ui.Open(Ui.Write(folder, "NoSet.tpl", "#PROCEDURE(Form,'A form')", "#PROMPT('Name:',@S20),%Name"));
            Ui.Select(Tree("treeMenu"), "#PROCEDURE");

            Assert.Equal(new[] { "Unknown template", "#PROCEDURE(Form,'A form')", "#PROMPT('Name:',@S20),%Name" }, Ui.Nodes(Tree("treeUI")).Select(n => n.Text));
        }

        [Fact]
        public void PreviewerDrawsPromptsOpensButtonFormAndGoesBack()
        {
            OpenProcedure();
            var panel = Ui.Get<Panel>(editor, "panelPreviewer");
            // Switching to the previewer tab builds the preview controls inside panelPreviewer.
            Ui.Get<TabControl>(editor, "sheetEditor").SelectedTab = Ui.Get<TabPage>(editor, "tabPreviewer");

            var sheet = Ui.Descendants(panel).OfType<TabControl>().Single();
            // The sheet has two pages: General from Main.tpl and Shared from the inserted group.
            Assert.Equal(new[] { "General", "Shared" }, sheet.TabPages.Cast<TabPage>().Select(p => p.Text));
            var general = sheet.TabPages[0].Controls.Cast<Control>().ToList();
            // DEFAULT('Hello') fills the text box, DROP('Fast|Slow') gives the combo its two
            // items, and CHECK becomes a check box labelled by the prompt.
            Assert.Contains(general, c => c is TextBox && c.Text == "Hello");
            Assert.Equal(new[] { "Fast", "Slow" }, general.OfType<ComboBox>().Single().Items.Cast<string>());
            Assert.Contains(general, c => c is CheckBox && c.Text == "Use it");
            Assert.Contains(Ui.Descendants(sheet.TabPages[1]), c => c is Label && c.Text == "From the include");

            // DoEvents handles the messages left queued by the click before the title is read.
            general.OfType<Button>().Single(b => b.Text == "More").PerformClick();
            Application.DoEvents();
            Assert.Equal("#BUTTON('More')", Ui.Get<Label>(editor, "lblPreviewerTitle").Text);
            Assert.Contains(Ui.Descendants(panel), c => c is Label && c.Text == "Extra:");

            // Escape on the back button returns to the procedure's page. Unlike Escape on the menu
            // tree in the last test, it leaves the window open.
            Ui.Key(Ui.Get<Button>(editor, "btnPreviousPreviewer"), Keys.Escape);
            Assert.Equal("#PROCEDURE(Form,'A form'),WINDOW", Ui.Get<Label>(editor, "lblPreviewerTitle").Text);
            Assert.True(editor.Visible);

            var check = Ui.Descendants(panel).OfType<CheckBox>().Single();
            Ui.RightClick(check);
            Ui.Click(check.ContextMenuStrip, "itmViewCode");
            Assert.Equal("tabCodeEditor", Ui.Get<TabControl>(editor, "sheetEditor").SelectedTab.Name);
            // View code on the check box's menu jumps to its prompt, and index 7 is the CHECK
            // line.
            Assert.Equal(7, Code.Selection.Start.iLine);
        }

        [Fact]
        public void SelectingItemOpensItsFileAtItsLineColouredWithStatus()
        {
            OpenProcedure();

            // Picking the Mode prompt opens Main.tpl with its line breaks as \n and puts the caret
            // on index 6, which the status label shows one-based as 'Line  7'.
            Ui.Select(Tree("treeUI"), "#PROMPT('Mode:'");
            Assert.Equal(File.ReadAllText(tpl).Replace("\r\n", "\n"), Code.Text);
            Assert.Equal(6, Code.Selection.Start.iLine);
            Assert.Equal("Line  7", Ui.Get<Label>(editor, "lblFileLineNum").Text);
            Code.Select(Code.Text.IndexOf("#PROMPT"), 7);
            Assert.Equal(Color.Blue, ((RichTextBox)Code).SelectionColor);

            // Picking the group switches the file to Inc.tpw. A fresh load shows no modified mark,
            // and one typed char sets it.
            Ui.Select(Tree("treeGroups"), "#GROUP(%Shared)");
            Assert.Equal(tpw, Ui.Get<Label>(editor, "lblCurrentFile").Text);
            Assert.StartsWith("#GROUP(%Shared)", Code.Text);
            Assert.Equal("", Ui.Get<Label>(editor, "lblFileModified").Text);
            Ui.Type(Code, "x");
            Assert.Equal("Modified", Ui.Get<Label>(editor, "lblFileModified").Text);
        }

        [Fact]
        public void ContextMenuEditsTheSelectedLines()
        {
            OpenProcedure();
            var menu = Ui.Get<FastColoredTextBox>(editor, "tbCode").ContextMenuStrip;
            Func<int, string> line = i => Code.Text.Split('\n')[i];
            // Navigate leaves an empty selection at the start of index 5. Each menu edit then acts
            // on the whole selected lines and selects the changed block, so the next item works on
            // the same line again.
            Code.Navigate(5);

            // Indent adds four spaces to the four already there, giving eight. Two unindents take
            // off up to four each, leaving none.
            Ui.Click(menu, "itmIndent");
            Assert.Equal("        #PROMPT('Title:',@S40),%Title,DEFAULT('Hello')", line(5));
            Ui.Click(menu, "itmUnindent");
            Ui.Click(menu, "itmUnindent");
            Assert.Equal("#PROMPT('Title:',@S40),%Title,DEFAULT('Hello')", line(5));
            Ui.Click(menu, "itmLowercase");
            Assert.Equal("#prompt('title:',@s40),%title,default('hello')", line(5));
            Ui.Click(menu, "itmUppercase");
            Assert.Equal("#PROMPT('TITLE:',@S40),%TITLE,DEFAULT('HELLO')", line(5));
            // Comment puts #! before the line, and a second click on a line that starts with it
            // takes it off again.
            Ui.Click(menu, "itmComment");
            Assert.Equal("#!#PROMPT('TITLE:',@S40),%TITLE,DEFAULT('HELLO')", line(5));
            Ui.Click(menu, "itmComment");
            Assert.Equal("#PROMPT('TITLE:',@S40),%TITLE,DEFAULT('HELLO')", line(5));
            // Seven undos, one for each of the seven edits above, bring back the line as loaded,
            // and one redo repeats the indent.
            for (int i = 0; i < 7; i++) Ui.Click(menu, "itmUndo");
            Assert.Equal("    #PROMPT('Title:',@S40),%Title,DEFAULT('Hello')", line(5));
            Ui.Click(menu, "itmRedo");
            Assert.Equal("        #PROMPT('Title:',@S40),%Title,DEFAULT('Hello')", line(5));
        }

        [Fact]
        public void ClickRightOfLineEndAndSelectionOverLinesEditOnlyWhatIsSeen()
        {
            OpenProcedure();
            Func<int, string> line = i => Code.Text.Split('\n')[i];
            // lParam holds y in the high word and x = 300 in the low word, which is a point on the
            // '  #ENDTAB' line well to the right of its end.
            var click = (IntPtr)((Code.GetPositionFromCharIndex(Code.Text.IndexOf("  #ENDTAB")).Y + 4) << 16 | 300);
            Ui.WndProc(Code, Message.Create(Code.Handle, 0x0201, (IntPtr)1, click));  // WM_LBUTTONDOWN
            Ui.WndProc(Code, Message.Create(Code.Handle, 0x0202, IntPtr.Zero, click));  // WM_LBUTTONUP

            // The caret lands at the end of the line, after its 9 chars, not past the line break.
            // Typing x, undoing it and typing y checks that the y joins that line and that index
            // 12 stays whole.
            Assert.Equal(9, Code.Selection.Start.iChar);
            Ui.Type(Code, "x");
            Code.Undo();
            Ui.Type(Code, "y");
            Assert.Equal(new[] { "  #ENDTABy", "  #INSERT(%Shared)" }, new[] { line(11), line(12) });

            // Index 8 has 19 chars and index 9 has 35. A length of 51 from the '#' of #BUTTON,
            // which sits 4 chars into index 8, therefore runs to the end of index 9 with one line
            // break included, and both lines must come out in upper case.
            Code.Select(Code.Text.IndexOf("#BUTTON"), line(8).Length + line(9).Length - 3);
            Ui.Click(Code.ContextMenuStrip, "itmUppercase");
            Assert.Equal(new[] { "    #BUTTON('MORE')", "      #PROMPT('EXTRA:',@S10),%EXTRA", "    #ENDBUTTON" }, new[] { line(8), line(9), line(10) });
        }

        [Fact]
        public void CommentedLineShowsCommentColourOverItsWords()
        {
            OpenProcedure();
            Code.Navigate(5);
            // Commenting index 5 turns its keyword green and italic, while the Mode prompt on the
            // next line keeps its blue keyword.
            Ui.Click(Code.ContextMenuStrip, "itmComment");

            Code.Select(Code.Text.IndexOf("#PROMPT('Title:'"), 7);
            Assert.Equal(Color.Green, ((RichTextBox)Code).SelectionColor);
            Assert.True(Code.SelectionFont.Italic);
            Code.Select(Code.Text.IndexOf("#PROMPT('Mode:'"), 7);
            Assert.Equal(Color.Blue, ((RichTextBox)Code).SelectionColor);
        }

        [Fact]
        public void UndoAndRedoOfCaseChangeKeepTheColourAfterASymbol()
        {
            OpenProcedure();
            int start = Code.Text.IndexOf("    #PROMPT('Use it'");
            // Selects from the start of the Use it line up to ',DEFAULT(1)', so the case change
            // ends just before that comma.
            Code.Select(start, Code.Text.IndexOf(",DEFAULT(1)") - start);
            Ui.Click(Code.ContextMenuStrip, "itmUppercase");
            // The empty item checks the state right after the upper-case change, then after undo
            // and after redo. Each time, ',DEFAULT(1)' must keep the plain colour without bold,
            // and the six chars before it, the variable, must stay DeepPink.
            foreach (var item in new[] { "", "itmUndo", "itmRedo" })
            {
                if (item != "") Ui.Click(Code.ContextMenuStrip, item);
                Code.Select(Code.Text.IndexOf(",DEFAULT(1)"), 11);
                Assert.Equal(Code.ForeColor, ((RichTextBox)Code).SelectionColor);
                Assert.False(Code.SelectionFont.Bold, item);
                Code.Select(Code.Text.IndexOf(",DEFAULT(1)") - 6, 6);
                Assert.Equal(Color.DeepPink, ((RichTextBox)Code).SelectionColor);
            }
        }

        [Fact]
        public void ContextMenuFindsAndGoesToBookmarks()
        {
            OpenProcedure();
            var menu = Code.ContextMenuStrip;
            Code.Navigate(0);

            // With no find text yet, Find next opens the find dialog. With '#prompt' it then
            // selects index 5 and then 6, so the search ignores case.
            Ui.Click(menu, "itmFindNext");
            Assert.True(Code.findForm.Visible);
            Code.findForm.tbFind.Text = "#prompt";
            Ui.Click(menu, "itmFindNext");
            Assert.Equal(5, Code.Selection.Start.iLine);
            Ui.Click(menu, "itmFindNext");
            Assert.Equal(6, Code.Selection.Start.iLine);

            Code.Navigate(2);
            // Bookmarks are set on 2 and 9. From 9 there is none further, so next wraps to the
            // lowest, 2, and from 2 previous wraps to the highest, 9. Once 9 is removed, next from
            // 9 finds only 2.
            Ui.Click(menu, "itmBookmarkLine");
            Code.Navigate(9);
            Ui.Click(menu, "itmBookmarkLine");
            Ui.Click(menu, "itmNextBookmark");
            Assert.Equal(2, Code.Selection.Start.iLine);
            Ui.Click(menu, "itmPreviousBookmark");
            Assert.Equal(9, Code.Selection.Start.iLine);
            Ui.Click(menu, "itmUnbookmarkLine");
            Ui.Click(menu, "itmNextBookmark");
            Assert.Equal(2, Code.Selection.Start.iLine);
        }

        [Fact]
        public void MacroRecordedFromTypedKeysPlaysThemAgain()
        {
            OpenProcedure();
            var menu = Code.ContextMenuStrip;
            Code.Navigate(0);

            // The macros submenu stays disabled until macros are enabled.
            Assert.False(Ui.Item(menu.Items, "itmMacrosManager").Enabled);
            Ui.Click(menu, "itmEnableMacros");
            Ui.Click(menu, "itmMacroRecord");
            // The recording holds the two chars, then Down and Home, which move the caret to the
            // start of the next line. Each run repeats that, so two runs comment index 1 and 2
            // after the recorded index 0.
            Ui.Type(Code, "#!");
            Ui.Key(Code, Keys.Down);
            Ui.Key(Code, Keys.Home);
            Ui.Click(menu, "itmMacroRecord");
            Ui.Click(menu, "itmMacroExecute");
            Ui.Click(menu, "itmMacroExecute");

            Assert.StartsWith("#!#TEMPLATE", Code.Text.Split('\n')[0]);
            Assert.StartsWith("#!#INCLUDE", Code.Text.Split('\n')[1]);
            Assert.StartsWith("#!#PROCEDURE", Code.Text.Split('\n')[2]);
        }

        [Fact]
        public void ChangesAreSavedOnYesWhenAnotherFileOpensOrTheWindowCloses()
        {
            OpenProcedure();
            Code.Navigate(0);
            // With Yes as the answer, opening another file writes Main.tpl before Inc.tpw loads,
            // and closing the window writes Inc.tpw.
            Ui.Type(Code, "#! changed");

            using (Ui.Answer(DialogResult.Yes)) Ui.Select(Tree("treeGroups"), "#GROUP(%Shared)");
            Assert.StartsWith("#! changed#TEMPLATE", File.ReadAllText(tpl));
            Assert.Equal(tpw, Ui.Get<Label>(editor, "lblCurrentFile").Text);

            Ui.Type(Code, "#! again");
            using (Ui.Answer(DialogResult.Yes)) editor.Close();
            Assert.StartsWith("#! again#GROUP", File.ReadAllText(tpw));
        }

        [Fact]
        public void UnnamedChangesStayWhenTheSaveDialogIsCancelled()
        {
            // Before any template is picked, the code box is empty and has no file, so the typing
            // is unnamed text. Cancelling the save dialog on switching keeps that text and leaves
            // CurrentFile empty.
            editor = Ui.Open(tpl);
            Ui.Type(Code, "unsaved");

            using (Ui.Answer(DialogResult.Cancel)) Ui.Select(Tree("treeMenu"), "#PROCEDURE");
            Assert.Equal("unsaved", Code.Text);
            Assert.Equal("", editor.CurrentFile);
        }

        [Fact]
        public void TypingKeywordStartOffersAutocompleteLines()
        {
            OpenProcedure();
            Code.Navigate(15);
            Code.SelectedText = "\n";
            Code.Navigate(15);

            // '#PROM' reaches the fragment length of 2, and #PROMPT is the single item offered.
            // Enter puts it in place and closes the list.
            Ui.Type(Code, "#PROM");
            var list = Ui.Descendants(editor).OfType<AutocompleteListView>().Single();
            Assert.True(list.Visible);
            Assert.Equal(new[] { "#PROMPT" }, list.Items.Cast<AutocompleteItem>().Select(i => i.Text));
            Ui.Key(Code, Keys.Enter);
            Assert.False(list.Visible);
            Assert.Equal("#PROMPT", Code.Text.Split('\n')[15]);
        }

        [Fact]
        public void EscapeClosesTheWindow()
        {
            editor = Ui.Open(tpl);
            // Escape on the menu tree hides the window.
            Ui.Key(Tree("treeMenu"), Keys.Escape);
            Assert.False(editor.Visible);
        }
    }
}
