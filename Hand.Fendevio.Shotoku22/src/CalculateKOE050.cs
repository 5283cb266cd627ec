/*
 * Adds up columns C6 and C7 over every row of table KOB5601 and stores the two totals in
 * DataManager entries KOE050_T_1_1_1 and KOE050_T_1_1_2. Any failure, such as a cell that doesn't
 * unbox to decimal, surfaces as a LambdaException tagged "KOE050 Calc Error".
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
    public class CalculateKOE050 : ICalculate
    {
        public string FormName
        {
            get
            {
                return "KOE050";
            }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {

            try
            {
                decimal _d1 = 0;
                decimal _d2 = 0;
                // An empty filter selects every row; with no rows, both totals stay zero.
                System.Data.DataRow[] _rs = D.T.Tables["KOB5601"].Select("", "VIEWIDX");
                foreach (System.Data.DataRow _r in _rs)
                {
                    try
                    {
                        _d1 += (decimal)_r["C6"];
                        _d2 += (decimal)_r["C7"];
                    }
                    catch (Exception _e1)
                    {
                        throw _e1;
                    }
                }

                D["KOE050_T_1_1_1"].C = _d1;
                D["KOE050_T_1_1_2"].C = _d2;
            }
            catch (Exception e1)
            {
                throw new LambdaException("KOE050 Calc Error", e1);
            }
        }
    }
}
