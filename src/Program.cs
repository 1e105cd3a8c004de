/*
 * Runs the editor window, handing it the first command-line argument or an empty string when there
 * is none.
 */
using System;
using System.Windows.Forms;

namespace VisualTemplateEditor
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new TplEditor(args.Length > 0 ? args[0] : String.Empty));
        }
    }
}
