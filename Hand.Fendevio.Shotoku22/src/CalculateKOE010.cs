/*
 * Fills two derived columns on every row of the KOE0101 table in the shared DataManager: C19 is
 * computed from C13 and C20 from C16, each through Utility.HeiseiSet. Any failure while doing so
 * reaches the caller as a LambdaException with the message "KOE010 Calc Error".
 */
namespace Hand.Fendevio.Shotoku22
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Hand.Fendevio.Lambda;

    /// <summary>
    /// 伝票確定 計算(計算済み)
    /// </summary>
    public class CalculateKOE010 : ICalculate
    {
        /// <summary>
        /// The form key this calculator answers to through ICalculate; it is a fixed string.
        /// </summary>
        public string FormName
        {
            get
            {
                return "KOE010";
            }
        }

        /// <summary>
        /// 計算
        /// </summary>
        /// <param name="D">データ</param>
        /// <param name="eventArgs_"></param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                // Rows are changed in place, so if a later row fails, the rows already handled
                // keep their new values.
                foreach (DataRow r in D.T.Tables["KOE0101"].Rows)
                {
                    r.BeginEdit();

                    // The (int) casts unbox, so a DBNull or non-int value in C13 or C16 throws
                    // InvalidCastException and stops the loop at that row.
                    try
                    {
                        // 課税年月日 → 確定申告和暦
                        r["C19"] = Utility.HeiseiSet((int)r["C13"]);
                        // 揚科完納年月日 → 揚科完納和暦
                        r["C20"] = Utility.HeiseiSet((int)r["C16"]);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }

                    r.EndEdit();
                }
            }
            catch (Exception e)
            {
                // Every exception raised inside the loop, including a cast failure, is wrapped
                // here with the original kept as the inner exception.
                throw new LambdaException("KOE010 Calc Error", e);
            }
        }
    }
}
