/*
 * Registers the form name KZKIHO with a calculation step that changes nothing in D.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
	public class CalculateKZKIHO : ICalculate
	{
		#region ICalculate メンバ

		public string FormName
		{
			get { return "KZKIHO"; }
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
		}

		#endregion
	}
}
