/*
 * Builds a template editor window: a menu tree of templates, three trees (user interface, groups,
 * ATs) for the selected template, a syntax-highlighted code box and a stack of previewers. Loading
 * starts in the Load event and again on each Clarion version change, each time building a fresh
 * TemplateParser and filling the menu tree. Selecting a menu node rebuilds the three lower trees
 * from the parser, and selecting a node in any of them opens that node's file in the code box and
 * moves to its line. The code box's undo history is the shared "modified" state that drives the
 * status label, saving and the save prompt before switching files or closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

using System.Runtime.InteropServices.ComTypes;
using FastColoredTextBoxNS;

namespace VisualTemplateEditor
{
    public partial class TplEditor : Form
    {
        /// <summary>
        /// Created only when the autocomplete word list exists, so it stays null otherwise; the
        /// Escape handler checks for null before reading its visibility.
        /// </summary>
        private FastColoredTextBoxNS.AutocompleteMenu popupMenu;
        /// <summary>
        /// Exposes the designer's code box to callers outside the form.
        /// </summary>
        public FastColoredTextBox FCTB
        {
            get { return tbCode; }
        }
        /// <summary>
        /// The previewer now shown in panelPreviewer; it is always the last entry of prvChain.
        /// </summary>
        private TplPreviewer previewer;
        /// <summary>
        /// Stack of open previewers, from the one LoadUI made for the selected template up to the
        /// most recently opened child; the back button pops from its end.
        /// </summary>
        List<TplPreviewer> prvChain;
        Style TplCommentStyle = new TextStyle(Brushes.Green, null, FontStyle.Italic);
        Style TplWordStyle = new TextStyle(Brushes.Blue, null, FontStyle.Bold);
        Style TplVarStyle = new TextStyle(Brushes.DeepPink, null, FontStyle.Bold);
        Style TplStringConstStyle = new TextStyle(Brushes.Gray, null, FontStyle.Regular);
        Style TplConditionalSourceStyle = new TextStyle(null, Brushes.SeaShell, FontStyle.Regular);
        /// <summary>
        /// Runs once from the constructor, after InitializeComponent, so every control it touches
        /// already exists.
        /// </summary>
        void SetupFCTB()
        {
            // A relative name, so the file is looked up in the process's current working
            // directory.
            string popup_menu_file = "Autocomplete.txt";
            if (File.Exists(popup_menu_file))
            {//create autocompleting popup menu
                popupMenu = new AutocompleteMenu(tbCode);
                popupMenu.SearchPattern = @"[#\w]";
                popupMenu.MinFragmentLength = 1;
                popupMenu.AllowTabKey = true;
                popupMenu.ForeColor = Color.White;
                popupMenu.BackColor = Color.Gray;
                popupMenu.SelectedColor = Color.Purple;
                List<AutocompleteItem> items = new List<AutocompleteItem>();
                
                // Each line is "text;tooltip", split at the first semicolon only; for example
                // "#X;help;more" gives menu text "#X" and tooltip "help;more", and a line with no
                // semicolon becomes the text with no tooltip.
                foreach (var line in File.ReadAllLines(popup_menu_file))
                {
                    int j = line.IndexOf(';');
                    string menuText = "";
                    string menuToolTip = null;
                    if (j == -1)
                        menuText = line;
                    else
                    {
                        menuText = line.Substring(0, j);
                        menuToolTip = line.Substring(j + 1);
                    }
                    var ai = new AutocompleteItem(menuText);
                    ai.ToolTipTitle = menuText;
                    ai.ToolTipText = menuToolTip;
                    items.Add(ai);
                }
                popupMenu.Items.SetAutocompleteItems(items);
            }

            tbCode.UndoRedoStateChanged += new EventHandler<EventArgs>(tbCode_UndoRedoStateChanged);
            tbCode.CustomAction += new EventHandler<CustomActionEventArgs>(tbCode_CustomAction);
            // F1 is bound to the first custom action only when no other action already owns it, so
            // an F1 mapping from the Hotkeys resource wins.
            if (!tbCode.HotkeysMapping.ContainsKey(Keys.F1)) tbCode.HotkeysMapping.Add(Keys.F1, FCTBAction.CustomAction1);  // Help topic

            tbCode.SelectionChanged += new EventHandler(FCTB_SelectionChanged);
            tbCode.TextChanged += new EventHandler<TextChangedEventArgs>(FCTB_TextChanged);
            lblFileModified.Text = "";
            lblFileLineNum.Text = "";
            lblFileColumnNum.Text = "";

            // Macro recording starts off, and the menu check mark and the macros submenu are set
            // from the box so all three agree.
            tbCode.AllowMacroRecording = false;
            itmEnableMacros.Checked = tbCode.AllowMacroRecording;
            itmMacrosManager.Enabled = tbCode.AllowMacroRecording;
        }

        private void tbCode_UndoRedoStateChanged(object sender, EventArgs e)
        {
            FCTB_SetFileStatus();
        }

        /// <summary>
        /// Converts the zero-based caret position to one-based; a caret at iLine 0, iChar 4 shows
        /// "Line  1" and "Col  5".
        /// </summary>
        void FCTB_SelectionChanged(object sender, EventArgs e)
        {
            var tb = (FastColoredTextBox)sender;
            if (tb == null) return;
            lblFileLineNum.Text = string.Format("Line  {0}", tb.Selection.Start.iLine + 1);
            lblFileColumnNum.Text = string.Format("Col  {0}", tb.Selection.Start.iChar + 1);
        }
        void FCTB_TextSource_TextChanged(object sender, FastColoredTextBoxNS.TextSource.TextChangedEventArgs e)
        {
            FCTB_SetFileStatus();
        }
        
        /// <summary>
        /// Only the first custom action, mapped to F1 in SetupFCTB, is handled; other actions fall
        /// through the switch.
        /// </summary>
        void tbCode_CustomAction(object sender, CustomActionEventArgs e)
        {
            var tb = sender as FastColoredTextBox;
            if (tb == null) return;
            switch (e.Action)
            {
                case FCTBAction.CustomAction1:
                    string helpfilename = PInvoke.Config.HelpFile();
                    if (System.IO.File.Exists(helpfilename))
                    {
                        // The keyword is the run of '#' and word characters around the caret, so a
                        // directive such as "#X" is looked up with its leading '#'.
                        string idx = tb.Selection.GetFragment(@"[#\w]").Text;
                        Help.ShowHelp(tb, helpfilename, HelpNavigator.KeywordIndex, idx);
                    }
                    break;
            }
        }

        /// <summary>
        /// Restyles only the edited range, so the cost of highlighting follows the size of each
        /// change and not of the file.
        /// </summary>
        private void FCTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = (FastColoredTextBox)sender;
            if (tb == null) return;
            //clear style of changed range
            e.ChangedRange.ClearStyle(TplCommentStyle, TplWordStyle, TplVarStyle, TplStringConstStyle);
            //comment highlighting
            e.ChangedRange.SetStyle(TplCommentStyle, @"#!.*$", RegexOptions.Multiline);
            //cla word highlighting
            e.ChangedRange.SetStyle(TplWordStyle, @"#\w+\b");
            // Matches '%' and a word, with an optional bracketed number before the word, so both
            // "%Name" and "%[20]Name" are colored.
            e.ChangedRange.SetStyle(TplVarStyle, @"%(\[\d+\])?\w+\b");
            // The lazy match keeps two quoted strings on one line separate: in 'a' + 'b' each
            // quote pair is styled, not the text between them.
            e.ChangedRange.SetStyle(TplStringConstStyle, "'.*?'");
        }
        /// <summary>
        /// Dispatches on the item's Name string, so renaming a menu item in the designer silently
        /// stops its case from matching; macro submenu items have their own Click handlers because
        /// this event fires only for top-level items.
        /// </summary>
        private void mnuFCTB_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "itmUndo": tbCode.Undo(); break;
                case "itmRedo": tbCode.Redo(); break;
                case "itmIndent": tbCode.IncreaseIndent(); break;
                case "itmUnindent": tbCode.DecreaseIndent(); break;
                case "itmComment": tbCode.CommentSelected(); FCTB_SetFileStatus(); break;
                case "itmUppercase": tbCode.UpperCase(); FCTB_SetFileStatus(); break;
                case "itmLowercase": tbCode.LowerCase(); FCTB_SetFileStatus(); break;
                case "itmFind": tbCode.ShowFindDialog(); tbCode.Select(); break;
                // With no find form yet or an empty search box this opens the find dialog;
                // otherwise it repeats the last search text.
                case "itmFindNext": if (tbCode.findForm == null || tbCode.findForm.tbFind.Text == string.Empty) tbCode.ShowFindDialog(); else tbCode.findForm.FindNext(tbCode.findForm.tbFind.Text); break;
                case "itmReplace": tbCode.ShowReplaceDialog(); tbCode.Select(); break;
                case "itmGoto": tbCode.ShowGoToDialog(); tbCode.Select(); break;
                case "itmEnableMacros":
                    bool on = !tbCode.AllowMacroRecording;
                    tbCode.AllowMacroRecording = on;
                    itmEnableMacros.Checked = on;
                    itmMacrosManager.Enabled = on;
                    break;
                case "itmBookmarkLine": 
                    tbCode.BookmarkLine(tbCode.Selection.Start.iLine); break;
                case "itmUnbookmarkLine":
                    tbCode.UnbookmarkLine(tbCode.Selection.Start.iLine); break;
                case "itmNextBookmark":
                    tbCode.GotoNextBookmark(tbCode.Selection.Start.iLine); break;
                case "itmPreviousBookmark":
                    tbCode.GotoPrevBookmark(tbCode.Selection.Start.iLine); break;
            }
        }

        /// <summary>
        /// The file counts as modified whenever the box has anything to undo, so undoing every edit
        /// clears the label again; ClearUndo after opening or saving resets it.
        /// </summary>
        void FCTB_SetFileStatus()
        {
            lblFileModified.Text = tbCode.UndoEnabled ? "Modified" : "";
        }
        private void itmMacroRecord_Click(object sender, EventArgs e)
        {
            tbCode.MacrosManager.IsRecording = !tbCode.MacrosManager.IsRecording;
        }
        private void itmMacroExecute_Click(object sender, EventArgs e)
        {
            tbCode.MacrosManager.ExecuteMacros();
        }
        private void itmMacroClear_Click(object sender, EventArgs e)
        {
            tbCode.MacrosManager.ClearMacros();
        }


        /// <summary>
        /// Path of the template set passed to the constructor; every parser is built from it.
        /// </summary>
        string TplFile;
        /// <summary>
        /// Replaced by a new instance on load and on each Clarion version change; all tree loaders
        /// read from the current one.
        /// </summary>
        TemplateParser parser;

        #region LoadTemplateSet
        /// <summary>
        /// Rebuilds the menu tree from the parser's flat item list: a level 1 item names the root,
        /// each level 2 item becomes a root child, and deeper levels are ignored here.
        /// </summary>
        private void LoadTemplateSet()
        {
            this.Cursor = Cursors.WaitCursor;

            // All four trees are emptied, so nodes from a previous template set or Clarion version
            // never stay on screen.
            treeMenu.Nodes.Clear();
            treeUI.Nodes.Clear();
            treeGroups.Nodes.Clear();
            treeATs.Nodes.Clear();


            treeMenu.BeginUpdate();
            List<TplItem> items = parser.ReadTemplateSet(TplFile);
            TreeNode rootNode = new TreeNode();

            TreeNode current = rootNode;
            foreach (var item in items)
            {
                if (item.Level == 1)
                {
                    // A later level 1 item overwrites the root text and tag set by an earlier one.
                    rootNode.Text = item.Text;
                    rootNode.Tag = item;
                }
                else if (item.Level == 2)
                {
                    TreeNode node = new TreeNode(item.Text);
                    node.Tag = item;
                    rootNode.Nodes.Add(node);
                    current = node;
                }
            }
            // When no level 1 item was read, a placeholder item keeps the root tagged so handlers
            // that read the tag still find a TplItem.
            if (rootNode.Text == String.Empty) { rootNode.Text = "Unknown template"; rootNode.Tag = new TplItem(rootNode.Text, TplItemType.Template, 1, TplFile, TplFile, 1); }
            treeMenu.Nodes.Add(rootNode);
            treeMenu.ExpandAll();
            treeMenu.EndUpdate();
            // Selecting the root raises treeMenu_AfterSelect, which returns at once for a level 1
            // item, so no template is loaded until the user picks a child.
            treeMenu.SelectedNode = rootNode;


            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds a two-level header (template set, then the selected item) and hangs the parsed
        /// items under it by level.
        /// </summary>
        private void LoadUI(TplItem item, TplItem root)
        {
            treeUI.BeginUpdate();
            treeUI.Nodes.Clear();

            TreeNode root_node = new TreeNode();
            root_node.Text = root.Text;
            root_node.Tag = root;

            TreeNode rootNode = new TreeNode();
            rootNode.Text = item.Text;
            rootNode.Tag = item;

            TreeNode current = rootNode;
            List<TplItem> items = parser.ReadTemplate(item);
            foreach (var it in items)
            {
                // Items at the selected item's own level become direct children of the header
                // node; items at a lower level are skipped.
                if (it.Level == item.Level)
                {
                    TreeNode node = new TreeNode(it.Text);
                    node.Tag = it;
                    rootNode.Nodes.Add(node);
                    current = node;
                }
                else if (it.Level > item.Level)
                {
                    TreeNode node = new TreeNode(it.Text);
                    node.Tag = it;
                    // For selected level 2 and item levels 2, 3, 4, 3: A goes under the header, B
                    // (3) under A, C (4) under B, and the last item, searching up from C for a
                    // level below 3, goes under A.
                    current = FindParentNode(it.Level, current);
                    current.Nodes.Add(node);
                    current = node;
                }
            }

            root_node.Nodes.Add(rootNode);
            treeUI.Nodes.Add(root_node);
            treeUI.ExpandAll();
            treeUI.EndUpdate();
            // Setting the selection raises treeTemplate_AfterSelect, so the selected item's file
            // is opened in the code box as part of loading.
            treeUI.SelectedNode = rootNode;
            treeUI.TopNode = root_node;

            // Previewers from the previous template are disposed before the chain starts again
            // with one entry, and the back button is disabled to match.
            if (prvChain != null) { prvChain.ForEach(p => p.Dispose()); prvChain.Clear(); }
            prvChain = new List<TplPreviewer>();
            btnPreviousPreviewer.Enabled = false;

            CreatePreviewer(rootNode);
        }
        /// <summary>
        /// Replaces whatever the panel shows with a new previewer for the node and pushes it on the
        /// chain; the previewer's two events route back into this form.
        /// </summary>
        private void CreatePreviewer(TreeNode itemNode)
        {
            panelPreviewer.Controls.Clear();
            previewer = new TplPreviewer(itemNode, panelPreviewer);
            previewer.ViewCode += new TplPreviewer.ViewCodeDelegate(previewer_ViewCode);
            previewer.OpenChildPreviewer += new TplPreviewer.OpenChildPreviewerDelegate(previewer_OpenChildPreviewer);
            prvChain.Add(previewer);
            lblPreviewerTitle.Text = previewer.Title;
            this.ActiveControl = panelPreviewer;
            panelPreviewer.Focus();
        }
        void previewer_OpenChildPreviewer(TreeNode node)
        {
            CreatePreviewer(node);
            btnPreviousPreviewer.Enabled = true;
        }
        /// <summary>
        /// Pops the current previewer, disposes it and puts the one below back into the panel; the
        /// first previewer is never popped because the count must be above one.
        /// </summary>
        private void btnPreviousPreviewer_Click(object sender, EventArgs e)
        {
            if (prvChain == null) return;

            if (prvChain.Count > 1)
            {
                panelPreviewer.Controls.Clear();
                prvChain.Remove(previewer);
                previewer.Dispose();
                previewer = prvChain[prvChain.Count - 1];
                panelPreviewer.Controls.Add(previewer);
                lblPreviewerTitle.Text = previewer.Title;
            }

            if (prvChain.Count == 1) btnPreviousPreviewer.Enabled = false;
        }
        /// <summary>
        /// Clearing the selection first makes the next assignment raise AfterSelect even when the
        /// node is already selected, so the file still opens and jumps to the node's line.
        /// </summary>
        void previewer_ViewCode(TreeNode node)
        {
            if (node != null)
            {
                treeUI.SelectedNode = null;
                treeUI.SelectedNode = node;
                sheetEditor.SelectedTab = tabCodeEditor;
            }
        }
        /// <summary>
        /// Lists the parser's groups flat under the same two-level header used by LoadUI;
        /// ReadGroups takes no argument and is called after LoadUI in treeMenu_AfterSelect.
        /// </summary>
        private void LoadGroups(TplItem item, TplItem root)
        {
            treeGroups.BeginUpdate();
            treeGroups.Nodes.Clear();

            TreeNode root_node = new TreeNode();
            root_node.Text = root.Text;
            root_node.Tag = root;

            TreeNode rootNode = new TreeNode();
            rootNode.Text = item.Text;
            rootNode.Tag = item;

            List<TplItem> items = parser.ReadGroups();
            foreach (var it in items)
            {
                TreeNode node = new TreeNode(it.Text);
                node.Tag = it;
                rootNode.Nodes.Add(node);
            }

            root_node.Nodes.Add(rootNode);
            treeGroups.Nodes.Add(root_node);
            treeGroups.ExpandAll();
            treeGroups.EndUpdate();
            // As in LoadUI, this selection raises an AfterSelect that opens the selected item's
            // file.
            treeGroups.SelectedNode = rootNode;
            treeGroups.TopNode = root_node;
        }
        /// <summary>
        /// Same layout as LoadGroups, filled from the parser's ATs.
        /// </summary>
        private void LoadATs(TplItem item, TplItem root)
        {
            treeATs.BeginUpdate();
            treeATs.Nodes.Clear();

            TreeNode root_node = new TreeNode();
            root_node.Text = root.Text;
            root_node.Tag = root;

            TreeNode rootNode = new TreeNode();
            rootNode.Text = item.Text;
            rootNode.Tag = item;

            List<TplItem> items = parser.ReadATs();
            foreach (var it in items)
            {
                TreeNode node = new TreeNode(it.Text);
                node.Tag = it;
                rootNode.Nodes.Add(node);
            }

            root_node.Nodes.Add(rootNode);
            treeATs.Nodes.Add(root_node);
            treeATs.ExpandAll();
            treeATs.EndUpdate();
            treeATs.SelectedNode = rootNode;
            treeATs.TopNode = root_node;
        }
        #endregion

        #region Events handlers
        /// <summary>
        /// Only non-root nodes load anything; it walks up to the tree root to get the template set
        /// item that heads the three lower trees.
        /// </summary>
        private void treeMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TplItem item = (TplItem)e.Node.Tag;
            if (item == null) return;
            if (item.Level == 1) return;

            this.Cursor = Cursors.WaitCursor;

            TreeNode root_node = e.Node.Parent;
            TreeNode current = root_node;
            while (current.Parent != null)
            {
                root_node = current.Parent;
                current = current.Parent;
            }

            LoadUI(item, root_node.Tag as TplItem);
            LoadGroups(item, root_node.Tag as TplItem);
            LoadATs(item, root_node.Tag as TplItem);

            this.Cursor = Cursors.Default;
        }

        private void treeTemplate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TplItem item = (TplItem)e.Node.Tag;
            LoadCurrentFile(item);
        }
        private void treeGroups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TplItem item = (TplItem)e.Node.Tag;
            LoadCurrentFile(item);
        }
        private void treeATs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TplItem item = (TplItem)e.Node.Tag;
            LoadCurrentFile(item);
        }
        private void btnMinMax_Copy_Click(object sender, EventArgs e)
        {
            ExpandCollapsePreviewer();
        }
        #endregion


        /// <summary>
        /// Empty until a file is opened; an empty value makes SaveCurrentFileDialog ask for a file
        /// name instead of saving in place.
        /// </summary>
        string currentFile = String.Empty;
        /// <summary>
        /// The setter keeps the file label in step with the path.
        /// </summary>
        public string CurrentFile
        {
            get
            {
                return currentFile;
            }
            set
            {
                currentFile = value;
                lblCurrentFile.Text = value;
            }
        }

        #region Form authoring
        /// <summary>
        /// TplFile is set before the version list is bound and the selection changed, because
        /// choosing a different version can run cbClaVersions_SelectedIndexChanged, which parses
        /// TplFile.
        /// </summary>
        public TplEditor(string tplfile)
        {
            InitializeComponent();
            LoadDefaults();
            
            TplFile = tplfile;
            cbClaVersions.DataSource = PInvoke.Config.GetAvailableClarionVersions();
            // The handler is attached after DataSource, so the first item picked by the binding
            // does not trigger a reload.
            cbClaVersions.SelectedIndexChanged += new EventHandler(cbClaVersions_SelectedIndexChanged);
            cbClaVersions.SelectedItem = PInvoke.Config.ActiveClarionVersion;
            SetupFCTB();
            lblPreviewerTitle.Text = "";
        }
        
        /// <summary>
        /// A stored width of zero or less leaves the designer's splitter position.
        /// </summary>
        private void LoadDefaults()
        {
            if (PInvoke.Config.NavPanelWidth > 0)
                splitContainer1.SplitterDistance = PInvoke.Config.NavPanelWidth;
        }

        /// <summary>
        /// Template folders are given to TemplateParser before the parser is built, and the parser
        /// before LoadTemplateSet reads from it.
        /// </summary>
        private void TplTreeView_Load(object sender, EventArgs e)
        {
            this.Text = TplFile;
            lblCurrentFile.Text = "";

            TemplateParser.TplFolders(PInvoke.Config.TemplateFolders());
            lblTemplateFolders.Text = PInvoke.Config.TemplateFolders();

            
            parser = new TemplateParser(TplFile);
            LoadTemplateSet();
            Icon = Icon.Clone() as Icon;
            WindowState = FormWindowState.Maximized;
        }
        /// <summary>
        /// Returns the given node if its item level is below the target, otherwise the nearest
        /// ancestor whose level is below it; for target 3 from a level 4 node with level 3 and
        /// level 2 ancestors it returns the level 2 one.
        /// </summary>
        private static TreeNode FindParentNode(int level, TreeNode parent)
        {
            TplItem item = (TplItem)parent.Tag;
            if (item.Level < level) return parent;
            while (parent != null)
            {
                parent = parent.Parent;
                item = (TplItem)parent.Tag;
                if (item.Level < level)
                    return parent;
            }
            return null;
        }

        /// <summary>
        /// Opens the item's file only when the path differs from the current one, ignoring case,
        /// and then always moves to the item's line.
        /// </summary>
        private void LoadCurrentFile(TplItem item)
        {
            if (String.Compare(CurrentFile, item.File, true) != 0)
            {
                // Cancelling the save prompt leaves the current file and its edits in place.
                if (SaveCurrentFileDialog() == DialogResult.Cancel) return;
                // The text change handler is detached while the file loads and the undo history is
                // cleared, and attached again afterwards to the box's TextSource as it stands
                // after loading.
                tbCode.TextSource.TextChanged -= new EventHandler<FastColoredTextBoxNS.TextSource.TextChangedEventArgs>(FCTB_TextSource_TextChanged);
                this.CurrentFile = item.File;
                tbCode.OpenFile(CurrentFile);
                tbCode.IsChanged = false;
                tbCode.ClearUndo();
                tbCode.TextSource.TextChanged += new EventHandler<FastColoredTextBoxNS.TextSource.TextChangedEventArgs>(FCTB_TextSource_TextChanged);
            }

            tbCode.Navigate(item.LineNum - 1);
        }
        /// <summary>
        /// Writes only when there is something to undo; Encoding.Default is the system's default
        /// code page, and clearing undo afterwards resets the modified label.
        /// </summary>
        public void SaveCurrentFile()
        {
            if (tbCode.UndoEnabled)
            {
                tbCode.SaveToFile(CurrentFile, Encoding.Default);
                tbCode.ClearUndo();
                tbCode.IsChanged = false;
                lblFileModified.Text = "";
            }
        }
        /// <summary>
        /// Writes to the named file even with no changes, then makes it the current file and the
        /// window title.
        /// </summary>
        public void SaveCurrentFile(string filename)
        {
            tbCode.SaveToFile(filename, Encoding.Default);
            tbCode.ClearUndo();
            tbCode.IsChanged = false;
            CurrentFile = filename;
            this.Text=filename;
            lblFileModified.Text = "";
        }
        /// <summary>
        /// Returns Cancel only when the user cancels the prompt or the save file dialog; Yes, No
        /// and an unmodified box all return Yes.
        /// </summary>
        public DialogResult SaveCurrentFileDialog()
        {
            if (tbCode.UndoEnabled)
            {
                if (!String.IsNullOrEmpty(CurrentFile))
                {
                    String msg = String.Format("Do you want to save {0}?", CurrentFile);
                    switch (MessageBox.Show(msg, "Save changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        case DialogResult.Yes:
                            SaveCurrentFile();
                            break;
                        case DialogResult.Cancel:
                            return DialogResult.Cancel;
                    }
                }
                else
                {
                    using (SaveFileDialog saveFile = new SaveFileDialog())
                    {
                        saveFile.Filter = "Template Files (*.tpl)|*.tpl|All Files (*.*)|*.*";
                        if (saveFile.ShowDialog(this) == DialogResult.OK)
                        {
                            // The new path becomes current, then the file is reopened and the undo
                            // history cleared so the box starts unmodified.
                            SaveCurrentFile(saveFile.FileName);
                            tbCode.OpenFile(this.CurrentFile);
                            tbCode.IsChanged = false;
                            tbCode.ClearUndo();
                        }
                        else return DialogResult.Cancel;
                    }
                }
            }
            return DialogResult.Yes;
        }
        /// <summary>
        /// Keeps the form open when the user cancels the save prompt.
        /// </summary>
        private void TplEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SaveCurrentFileDialog() == DialogResult.Cancel) e.Cancel = true;
        }
        
        /// <summary>
        /// Stores the chosen version in the configuration, then rebuilds folders, parser and menu
        /// tree in the same order as the Load handler.
        /// </summary>
        private void cbClaVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedClaVer = (string)cbClaVersions.SelectedItem;
            PInvoke.Config.ActiveClarionVersion = selectedClaVer;

            TemplateParser.TplFolders(PInvoke.Config.TemplateFolders());
            lblTemplateFolders.Text = PInvoke.Config.TemplateFolders();

            parser = new TemplateParser(TplFile);
            LoadTemplateSet();
            this.ActiveControl = treeMenu;
        }

        /// <summary>
        /// The form sees keys first because KeyPreview is on; Escape goes back one previewer when
        /// possible, else closes the form unless the autocomplete popup is showing.
        /// </summary>
        private void TplEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (sheetEditor.SelectedTab == tabPreviewer && btnPreviousPreviewer.Enabled)
                {
                    btnPreviousPreviewer.PerformClick();
                }
                else if (popupMenu == null || !popupMenu.Visible)
                    this.Close();
            }
        }
        private void btnMinMax_Click(object sender, EventArgs e)
        {
            ExpandCollapsePreviewer();
        }
        
        /// <summary>
        /// Collapses or restores the navigation side of the main splitter and switches the button
        /// glyph between two Webdings characters.
        /// </summary>
        private void ExpandCollapsePreviewer()
        {
            if (!splitContainer1.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = true;
                btnMinMax.Text = ":";
            }
            else
            {
                splitContainer1.Panel1Collapsed = false;
                btnMinMax.Text = "9";
            }
        }
        /// <summary>
        /// Ctrl+F12 is taken here before the focused control sees it, and returning true stops
        /// further handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            if (e.Control && e.KeyCode == Keys.F12)
            {
                ExpandCollapsePreviewer();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Persists the splitter position so LoadDefaults can restore it next time.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            PInvoke.Config.NavPanelWidth = e.SplitX;
        }

        #endregion
   }
}
