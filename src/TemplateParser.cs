/*
 * Parses a template source file and the files it includes into flat lists of TplItem entries, each
 * tagged with a type and a nesting level. The constructor records the main file and its existing
 * include files. ReadTemplateSet lists the top-level entries across the include tree. ReadTemplate
 * walks the lines under one entry, follows includes and group inserts, and keeps a running level
 * through a ref parameter. Group headers and their cached lines, together with the At lines, are
 * kept between calls until the next public ReadTemplate resets them; ReadGroups and ReadATs return
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace VisualTemplateEditor
{
  public class TemplateParser
  {
    /// <summary>
    /// Static, so every parser instance shares one search path list after TplFolders is called.
    /// </summary>
    private static List<string> tplFolders = new List<string>();
    /// <summary>
    /// Replaces the shared folder list; the string is split on ';' only, and empty segments are
    /// kept as entries.
    /// </summary>
    public static void TplFolders(string foldersString)
    {
      tplFolders.Clear();
      tplFolders.AddRange(foldersString.Split(';'));
    }

    /// <summary>
    /// Files searched for group definitions, in order: the main file first, then the includes found
    /// by Init.
    /// </summary>
    private List<string> incFiles = new List<string>();
    private Dictionary<string, TplItem> Groups = new Dictionary<string, TplItem>(StringComparer.InvariantCultureIgnoreCase);
    private List<TplItem> ATs = new List<TplItem>();
    /// <summary>
    /// For each group, the raw lines that produced items or inserts, keyed by line number, so a
    /// later insert can replay them without rereading the file.
    /// </summary>
    private Dictionary<string, Dictionary<int, string>> GroupLines = new Dictionary<string, Dictionary<int, string>>(StringComparer.InvariantCultureIgnoreCase);
    private List<string> EmptyGroups = new List<string>();
    /// <summary>
    /// Groups currently being expanded; an insert of a group already here returns nothing, which
    /// stops insert cycles.
    /// </summary>
    private List<string> GroupChain = new List<string>();
    /// <summary>
    /// Full paths of files currently open in ReadTemplateSet recursion, so a file that includes
    /// itself, directly or through others, is skipped.
    /// </summary>
    private List<string> FileChain = new List<string>();
    
    public string MainFile { get; private set; }

    public TemplateParser(string file)
    {
      Init(file);
    }

    /// <summary>
    /// Does nothing beyond setting MainFile if the file is missing, leaving incFiles empty.
    /// </summary>
    private void Init(string file)
    {
      MainFile = file;
      if (File.Exists(file))
      {
        incFiles.Add(file);
   
        foreach (var line in File.ReadLines(file, Encoding.Default))
        {
          LineParser lp = new LineParser(line);
          if (lp.IsInclude()) 
          {
            // Only the main file's own include lines are scanned; includes inside included files
            // are not added to the group search list.
            string incFile = lp.GetIncludeFile();
            List<string> Folders = new List<string>(tplFolders.Count + 1);
            Folders.Add(Path.GetDirectoryName(MainFile));
            Folders.AddRange(tplFolders);
            // Every folder holding the file is added, not just the first, so the same name in two
            // folders yields two entries.
            foreach(var folder in Folders)
            {      
              var fullpath = Path.Combine(folder, incFile);
              if(!incFiles.Contains(fullpath, StringComparer.InvariantCultureIgnoreCase))
              {
                if (File.Exists(fullpath))
                {
                  incFiles.Add(fullpath);
                }
              }
            }

          }
        }
      }
    }
    
    /// <summary>
    /// The parent file's full path stays in FileChain while its includes are read and is removed
    /// after, so one file may still be reached along two separate branches.
    /// </summary>
    public List<TplItem> ReadTemplateSet(string file)
    {
      List<TplItem> items = new List<TplItem>();
      if (File.Exists(file) && !FileChain.Contains(Path.GetFullPath(file), StringComparer.InvariantCultureIgnoreCase))
      {
        FileChain.Add(Path.GetFullPath(file));
        int linenum = 0;
        foreach (var line in File.ReadLines(file, Encoding.Default))
        {
          linenum++;
          LineParser lp = new LineParser(line);
          if (lp.IsTemplateSet() || lp.IsTemplate() || lp.IsDialogElement())
          {
            TplItemType type = lp.GetItemType();
            switch(type)
            {
              case TplItemType.Template:
                // Template entries get level 1 and the other listed kinds level 2, whatever the
                // nesting of the include that held them.
                TplItem titem = new TplItem(line, type, 1, file, MainFile, linenum);
                items.Add(titem);
                break;
              case TplItemType.System:
              case TplItemType.Appliction:
              case TplItemType.Extension:
              case TplItemType.Procedure:
              case TplItemType.Code:
              case TplItemType.Control:
                titem = new TplItem(line, type, 2, file, MainFile, linenum);
                items.Add(titem);
                break;
            }
          }
          else if (lp.IsInclude())
          {
            string incFile = lp.GetIncludeFile();
            List<string> Folders = new List<string>(tplFolders.Count + 1);
            Folders.Add(Path.GetDirectoryName(MainFile));
            Folders.AddRange(tplFolders);
            // Only the first folder where the include exists is read, with the main file's
            // directory searched before the shared folders.
            foreach(var folder in Folders)
            {
              var fullpath = Path.Combine(folder, incFile);
              if (File.Exists(fullpath))
              {
                GroupChain.Clear();
                List<TplItem> incitems = ReadTemplateSet(fullpath);
                items.AddRange(incitems);
                break;
              }
            }
          }
        }
        FileChain.Remove(Path.GetFullPath(file));
      }
      return items;
    }

    /// <summary>
    /// Clears all state cached by earlier calls, so ReadGroups and ReadATs afterwards describe this
    /// root only.
    /// </summary>
    public List<TplItem> ReadTemplate(TplItem root)
    {
      GroupChain.Clear();
      GroupLines.Clear();
      Groups.Clear();
      ATs.Clear();
      int level = root.Level;
      return ReadTemplate(root, ref level);
    }

    /// <summary>
    /// level is shared by reference with nested includes and group expansions, so an element opened
    /// in one can raise the level seen by the lines after it.
    /// </summary>
    private List<TplItem> ReadTemplate(TplItem root, ref int level)
    {
      List<TplItem> items = new List<TplItem>();
      int linenum = 0;
      string file = root.File;
      foreach (var line in File.ReadLines(file, Encoding.Default))
      {
        linenum++;
        // Skips everything up to and including the root's own line; an include root has LineNum 0,
        // so its whole file is read.
        if (linenum <= root.LineNum)
        {
          continue;
        }
        LineParser lp = new LineParser(line);

        // Reading stops at the first line whose level is not deeper than the root's.
        if (lp.GetItemLevel() <= root.Level)
        {
          break;
        }

        if (lp.IsTemplateSet() || lp.IsTemplate() || lp.IsDialogElement())
        {
          TplItemType type = lp.GetItemType();
          switch(type)
          {
            case TplItemType.Template:
              level = 1;
              TplItem titem = new TplItem(line, type, level, file, MainFile, linenum);
              items.Add(titem);
              break;
            case TplItemType.System:
            case TplItemType.Appliction:
            case TplItemType.Extension:
            case TplItemType.Procedure:
            case TplItemType.Code:
            case TplItemType.Control:
              level = 2;
              titem = new TplItem(line, type, level, file, MainFile, linenum);
              items.Add(titem);
              break;
            default:
              // Example: with level 2, an opening element is stored at 3 and level becomes 3; a
              // plain element then goes in at 4; the closing line adds no item and drops level
              // back to 2.
              if (lp.IsStartOfDialogElement())
              {
                level = level + 1;
                titem = new TplItem(line, type, level, file, MainFile, linenum);
                items.Add(titem);
              }
              else if (lp.IsEndOfDialogElement())
              {
                level = level - 1;
              }
              else
              {
                titem = new TplItem(line, type, level + 1, file, MainFile, linenum);
                items.Add(titem);
              }
              break;
          }
        }
        else if (lp.IsInclude())
        {
          string incFile = lp.GetIncludeFile();
          List<string> Folders = new List<string>(tplFolders.Count + 1);
          Folders.Add(Path.GetDirectoryName(MainFile));
          Folders.AddRange(tplFolders);
          foreach(var folder in Folders)
          {
            var fullpath = Path.Combine(folder, incFile);
            if (File.Exists(fullpath))
            {
              GroupChain.Clear();
              TplItemType type = lp.GetItemType();
              // The include becomes a pseudo-root one level deeper than the current level, and its
              // items are merged in place of the include line.
              TplItem titem = new TplItem(line, type, level + 1, fullpath, MainFile, 0);
              List<TplItem> incitems = ReadTemplate(titem, ref level);
              items.AddRange(incitems);
              break;
            }
          }
        }
        else if (lp.IsInsert())
        {
          string groupName = lp.GetInsertGroup();
          if (!string.IsNullOrEmpty(groupName))
          {
            List<TplItem> list = ReadGroup(groupName, ref level );
            items.AddRange(list);
          }
        }
        else if (lp.IsAt())
        {
          // At lines are gathered aside in ATs, not added to the returned items.
          TplItem titem = new TplItem(line, TplItemType.At, level, file, MainFile, linenum);
          ATs.Add(titem);
        }
        
      }
      return items;
    }

    /// <summary>
    /// A known-empty group or one already being expanded yields an empty list.
    /// </summary>
    private List<TplItem> ReadGroup(string groupName, ref int level)
    {
      List<TplItem> list = new List<TplItem>();
      if ( EmptyGroups.Contains(groupName, StringComparer.InvariantCultureIgnoreCase) ) return list;
      if ( GroupChain.Contains(groupName, StringComparer.InvariantCultureIgnoreCase) ) return list;
      GroupChain.Add(groupName);
      // First use: scans incFiles for the group's header line, then processes lines after it until
      // a line that starts a program, module, template or group.
      if (!Groups.ContainsKey(groupName))
      {
        bool startgroup = false;
        foreach (string file in incFiles)
        { 
          int linenum = 0;
          foreach (var line in File.ReadLines(file, Encoding.Default))
          {           
            linenum++;
            LineParser lp = new LineParser(line);
            
            if (!startgroup)
            {
              if (lp.IsGroup(groupName))
              {
                startgroup = true;
                // The header item records the level current at the group's first use and is kept
                // until the next ReadTemplate.
                if (!Groups.ContainsKey(groupName))
                {
                  TplItem titem = new TplItem(line, TplItemType.Group, level, file, MainFile, linenum);
                  Groups.Add(groupName, titem);
                  GroupLines.Add(groupName, new Dictionary<int, string>());
                }
              }
            }
            else 
            {
              if (lp.IsProgram() || lp.IsModule() || lp.IsTemplate() || lp.IsGroup())
              {
                GroupChain.Remove(groupName);
                // This early exit skips the empty-group check below, so a group ended by another
                // definition is never marked empty.
                return list;
              }
              else
              {
                ProcessGroupLine(groupName, file, lp, linenum, list, ref level);
              }
            }
          }
          // A group running to the end of its file stops the search here; later files are not
          // read.
          if (startgroup)
          {
            break;
          }
        }
      }
      else
      {
        // Replays the cached lines through the same processing, using the file where the header
        // was found.
        foreach (var item in GroupLines[groupName])
        {
          int linenum = item.Key;
          string line = item.Value;
          string file = Groups[groupName].File;

          LineParser lp = new LineParser(line);
          ProcessGroupLine(groupName, file, lp, linenum, list, ref level);
        }
      }

      // A group not found at all, or with no items, is remembered so later inserts skip the file
      // scan.
      if (list.Count == 0)
      {
        if ( !EmptyGroups.Contains(groupName, StringComparer.InvariantCultureIgnoreCase) ) EmptyGroups.Add(groupName);
      }
     
      GroupChain.Remove(groupName);
      return list;
    }
    
    /// <summary>
    /// Turns one group line into items, adjusting level as in ReadTemplate, and caches the line
    /// under its number for replay.
    /// </summary>
    private void ProcessGroupLine(string groupName, string file, LineParser lp, int linenum, List<TplItem> contents, ref int level)
    {
      // Structural lines add nothing and are not cached.
      if (lp.IsProgram () || lp.IsModule () || lp.IsTemplate () || lp.IsGroup ())
      {
      }
      else if (lp.IsDialogElement())
      {
        TplItemType type = lp.GetItemType();
        TplItem titem;
        if ( lp.IsStartOfDialogElement() )
        {
          level = level + 1;
          titem = new TplItem(lp.Line, type, level, file, MainFile, linenum);
          contents.Add(titem);
          if ( !GroupLines[groupName].ContainsKey(linenum) )GroupLines[groupName][linenum]  = lp.Line;
        }
        else if (lp.IsEndOfDialogElement() )
        {
          level = level - 1;
          if ( !GroupLines[groupName].ContainsKey(linenum) )GroupLines[groupName][linenum]  = lp.Line;
        }
        else
        {
          titem = new TplItem(lp.Line, type, level + 1, file, MainFile, linenum);
          contents.Add(titem);
          if ( !GroupLines[groupName].ContainsKey(linenum) )GroupLines[groupName][linenum]  = lp.Line;
        }
      }
      // additional comand insert
      else if (lp.IsInsert())
      {
        if ( !GroupLines[groupName].ContainsKey(linenum) )GroupLines[groupName][linenum]  = lp.Line;
        string group = lp.GetInsertGroup();
        if (!string.IsNullOrEmpty(group))
        {
          // A group inserting itself by name is ignored here; longer cycles are stopped by
          // GroupChain in ReadGroup.
          if ( String.Compare(groupName, group, true) != 0 )
          {
            var items = ReadGroup(group, ref level);
            contents.AddRange(items);
          }
        }
      }
    }

    public List<TplItem> ReadGroups()
    {
      List<TplItem> list = new List<TplItem>();
      foreach (var item in Groups)
      {
        list.Add(item.Value);
      }
      return list;
    }

    /// <summary>
    /// Returns the live list, which the next public ReadTemplate clears.
    /// </summary>
    public List<TplItem> ReadATs()
    {
      return ATs;
    }

  }

  
  public class TplItem
  {
    public string Text { get; private set; }
    public TplItemType Type { get; private set; }
    public int Level { get; private set; }

    public string File { get; private set; }

    public string MainFile { get; private set; }

    /// <summary>
    /// Line number within File, counted from 1; 0 marks an include pseudo-root.
    /// </summary>
    public int LineNum { get; private set; }
    public TplItem(string text, TplItemType type, int level, string file, string mainfile, int linenum)
    {
      // Text is trimmed, so a null line would throw here.
      Text = text.Trim();
      Type = type;
      Level = level;
      File = file;
      MainFile = mainfile;
      LineNum = linenum;
    }
  }
}
