/*
 * Runs every calculation class over one DataManager in a fixed order, so each one sees what the
 * earlier ones wrote.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// プログラムの全計算
    /// </summary>
    public static class CalculateMain
    {
        /// <summary>
        /// すべての画面の計算を順に行います。
        /// </summary>
        public static void AllExecute(DataManager D, EventArgs eventArgs_)
        {
            ICalculate[] calculates =
            {
                new CalculateKOE010(),
                new CalculateKOB050(),
                new CalculateKOE050(),
                new CalculateKOE060(),
                new CalculateKOE070(),
                new CalculateKODE08(),
                new CalculateKZKIHO()
            };
            foreach (ICalculate calculate in calculates)
            {
                // An exception from any calculator is not caught here and stops the rest of the
                // list.
                calculate.Calculate(D, eventArgs_);
            }
        }
    }
}
