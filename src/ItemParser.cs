/*
 * Classifies a single template line by the directive keyword at its start and pulls values out of
 * it with regular expressions. LineParser maps a line to an item type and a nesting level, and
 * returns the first capture group of a pattern. ItemParser builds on it for one TplItem. Before
 * matching, it swaps doubled apostrophes for a placeholder, so that a lazy '(.*?)' does not stop
 * inside a quoted string. Its GetValue override turns the placeholder back into one apostrophe.
 * Most of its properties assert the item's type before they read the line.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace VisualTemplateEditor
{
	/// <summary>
	/// Description of ItemParser.
	/// </summary>
	public class LineParser
	{
		private string tpl;
		public string Line { get { return tpl; } }
		
		public LineParser(string tpl) {
			this.tpl = tpl;
		}

		/// <summary>
		/// A new Regex is built on every call. IgnoreCase lets "#PROMPT" match, and Singleline lets
		/// "." cross newlines. The directive patterns anchor only the start, so any trailing text
		/// after the keyword still matches.
		/// </summary>
		public bool IsMatch(string pattern) {
			System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline;				
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, options);
			return regex.IsMatch(tpl);
		}

		public bool IsComment() { return IsMatch(@"^\s*#!"); }
		public bool IsEmbedComment() { return IsMatch(@"^\s*#\$"); }
		public bool IsAlignComments() { return IsMatch(@"^\s*#<"); }
		public bool IsProgram() { return IsMatch(@"^\s*#program"); }
		public bool IsModule() { return IsMatch(@"^\s*#module"); }
		public bool IsTemplateSet() { return IsMatch(@"^\s*#template"); }
		public bool IsInclude() { return IsMatch(@"^\s*#include"); }
		public bool IsGroup() { return IsMatch(@"^\s*#group"); }
		/// <summary>
		/// Matches a group header whose first argument is groupName, optionally followed by ",
		/// %name" or ", *%name" items, e.g. "#group(%G, *%x)" with groupName "%G".
		/// </summary>
		public bool IsGroup(string groupName) { return IsMatch(string.Format(@"^\s*#group\((\s*{0})\s*(?:,\s*\*?\s*%\w+\s*)*\)", groupName)); }
		public bool IsInsert() { return IsMatch(@"^\s*#insert"); }
		public bool IsExtension() { return IsMatch(@"^\s*#extension"); }
		public bool IsCode() { return IsMatch(@"^\s*#code"); }
		public bool IsControl() { return IsMatch(@"^\s*#control"); }
		public bool IsProcedure() { return IsMatch(@"^\s*#procedure"); }
		public bool IsSystem() { return IsMatch(@"^\s*#system"); }
		public bool IsApplication() { return IsMatch(@"^\s*#application"); }
		/// <summary>
		/// The #template set line and #group lines are not counted as templates here.
		/// </summary>
		public bool IsTemplate() { return IsExtension() || IsControl() || IsCode() || IsProcedure() || IsSystem() || IsApplication();}
		public bool IsRestrict() { return IsMatch(@"^\s*#restrict"); }
		public bool IsEndRestrict() { return IsMatch(@"^\s*#endrestrict"); }
		public bool IsPrepare() { return IsMatch(@"^\s*#prepare"); }
		public bool IsEndPrepare() { return IsMatch(@"^\s*#endprepare"); }
		public bool IsSheet() { return IsMatch(@"^\s*#sheet"); }
		public bool IsEndSheet() { return IsMatch(@"^\s*#endsheet"); }
		public bool IsTab() { return IsMatch(@"^\s*#tab"); }
		public bool IsEndTab() { return IsMatch(@"^\s*#endtab"); }
		public bool IsBoxed() { return IsMatch(@"^\s*#boxed"); }
		public bool IsEndBoxed() { return IsMatch(@"^\s*#endboxed"); }
		public bool IsEnable() { return IsMatch(@"^\s*#enable"); }
		public bool IsEndEnable() { return IsMatch(@"^\s*#endenable"); }
		public bool IsPrompt() { return IsMatch(@"^\s*#prompt"); }
		public bool IsDisplay() { return IsMatch(@"^\s*#display"); }
		public bool IsButton() { return IsMatch(@"^\s*#button"); }
		public bool IsEndButton() { return IsMatch(@"^\s*#endbutton"); }
		public bool IsAt() { return IsMatch(@"^\s*#at"); }
		public bool IsEndAt() { return IsMatch(@"^\s*#endat"); }
		public bool IsStartOfDialogElement() { return IsBoxed() || IsButton() || IsEnable() || IsSheet() || IsTab(); }
		public bool IsEndOfDialogElement() { return IsEndBoxed() || IsEndButton() || IsEndEnable() || IsEndSheet() || IsEndTab(); }
		public bool IsDialogElement() { return IsStartOfDialogElement() || IsEndOfDialogElement() || IsPrompt() || IsDisplay(); }
		
		/// <summary>
		/// The first test that passes decides the type, so the order of the checks matters. Lines
		/// such as #group, #include or #insert fall through to Undefined.
		/// </summary>
		public TplItemType GetItemType() {
			if (IsTemplateSet()) return TplItemType.Template;
			if (IsSystem()) return TplItemType.System;
			if (IsApplication()) return TplItemType.Appliction;
			if (IsExtension()) return TplItemType.Extension;
			if (IsControl()) return TplItemType.Control;
			if (IsProcedure()) return TplItemType.Procedure;
			if (IsCode()) return TplItemType.Code;
			if (IsSheet()) return TplItemType.Sheet;
			if (IsTab()) return TplItemType.Tab;
			if (IsBoxed()) return TplItemType.Boxed;
			if (IsEnable()) return TplItemType.Enable;
			if (IsButton()) return TplItemType.Button;
			if (IsPrompt()) return TplItemType.Prompt;
			if (IsDisplay()) return TplItemType.Display;
			return TplItemType.Undefined;
		}
		
		/// <summary>
		/// Levels are 1 for the template set, 2 for templates and groups, 3 for dialog containers
		/// and 4 for prompts and displays. Any other line gets 99. Unlike GetItemType, a #group
		/// line gets a level here.
		/// </summary>
		public int GetItemLevel() {
			if (IsTemplateSet()) return 1;
			if (IsSystem()) return 2;
			if (IsApplication()) return 2;
			if (IsExtension()) return 2;
			if (IsControl()) return 2;
			if (IsProcedure()) return 2;
			if (IsCode()) return 2;
			if (IsGroup()) return 2;
			if (IsSheet()) return 3;
			if (IsTab()) return 3;
			if (IsBoxed()) return 3;
			if (IsEnable()) return 3;
			if (IsButton()) return 3;
			if (IsPrompt()) return 4;
			if (IsDisplay()) return 4;
			return 99;
		}			

		/// <summary>
		/// Returns capture group 1 of the first match, or the empty string when the pattern does
		/// not match. A failed match and an empty capture therefore look the same to callers.
		/// </summary>
		public virtual string GetValue(string pattern) {
			System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline;				
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, options);
			System.Text.RegularExpressions.Match m = regex.Match(tpl);
			string s = string.Empty;
			if (m.Success) {
				s = m.Groups[1].Value;
			}
			return s;
		}
		
		public string GetTemplateSetName() {
			// For "#template(ABC, 'Desc')" this returns "ABC".
			return GetValue(@"^\s*#template\(\s*(\w+)\s*,\s*'.*'\s*\)");
		}

		public string GetIncludeFile(){
			// Accepts word characters with at most one dot, e.g. "#include('abc.tpw')" gives
			// "abc.tpw".
			return GetValue(@"^\s*#include\('(\w+\.?\w*)'\)");
		}

		public string GetInsertGroup(){
			// The capture keeps the leading "%" and any whitespace before it, e.g.
			// "#insert(%Grp(ABC), x)" gives "%Grp".
			return GetValue(@"^\s*#insert\((\s*%\w+)\s*(?:\(\w+\))?\s*(?:,\s*[%' ]?.*'?\s*)*\)");
		}

	}
	
	public class ItemParser : LineParser
	{
		/// <summary>
		/// Lazily captures the first quoted string after the opening parenthesis.
		/// </summary>
		private const string rxItemText = @"\s*\(\s*'(.*?)'.*?\)";
		private const string rxDefaultText = @"\bdefault\b\(\s*'(.*?)'.*?\)";
		private const string rxDefaultValue = @"\bdefault\b\((.*?)\)";
		private const string rxDoubleApostropeSubst = "%%replacement%%";
		private const string rxDropSource = @"\bdrop\b\(\s*'(.*?)'\s*\)";
		
		private TplItem item;
				
		public ItemParser(TplItem item) : base(item.Text.Replace("('')", "()").Replace("('''", @"('%%replacement%%").Replace(@"''')", @"%%replacement%%')").Replace("''", @"%%replacement%%")) {
			this.item = item;
		}

		public override string GetValue(string pattern) {
			return base.GetValue(pattern).Replace(rxDoubleApostropeSubst, @"'");
		}
		
		/// <summary>
		/// Only tab, display, boxed, button and prompt items have a caption. All other types give
		/// "".
		/// </summary>
		public string Text {
			get {
				switch (item.Type) {
					case TplItemType.Tab: return GetItemText(@"#tab");
					case TplItemType.Display: return GetItemText(@"#display");
					case TplItemType.Boxed: return GetItemText(@"#boxed");
					case TplItemType.Button: return GetItemText(@"#button");
					case TplItemType.Prompt: return GetItemText(@"#prompt");
				}
				return @"";
			}
		}
		
		public string GetItemText(string pattern) {
			return GetValue(@"^\s*" + pattern + rxItemText);
		}

		public string PromptType {
			get {
				Debug.Assert(item.Type == TplItemType.Prompt);
				// Captures the type token after the first argument, e.g. "#prompt('Name',@s20),%V"
				// gives "@s20".
				return GetValue(@"^\s*#prompt\b\(\s*(?:'.*'|%%replacement%%)\s*,\s*(@?\w+)\s*(?:\(\s*'?.*'?\s*\))?\)");
			}
		}
		
		/// <summary>
		/// A quoted default wins over the raw contents of the parentheses. DEFAULT('abc') gives
		/// "abc" and DEFAULT(5) gives "5". Both patterns may match anywhere in the line.
		/// </summary>
		public string PromptDefaultText {
			get {
				Debug.Assert(item.Type == TplItemType.Prompt);
				string s = GetValue(rxDefaultText);
				if (!string.IsNullOrEmpty(s)) return s;
				return GetValue(rxDefaultValue);
			}
		}
		
		/// <summary>
		/// Entries are split on "|" and cut at the first "[", so "drop('One[1]|Two')" gives One and
		/// Two. With no drop clause, splitting the empty string yields a single empty entry.
		/// </summary>
		public List<string> DropSource {
			get {
				Debug.Assert(PromptType.ToUpper() == @"DROP");
				string s = GetValue(rxDropSource);
				List<string> sources = new List<string>(s.Length);
				foreach (string source in s.Split('|')) {
					if (source.IndexOf('[') == -1)
						sources.Add(source);
					else
						sources.Add(source.Remove(source.IndexOf('[')));
				}
				return sources;
			}
		}
		
		/// <summary>
		/// True when the word appears anywhere in the line, in any case. ToUpper is needed because
		/// the capture keeps the line's own casing.
		/// </summary>
		public bool ButtonInline {
			get {
				Debug.Assert(item.Type == TplItemType.Button);
				return GetValue(@"(\bINLINE\b)").ToUpper() == @"INLINE";
			}
		}
		
		public bool ButtonMulti {
			get {
				Debug.Assert(item.Type == TplItemType.Button);
				return GetValue(@"(\bMULTI\b)").ToUpper() == @"MULTI";
			}
		}
		
		public bool BoxedHide {
			get {
				Debug.Assert(item.Type == TplItemType.Boxed);
				return GetValue(@"(\bHIDE\b)").ToUpper() == @"HIDE";
			}
		}
	}
}
