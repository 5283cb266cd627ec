/*
 * Converts data just loaded into D to the layout the calculations use, then recalculates
 * everything. It replaces the values 均等 and 改定 in column C12 of three detail tables, and it
 * changes or deletes several fields. It also moves the numbered KOE100 fields into rows of the
 * KOE1001, KOE1002 and KOE1003 tables, deleting each source field after it is copied. The full
 * recalculation runs last, so every form is computed from the converted data.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
	/// <summary>
	/// 読込データの変換
	/// </summary>
	public static class ConvertYomikomi
	{
		/// <summary>
		/// データ変換を行います。
		/// </summary>
		public static void Execute(DataManager D)
		{
			try
			{
				// 営業等
				// 「均等」＞「旧定額」	、「改定」＞「定率法」
				D["KKIHON_T_1_3_1"].SS = "読込データ";  // 初回起動時に「均等」は登録されなくなった。

				foreach (DataRow dr in D.T.Tables["KOA2131"].Rows)
				{
					// Only these two values are replaced; any other C12 value, including an empty
					// one, is kept as it is.
					switch (dr["C12"].ToString())
					{
						case "均等":
							dr["C12"] = "旧定額";
							break;
						case "改定":
							dr["C12"] = "定率法";
							break;
						default:
							break;
					}
				}

				// 農業
				foreach (DataRow dr in D.T.Tables["KOA2231"].Rows)
				{
					switch (dr["C12"].ToString())
					{
						case "均等":
							dr["C12"] = "旧定額";
							break;
						case "改定":
							dr["C12"] = "定率法";
							break;
						default:
							break;
					}
				}

				// 不動産
				foreach (DataRow dr in D.T.Tables["KOA2431"].Rows)
				{
					switch (dr["C12"].ToString())
					{
						case "均等":
							dr["C12"] = "旧定額";
							break;
						case "改定":
							dr["C12"] = "定率法";
							break;
						default:
							break;
					}
				}

				// ＫＯＡ２４旧実質所得金額計算(A欄)の削除
				D["KOA224_T_1_6_3"].A = FieldAttribute.INPUT4;

				// ＫＯＢ１３１繰越損失欄
				D.DeleteField("KOB131_T_7_1_9");
				D.DeleteField("KOB131_T_7_1_10");
				D.DeleteField("KOB131_T_7_1_11");
				D.DeleteField("KOB131_T_7_2_9");
				D.DeleteField("KOB131_T_7_2_10");
				D.DeleteField("KOB131_T_7_2_11");

				// ＫＯＥ１００の明細を表へ移行（１）
				D.CreateInitDBRows("KOE1001", 20);
				// Rows are taken by position after sorting on VIEWIDX, so KOE1001 must hold at
				// least 20 rows after CreateInitDBRows, or rows1[i - 1] throws.
				DataRow[] rows1 = D.T.Tables["KOE1001"].Select("", "VIEWIDX");
				for (int i = 1; i < 21; i++)
				{
					DataRow row = rows1[i - 1];
					row.BeginEdit();
					try
					{
						string no = i.ToString();
						// Item i goes to the i-th row in VIEWIDX order. Each source field is read
						// before it is deleted, so the copy statements must stay ahead of the
						// DeleteField calls.
						row["C1"] = D["KOE100_T_1_1_" + no].S;
						row["C2"] = D["KOE100_T_1_2_" + no].C;
						row["C3"] = D["KOE100_T_1_3_" + no].C;
						row["C4"] = D["KOE100_T_1_4_" + no].S;
						row["C5"] = D["KOE100_T_1_5_" + no].S;
						row["C6"] = D["KOE100_T_1_6_" + no].S;
						D.DeleteField("KOE100_T_1_1_" + no);
						D.DeleteField("KOE100_T_1_2_" + no);
						D.DeleteField("KOE100_T_1_3_" + no);
						D.DeleteField("KOE100_T_1_4_" + no);
						D.DeleteField("KOE100_T_1_5_" + no);
						D.DeleteField("KOE100_T_1_6_" + no);
					}
					catch (Exception)
					{
						throw;
					}
					// EndEdit is reached only when every copy and deletion for the row succeeded;
					// an exception skips it and propagates to the outer handler.
					row.EndEdit();
				}

				// ＫＯＥ１００の明細を表へ移行（２）
				D.CreateInitDBRows("KOE1002", 4);
				// Same move for the second block: four rows with six columns each.
				DataRow[] rows2 = D.T.Tables["KOE1002"].Select("", "VIEWIDX");
				for (int i = 1; i < 5; i++)
				{
					DataRow row = rows2[i - 1];
					row.BeginEdit();
					try
					{
						string no = i.ToString();
						row["C1"] = D["KOE100_T_2_1_" + no].S;
						row["C2"] = D["KOE100_T_2_2_" + no].C;
						row["C3"] = D["KOE100_T_2_3_" + no].C;
						row["C4"] = D["KOE100_T_2_4_" + no].S;
						row["C5"] = D["KOE100_T_2_5_" + no].S;
						row["C6"] = D["KOE100_T_2_6_" + no].S;
						D.DeleteField("KOE100_T_2_1_" + no);
						D.DeleteField("KOE100_T_2_2_" + no);
						D.DeleteField("KOE100_T_2_3_" + no);
						D.DeleteField("KOE100_T_2_4_" + no);
						D.DeleteField("KOE100_T_2_5_" + no);
						D.DeleteField("KOE100_T_2_6_" + no);
					}
					catch (Exception)
					{
						throw;
					}
					row.EndEdit();
				}

				// ＫＯＥ１００の明細を表へ移行（３）
				D.CreateInitDBRows("KOE1003", 2);
				DataRow[] rows3 = D.T.Tables["KOE1003"].Select("", "VIEWIDX");
				for (int i = 1; i < 3; i++)
				{
					DataRow row = rows3[i - 1];
					row.BeginEdit();
					try
					{
						string no = i.ToString();
						// The third block has two rows and fills only columns C1 to C4.
						row["C1"] = D["KOE100_T_3_1_" + no].S;
						row["C2"] = D["KOE100_T_3_2_" + no].C;
						row["C3"] = D["KOE100_T_3_3_" + no].C;
						row["C4"] = D["KOE100_T_3_4_" + no].S;
						D.DeleteField("KOE100_T_3_1_" + no);
						D.DeleteField("KOE100_T_3_2_" + no);
						D.DeleteField("KOE100_T_3_3_" + no);
						D.DeleteField("KOE100_T_3_4_" + no);
					}
					catch (Exception)
					{
						throw;
					}
					row.EndEdit();
				}

				// 全再計算
				CalculateMain.AllExecute(D, new EventArgs());
			}
			catch (Exception e)
			{
				// Any failure, including one raised during the recalculation, is reported as a
				// LambdaException carrying this message.
				throw new LambdaException("データ変換エラー <ConvertYomikomi>", e);
			}
		}
	}
}
