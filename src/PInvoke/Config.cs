/*
 * Reads and writes a small INI file beside the program, reading it again on every call, so nothing
 * is cached. Read returns the value of the first matching key in a matching section, comparing
 * names without regard to case, or an empty string when the key is not there. Write replaces that
 * line or adds a new one, then saves the whole file. Version-specific values such as
 * TemplateFolders are looked up in the section named by ActiveClarionVersion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PInvoke
{
    /// <summary>
    /// The Clarion versions and the editor's settings, kept in VisualTemplateEditor.ini beside the program:
    /// section [Settings] holds the editor's own values, every other section is a Clarion version.
    /// </summary>
    public static class Config
    {
        const string Settings = "Settings";
        static readonly string IniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualTemplateEditor.ini");

        public static List<string> GetAvailableClarionVersions()
        {
            return Lines().Select(Section).Where(s => s != null && !Same(s, Settings)).ToList();
        }

        public static string ActiveClarionVersion
        {
            get { return Read(Settings, "ActiveClarionVersion"); }
            set { Write(Settings, "ActiveClarionVersion", value); }
        }

        public static int NavPanelWidth
        {
            // A missing or non-numeric value leaves width at 0.
            get { int width; int.TryParse(Read(Settings, "NavPanelWidth"), out width); return width; }
            set { Write(Settings, "NavPanelWidth", value.ToString()); }
        }

        public static string TemplateFolders()
        {
            return Read(ActiveClarionVersion, "TemplateFolders");
        }

        public static string HelpFile()
        {
            return Read(ActiveClarionVersion, "HelpFile");
        }

        static string[] Lines()
        {
            return File.Exists(IniFile) ? File.ReadAllLines(IniFile) : new string[0];
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        static string Section(string line)
        {
            line = line.Trim();
            // A header such as [ C10 ] gives C10; any other line gives null.
            return line.StartsWith("[") && line.EndsWith("]") ? line.Substring(1, line.Length - 2).Trim() : null;
        }

        static bool IsKey(string line, string key)
        {
            int i = line.IndexOf('=');
            // Requires at least one character before '=', so a line starting with '=' is never a
            // key.
            return i > 0 && Same(line.Substring(0, i).Trim(), key);
        }

        static string Read(string section, string key)
        {
            string current = null;
            foreach (var line in Lines())
            {
                // Lines before the first header have a null section and so never match.
                current = Section(line) ?? current;
                // The value is everything after the first '=', so later '=' signs stay in it.
                if (Same(current, section) && IsKey(line, key)) return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        static void Write(string section, string key, string value)
        {
            var lines = Lines().ToList();
            string current = null;
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                current = Section(lines[i]) ?? current;
                if (!Same(current, section)) continue;
                if (IsKey(lines[i], key))
                {
                    // Rewrites the line as key=value with the caller's casing of the key, dropping
                    // the old spacing.
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(IniFile, lines);
                    return;
                }
                // Remembers the line after the last non-blank line of the section, so a new key
                // goes at its end, ahead of any blank separator.
                if (lines[i].Trim() != "") insertAt = i + 1;
            }
            // With no such section, a new one is put at the top of the file, e.g. [Settings]
            // followed by NavPanelWidth=250.
            if (insertAt < 0)
            {
                lines.Insert(0, "[" + section + "]");
                insertAt = 1;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(IniFile, lines);
        }
    }
}
