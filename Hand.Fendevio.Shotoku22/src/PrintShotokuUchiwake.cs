/*
 * Prints the income breakdown from the rows table sorted by VIEWIDX, at 20 lines per page. Data
 * records are numbered 0 to count−1, and record number count becomes a total line. For that line,
 * OnDataManager relabels C1 and redirects C7–C9 to the total fields before the base lookup. On
 * data lines, JyokenPrint shows both dividend kinds as "配当" and marks only separate dividends with
 * the box.
 */
namespace Hand.Fendevio.Shotoku22
{
	internal class PrintShotokuUchiwake : Hand.Fendevio.Lambda.Print.PrintClass
	{
		public PrintShotokuUchiwake(string id_, Hand.Fendevio.Lambda.DataManager dm_)
			: base(id_, dm_)
		{
			//１行明細描写クラス
			drawClasses.Add(new DrawKOB060(id_, Program.PRINTDLL, dm_));			
		}

		/// <summary>
		/// 所得の内訳
		/// </summary>
		private class DrawKOB060 : Hand.Fendevio.Lambda.Print.DrawClass
		{
			int _RowsCount;
			int _row = 20;

			public DrawKOB060(string id_, string printdll_, Hand.Fendevio.Lambda.DataManager dm_)
				:base(id_, printdll_, dm_)
			{
				this.onJudgeJyoken += new judgeJyoken(JyokenPrint);

				string keyPrefix = id_.Substring(0, 6) + "1";

				DataRows = new System.Data.DataRow[1][];

				DataRows[0] = dm_.T.Tables[keyPrefix].Select(string.Empty, "VIEWIDX");
				this._RowsCount = Lambda.Print.PrintUtility.RecordCount(dm_.T.Tables[keyPrefix], string.Empty);
				// The +20 leaves room for the total line: 19 records give 39/20 = 1 page, while 20
				// records give 40/20 = 2 because the total spills over.
				MaxPageNo = (this._RowsCount + _row) / _row;
			}
			public override void OnDataManager(ref Lambda.Print.OutRecClass outrec_, int recno_)
			{
				if (recno_.Equals(this._RowsCount))
				{
					switch (outrec_.FieldName.ToString())
					{
						case "KOB060_D_1_C1":
							// The boxed ("囲み") variant of C1 is hidden on the total line.
							if (outrec_.Jyoken.個別判定要素 == "囲み")
							{
								outrec_.IsPrint = false;
								return;
							}
							outrec_.Text[0] = " 合　　計";
							return;
						case "KOB060_D_1_C7":
							outrec_.FieldName = new Lambda.Print.FieldNameClass("KOB060_T_1_1_1");
							// Zero printing is forced for C7 and C9 only; C8 keeps its own
							// setting.
							outrec_.Jyoken.ゼロ印刷 = true;
							break;
						case "KOB060_D_1_C8":
							outrec_.FieldName = new Lambda.Print.FieldNameClass("KOB060_T_1_1_2");
							break;
						case "KOB060_D_1_C9":
							outrec_.FieldName = new Lambda.Print.FieldNameClass("KOB060_T_1_1_3");
							outrec_.Jyoken.ゼロ印刷 = true;
							break;
					}
				}

				// Runs after the rename, so the base lookup reads the total fields instead of a
				// detail row.
				base.OnDataManager(ref outrec_, recno_);
			}


			private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
			{
				if (!recno_.Equals(this._RowsCount))
				{
					switch (outrec_.FieldName.ToString())
					{
						case "KOB060_D_1_C1":
							if (outrec_.Jyoken.個別判定要素 == "囲み")
							{
								// ItemArray[1] is the row's second column; the box prints only for
								// "配当(分離)" rows.
								outrec_.IsPrint = DataRows[0][recno_].ItemArray[1].ToString() == "配当(分離)";
								break;
							}
							if (DataRows[0][recno_].ItemArray[1].ToString() == "配当(総合)" || DataRows[0][recno_].ItemArray[1].ToString() == "配当(分離)")
							{
								outrec_.Text[0] = "配当";
							}
							break;
					}
				}
			}
		}
	}
}
