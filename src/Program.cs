using System;
using System.Windows.Forms;

namespace EleCon
{
  /// <summary>
  /// アプリケーションのメイン エントリ ポイントです。
  /// </summary>
  static class Program
  {
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    [STAThread]
    static void Main()
    {
      // Visual styles and text rendering must be set before the first form is created.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new MainForm());
    }
  }
}
