/*
 * Recomputes KOE060_T_1_6_16 as the sum of fields KOE060_T_1_6_1 to KOE060_T_1_6_15.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
	/// <summary>
	/// 元号対応
	/// </summary>
	public class CalculateKOE060 : ICalculate
	{
		#region ICalculate メンバ

		public string FormName
		{
			get { return "KOE060"; }
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// The total is rewritten only when this check on field 16 returns true; otherwise
				// its current value is left unchanged.
				if (Utility.DataFieldInputCheck(D, "KOE060_T_1_6_16"))
				{
					D["KOE060_T_1_6_16"].C = D["KOE060_T_1_6_1"].C + D["KOE060_T_1_6_2"].C + D["KOE060_T_1_6_3"].C +
												D["KOE060_T_1_6_4"].C + D["KOE060_T_1_6_5"].C + D["KOE060_T_1_6_6"].C +
												D["KOE060_T_1_6_7"].C + D["KOE060_T_1_6_8"].C + D["KOE060_T_1_6_9"].C +
												D["KOE060_T_1_6_10"].C + D["KOE060_T_1_6_11"].C + D["KOE060_T_1_6_12"].C +
												D["KOE060_T_1_6_13"].C + D["KOE060_T_1_6_14"].C + D["KOE060_T_1_6_15"].C;
				}
			}
			catch (Exception e)
			{
				throw new LambdaException("KOE060 Calc Error", e);
			}
		}

		#endregion
	}
}
