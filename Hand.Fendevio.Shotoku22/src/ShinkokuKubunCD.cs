namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// 申告区分
    /// </summary>
    public enum ShinkokuKubunCD
    {
        青
    }
}
