using System;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// 画面ごとの計算
    /// </summary>
    public interface ICalculate
    {
        /// <summary>計算する画面の ID</summary>
        string FormName { get; }

        /// <summary>計算を行います。</summary>
        void Calculate(DataManager D, EventArgs eventArgs_);
    }
}
