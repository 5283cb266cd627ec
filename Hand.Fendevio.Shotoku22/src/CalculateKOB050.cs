/*
 * Computes the totals of a balance form held in a DataManager: it sums the asset balance cells and
 * the liability balance cells into their total cells, then stores assets minus liabilities.
 */
using Hand.Fendevio.Lambda;
using System;

namespace Hand.Fendevio.Shotoku22
{
    public class CalculateKOB050 : Hand.Fendevio.Lambda.ICalculate
    {
        #region #リターンコード
        /// <summary>
        /// 計算
        /// </summary>
        public void Calculate(Lambda.DataManager D, System.EventArgs eventArgs_)
        {
            // Any exception is rethrown wrapped in a LambdaException.
            try
            {
                //資産の部計
                Decimal singikinkei = 0;

                //残高金額を集計
                for (int i = 1; i <= Table_KOB050.ZAISAN_ROWCOUNT; ++i)
                {
                    // Row keys are 1-based; a row count reaching 52 would add the total cell into
                    // itself.
                    singikinkei += D["KOB050_T_1_3_" + Convert.ToString(i)].C;
                }

                D["KOB050_T_1_3_52"].C = singikinkei;

                //負債の部計
                singikinkei = 0;

                //残高金額を集計
                for (int i = 1; i <= Table_KOB050.SAIMU_ROWCOUNT; ++i)
                {
                    singikinkei += D["KOB050_T_2_3_" + Convert.ToString(i)].C;
                }

                // Both totals must be stored before the difference reads them; for example, 500
                // minus 200 gives 300.
                D["KOB050_T_2_3_14"].C = singikinkei;

                //差引残高
                D["KOB050_T_2_3_15"].C = D["KOB050_T_1_3_52"].C - D["KOB050_T_2_3_14"].C;
            }
            catch (Exception e)
            {
                //Errorデバック用
                throw new Hand.Fendevio.Lambda.LambdaException("KOB050 Calc Error", e);
            }

            return;
        }
        public string FormName
        {
            // Matches the prefix of every cell key used above.
            get { return "KOB050"; }
        }
        #endregion
    }
}
