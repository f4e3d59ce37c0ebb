namespace BrisaToDataBase
{
    /// <summary>
    /// Connection state of the program with the instruments.
    /// </summary>
    public enum OnlineStatus
    {
        _Offline,
        _Online
    }
}
