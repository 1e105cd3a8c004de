/*
 * Xunit tests of the editor's persisted settings. The constructor swaps the ini next to the test
 * binary for one naming two Clarion versions, each with its own template folder holding a
 * different Lib.tpw, and Dispose puts the shipped ini back. The template under test lives in a
 * third folder, so its #INCLUDE can only be found through the active version's folders. Each test
 * opens a TplEditor, changes a setting through its controls, then reopens the editor to check the
 * value was kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VisualTemplateEditor.Tests
{
    public class SettingsTests : IDisposable
    {
        readonly string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualTemplateEditor.ini");
        readonly string shipped;
        readonly string folder = Ui.Folder();
        readonly string tpl;
        /// <summary>
        /// Set by each test so Dispose closes whichever editor was opened last.
        /// </summary>
        TplEditor editor;

        public SettingsTests()
        {
            shipped = File.ReadAllText(ini);
            string v1 = Directory.CreateDirectory(Path.Combine(folder, "v1")).FullName;
            string v2 = Directory.CreateDirectory(Path.Combine(folder, "v2")).FullName;
            Ui.Write(v1, "Lib.tpw", "#CODE(FromOne,'In version one')");
            Ui.Write(v2, "Lib.tpw", "#CODE(FromTwo,'In version two')");
            // Clarion 1 lists a folder that does not exist before v1, so the include must be found
            // by going on to the next folder.
            File.WriteAllLines(ini, new[] {
                "[Settings]", "ActiveClarionVersion=Clarion 1", "NavPanelWidth=0", "",
                "[Clarion 1]", "TemplateFolders=" + Path.Combine(folder, "none") + ";" + v1, "",
                "[Clarion 2]", "TemplateFolders=" + v2 });
            tpl = Ui.Write(Directory.CreateDirectory(Path.Combine(folder, "app")).FullName, "App.tpl",
                "#TEMPLATE(App,'App')", "#INCLUDE('Lib.tpw')");
        }

        public void Dispose()
        {
            if (editor != null) editor.Dispose();
            File.WriteAllText(ini, shipped);
            Directory.Delete(folder, true);
        }

        string[] Templates()
        {
            // Flattens the tree in pre-order and drops the first node, leaving the items read from
            // the template.
            return Ui.Nodes(Ui.Get<TreeView>(editor, "treeMenu")).Skip(1).Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ChoosingClarionVersionReloadsIncludesFromItsFoldersAndIsRemembered()
        {
            editor = Ui.Open(tpl);
            var versions = Ui.Get<ComboBox>(editor, "cbClaVersions");
            // The version list holds the ini sections other than Settings, in file order.
            Assert.Equal(new[] { "Clarion 1", "Clarion 2" }, versions.Items.Cast<string>());
            Assert.Equal(new[] { "#CODE(FromOne,'In version one')" }, Templates());

            versions.SelectedItem = "Clarion 2";
            Application.DoEvents();

            Assert.Equal(new[] { "#CODE(FromTwo,'In version two')" }, Templates());
            // The label shows the new version's folder list.
            Assert.Equal(Path.Combine(folder, "v2"), Ui.Get<Label>(editor, "lblTemplateFolders").Text);
            editor.Dispose();
            // A second editor reads the choice back, so selecting a version must have saved it.
            editor = Ui.Open(tpl);
            Assert.Equal("Clarion 2", Ui.Get<ComboBox>(editor, "cbClaVersions").SelectedItem);
            Assert.Equal(new[] { "#CODE(FromTwo,'In version two')" }, Templates());
        }

        [Fact]
        public void NavigationPanelCollapsesAndKeepsItsWidthForTheNextStart()
        {
            editor = Ui.Open(tpl);
            var split = Ui.Get<SplitContainer>(editor, "splitContainer1");
            split.SplitterDistance = 321;
            // PInvoke.Config is static state; moving the splitter must update it at once, before
            // the editor closes.
            Assert.Equal(321, PInvoke.Config.NavPanelWidth);
            Assert.Equal("Clarion 1", PInvoke.Config.ActiveClarionVersion);
            // Two presses of the button collapse and then restore the left panel.
            Ui.Get<Button>(editor, "btnMinMax").PerformClick();
            Assert.True(split.Panel1Collapsed);
            Ui.Get<Button>(editor, "btnMinMax").PerformClick();
            Assert.False(split.Panel1Collapsed);

            editor.Dispose();
            editor = Ui.Open(tpl);
            Assert.Equal(321, Ui.Get<SplitContainer>(editor, "splitContainer1").SplitterDistance);
        }
    }
}
