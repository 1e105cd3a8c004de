/*
 * Helpers shared by the test classes. Files go into a fresh temp folder per call, and controls and
 * private fields are found by name. Input is delivered by calling the protected Control.WndProc or
 * ToolStrip.OnItemClicked through reflection rather than a real message queue. Each input helper
 * ends with Application.DoEvents so work the handlers post runs before the caller asserts.
 * Parallel runs are turned off below because the tests share the ini file, static config, the
 * cursor and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VisualTemplateEditor.Tests
{
    /// <summary>Drives the forms as a user does: template files on disk, keys and clicks through the controls.</summary>
    static class Ui
    {
        public static string Folder()
        {
            // A GUID in N format gives a name no other run shares.
            string folder = Path.Combine(Path.GetTempPath(), "vte-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Write(string folder, string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        public static TplEditor Open(string tplFile)
        {
            // Shows the editor and pumps messages so it has loaded the template before returning.
            var editor = new TplEditor(tplFile);
            editor.Show();
            Application.DoEvents();
            return editor;
        }

        public static T Get<T>(Control form, string name) where T : Control
        {
            // Searches all descendants; Single throws when the name matches no control or more
            // than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads an instance field by reflection on the object's runtime type; a name that
            // matches no field gives a null FieldInfo and so an exception.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static TreeNode[] Nodes(TreeView tree)
        {
            return Flatten(tree.Nodes).ToArray();
        }

        /// <summary>
        /// Depth-first pre-order: each node comes before its children, and siblings keep their
        /// order.
        /// </summary>
        static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Flatten(node.Nodes)) yield return child;
            }
        }

        public static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in Descendants(c)) yield return d;
            }
        }

        public static TreeNode Select(TreeView tree, string text)
        {
            // When the tree sits on a TabPage, brings that tab to the front first.
            var page = tree.Parent as TabPage;
            if (page != null) ((TabControl)page.Parent).SelectedTab = page;
            // Takes the first node in pre-order whose text starts with the given prefix; First
            // throws if none does.
            var node = Nodes(tree).First(n => n.Text.StartsWith(text));
            tree.SelectedNode = node;
            Application.DoEvents();
            return node;
        }

        /// <summary>A key pressed in a control, as the message loop hands it on.</summary>
        public static void Key(Control control, Keys key)
        {
            var msg = Message.Create(control.Handle, 0x0100, (IntPtr)key, IntPtr.Zero);  // WM_KEYDOWN
            // PreProcessMessage returns true when the control handles the key as a command or
            // dialog key; only otherwise does the key reach WndProc.
            if (!control.PreProcessMessage(ref msg)) WndProc(control, msg);
            Application.DoEvents();
        }

        public static void Type(Control control, string text)
        {
            // Sends only WM_CHAR, one per character, with no key down or up around it.
            foreach (char c in text) WndProc(control, Message.Create(control.Handle, 0x0102, (IntPtr)c, IntPtr.Zero));  // WM_CHAR
            Application.DoEvents();
        }

        public static void RightClick(Control control)
        {
            // wParam carries the control's own handle and lParam is zero.
            WndProc(control, Message.Create(control.Handle, 0x007B, control.Handle, IntPtr.Zero));  // WM_CONTEXTMENU
            Application.DoEvents();
        }

        public static void WndProc(Control control, Message msg)
        {
            // Control.WndProc is protected, so it is reached through reflection, and the message
            // is handled synchronously on this thread.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { msg });
        }

        /// <summary>A click on a menu item: its menu's ItemClicked, then its own Click.</summary>
        public static void Click(ToolStrip menu, string name)
        {
            var item = Item(menu.Items, name);
            // OnItemClicked is raised on item.Owner, the strip that holds the item, which for a
            // nested item is its drop-down rather than the menu passed in.
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
            item.PerformClick();
            Application.DoEvents();
        }

        public static ToolStripItem Item(ToolStripItemCollection items, string name)
        {
            // Searches depth-first through the drop-downs of menu items and returns null when no
            // item has the name.
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name) return item;
                var menuItem = item as ToolStripMenuItem;
                var found = menuItem == null ? null : Item(menuItem.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Answers the next message box with the given button.</summary>
        public static Timer Answer(DialogResult result)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires while a modal loop
            // runs there; it checks every 200 ms.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Takes the first modal form among the open forms; the timer keeps ticking until
                // one appears, then stops and sets its DialogResult, which closes it.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null) return;
                timer.Stop();
                box.DialogResult = result;
            };
            timer.Start();
            return timer;
        }
    }
}
