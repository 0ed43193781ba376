using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace EleCon
{
    /// <summary>
    /// 印刷プレビュー（ツールバーの印刷ボタンで印刷する）
    /// </summary>
    public partial class PrintPreviewForm : Form
    {
        public PrintPreviewForm(PrintDocument pd)
        {
            InitializeComponent();
            printPreviewControl1.Document = pd;
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            // The preview may leave its own controller on the document (Mono does), so the page is
            // printed with the standard one.
            printPreviewControl1.Document.PrintController = new StandardPrintController();
            printPreviewControl1.Document.Print();
        }
    }
}
