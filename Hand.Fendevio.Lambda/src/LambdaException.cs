/*
 * Exception for failures inside this library, such as an unknown message ID or a missing print
 * layout. Both constructors pass their arguments straight to Exception.
 */
using System;

namespace Hand.Fendevio.Lambda
{
    /// <summary>
    /// ラムダの処理で起きた例外です。
    /// </summary>
    [Serializable]
    public class LambdaException : Exception
    {
        public LambdaException(string message_)
            : base(message_)
        {
        }

        public LambdaException(string message_, Exception inner_)
            : base(message_, inner_)
        {
        }
    }
}
