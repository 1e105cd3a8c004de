namespace VisualTemplateEditor
{
    partial class TplEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TplEditor));
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.tbCode = new FastColoredTextBoxNS.FastColoredTextBox();
            this.mnuFCTB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itmUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.itmRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.itmIndent = new System.Windows.Forms.ToolStripMenuItem();
            this.itmUnindent = new System.Windows.Forms.ToolStripMenuItem();
            this.itmUppercase = new System.Windows.Forms.ToolStripMenuItem();
            this.itmLowercase = new System.Windows.Forms.ToolStripMenuItem();
            this.itmComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.itmFind = new System.Windows.Forms.ToolStripMenuItem();
            this.itmFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.itmReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.itmGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.itmEnableMacros = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMacrosManager = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMacroRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMacroExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.itmMacroClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itmBookmarkLine = new System.Windows.Forms.ToolStripMenuItem();
            this.itmUnbookmarkLine = new System.Windows.Forms.ToolStripMenuItem();
            this.itmNextBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.itmPreviousBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.sheetTree = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.treeUI = new System.Windows.Forms.TreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.treeGroups = new System.Windows.Forms.TreeView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.treeATs = new System.Windows.Forms.TreeView();
            this.sheetEditor = new System.Windows.Forms.TabControl();
            this.tabCodeEditor = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.btnMinMax = new System.Windows.Forms.Button();
            this.tbCodeStatusBar = new System.Windows.Forms.TableLayoutPanel();
            this.lblFileModified = new System.Windows.Forms.Label();
            this.lblFileColumnNum = new System.Windows.Forms.Label();
            this.lblFileLineNum = new System.Windows.Forms.Label();
            this.tabPreviewer = new System.Windows.Forms.TabPage();
            this.panelPreviewer = new System.Windows.Forms.Panel();
            this.panelToolbarPreviewer = new System.Windows.Forms.Panel();
            this.btnPreviousPreviewer = new System.Windows.Forms.Button();
            this.lblPreviewerTitle = new System.Windows.Forms.Label();
            this.btnMinMax_Copy = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbClaVersions = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTemplateFolders = new System.Windows.Forms.Label();
            this.ttExpandCollapse = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode)).BeginInit();
            this.mnuFCTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.sheetTree.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.sheetEditor.SuspendLayout();
            this.tabCodeEditor.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbCodeStatusBar.SuspendLayout();
            this.tabPreviewer.SuspendLayout();
            this.panelToolbarPreviewer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeMenu
            // 
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMenu.FullRowSelect = true;
            this.treeMenu.HideSelection = false;
            this.treeMenu.HotTracking = true;
            this.treeMenu.Location = new System.Drawing.Point(0, 0);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Size = new System.Drawing.Size(548, 248);
            this.treeMenu.TabIndex = 0;
            this.treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMenu_AfterSelect);
            // 
            // tbCode
            // 
            this.tbCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCode.AutoCompleteBracketsList = new char[] {
        '(',
        ')',
        '{',
        '}',
        '[',
        ']',
        '\"',
        '\"',
        '\'',
        '\''};
            this.tbCode.AutoScrollMinSize = new System.Drawing.Size(31, 18);
            this.tbCode.BackBrush = null;
            this.tbCode.CharHeight = 18;
            this.tbCode.CharWidth = 10;
            this.tbCode.CommentPrefix = "#!";
            this.tbCode.ContextMenuStrip = this.mnuFCTB;
            this.tbCode.CurrentLineColor = System.Drawing.Color.Gray;
            this.tbCode.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbCode.DisabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.tbCode.Hotkeys = resources.GetString("tbCode.Hotkeys");
            this.tbCode.IsReplaceMode = false;
            this.tbCode.Location = new System.Drawing.Point(6, 31);
            this.tbCode.Name = "tbCode";
            this.tbCode.Paddings = new System.Windows.Forms.Padding(0);
            this.tbCode.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.tbCode.ServiceColors = ((FastColoredTextBoxNS.ServiceColors)(resources.GetObject("tbCode.ServiceColors")));
            this.tbCode.Size = new System.Drawing.Size(747, 524);
            this.tbCode.TabIndex = 1;
            this.tbCode.TextAreaBorder = FastColoredTextBoxNS.TextAreaBorderType.Shadow;
            this.tbCode.Zoom = 100;
            this.tbCode.TextChanged += new System.EventHandler<FastColoredTextBoxNS.TextChangedEventArgs>(this.FCTB_TextChanged);
            // 
            // mnuFCTB
            // 
            this.mnuFCTB.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuFCTB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmUndo,
            this.itmRedo,
            this.toolStripSeparator1,
            this.itmIndent,
            this.itmUnindent,
            this.itmUppercase,
            this.itmLowercase,
            this.itmComment,
            this.toolStripSeparator4,
            this.itmFind,
            this.itmFindNext,
            this.itmReplace,
            this.itmGoto,
            this.toolStripSeparator2,
            this.itmEnableMacros,
            this.itmMacrosManager,
            this.toolStripSeparator3,
            this.itmBookmarkLine,
            this.itmUnbookmarkLine,
            this.itmNextBookmark,
            this.itmPreviousBookmark});
            this.mnuFCTB.Name = "mnuFCTB";
            this.mnuFCTB.Size = new System.Drawing.Size(296, 470);
            this.mnuFCTB.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuFCTB_ItemClicked);
            // 
            // itmUndo
            // 
            this.itmUndo.Name = "itmUndo";
            this.itmUndo.ShortcutKeyDisplayString = "Ctrl-Z";
            this.itmUndo.Size = new System.Drawing.Size(295, 26);
            this.itmUndo.Text = "Undo";
            // 
            // itmRedo
            // 
            this.itmRedo.Name = "itmRedo";
            this.itmRedo.ShortcutKeyDisplayString = "Ctrl-Y";
            this.itmRedo.Size = new System.Drawing.Size(295, 26);
            this.itmRedo.Text = "Redo";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(292, 6);
            // 
            // itmIndent
            // 
            this.itmIndent.Name = "itmIndent";
            this.itmIndent.ShortcutKeyDisplayString = "Tab";
            this.itmIndent.Size = new System.Drawing.Size(295, 26);
            this.itmIndent.Text = "Increase Indent";
            // 
            // itmUnindent
            // 
            this.itmUnindent.Name = "itmUnindent";
            this.itmUnindent.ShortcutKeyDisplayString = "Shift-Tab";
            this.itmUnindent.Size = new System.Drawing.Size(295, 26);
            this.itmUnindent.Text = "Decrease Indent";
            // 
            // itmUppercase
            // 
            this.itmUppercase.Name = "itmUppercase";
            this.itmUppercase.ShortcutKeyDisplayString = "Ctrl-U";
            this.itmUppercase.Size = new System.Drawing.Size(295, 26);
            this.itmUppercase.Text = "Make Uppercase";
            // 
            // itmLowercase
            // 
            this.itmLowercase.Name = "itmLowercase";
            this.itmLowercase.ShortcutKeyDisplayString = "Ctrl-Shift-U";
            this.itmLowercase.Size = new System.Drawing.Size(295, 26);
            this.itmLowercase.Text = "Make Lowercase";
            // 
            // itmComment
            // 
            this.itmComment.Name = "itmComment";
            this.itmComment.ShortcutKeyDisplayString = "Ctrl-Shift-C";
            this.itmComment.Size = new System.Drawing.Size(295, 26);
            this.itmComment.Text = "Comment Selected";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(292, 6);
            // 
            // itmFind
            // 
            this.itmFind.Name = "itmFind";
            this.itmFind.ShortcutKeyDisplayString = "Ctrl-F";
            this.itmFind.Size = new System.Drawing.Size(295, 26);
            this.itmFind.Text = "Find";
            // 
            // itmFindNext
            // 
            this.itmFindNext.Name = "itmFindNext";
            this.itmFindNext.ShortcutKeyDisplayString = "F3";
            this.itmFindNext.Size = new System.Drawing.Size(295, 26);
            this.itmFindNext.Text = "Find Next";
            // 
            // itmReplace
            // 
            this.itmReplace.Name = "itmReplace";
            this.itmReplace.ShortcutKeyDisplayString = "Ctrl-H";
            this.itmReplace.Size = new System.Drawing.Size(295, 26);
            this.itmReplace.Text = "Replace";
            // 
            // itmGoto
            // 
            this.itmGoto.Name = "itmGoto";
            this.itmGoto.ShortcutKeyDisplayString = "Ctrl-G";
            this.itmGoto.Size = new System.Drawing.Size(295, 26);
            this.itmGoto.Text = "Go To Line";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(292, 6);
            // 
            // itmEnableMacros
            // 
            this.itmEnableMacros.Name = "itmEnableMacros";
            this.itmEnableMacros.Size = new System.Drawing.Size(295, 26);
            this.itmEnableMacros.Text = "Endble Macros";
            // 
            // itmMacrosManager
            // 
            this.itmMacrosManager.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmMacroRecord,
            this.itmMacroExecute,
            this.itmMacroClear});
            this.itmMacrosManager.Name = "itmMacrosManager";
            this.itmMacrosManager.Size = new System.Drawing.Size(295, 26);
            this.itmMacrosManager.Text = "Macros Manager";
            // 
            // itmMacroRecord
            // 
            this.itmMacroRecord.Name = "itmMacroRecord";
            this.itmMacroRecord.ShortcutKeyDisplayString = "Ctrl-M";
            this.itmMacroRecord.Size = new System.Drawing.Size(203, 26);
            this.itmMacroRecord.Text = "Start/Stop";
            this.itmMacroRecord.Click += new System.EventHandler(this.itmMacroRecord_Click);
            // 
            // itmMacroExecute
            // 
            this.itmMacroExecute.Name = "itmMacroExecute";
            this.itmMacroExecute.ShortcutKeyDisplayString = "Ctrl-E";
            this.itmMacroExecute.Size = new System.Drawing.Size(203, 26);
            this.itmMacroExecute.Text = "Execute";
            this.itmMacroExecute.Click += new System.EventHandler(this.itmMacroExecute_Click);
            // 
            // itmMacroClear
            // 
            this.itmMacroClear.Name = "itmMacroClear";
            this.itmMacroClear.Size = new System.Drawing.Size(203, 26);
            this.itmMacroClear.Text = "Clear";
            this.itmMacroClear.Click += new System.EventHandler(this.itmMacroClear_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(292, 6);
            // 
            // itmBookmarkLine
            // 
            this.itmBookmarkLine.Name = "itmBookmarkLine";
            this.itmBookmarkLine.ShortcutKeyDisplayString = "Ctrl-B";
            this.itmBookmarkLine.Size = new System.Drawing.Size(295, 26);
            this.itmBookmarkLine.Text = "Bookmark";
            // 
            // itmUnbookmarkLine
            // 
            this.itmUnbookmarkLine.Name = "itmUnbookmarkLine";
            this.itmUnbookmarkLine.ShortcutKeyDisplayString = "Ctrl-Shift-B";
            this.itmUnbookmarkLine.Size = new System.Drawing.Size(295, 26);
            this.itmUnbookmarkLine.Text = "Unbookmark";
            // 
            // itmNextBookmark
            // 
            this.itmNextBookmark.Name = "itmNextBookmark";
            this.itmNextBookmark.ShortcutKeyDisplayString = "Ctrl-N";
            this.itmNextBookmark.Size = new System.Drawing.Size(295, 26);
            this.itmNextBookmark.Text = "Next Bookmark";
            // 
            // itmPreviousBookmark
            // 
            this.itmPreviousBookmark.Name = "itmPreviousBookmark";
            this.itmPreviousBookmark.ShortcutKeyDisplayString = "Ctrl-Shift-N";
            this.itmPreviousBookmark.Size = new System.Drawing.Size(295, 26);
            this.itmPreviousBookmark.Text = "Previous Bookmark";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 38);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.sheetEditor);
            this.splitContainer1.Size = new System.Drawing.Size(1320, 620);
            this.splitContainer1.SplitterDistance = 550;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.treeMenu);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.sheetTree);
            this.splitContainer2.Size = new System.Drawing.Size(548, 618);
            this.splitContainer2.SplitterDistance = 248;
            this.splitContainer2.TabIndex = 1;
            // 
            // sheetTree
            // 
            this.sheetTree.Controls.Add(this.tabPage1);
            this.sheetTree.Controls.Add(this.tabPage2);
            this.sheetTree.Controls.Add(this.tabPage3);
            this.sheetTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sheetTree.Location = new System.Drawing.Point(0, 0);
            this.sheetTree.Name = "sheetTree";
            this.sheetTree.SelectedIndex = 0;
            this.sheetTree.Size = new System.Drawing.Size(548, 366);
            this.sheetTree.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.treeUI);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(540, 336);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "User interface";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // treeUI
            // 
            this.treeUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeUI.HideSelection = false;
            this.treeUI.HotTracking = true;
            this.treeUI.Location = new System.Drawing.Point(3, 3);
            this.treeUI.Name = "treeUI";
            this.treeUI.Size = new System.Drawing.Size(534, 330);
            this.treeUI.TabIndex = 0;
            this.treeUI.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTemplate_AfterSelect);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.treeGroups);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(540, 337);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Groups";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // treeGroups
            // 
            this.treeGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeGroups.HideSelection = false;
            this.treeGroups.HotTracking = true;
            this.treeGroups.Location = new System.Drawing.Point(3, 3);
            this.treeGroups.Name = "treeGroups";
            this.treeGroups.Size = new System.Drawing.Size(534, 331);
            this.treeGroups.TabIndex = 0;
            this.treeGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeGroups_AfterSelect);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.treeATs);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(540, 337);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "ATs";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // treeATs
            // 
            this.treeATs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeATs.HideSelection = false;
            this.treeATs.HotTracking = true;
            this.treeATs.Location = new System.Drawing.Point(3, 3);
            this.treeATs.Name = "treeATs";
            this.treeATs.Size = new System.Drawing.Size(534, 331);
            this.treeATs.TabIndex = 0;
            this.treeATs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeATs_AfterSelect);
            // 
            // sheetEditor
            // 
            this.sheetEditor.Controls.Add(this.tabCodeEditor);
            this.sheetEditor.Controls.Add(this.tabPreviewer);
            this.sheetEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sheetEditor.Location = new System.Drawing.Point(0, 0);
            this.sheetEditor.Name = "sheetEditor";
            this.sheetEditor.SelectedIndex = 0;
            this.sheetEditor.Size = new System.Drawing.Size(764, 618);
            this.sheetEditor.TabIndex = 4;
            // 
            // tabCodeEditor
            // 
            this.tabCodeEditor.Controls.Add(this.panel1);
            this.tabCodeEditor.Controls.Add(this.btnMinMax);
            this.tabCodeEditor.Controls.Add(this.tbCodeStatusBar);
            this.tabCodeEditor.Controls.Add(this.tbCode);
            this.tabCodeEditor.Location = new System.Drawing.Point(4, 26);
            this.tabCodeEditor.Name = "tabCodeEditor";
            this.tabCodeEditor.Padding = new System.Windows.Forms.Padding(3);
            this.tabCodeEditor.Size = new System.Drawing.Size(756, 588);
            this.tabCodeEditor.TabIndex = 0;
            this.tabCodeEditor.Text = "Code editor";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.lblCurrentFile);
            this.panel1.Location = new System.Drawing.Point(40, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(713, 22);
            this.panel1.TabIndex = 6;
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.AutoSize = true;
            this.lblCurrentFile.ForeColor = System.Drawing.Color.White;
            this.lblCurrentFile.Location = new System.Drawing.Point(12, 3);
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Size = new System.Drawing.Size(75, 19);
            this.lblCurrentFile.TabIndex = 2;
            this.lblCurrentFile.Text = "set in code";
            // 
            // btnMinMax
            // 
            this.btnMinMax.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnMinMax.Location = new System.Drawing.Point(4, 3);
            this.btnMinMax.Name = "btnMinMax";
            this.btnMinMax.Size = new System.Drawing.Size(30, 22);
            this.btnMinMax.TabIndex = 5;
            this.btnMinMax.Text = "9";
            this.btnMinMax.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttExpandCollapse.SetToolTip(this.btnMinMax, "Expand/Collapse Navigation panel  Ctrl-F12");
            this.btnMinMax.UseVisualStyleBackColor = true;
            this.btnMinMax.Click += new System.EventHandler(this.btnMinMax_Click);
            // 
            // tbCodeStatusBar
            // 
            this.tbCodeStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCodeStatusBar.BackColor = System.Drawing.Color.Gray;
            this.tbCodeStatusBar.ColumnCount = 4;
            this.tbCodeStatusBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.72934F));
            this.tbCodeStatusBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.27066F));
            this.tbCodeStatusBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tbCodeStatusBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tbCodeStatusBar.Controls.Add(this.lblFileModified, 0, 0);
            this.tbCodeStatusBar.Controls.Add(this.lblFileColumnNum, 3, 0);
            this.tbCodeStatusBar.Controls.Add(this.lblFileLineNum, 2, 0);
            this.tbCodeStatusBar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbCodeStatusBar.Location = new System.Drawing.Point(6, 558);
            this.tbCodeStatusBar.Name = "tbCodeStatusBar";
            this.tbCodeStatusBar.RowCount = 1;
            this.tbCodeStatusBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbCodeStatusBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbCodeStatusBar.Size = new System.Drawing.Size(751, 24);
            this.tbCodeStatusBar.TabIndex = 4;
            // 
            // lblFileModified
            // 
            this.lblFileModified.AutoSize = true;
            this.lblFileModified.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileModified.ForeColor = System.Drawing.Color.Yellow;
            this.lblFileModified.Location = new System.Drawing.Point(3, 0);
            this.lblFileModified.Name = "lblFileModified";
            this.lblFileModified.Size = new System.Drawing.Size(283, 24);
            this.lblFileModified.TabIndex = 0;
            this.lblFileModified.Text = "set in code";
            this.lblFileModified.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileColumnNum
            // 
            this.lblFileColumnNum.AutoSize = true;
            this.lblFileColumnNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileColumnNum.ForeColor = System.Drawing.Color.White;
            this.lblFileColumnNum.Location = new System.Drawing.Point(663, 0);
            this.lblFileColumnNum.Name = "lblFileColumnNum";
            this.lblFileColumnNum.Size = new System.Drawing.Size(85, 24);
            this.lblFileColumnNum.TabIndex = 2;
            this.lblFileColumnNum.Text = "Col 100";
            this.lblFileColumnNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFileLineNum
            // 
            this.lblFileLineNum.AutoSize = true;
            this.lblFileLineNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileLineNum.ForeColor = System.Drawing.Color.White;
            this.lblFileLineNum.Location = new System.Drawing.Point(573, 0);
            this.lblFileLineNum.Name = "lblFileLineNum";
            this.lblFileLineNum.Size = new System.Drawing.Size(84, 24);
            this.lblFileLineNum.TabIndex = 1;
            this.lblFileLineNum.Text = "Line 100";
            this.lblFileLineNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPreviewer
            // 
            this.tabPreviewer.AutoScroll = true;
            this.tabPreviewer.Controls.Add(this.panelPreviewer);
            this.tabPreviewer.Controls.Add(this.panelToolbarPreviewer);
            this.tabPreviewer.Location = new System.Drawing.Point(4, 26);
            this.tabPreviewer.Name = "tabPreviewer";
            this.tabPreviewer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPreviewer.Size = new System.Drawing.Size(756, 588);
            this.tabPreviewer.TabIndex = 1;
            this.tabPreviewer.Text = "Previewer";
            this.tabPreviewer.UseVisualStyleBackColor = true;
            // 
            // panelPreviewer
            // 
            this.panelPreviewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreviewer.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreviewer.Location = new System.Drawing.Point(6, 30);
            this.panelPreviewer.Name = "panelPreviewer";
            this.panelPreviewer.Size = new System.Drawing.Size(747, 548);
            this.panelPreviewer.TabIndex = 1;
            // 
            // panelToolbarPreviewer
            // 
            this.panelToolbarPreviewer.BackColor = System.Drawing.Color.DarkGray;
            this.panelToolbarPreviewer.Controls.Add(this.btnPreviousPreviewer);
            this.panelToolbarPreviewer.Controls.Add(this.lblPreviewerTitle);
            this.panelToolbarPreviewer.Controls.Add(this.btnMinMax_Copy);
            this.panelToolbarPreviewer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbarPreviewer.Location = new System.Drawing.Point(3, 3);
            this.panelToolbarPreviewer.Name = "panelToolbarPreviewer";
            this.panelToolbarPreviewer.Size = new System.Drawing.Size(750, 25);
            this.panelToolbarPreviewer.TabIndex = 0;
            // 
            // btnPreviousPreviewer
            // 
            this.btnPreviousPreviewer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousPreviewer.Enabled = false;
            this.btnPreviousPreviewer.Location = new System.Drawing.Point(609, 0);
            this.btnPreviousPreviewer.Name = "btnPreviousPreviewer";
            this.btnPreviousPreviewer.Size = new System.Drawing.Size(137, 22);
            this.btnPreviousPreviewer.TabIndex = 7;
            this.btnPreviousPreviewer.Text = "ESC to parent form";
            this.btnPreviousPreviewer.UseVisualStyleBackColor = true;
            this.btnPreviousPreviewer.Click += new System.EventHandler(this.btnPreviousPreviewer_Click);
            // 
            // lblPreviewerTitle
            // 
            this.lblPreviewerTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreviewerTitle.AutoEllipsis = true;
            this.lblPreviewerTitle.ForeColor = System.Drawing.Color.White;
            this.lblPreviewerTitle.Location = new System.Drawing.Point(48, 4);
            this.lblPreviewerTitle.Name = "lblPreviewerTitle";
            this.lblPreviewerTitle.Size = new System.Drawing.Size(555, 19);
            this.lblPreviewerTitle.TabIndex = 8;
            this.lblPreviewerTitle.Text = "set in code";
            this.lblPreviewerTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnMinMax_Copy
            // 
            this.btnMinMax_Copy.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnMinMax_Copy.Location = new System.Drawing.Point(0, 1);
            this.btnMinMax_Copy.Name = "btnMinMax_Copy";
            this.btnMinMax_Copy.Size = new System.Drawing.Size(30, 22);
            this.btnMinMax_Copy.TabIndex = 6;
            this.btnMinMax_Copy.Text = "9";
            this.btnMinMax_Copy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttExpandCollapse.SetToolTip(this.btnMinMax_Copy, "Expand/Collapse Navigation panel  Ctrl-F12");
            this.btnMinMax_Copy.UseVisualStyleBackColor = true;
            this.btnMinMax_Copy.Click += new System.EventHandler(this.btnMinMax_Copy_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Clarion version:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbClaVersions
            // 
            this.cbClaVersions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbClaVersions.FormattingEnabled = true;
            this.cbClaVersions.Location = new System.Drawing.Point(100, 7);
            this.cbClaVersions.Name = "cbClaVersions";
            this.cbClaVersions.Size = new System.Drawing.Size(83, 25);
            this.cbClaVersions.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 24);
            this.label3.TabIndex = 5;
            this.label3.Text = "Paths to search include files:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemplateFolders
            // 
            this.lblTemplateFolders.AutoSize = true;
            this.lblTemplateFolders.Location = new System.Drawing.Point(173, 0);
            this.lblTemplateFolders.Name = "lblTemplateFolders";
            this.lblTemplateFolders.Size = new System.Drawing.Size(75, 19);
            this.lblTemplateFolders.TabIndex = 6;
            this.lblTemplateFolders.Text = "set in code";
            this.lblTemplateFolders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.15152F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84.84849F));
            this.tableLayoutPanel1.Controls.Add(this.lblTemplateFolders, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(189, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1123, 24);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // TplEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1320, 659);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbClaVersions);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "TplEditor";
            this.Text = "Template editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TplEditor_FormClosing);
            this.Load += new System.EventHandler(this.TplTreeView_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TplEditor_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tbCode)).EndInit();
            this.mnuFCTB.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.sheetTree.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.sheetEditor.ResumeLayout(false);
            this.tabCodeEditor.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tbCodeStatusBar.ResumeLayout(false);
            this.tbCodeStatusBar.PerformLayout();
            this.tabPreviewer.ResumeLayout(false);
            this.panelToolbarPreviewer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeMenu;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView treeUI;
        private System.Windows.Forms.TabControl sheetTree;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TreeView treeGroups;
        private FastColoredTextBoxNS.FastColoredTextBox tbCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbClaVersions;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTemplateFolders;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TreeView treeATs;
        private System.Windows.Forms.TabControl sheetEditor;
        private System.Windows.Forms.TabPage tabCodeEditor;
        private System.Windows.Forms.TabPage tabPreviewer;
        private System.Windows.Forms.TableLayoutPanel tbCodeStatusBar;
        private System.Windows.Forms.Label lblFileModified;
        private System.Windows.Forms.Label lblFileLineNum;
        private System.Windows.Forms.Label lblFileColumnNum;
        private System.Windows.Forms.Button btnMinMax;
        private System.Windows.Forms.ContextMenuStrip mnuFCTB;
        private System.Windows.Forms.ToolStripMenuItem itmFind;
        private System.Windows.Forms.ToolStripMenuItem itmUndo;
        private System.Windows.Forms.ToolStripMenuItem itmRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem itmGoto;
        private System.Windows.Forms.ToolStripMenuItem itmReplace;
        private System.Windows.Forms.ToolStripMenuItem itmFindNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem itmMacrosManager;
        private System.Windows.Forms.ToolStripMenuItem itmMacroRecord;
        private System.Windows.Forms.ToolStripMenuItem itmMacroExecute;
        private System.Windows.Forms.ToolStripMenuItem itmMacroClear;
        private System.Windows.Forms.ToolStripMenuItem itmEnableMacros;
        private System.Windows.Forms.ToolTip ttExpandCollapse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem itmBookmarkLine;
        private System.Windows.Forms.ToolStripMenuItem itmUnbookmarkLine;
        private System.Windows.Forms.ToolStripMenuItem itmNextBookmark;
        private System.Windows.Forms.ToolStripMenuItem itmPreviousBookmark;
        private System.Windows.Forms.ToolStripMenuItem itmComment;
        private System.Windows.Forms.ToolStripMenuItem itmUppercase;
        private System.Windows.Forms.ToolStripMenuItem itmLowercase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripMenuItem itmIndent;
        private System.Windows.Forms.ToolStripMenuItem itmUnindent;
        private System.Windows.Forms.Panel panelPreviewer;
        private System.Windows.Forms.Panel panelToolbarPreviewer;
        private System.Windows.Forms.Button btnMinMax_Copy;
        private System.Windows.Forms.Button btnPreviousPreviewer;
        private System.Windows.Forms.Label lblPreviewerTitle;

    }
} 
