/*
 * Prints a list of draw classes as one document, giving each of them pages 1 to its MaxPageNo in
 * list order. currentDraw and currentPage act as a cursor: OnBeginPrint resets it and DrawNextPage
 * advances it by one page for each PrintPage event. Draw classes whose MaxPageNo is below 1 are
 * passed over.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Hand.Fendevio.Lambda.Print
{
    /// <summary>
    /// 印刷ドキュメント。描写クラスを順に、それぞれ 1 から MaxPageNo 頁まで印刷します。
    /// </summary>
    public class PrintClass : PrintDocument
    {
        protected List<DrawClass> drawClasses = new List<DrawClass>();
        private int currentDraw;
        private int currentPage = 1;

        public PrintClass(string id_, DataManager dm_)
        {
            DocumentName = id_;
        }

        public List<DrawClass> DrawClasses
        {
            get { return drawClasses; }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Resetting here makes every print or preview run start again from page 1 of the first
            // draw class.
            currentDraw = 0;
            currentPage = 1;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // The base call raises any PrintPage handlers before this page is drawn.
            base.OnPrintPage(e);
            e.HasMorePages = DrawNextPage(e.Graphics);
        }

        /// <summary>
        /// 次の頁を描きます。まだ頁が残っていれば true を返します。
        /// </summary>
        public bool DrawNextPage(Graphics g_)
        {
            // With an empty list nothing is drawn and false is returned, so the job ends after one
            // blank page.
            SkipPrinted();
            if (currentDraw < drawClasses.Count)
            {
                drawClasses[currentDraw].CurPageNo = currentPage;
                drawClasses[currentDraw].Draw(g_);
                currentPage++;
            }
            // Skipping again after drawing tells whether anything is left. With MaxPageNo 2 and 1,
            // three calls draw pages 1 and 2 of the first class and page 1 of the second, and only
            // the third call returns false.
            SkipPrinted();
            return currentDraw < drawClasses.Count;
        }

        /// <summary>頁を描き終えた描写クラスを飛ばします。</summary>
        private void SkipPrinted()
        {
            while (currentDraw < drawClasses.Count && drawClasses[currentDraw].MaxPageNo < currentPage)
            {
                currentDraw++;
                currentPage = 1;
            }
        }
    }
}
