/*
 * Fills the KODE08 form from other forms' values. For each of seven categories it copies an income
 * amount and two further amounts, choosing the source by the value of X_KKIHON_T_1_22_1. It then
 * flags the categories that have a positive income amount, numbers them in order and gives each a
 * label. The first two numbered categories are moved into the two output slots of the T_2 rows.
 * Each step reads fields written by earlier steps, so the statement order inside Calculate must be
 * kept.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
	/// <summary>
	/// 選択用紙第十五表（二）　選択用紙第十五表（三）から変換されたデータの転記。
	/// </summary>
	public class CalculateKODE08 : ICalculate
	{
		#region ICalculate メンバ

		/// <summary>
		/// Fixed key KODE08, the same prefix carried by every field this class writes.
		/// </summary>
		public string FormName
		{
			get { return "KODE08"; }
		}

		/// <summary>
		/// Rewrites every KODE08 field from D on each call and does not read eventArgs_. Any
		/// exception is wrapped in a LambdaException tagged with the form name.
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// 別表十一(五)より合計額取得
				D["KODE08_T_1_1_1"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_1"].C + D["KOA026_T_6_2_2"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA027_T_1_5_4"].C : 0;  // 第一表の短期譲渡所得（沖縄特例）の収入金額等
				// The T_1_1 to T_1_3 rows all follow one pattern. When X_KKIHON_T_1_22_1 is 2, the
				// value comes from KOA026. When it is 3 or 4, the income rows take KOA027 and the
				// T_1_2 and T_1_3 rows take KOA028. Any other value gives 0.
				D["KODE08_T_1_1_2"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_3"].C + D["KOA026_T_6_2_4"].C + D["KOA026_T_6_2_5"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA027_T_1_5_9"].C : 0;  // 第一表の長期譲渡所得（沖縄特例）の収入金額等
				D["KODE08_T_1_1_3"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_6"].C + D["KOA026_T_6_2_7"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA027_T_1_5_16"].C + D["KOA027_T_1_5_17"].C : 0;  // 第一表のうち株式等に係る譲渡所得等（沖縄特例）の収入金額等
				D["KODE08_T_1_1_4"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_13"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA027_T_1_5_20"].C : 0;  // 第一表のうち上場株式等に係る配当所得等（源泉徴収選択口座内配当等）の収入金額
				D["KODE08_T_1_1_5"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_8"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA027_T_1_5_18"].C : 0;  // 第一表のうち上場株式等に係る配当所得等（上記以外）の収入金額
				// Categories 6 and 7, here and in the T_1_2 and T_1_3 rows, have a source only
				// when the selector is 2, so 3 or 4 also yield 0.
				D["KODE08_T_1_1_6"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_9"].C : 0;  // 第一表のうち先物取引に係る資等（沖縄特例）収等
				D["KODE08_T_1_1_7"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_6_2_10"].C : 0;  // 第一表の山林所得（沖縄特例）の収入金
				D["KODE08_T_1_2_1"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_5"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_1_1"].C + D["KOA028_T_5_1_2"].C : 0;  // 第一表の「短期譲渡所得の特例」（沖縄特例）の④「B」
				D["KODE08_T_1_2_2"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_6"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_1_3"].C + D["KOA028_T_5_1_4"].C + D["KOA028_T_5_1_5"].C : 0;  // 第一表の「長期譲渡所得の特例」（沖縄特例）④「B」
				D["KODE08_T_1_2_3"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_7"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_1_6"].C + D["KOA028_T_5_1_7"].C : 0;  // 第一表の「株式等に係る譲渡所得等の課税の特例」（沖縄特例）④「B」
				D["KODE08_T_1_2_4"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_19"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_1_10"].C : 0;  // 第一表の「源泉徴収選択口座内配当等の課税の特例」（沖縄特例）④「B」
				D["KODE08_T_1_2_5"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_8"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_1_8"].C : 0;  // 第一表の「上場株式等に係る配当所得等の課税の特例」（沖縄特例）④「B」
				D["KODE08_T_1_2_6"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_9"].C : 0;  // 第一表の「先物取引の雑所得等の課税の特例」（沖縄特例）④「B」
				D["KODE08_T_1_2_7"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_10"].C : 0;  // 第一表の「山林所得の平均課税の特例」（沖縄特例）④「B」
				D["KODE08_T_1_3_1"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_12"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_2_1"].C + D["KOA028_T_5_2_2"].C : 0;  // 第一表の「短期譲渡所得の特例」（沖縄特例）④「A」
				D["KODE08_T_1_3_2"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_13"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_2_3"].C + D["KOA028_T_5_2_4"].C + D["KOA028_T_5_2_5"].C : 0;  // 第一表の「長期譲渡所得の特例」（沖縄特例）④「A」
				D["KODE08_T_1_3_3"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_14"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_2_6"].C + D["KOA028_T_5_2_7"].C : 0;  // 第一表の「株式等に係る譲渡所得等の課税の特例」（沖縄特例）④「A」
				D["KODE08_T_1_3_4"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_20"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_2_10"].C : 0;  // 第一表の「源泉徴収選択口座内配当等の課税の特例」（沖縄特例）④「A」
				D["KODE08_T_1_3_5"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_15"].C : (D["X_KKIHON_T_1_22_1"].I == 3 || D["X_KKIHON_T_1_22_1"].I == 4) ? D["KOA028_T_5_2_8"].C : 0;  // 第一表の「上場株式等に係る配当所得等の課税の特例」（沖縄特例）④「A」
				D["KODE08_T_1_3_6"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_16"].C : 0;  // 第一表の「先物取引の雑所得等の課税の特例」（沖縄特例）④「A」
				D["KODE08_T_1_3_7"].C = D["X_KKIHON_T_1_22_1"].I == 2 ? D["KOA026_T_8_1_17"].C : 0;  // 第一表の「山林所得の平均課税の特例」（沖縄特例）④「A」

				// 分離課税についての記載
				// フラグチェック
				D["KODE08_T_1_4_1"].I = D["KODE08_T_1_1_1"].C > 0 ? 1 : 0;
				// A flag is 1 only for a strictly positive income amount, so a zero or negative
				// amount leaves the category out of every later step.
				D["KODE08_T_1_4_2"].I = D["KODE08_T_1_1_2"].C > 0 ? 1 : 0;
				D["KODE08_T_1_4_3"].I = D["KODE08_T_1_1_3"].C > 0 ? 1 : 0;
				D["KODE08_T_1_4_4"].I = D["KODE08_T_1_1_4"].C > 0 ? 1 : 0;
				D["KODE08_T_1_4_5"].I = D["KODE08_T_1_1_5"].C > 0 ? 1 : 0;
				D["KODE08_T_1_4_6"].I = D["KODE08_T_1_1_6"].C > 0 ? 1 : 0;
				D["KODE08_T_1_4_7"].I = D["KODE08_T_1_1_7"].C > 0 ? 1 : 0;

				// 件数
				D["KODE08_T_1_4_100"].I = D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I + D["KODE08_T_1_4_3"].I + D["KODE08_T_1_4_4"].I +
										  D["KODE08_T_1_4_5"].I + D["KODE08_T_1_4_6"].I + D["KODE08_T_1_4_7"].I;

				// 通し番号取得
				D["KODE08_T_1_5_1"].I = D["KODE08_T_1_4_1"].I;
				// Each flagged category gets its running position among the flagged ones, and an
				// unflagged one gets 0. Example: flags 0,1,0,1,0,0,0 give numbers 0,1,0,2,0,0,0
				// and a count of 2.
				D["KODE08_T_1_5_2"].I = D["KODE08_T_1_4_2"].I > 0 ? D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I : 0;
				D["KODE08_T_1_5_3"].I = D["KODE08_T_1_4_3"].I > 0 ? D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I + D["KODE08_T_1_4_3"].I : 0;
				D["KODE08_T_1_5_4"].I = D["KODE08_T_1_4_4"].I > 0 ? D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I + D["KODE08_T_1_4_3"].I + D["KODE08_T_1_4_4"].I : 0;
				D["KODE08_T_1_5_5"].I = D["KODE08_T_1_4_5"].I > 0 ? D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I + D["KODE08_T_1_4_3"].I + D["KODE08_T_1_4_4"].I + D["KODE08_T_1_4_5"].I : 0;
				D["KODE08_T_1_5_6"].I = D["KODE08_T_1_4_6"].I > 0 ? D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I + D["KODE08_T_1_4_3"].I + D["KODE08_T_1_4_4"].I + D["KODE08_T_1_4_5"].I + D["KODE08_T_1_4_6"].I : 0;
				D["KODE08_T_1_5_7"].I = D["KODE08_T_1_4_7"].I > 0 ? D["KODE08_T_1_4_1"].I + D["KODE08_T_1_4_2"].I + D["KODE08_T_1_4_3"].I + D["KODE08_T_1_4_4"].I + D["KODE08_T_1_4_5"].I + D["KODE08_T_1_4_6"].I + D["KODE08_T_1_4_7"].I : 0;

				// 文字列取得
				D["KODE08_T_1_6_1"].S = D["KODE08_T_1_4_1"].I == 1 ? "分離短期譲渡所得" : "";
				// Each label is empty unless its category's flag is exactly 1.
				D["KODE08_T_1_6_2"].S = D["KODE08_T_1_4_2"].I == 1 ? "分離長期譲渡所得" : "";
				D["KODE08_T_1_6_3"].S = D["KODE08_T_1_4_3"].I == 1 ? "株式等分離譲渡所得" : "";
				D["KODE08_T_1_6_4"].S = D["KODE08_T_1_4_4"].I == 1 ? "株式等分離配当所得" : "";
				D["KODE08_T_1_6_5"].S = D["KODE08_T_1_4_5"].I == 1 ? "先物取引分離雑所得" : "";
				D["KODE08_T_1_6_6"].S = D["KODE08_T_1_4_6"].I == 1 ? "山林所得" : "";
				D["KODE08_T_1_6_7"].S = D["KODE08_T_1_4_7"].I == 1 ? "退職所得" : "";

				// ①②の通し番号取得
				int kubun1 = -1;	// 一番目
				int kubun2 = -1;	// 二番目
				// Scans the seven serial numbers and stores the zero-based index of the category
				// numbered 1 in kubun1 and of the one numbered 2 in kubun2. With the example
				// above, kubun1 is 1 and kubun2 is 3. Either stays -1 when no serial equals that
				// number.
				for (int n = 0; n < 7; n++)
				{
					if (D["KODE08_T_1_5_" + Convert.ToString(n + 1)].I == 1)
					{
						kubun1 = n;
					}
					else if (D["KODE08_T_1_5_" + Convert.ToString(n + 1)].I == 2)
					{
						kubun2 = n;
					}
				}

				// （外国所得税額の控除後）

				// 表記
				D["KODE08_T_2_1_1"].S = (D["KODE08_T_1_4_100"].I == 1 || D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_6_" + Convert.ToString(kubun1 + 1)].S : "";
				// The first slot is filled only when the count is 1 or 2, and the second only when
				// it is exactly 2. With a count of 0, or of 3 or more, every T_2 field becomes
				// empty or 0. The conditional operator builds the lookup key only when its
				// condition holds, so a kubun of -1 is never turned into a key.
				D["KODE08_T_2_1_2"].S = (D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_6_" + Convert.ToString(kubun2 + 1)].S : "";

				// 収入金額
				D["KODE08_T_2_2_1"].C = (D["KODE08_T_1_4_100"].I == 1 || D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_1_" + Convert.ToString(kubun1 + 1)].C : 0;
				// Adding 1 maps the zero-based kubun back to the one-based field suffix, so a
				// kubun1 of 1 reads KODE08_T_1_1_2.
				D["KODE08_T_2_2_2"].C = (D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_1_" + Convert.ToString(kubun2 + 1)].C : 0;

				// 特例控除額
				D["KODE08_T_2_3_1"].C = (D["KODE08_T_1_4_100"].I == 1 || D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_2_" + Convert.ToString(kubun1 + 1)].C : 0;
				// Same slot selection, applied to the T_1_2 amounts of the chosen categories.
				D["KODE08_T_2_3_2"].C = (D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_2_" + Convert.ToString(kubun2 + 1)].C : 0;

				// 別表税額
				D["KODE08_T_2_4_1"].C = (D["KODE08_T_1_4_100"].I == 1 || D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_3_" + Convert.ToString(kubun1 + 1)].C : 0;
				// Same slot selection, applied to the T_1_3 amounts.
				D["KODE08_T_2_4_2"].C = (D["KODE08_T_1_4_100"].I == 2) ? D["KODE08_T_1_3_" + Convert.ToString(kubun2 + 1)].C : 0;
			}
			catch (Exception e)
			{
				// The original exception is kept as the inner exception, and the message names the
				// form whose calculation failed.
				throw new LambdaException("KODE08 Calc Error", e);
			}
		}

		#endregion
	}
}
