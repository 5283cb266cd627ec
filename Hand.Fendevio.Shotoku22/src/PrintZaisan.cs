/*
 * Prints one form through a single drawer. DrawKOB050 registers no hooks and no data rows of its
 * own, so the base DrawClass draws everything.
 */
namespace Hand.Fendevio.Shotoku22
{
	internal class PrintZaisan : Lambda.Print.PrintClass
	{
		public PrintZaisan(string id_, Lambda.DataManager dm_)
			: base(id_, dm_)
		{
			//１行明細描写クラス
			drawClasses.Add(new DrawKOB050(id_, Program.PRINTDLL, dm_));
		}

		public class DrawKOB050 : Lambda.Print.DrawClass
		{
			public DrawKOB050(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
			}
		}
	}
}
