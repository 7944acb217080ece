using System;
using System.Windows.Forms;

namespace deditor
{
  internal static class Program
  {
    [STAThread]
    private static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      // With no arguments an empty editor opens; only the first argument is ever examined.
      if (args.Length == 0)
        Application.Run(new Editor2());
      else if (args[0] == "-m")
      {
        Application.Run(new TagsFrm());
      }
      else
      {
        // The extension is tested on the lowercased path; the path is passed on as given. Any
        // other extension ends the program without showing a window.
        string lower = args[0].ToLower();
        if (!lower.EndsWith(".html") && !lower.EndsWith(".htm") && !lower.EndsWith(".js") && !lower.EndsWith(".css"))
          return;
        Application.Run(new Editor2(args[0]));
      }
    }
  }
}
