namespace Chronos
{
    ///<summary>
    ///Alternate methods of determining a clock's total time scale when it is being affected by multiple time sources at once.
    ///</summary>
    public enum ClockBlend
    {
        ///<summary>Default method, each intermediary time scales are multiplied together</summary>
        Multiplicative,
        ///<summary>each intermediary time scale are added together and minus one</summary>
        Additive,
    }
}
