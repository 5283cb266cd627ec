/*
 * Copies values from the KOA024 table block into the matching cells of the KOE070 form, then
 * totals row 6 of tables 1 and 2. CalculateKOE070 implements ICalculate: FormName gives the form
 * key, and Calculate does all the work on the DataManager it is given. Each target cell is written
 * only when Utility.DataFieldInputCheck returns true for that target's name; the source cell is
 * never checked. The copies run before the totals, because the table-1 total reads the cells just
 * copied. Any exception raised inside Calculate is rewrapped as a LambdaException.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of Calculate calls; every value read
    /// or written lives in the DataManager passed in.
    /// </summary>
    public class CalculateKOE070 : ICalculate
    {
        /// <summary>
        /// Returns the fixed key "KOE070", the same prefix that every field written by Calculate
        /// starts with.
        /// </summary>
        public string FormName
        {
            get { return "KOE070"; }
        }


        /// <summary>
        /// KOE070画面用計算を行います
        /// </summary>
        /// <param name="D">今回のDataManager</param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            // The whole body sits in one try, so a failure from any field lookup or accessor
            // reaches the caller as a LambdaException rather than the original exception type.
            try
            {
                // Row 1 of table 1: column n (1 to 8) takes KOA024_T_7_3_n through the .I
                // accessor; when the check is false for a target, that cell keeps whatever value D
                // already holds.
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_1"))
                {
                    D["KOE070_T_1_1_1"].I = D["KOA024_T_7_3_1"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_2"))
                {
                    D["KOE070_T_1_1_2"].I = D["KOA024_T_7_3_2"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_3"))
                {
                    D["KOE070_T_1_1_3"].I = D["KOA024_T_7_3_3"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_4"))
                {
                    D["KOE070_T_1_1_4"].I = D["KOA024_T_7_3_4"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_5"))
                {
                    D["KOE070_T_1_1_5"].I = D["KOA024_T_7_3_5"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_6"))
                {
                    D["KOE070_T_1_1_6"].I = D["KOA024_T_7_3_6"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_7"))
                {
                    D["KOE070_T_1_1_7"].I = D["KOA024_T_7_3_7"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_1_8"))
                {
                    D["KOE070_T_1_1_8"].I = D["KOA024_T_7_3_8"].I;
                }


                // Row 2 maps onto source row 7_4 column for column, e.g. KOE070_T_1_2_5 takes
                // KOA024_T_7_4_5; throughout the copies the source row number is the target row
                // number plus 2.
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_1"))
                {
                    D["KOE070_T_1_2_1"].I = D["KOA024_T_7_4_1"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_2"))
                {
                    D["KOE070_T_1_2_2"].I = D["KOA024_T_7_4_2"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_3"))
                {
                    D["KOE070_T_1_2_3"].I = D["KOA024_T_7_4_3"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_4"))
                {
                    D["KOE070_T_1_2_4"].I = D["KOA024_T_7_4_4"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_5"))
                {
                    D["KOE070_T_1_2_5"].I = D["KOA024_T_7_4_5"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_6"))
                {
                    D["KOE070_T_1_2_6"].I = D["KOA024_T_7_4_6"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_7"))
                {
                    D["KOE070_T_1_2_7"].I = D["KOA024_T_7_4_7"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_2_8"))
                {
                    D["KOE070_T_1_2_8"].I = D["KOA024_T_7_4_8"].I;
                }

                // Row 3 takes source row 7_5 through .I, keeping the same column order.
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_1"))
                {
                    D["KOE070_T_1_3_1"].I = D["KOA024_T_7_5_1"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_2"))
                {
                    D["KOE070_T_1_3_2"].I = D["KOA024_T_7_5_2"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_3"))
                {
                    D["KOE070_T_1_3_3"].I = D["KOA024_T_7_5_3"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_4"))
                {
                    D["KOE070_T_1_3_4"].I = D["KOA024_T_7_5_4"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_5"))
                {
                    D["KOE070_T_1_3_5"].I = D["KOA024_T_7_5_5"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_6"))
                {
                    D["KOE070_T_1_3_6"].I = D["KOA024_T_7_5_6"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_7"))
                {
                    D["KOE070_T_1_3_7"].I = D["KOA024_T_7_5_7"].I;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_3_8"))
                {
                    D["KOE070_T_1_3_8"].I = D["KOA024_T_7_5_8"].I;
                }

                // Row 4 switches from .I to the .S accessor, reading source row 7_6; any change of
                // accessor should be made on both sides of the assignment together.
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_1"))
                {
                    D["KOE070_T_1_4_1"].S = D["KOA024_T_7_6_1"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_2"))
                {
                    D["KOE070_T_1_4_2"].S = D["KOA024_T_7_6_2"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_3"))
                {
                    D["KOE070_T_1_4_3"].S = D["KOA024_T_7_6_3"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_4"))
                {
                    D["KOE070_T_1_4_4"].S = D["KOA024_T_7_6_4"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_5"))
                {
                    D["KOE070_T_1_4_5"].S = D["KOA024_T_7_6_5"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_6"))
                {
                    D["KOE070_T_1_4_6"].S = D["KOA024_T_7_6_6"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_7"))
                {
                    D["KOE070_T_1_4_7"].S = D["KOA024_T_7_6_7"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_4_8"))
                {
                    D["KOE070_T_1_4_8"].S = D["KOA024_T_7_6_8"].S;
                }

                // Row 5 reads source row 7_7, column for column, also through .S.
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_1"))
                {
                    D["KOE070_T_1_5_1"].S = D["KOA024_T_7_7_1"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_2"))
                {
                    D["KOE070_T_1_5_2"].S = D["KOA024_T_7_7_2"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_3"))
                {
                    D["KOE070_T_1_5_3"].S = D["KOA024_T_7_7_3"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_4"))
                {
                    D["KOE070_T_1_5_4"].S = D["KOA024_T_7_7_4"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_5"))
                {
                    D["KOE070_T_1_5_5"].S = D["KOA024_T_7_7_5"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_6"))
                {
                    D["KOE070_T_1_5_6"].S = D["KOA024_T_7_7_6"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_7"))
                {
                    D["KOE070_T_1_5_7"].S = D["KOA024_T_7_7_7"].S;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_5_8"))
                {
                    D["KOE070_T_1_5_8"].S = D["KOA024_T_7_7_8"].S;
                }

                // Row 6 copies through .C from source row 7_8; these eight cells are what the
                // table-1 total below adds up, so they must be filled before it runs.
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_1"))
                {
                    D["KOE070_T_1_6_1"].C = D["KOA024_T_7_8_1"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_2"))
                {
                    D["KOE070_T_1_6_2"].C = D["KOA024_T_7_8_2"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_3"))
                {
                    D["KOE070_T_1_6_3"].C = D["KOA024_T_7_8_3"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_4"))
                {
                    D["KOE070_T_1_6_4"].C = D["KOA024_T_7_8_4"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_5"))
                {
                    D["KOE070_T_1_6_5"].C = D["KOA024_T_7_8_5"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_6"))
                {
                    D["KOE070_T_1_6_6"].C = D["KOA024_T_7_8_6"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_7"))
                {
                    D["KOE070_T_1_6_7"].C = D["KOA024_T_7_8_7"].C;
                }
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_8"))
                {
                    D["KOE070_T_1_6_8"].C = D["KOA024_T_7_8_8"].C;
                }

                // 1表6行目の合計
                if (Utility.DataFieldInputCheck(D, "KOE070_T_1_6_9"))
                {
                    // Adds the eight row-6 cells as they stand after the copies; a cell whose
                    // check was false contributes its earlier value, not the source value. For
                    // example, copied values 100, 250 and 50 in columns 1 to 3, with the other
                    // five at 0, give 400.
                    D["KOE070_T_1_6_9"].C =
                        D["KOE070_T_1_6_1"].C + D["KOE070_T_1_6_2"].C + D["KOE070_T_1_6_3"].C +
                        D["KOE070_T_1_6_4"].C + D["KOE070_T_1_6_5"].C + D["KOE070_T_1_6_6"].C +
                        D["KOE070_T_1_6_7"].C + D["KOE070_T_1_6_8"].C;
                }

                // 2表6行目の合計
                if (Utility.DataFieldInputCheck(D, "KOE070_T_2_6_9"))
                {
                    // Reads KOE070_T_2_6_1 to KOE070_T_2_6_8 as they are already held in D; this
                    // method writes none of those eight cells, so the total reflects values set
                    // elsewhere. Column 9 is not added into itself.
                    D["KOE070_T_2_6_9"].C =
                        D["KOE070_T_2_6_1"].C + D["KOE070_T_2_6_2"].C + D["KOE070_T_2_6_3"].C +
                        D["KOE070_T_2_6_4"].C + D["KOE070_T_2_6_5"].C + D["KOE070_T_2_6_6"].C +
                        D["KOE070_T_2_6_7"].C + D["KOE070_T_2_6_8"].C;
                }

            }
            catch (Exception e)
            {
                // The fixed message "KOE070 Calc Error" identifies the form, and the original
                // exception is passed along as the inner exception.
                throw new LambdaException("KOE070 Calc Error", e);
            }
        }
    }
}
