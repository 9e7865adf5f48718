/// <summary>
/// 广告事件码: 广告的 id, 也是 Messenger 的事件名
/// </summary>
public static class EventTypeCode
{
    /// <summary>
    /// The numbering skips 3 and 4.
    /// </summary>
    public const string _eventCodeIndex = "1";
    public const string _eventCodeIndex2 = "2";
    public const string _eventCodeIndex5 = "5";
    public const string _eventCodeIndex6 = "6";
}
