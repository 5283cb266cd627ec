/*
 * Prints the housing-loan deduction statement. It always adds a customized KOB131 drawer and a
 * plain KOB133 drawer. A plain KOB132 drawer is added only when KOB132_T_2_1_4 is nonzero.
 */
namespace Hand.Fendevio.Shotoku22
{
	internal class PrintJyutaku : Lambda.Print.PrintClass 
	{
		public PrintJyutaku(string id_, Lambda.DataManager dm_) 
			: base(id_, dm_)
		{
			base.DocumentName = "住宅借入金特別控除の計算明細書";
			//１行明細描写クラス
			drawClasses.Add(new DrawKOB131("KOB131", Program.PRINTDLL, dm_));
			drawClasses.Add(new Hand.Fendevio.Lambda.Print.DrawClass("KOB133", Program.PRINTDLL, dm_));
			if (dm_["KOB132_T_2_1_4"].C != 0)
			{
				drawClasses.Add(new Hand.Fendevio.Lambda.Print.DrawClass("KOB132", Program.PRINTDLL, dm_));
			}
		}
		public class DrawKOB131 : Lambda.Print.DrawClass
		{
			public DrawKOB131(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				this.onJyokenZero += new JyokenZero(Zero);
				this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
				this.onProcessData += new ProcessData(ExceptTestPrint);
				// Shifts every item of this form 1.5 units to the left.
				Margin = new System.Drawing.PointF(-1.5F, 0);
			}

			private bool Zero(Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
			{
				switch (fieldname_.ToString())
				{
					case "KOB131_T_2_1_2":
					case "KOB131_T_2_1_3":
					case "KOB131_T_2_2_2":
					case "KOB131_T_2_2_3":
					case "KOB131_T_5_1_2":
					case "KOB131_T_5_1_5":
					case "KOB131_T_5_2_2":
					case "KOB131_T_5_2_5":
					case "KOB131_T_5_3_2":
					case "KOB131_T_5_3_5":
					case "KOB131_T_5_4_2":
					case "KOB131_T_5_4_5":
						// For these twelve fields the zero check tests the field's own value;
						// every other field answers false.
						return dm_[fieldname_.ToString()].C != 0;
					default:
						return false;
				}
			}

			/// <summary>
			/// The same twelve fields fall through to the decimal trimming below; every other field
			/// returns unchanged.
			/// </summary>
			private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
			{
				switch (outrec_.FieldName.ToString())
				{
					case "KOB131_T_2_1_2":
						break;
					case "KOB131_T_2_1_3":
						break;
					case "KOB131_T_2_2_2":
						break;
					case "KOB131_T_2_2_3":
						break;
					case "KOB131_T_5_1_2":
						break;
					case "KOB131_T_5_1_5":
						break;
					case "KOB131_T_5_2_2":
						break;
					case "KOB131_T_5_2_5":
						break;
					case "KOB131_T_5_3_2":
						break;
					case "KOB131_T_5_3_5":
						break;
					case "KOB131_T_5_4_2":
						break;
					case "KOB131_T_5_4_5":
						break;
					default:
						return;
				}
				if (outrec_.OutFormat.小数以下桁数 > 0)
				{
					// Keeps only the fractional digits: "12.34" with 2 decimal places becomes
					// "34". With no '.', IndexOf gives -1, so the leading characters are taken
					// instead.
					outrec_.Text[0] = outrec_.Text[0].Substring(outrec_.Text[0].IndexOf('.') + 1, outrec_.OutFormat.小数以下桁数);
				}
			}

			private void ExceptTestPrint(ref Lambda.Print.OutRecClass outrec_)
			{
				// IsTest comes from the base DrawClass; in that mode five KOB131_T_1 fields are
				// hidden.
				if (IsTest)
				{
					switch (outrec_.FieldName.ToString())
					{
						case "KOB131_T_1_1_1":
						case "KOB131_T_1_2_1":
						case "KOB131_T_1_1_3":
						case "KOB131_T_1_2_3":
						case "KOB131_T_1_3_3":
							outrec_.IsPrint = false;
							break;
					}
				}
			}
		}
	}
}
