namespace Chronos
{
    ///<summary>Severity of following a timeout must take alongside breaking a time dependancy.</summary>
    public enum Severity
    {
        ///<summary>Don't respond, fail silently.</summary>
        Ignore,
        ///<summary>Produce a warning.</summary>
        Warn,
        ///<summary>Produce an error and stop breaking the time dependency.</summary>
        Error
    }
}
