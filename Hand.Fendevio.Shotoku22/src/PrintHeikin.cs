/*
 * Sets up a print job with one detail drawer. Its zero-check hook handles only the four
 * KOB010_T_x_5_y fields. For those it answers whether the matching _2_ field, built from the
 * name's 要素１ and 要素３, is nonzero in the data manager; any other field returns false.
 */
namespace Hand.Fendevio.Shotoku22
{
	internal class PrintHeikin : Lambda.Print.PrintClass
	{
		public PrintHeikin(string id_, Lambda.DataManager dm_)
			: base(id_, dm_)
		{
			//１行明細描写クラス
			drawClasses.Add(new DrawKOB010(id_, Program.PRINTDLL, dm_));
		}
		public class DrawKOB010 : Lambda.Print.DrawClass
		{
			public DrawKOB010(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				this.onJyokenZero += new JyokenZero(Zero);
			}

			private bool Zero(Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_,int recno_)
			{
				switch (fieldname_.ToString())
				{
					case "KOB010_T_1_5_1":
					case "KOB010_T_1_5_2":
					case "KOB010_T_2_5_1":
					case "KOB010_T_2_5_2":
						return dm_[string.Format("KOB010_T_{0}_2_{1}", fieldname_.要素１, fieldname_.要素３)].C != 0;
				}
				return false;
			}
		}
	}
}
