/*
 * Xunit tests of the template readers: single lines through LineParser and ItemParser, and whole
 * template sets through TemplateParser, built from small .tpl and .tpw files written to a fresh
 * temp folder. Each file test writes its files, reads the procedure's items, compares their text,
 * source file or level, then deletes the folder.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace VisualTemplateEditor.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// Wraps one line as a TplItem whose type LineParser takes from the line itself, so each
        /// test needs only the template text.
        /// </summary>
        static ItemParser Item(string line)
        {
            return new ItemParser(new TplItem(line, new LineParser(line).GetItemType(), 3, "a.tpl", "a.tpl", 1));
        }

        [Fact]
        public void PromptTypeDefaultAndDropItemsAreReadFromThePrompt()
        {
            // 'Slow[S]' must list as 'Slow', so the bracketed part is left out of the drop entry;
            // DEFAULT('Slow') yields the text without its quotes.
            var drop = Item("#PROMPT('Mode:',DROP('Fast|Slow[S]|None')),%Mode,DEFAULT('Slow')");
            Assert.Equal("DROP", drop.PromptType);
            Assert.Equal(new[] { "Fast", "Slow", "None" }, drop.DropSource);
            Assert.Equal("Slow", drop.PromptDefaultText);

            var spin = Item("#PROMPT('Count:',SPIN(@n3,1,10)),%Count,DEFAULT(5)");
            Assert.Equal("SPIN", spin.PromptType);
            // An unquoted DEFAULT(5) still comes back as the string "5".
            Assert.Equal("5", spin.PromptDefaultText);
            // A picture such as @S20 in place of DROP or SPIN is itself the prompt type.
            Assert.Equal("@S20", Item("#PROMPT('Name:',@S20),%Name").PromptType);
        }

        [Fact]
        public void DoubledQuotesReadAsOneQuote()
        {
            Assert.Equal("The user's name", Item("#PROMPT('The user''s name',@S20),%Name").Text);
            Assert.Equal("'Quoted'", Item("#DISPLAY('''Quoted''')").Text);
            // An empty quoted string gives an empty Text.
            Assert.Equal("", Item("#DISPLAY('')").Text);
        }

        [Fact]
        public void GroupsAreFoundInIncludedFilesAndAGroupInsertingItselfStops()
        {
            string folder = Ui.Folder();
            string main = Ui.Write(folder, "Main.tpl",
                "#TEMPLATE(Main,'Main')", "#INCLUDE('Groups.tpw')", "#PROCEDURE(Form,'Form')", "#INSERT(%Outer)");
            // Inner inserts itself and Outer inserts Inner, which inserts Outer again; the
            // expected list holds each body item once, so both loops must stop.
            Ui.Write(folder, "Groups.tpw",
                "#GROUP(%Outer)", "#PROMPT('Outer',@S1),%O", "#INSERT(%Inner)",
                "#GROUP(%Inner)", "#DISPLAY('Inner')", "#INSERT(%Inner)", "#INSERT(%Outer)");
            var parser = new TemplateParser(main);

            var form = parser.ReadTemplateSet(main).Single(i => i.Type == TplItemType.Procedure);
            var items = parser.ReadTemplate(form);

            Assert.Equal(new[] { "#PROMPT('Outer',@S1),%O", "#DISPLAY('Inner')" }, items.Select(i => i.Text));
            // Each item records the included file it came from as a full path, not Main.tpl.
            Assert.All(items, i => Assert.Equal(Path.Combine(folder, "Groups.tpw"), i.File));
            // ReadGroups lists the group headers in file order.
            Assert.Equal(new[] { "#GROUP(%Outer)", "#GROUP(%Inner)" }, parser.ReadGroups().Select(g => g.Text));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AGroupInsertedTwiceGivesItsItemsTwiceAtTheSameLevels()
        {
            string folder = Ui.Folder();
            string main = Ui.Write(folder, "Main.tpl",
                "#TEMPLATE(Main,'Main')", "#PROCEDURE(Form,'Form')", "#SHEET", "#INSERT(%Page)", "#INSERT(%Page)", "#DISPLAY('Last')", "#ENDSHEET",
                "#GROUP(%Page)", "#TAB('Page')", "#INSERT(%Inner)", "#ENDTAB", "#GROUP(%Inner)", "#DISPLAY('Inner')");
            var parser = new TemplateParser(main);

            var items = parser.ReadTemplate(parser.ReadTemplateSet(main).Single(i => i.Type == TplItemType.Procedure));

            // Levels come from where a group is inserted: both #TAB lines sit one deeper than
            // #SHEET and the nested #DISPLAY one deeper again. #ENDTAB, #ENDSHEET and the #GROUP
            // headers give no items.
            Assert.Equal(new[] { "#SHEET 3", "#TAB('Page') 4", "#DISPLAY('Inner') 5", "#TAB('Page') 4", "#DISPLAY('Inner') 5", "#DISPLAY('Last') 4" },
                items.Select(i => i.Text + " " + i.Level));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FilesIncludingEachOtherAreReadOnceAndAnIncludeInATemplateIsReadFromItsStart()
        {
            string folder = Ui.Folder();
            string main = Ui.Write(folder, "Main.tpl", "#TEMPLATE(Main,'Main')", "#INCLUDE('Other.tpw')", "#PROCEDURE(Form,'Form')", "#INCLUDE('Part.tpw')");
            // Other.tpw includes Main.tpl back; the set must still hold Main's lines once, with
            // Other's #CODE where its include stood.
            Ui.Write(folder, "Other.tpw", "#INCLUDE('Main.tpl')", "#CODE(Hello,'Hello')");
            Ui.Write(folder, "Part.tpw", "#PROMPT('One',@S1),%One", "#PROMPT('Two',@S1),%Two");
            var parser = new TemplateParser(main);

            var set = parser.ReadTemplateSet(main);

            Assert.Equal(new[] { "#TEMPLATE(Main,'Main')", "#CODE(Hello,'Hello')", "#PROCEDURE(Form,'Form')" }, set.Select(i => i.Text));
            // The include inside the procedure body brings Part.tpw's prompts into ReadTemplate.
            Assert.Equal(new[] { "#PROMPT('One',@S1),%One", "#PROMPT('Two',@S1),%Two" }, parser.ReadTemplate(set[2]).Select(i => i.Text));
            Directory.Delete(folder, true);
        }
    }
}
