/*
 * Builds a read-only Windows Forms preview of a template item tree. The constructor docks the
 * previewer into a host control and sets up one shared context menu. It then walks the TreeNode
 * children recursively through AddChildren, turning each item's TplItemType, and for prompts the
 * parsed prompt type, into labels, text boxes, combos, group boxes or tab controls. Every created
 * control keeps its TreeNode in Tag and uses the shared menu, so "View Code" and button clicks can
 * raise ViewCode or OpenChildPreviewer with that node. Layout is a single stacked column: each
 * control must be added to its parent before SetControlLocation puts it below its lowest sibling,
 * and containers are resized after their children exist.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;

namespace VisualTemplateEditor
{
	public class TplPreviewer : UserControl
	{
		/// <summary>
		/// Column layout: promptXPos = 200 + 20 = 220, so prompt controls span 220 to 360, and
		/// btnXPos = 220 + 140 + 4 = 364 puts the side button just past them.
		/// </summary>
		const int labelWidth = 200;
		const int promptWidth = 140;
		const int spaceAfterLabel = 20;
		const int promptXPos = labelWidth + spaceAfterLabel;
		const int btnXPos = promptXPos + promptWidth + 4;
		const int btnWidth = 24;
		const int xMargin = 10;
		/// <summary>
		/// Vertical padding added under group boxes and sheets, used as the top offset of the first
		/// control in a group box, and counted as the tab strip height in AdjustSheetHeight.
		/// </summary>
		const int yMargin = 14;
		const bool ShowHidden = false;

		ContextMenuStrip menuPreviewer;
		ToolStripMenuItem itmViewCode;

		public delegate void ViewCodeDelegate( TreeNode node );

		public event ViewCodeDelegate ViewCode;

		public delegate void OpenChildPreviewerDelegate( TreeNode node );

		public event OpenChildPreviewerDelegate OpenChildPreviewer;

		public TplPreviewer( TreeNode parentNode, Control parentControl )
		{
			// Layout of the host stays suspended while the whole tree of controls is built, and
			// resumes only after AddChildren returns.
			parentControl.SuspendLayout();
			parentControl.Controls.Add( this );
			// Only the host font's family and size are copied, so style such as bold is not
			// inherited.
			this.Font = new Font( parentControl.Font.FontFamily, parentControl.Font.Size );
			this.Dock = DockStyle.Fill;
			this.BackColor = SystemColors.Control;
			this.AutoScroll = true;
			// 
			// menuPreviewer
			// 
			this.menuPreviewer = new System.Windows.Forms.ContextMenuStrip();
			this.itmViewCode = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPreviewer.SuspendLayout();
			this.menuPreviewer.ImageScalingSize = new System.Drawing.Size( 20, 20 );
			this.menuPreviewer.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.itmViewCode} );
			this.menuPreviewer.Name = "menuPreviewer";
			this.menuPreviewer.Size = new System.Drawing.Size( 156, 30 );
			// The handler dispatches on the item's Name, so the Name set below must match the case
			// label in menuPreviewer_ItemClicked.
			this.menuPreviewer.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler( this.menuPreviewer_ItemClicked );
			// 
			// itmViewCode
			// 
			this.itmViewCode.Name = "itmViewCode";
			this.itmViewCode.Size = new System.Drawing.Size( 155, 26 );
			this.itmViewCode.Text = "View Code";
			this.menuPreviewer.ResumeLayout();

			// The previewer itself is the root container; top-level items become its direct
			// children.
			AddChildren( this, parentNode );

			parentControl.ResumeLayout();

			Title = parentNode.Text;
		}

		string title;

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		void menuPreviewer_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
		{
			switch ( e.ClickedItem.Name )
			{
				case "itmViewCode":
					// SourceControl is the control the menu was opened on; its Tag holds the
					// TreeNode stored by the Create methods, and controls without a Tag raise
					// nothing.
					if ( menuPreviewer.SourceControl != null && menuPreviewer.SourceControl.Tag != null )
						ViewCode( (TreeNode)menuPreviewer.SourceControl.Tag );
					break;
			}
		}

		/// <summary>
		/// Each child node's Tag must be a TplItem, since it is cast directly. Item types not
		/// listed in the switch, such as Group or Code, produce no control. The container creators
		/// call back into AddChildren, which is how the recursion descends the tree.
		/// </summary>
		void AddChildren( Control parentControl, TreeNode parentNode )
		{
			TplItem tplItem;
			ItemParser prtPrompt;

			foreach ( TreeNode node in parentNode.Nodes )
			{
				tplItem = (TplItem)node.Tag;
				prtPrompt = new ItemParser( tplItem );
				switch ( tplItem.Type )
				{
					case TplItemType.Sheet:
						CreateSheet( parentControl, node );
						break;
					case TplItemType.Tab:
						CreateTab( parentControl, node, prtPrompt );
						break;
					case TplItemType.Boxed:
						CreateBoxed( parentControl, node, prtPrompt );
						break;
					case TplItemType.Enable:
						CreateEnabled( parentControl, node, prtPrompt );
						break;
					case TplItemType.Button:
						CreateButton( parentControl, node, prtPrompt );
						break;
					case TplItemType.Display:
						CreateDisplay( parentControl, node, prtPrompt );
						break;
					case TplItemType.Prompt:
						CreatePrompt( parentControl, node, prtPrompt );
						break;
				}
			}
		}

		/// <summary>
		/// Upper-casing makes the prompt type match case-insensitively. Most types that need a
		/// value plus a picker share CreateDialog, which builds a label, a text box and a "..."
		/// button.
		/// </summary>
		void CreatePrompt( Control parentControl, TreeNode node, ItemParser parser )
		{
			switch ( parser.PromptType.ToUpper() )
			{
				case "CHECK":
					CreateCheck( parentControl, node, parser );
					break;
				case "COLOR":
					CreateDialog( parentControl, node, parser );
					break;
				case "COMPONENT":
					CreateDialog( parentControl, node, parser );
					break;
				case "DROP":
					CreateDrop( parentControl, node, parser );
					break;
				case "EDIT":
					CreateDialog( parentControl, node, parser );
					break;
				case "EMBED":
					CreateEmbed( parentControl, node, parser );
					break;
				case "EXPR":
					CreateExpr( parentControl, node, parser );
					break;
				case "FIELD":
					CreateDialog( parentControl, node, parser );
					break;
				case "FILE":
					CreateDialog( parentControl, node, parser );
					break;
				case "FONTDIALOG":
					CreateDialog( parentControl, node, parser );
					break;
				case "FORMAT":
					CreateDialog( parentControl, node, parser );
					break;
				case "FROM":
					CreateFrom( parentControl, node, parser );
					break;
				case "ICON":
					CreateDialog( parentControl, node, parser );
					break;
				case "KEY":
					CreateDialog( parentControl, node, parser );
					break;
				case "KEYCODE":
					CreateDialog( parentControl, node, parser );
					break;
				case "OPENDIALOG":
					CreateDialog( parentControl, node, parser );
					break;
				case "OPTFIELD":
					CreateDialog( parentControl, node, parser );
					break;
				case "OPTION":
					CreateOption( parentControl, node, parser );
					break;
				case "PICTURE":
					CreateDialog( parentControl, node, parser );
					break;
				case "PROCEDURE":
					CreateProcedure( parentControl, node, parser );
					break;
				case "RADIO":
					// The search runs backwards, so the most recently added GroupBox among the
					// parent's controls receives the radio, and that box is then regrown. When
					// radio nodes are children of an OPTION node, AddChildren passes the option's
					// box itself as parent; no nested box is found, so CreateRadio receives the
					// box directly.
					bool found = false;
					for ( int i = parentControl.Controls.Count - 1; i >= 0; --i )
					{
						Control ctrl = parentControl.Controls[i];
						if ( ctrl is GroupBox )
						{
							CreateRadio( ctrl, node, parser );
							AdjustBoxHeight( (GroupBox)ctrl );
							found = true;
							break;
						}
					}
					if ( !found ) CreateRadio( parentControl, node, parser );
					break;
				case "SAVEDIALOG":
					CreateDialog( parentControl, node, parser );
					break;
				case "SPIN":
					CreateSpin( parentControl, node, parser );
					break;
				case "TEXT":
					CreateText( parentControl, node, parser );
					break;
				default:
					// Handle undocument prompt types
					if ( !String.IsNullOrEmpty( parser.PromptType ) && parser.PromptType[0] == '@' )
						CreateEntry( parentControl, node, parser );
					break;
			}
		} // CreatePrompt

		/// <summary>
		/// The label must be added to its parent before SetControlLocation, because placement reads
		/// Parent and the siblings. Callers use the returned label's Y as the row for the matching
		/// input control.
		/// </summary>
		Label CreatePromptLabel( Control parentControl, ItemParser parser )
		{
			Label label = new Label();
			parentControl.Controls.Add( label );
			label.Text = parser.Text;
			SetControlLocation( label );
			label.Width = labelWidth;
			label.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			return label;
		} // CreatePromptLabel

		/// <summary>
		/// The caller adds the button to a parent. It is placed on the given row at btnXPos rather
		/// than stacked, but its bottom still counts when later siblings are stacked.
		/// </summary>
		Button CreatePromptButton( TreeNode node, int y, string text )
		{
			Button btn = new Button();
			btn.Tag = node;
			btn.ContextMenuStrip = menuPreviewer;
			btn.Text = text;
			btn.Location = new Point( btnXPos, y );
			btn.Width = btnWidth;
			return btn;
		} // CreatePromptButton

		/// <summary>
		/// Embed prompts show only a label and a "..." button, with no value field.
		/// </summary>
		void CreateEmbed( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt; Button btnPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			btnPrompt = CreatePromptButton( node, lblPrompt.Location.Y, "..." );
			parentControl.Controls.Add( btnPrompt );
		} // CreateEmbed

		void CreateEntry( Control parentControl, TreeNode node, ItemParser parser )
		{ // txtPrompt @foo NAME DBF Character Length 30
			Label lblPrompt;
			TextBox txtPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt = new TextBox();
			txtPrompt.Tag = node;
			txtPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt.Multiline = false;
			txtPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( txtPrompt );
			// The field is placed on the label's row directly instead of through
			// SetControlLocation, so it sits beside the label; the next control stacks below the
			// taller of the two.
			txtPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			txtPrompt.Width = promptWidth;
		} // CreateEntry

		/// <summary>
		/// Same layout as an entry, plus an "E" button on the row.
		/// </summary>
		void CreateExpr( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt; TextBox txtPrompt;	Button btnPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt = new TextBox();
			txtPrompt.Tag = node;
			txtPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt.Multiline = false;
			txtPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( txtPrompt );
			txtPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			txtPrompt.Width = promptWidth;
			btnPrompt = CreatePromptButton( node, lblPrompt.Location.Y, "E" );
			parentControl.Controls.Add( btnPrompt );
		} // CreateExpr

		void CreateDialog( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt; TextBox txtPrompt;	Button btnPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt = new TextBox();
			txtPrompt.Tag = node;
			txtPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt.Multiline = false;
			txtPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( txtPrompt );
			txtPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			txtPrompt.Width = promptWidth;
			btnPrompt = CreatePromptButton( node, lblPrompt.Location.Y, "..." );
			parentControl.Controls.Add( btnPrompt );
		} // CreateDialog

		/// <summary>
		/// A numeric spinner on the label's row, seeded with the parser's default text.
		/// </summary>
		void CreateSpin( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt;
			NumericUpDown spnPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			spnPrompt = new NumericUpDown();
			spnPrompt.Tag = node;
			spnPrompt.ContextMenuStrip = menuPreviewer;
			spnPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( spnPrompt );
			spnPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			spnPrompt.Width = promptWidth;
		} // CreateSpin

		void CreateProcedure( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt; ComboBox cboPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			cboPrompt = new ComboBox();
			cboPrompt.Tag = node;
			cboPrompt.ContextMenuStrip = menuPreviewer;
			cboPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( cboPrompt );
			cboPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			cboPrompt.Width = promptWidth;
			cboPrompt.SelectedText = "";
		} // CreateProcedure

		void CreateFrom( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt; ComboBox cboPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			cboPrompt = new ComboBox();
			cboPrompt.Tag = node;
			cboPrompt.ContextMenuStrip = menuPreviewer;
			cboPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( cboPrompt );
			cboPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			cboPrompt.Width = promptWidth;
			cboPrompt.SelectedText = "";
		} // CreateFrom

		void CreateDrop( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt; ComboBox cboPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			cboPrompt = new ComboBox();
			cboPrompt.Tag = node;
			cboPrompt.ContextMenuStrip = menuPreviewer;
			cboPrompt.Text = parser.PromptDefaultText;
			// The parser's DropSource supplies the combo's list items.
			cboPrompt.DataSource = parser.DropSource;
			parentControl.Controls.Add( cboPrompt );
			cboPrompt.Location = new Point( promptXPos, lblPrompt.Location.Y );
			cboPrompt.Width = promptWidth;
			cboPrompt.SelectedText = "";
		} // CreateDrop

		/// <summary>
		/// A check prompt has no separate label; the check box carries the text and stretches with
		/// the parent's width through its right anchor.
		/// </summary>
		void CreateCheck( Control parentControl, TreeNode node, ItemParser parser )
		{
			CheckBox chkPrompt = new CheckBox();
			chkPrompt.Tag = node;
			chkPrompt.ContextMenuStrip = menuPreviewer;
			chkPrompt.Text = parser.Text;
			chkPrompt.CheckAlign = ContentAlignment.MiddleLeft;
			parentControl.Controls.Add( chkPrompt );
			SetControlLocation( chkPrompt );
			chkPrompt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		} // CreateCheck

		void CreateText( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblPrompt;
			TextBox txtPrompt;
			lblPrompt = CreatePromptLabel( parentControl, parser );
			lblPrompt.Tag = node;
			lblPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt = new TextBox();
			txtPrompt.Tag = node;
			txtPrompt.Multiline = true;
			txtPrompt.ContextMenuStrip = menuPreviewer;
			txtPrompt.Text = parser.PromptDefaultText;
			parentControl.Controls.Add( txtPrompt );
			// A text prompt goes under its label instead of beside it and spans to the end of the
			// prompt column. For example, with the label at X = 10 the width is 220 - 10 + 140 =
			// 350.
			txtPrompt.Location = new Point( lblPrompt.Location.X, lblPrompt.Location.Y + lblPrompt.Height );
			txtPrompt.Width = promptXPos - lblPrompt.Location.X + promptWidth;
			txtPrompt.Height = 100;
			txtPrompt.ScrollBars = ScrollBars.Vertical;
		} // CreateText

		/// <summary>
		/// Only items that are both inline and multi get the list editor. Every other button is a
		/// single autosized button that raises OpenChildPreviewer for its node when clicked.
		/// </summary>
		void CreateButton( Control parentControl, TreeNode node, ItemParser parser )
		{
			if ( parser.ButtonInline && parser.ButtonMulti )
			{
				CreateButtonInlineMulti( parentControl, node, parser );
			}
			else
			{
				Button btnPrompt = new Button();
				btnPrompt.Tag = node;
				btnPrompt.ContextMenuStrip = menuPreviewer;
				btnPrompt.AutoSize = true;
				btnPrompt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				btnPrompt.Text = parser.Text;
				parentControl.Controls.Add( btnPrompt );
				SetControlLocation( btnPrompt );
				btnPrompt.Click += OnOpenChildForm;
			}
		} // CreateButton

		/// <summary>
		/// Builds a list with a row of buttons under it. Only the list and Insert are stacked with
		/// SetControlLocation; each later button is chained 2 pixels to the right of the previous
		/// one. The list's double-click, Insert, Properties and Delete all raise OpenChildPreviewer
		/// for the same node.
		/// </summary>
		void CreateButtonInlineMulti( Control parentControl, TreeNode node, ItemParser parser )
		{
			// Create List
			ListBox lstPrompts = new ListBox();
			lstPrompts.Tag = node;
			lstPrompts.ContextMenuStrip = menuPreviewer;
			parentControl.Controls.Add( lstPrompts );
			SetControlLocation( lstPrompts );
			// Same width rule as a text prompt, ending at 220 + 140 = 360.
			lstPrompts.Width = promptXPos - lstPrompts.Location.X + promptWidth;
			lstPrompts.Height = promptWidth;
			lstPrompts.DoubleClick += OnOpenChildForm;

			Button btnInsert = new Button();
			btnInsert.Tag = node;
			btnInsert.ContextMenuStrip = menuPreviewer;
			btnInsert.Text = "Insert";
			parentControl.Controls.Add( btnInsert );
			SetControlLocation( btnInsert );
			btnInsert.Click += OnOpenChildForm;

			Button btnProperties = new Button();
			btnProperties.Tag = node;
			btnProperties.ContextMenuStrip = menuPreviewer;
			btnProperties.Text = "Properties";
			parentControl.Controls.Add( btnProperties );
			btnProperties.Location = new Point( btnInsert.Location.X + btnInsert.Width + 2, btnInsert.Location.Y );
			btnProperties.Click += OnOpenChildForm;

			Button btnDelete = new Button();
			btnDelete.Tag = node;
			btnDelete.ContextMenuStrip = menuPreviewer;
			btnDelete.Text = "Delete";
			parentControl.Controls.Add( btnDelete );
			btnDelete.Location = new Point( btnProperties.Location.X + btnProperties.Width + 2, btnProperties.Location.Y );
			btnDelete.Click += OnOpenChildForm;

			Button btnUp = new Button();
			btnUp.Tag = node;
			btnUp.ContextMenuStrip = menuPreviewer;
			btnUp.AutoSize = true;
			btnUp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnUp.Text = "й";
			btnUp.Font = new Font( "Wingdings", 10 );
			parentControl.Controls.Add( btnUp );
			btnUp.Location = new Point( btnDelete.Location.X + btnDelete.Width + 2, btnDelete.Location.Y );
			btnUp.Width = 32;

			Button btnDown = new Button();
			btnDown.Tag = node;
			btnDown.ContextMenuStrip = menuPreviewer;
			btnDown.AutoSize = true;
			btnDown.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			btnDown.Text = "к";
			btnDown.Font = new Font( "Wingdings", 10 );
			parentControl.Controls.Add( btnDown );
			btnDown.Location = new Point( btnUp.Location.X + btnUp.Width + 2, btnUp.Location.Y );
			btnDown.Width = 32;
		} // CreateButtonInlineMulti

		/// <summary>
		/// Every sender handled here was given its TreeNode in Tag, and the event passes that node
		/// out to the handler.
		/// </summary>
		void OnOpenChildForm( object sender, EventArgs e )
		{
			Control ctrl = (Control)sender;
			TreeNode node = (TreeNode)ctrl.Tag;
			OpenChildPreviewer( node );
		}

		/// <summary>
		/// A display item is a static label that stretches with the parent's width.
		/// </summary>
		void CreateDisplay( Control parentControl, TreeNode node, ItemParser parser )
		{
			Label lblDisplay = new Label();
			lblDisplay.Tag = node;
			lblDisplay.ContextMenuStrip = menuPreviewer;
			lblDisplay.Text = parser.Text;
			parentControl.Controls.Add( lblDisplay );
			SetControlLocation( lblDisplay );
			lblDisplay.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		} // CreateDisplay

		/// <summary>
		/// A hidden box returns before AddChildren, so its whole subtree is left out of the
		/// preview. Children are added before the box is placed and sized, because AdjustBoxHeight
		/// measures them. Placing the box afterwards is still correct, because its position depends
		/// only on its siblings.
		/// </summary>
		void CreateBoxed( Control parentControl, TreeNode node, ItemParser parser )
		{
			if ( parser.BoxedHide ) return;

			GroupBox box = new GroupBox();
			box.Tag = node;
			box.ContextMenuStrip = menuPreviewer;
			box.Text = parser.Text;
			box.SuspendLayout();
			parentControl.Controls.Add( box );
			box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			AddChildren( box, node );
			SetControlLocation( box );
			AdjustBoxHeight( box );
			box.ResumeLayout( false );
		} // CreateBoxed

		/// <summary>
		/// Built like a boxed group but never hidden; its child radio prompts land inside it
		/// through the RADIO branch.
		/// </summary>
		void CreateOption( Control parentControl, TreeNode node, ItemParser parser )
		{
			GroupBox box = new GroupBox();
			box.Tag = node;
			box.ContextMenuStrip = menuPreviewer;
			box.Text = parser.Text;
			box.SuspendLayout();
			parentControl.Controls.Add( box );
			box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			AddChildren( box, node );
			SetControlLocation( box );
			AdjustBoxHeight( box );
			box.ResumeLayout( false );
		} // CreateOption

		/// <summary>
		/// Radios are created only inside a GroupBox; any other parent adds nothing.
		/// </summary>
		void CreateRadio( Control parentControl, TreeNode node, ItemParser parser )
		{
			Debug.Assert( parentControl is GroupBox );
			if ( !(parentControl is GroupBox) ) return;

			RadioButton optButton = new RadioButton();
			optButton.Tag = node;
			optButton.ContextMenuStrip = menuPreviewer;
			optButton.Text = parser.Text;
			parentControl.Controls.Add( optButton );
			SetControlLocation( optButton );
			optButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		} // CreateRadio

		/// <summary>
		/// An enable item has no control of its own; its children are laid out directly in the
		/// current parent.
		/// </summary>
		void CreateEnabled( Control parentControl, TreeNode node, ItemParser parser )
		{
			AddChildren( parentControl, node );
		} // CreateEnabled

		/// <summary>
		/// A tab page is created only when the parent is the TabControl built by CreateSheet. Its
		/// children stack from the top of the page.
		/// </summary>
		void CreateTab( Control parentControl, TreeNode node, ItemParser parser )
		{
			Debug.Assert( parentControl is TabControl );
			if ( !(parentControl is TabControl) ) return;

			TabPage page = new TabPage( parser.Text );
			page.Tag = node;
			page.ContextMenuStrip = menuPreviewer;
			page.SuspendLayout();
			parentControl.Controls.Add( page );
			page.Dock = DockStyle.Fill;
			AddChildren( page, node );
			page.ResumeLayout( false );
		} // CreateTab

		/// <summary>
		/// The tab control's pages are created by the recursion, and only then is the control
		/// placed and sized to its tallest page.
		/// </summary>
		void CreateSheet( Control parentControl, TreeNode node )
		{
			TabControl sheet = new TabControl();
			sheet.Tag = node;
			sheet.ContextMenuStrip = menuPreviewer;
			sheet.SuspendLayout();
			parentControl.Controls.Add( sheet );
			sheet.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			AddChildren( sheet, node );
			SetControlLocation( sheet );
			AdjustSheetHeight( sheet );
			sheet.ResumeLayout( false );
		} // CreateSheet

		/// <summary>
		/// Height is the lowest control bottom across all pages, starting from 20, plus one yMargin
		/// of padding and one for the tab strip. For example, a lowest bottom of 180 gives 180 + 14
		/// + 14 = 208, and an empty sheet gets 20 + 28 = 48.
		/// </summary>
		static void AdjustSheetHeight( TabControl sheet )
		{
			int maxYPos = spaceAfterLabel;
			foreach ( TabPage page in sheet.TabPages )
			{
				foreach ( Control ctrl in page.Controls )
				{
					if ( ctrl.Location.Y + ctrl.Height > maxYPos )
						maxYPos = ctrl.Location.Y + ctrl.Height;
				}
			}
			int tabHeight = yMargin;
			sheet.Height = maxYPos + yMargin + tabHeight;
		} // AdjustSheetHeight

		/// <summary>
		/// Height is the lowest child bottom, at least 20, plus 14 of padding: children ending at
		/// 90 give 104, and an empty box gets 34. The height is recomputed after each radio is
		/// added.
		/// </summary>
		static void AdjustBoxHeight( GroupBox box )
		{
			int maxYPos = spaceAfterLabel;
			foreach ( Control ctrl in box.Controls )
			{
				if ( ctrl.Location.Y + ctrl.Height > maxYPos ) maxYPos = ctrl.Location.Y + ctrl.Height;
			}
			box.Height = maxYPos + yMargin;
		} // AdjustBoxHeight

		/// <summary>
		/// X depends on the parent: in a GroupBox it is the box's own X plus 10, in a TabPage the
		/// tab control's X plus 10, and otherwise the control's current X. Y is the largest of the
		/// current Y and every other sibling's bottom; for example, siblings ending at 20 and 43
		/// put the control at Y = 43.
		/// </summary>
		public static void SetControlLocation( Control ctrl )
		{
			//
			// check if this is not the first control on the form
			// if so place it below the lowest sibling
			//
			Control prtParent = ctrl.Parent;
			// A control not yet added to a parent is left where it is.
			if ( prtParent == null ) return;
			int newXPos = ctrl.Location.X;
			int newYPos = ctrl.Location.Y;
			if ( prtParent is GroupBox )
				newXPos = prtParent.Location.X + xMargin;
			else if ( prtParent is TabPage )
				newXPos = prtParent.Parent.Location.X + xMargin;
			int ctrlBottom;
			foreach ( Control child in prtParent.Controls )
			{
				if ( child.Equals( ctrl ) )
					continue;
				ctrlBottom = child.Location.Y + child.Height;
				if ( ctrlBottom > newYPos )
					newYPos = ctrlBottom;
			}
			// The first control in a group box is moved from 0 down to 14 so it sits below the box
			// caption.
			if ( newYPos == 0 && prtParent is GroupBox ) newYPos += yMargin;
			ctrl.Location = new Point( newXPos, newYPos );
		} // SetControlLocation

	} // class TplPreviewer
}
