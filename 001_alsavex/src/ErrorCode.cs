namespace com.zz.function
{
    /// <summary>
    /// Return codes of the request methods (ercode); 0 is a request that went through, as Defines.RequestOK.
    /// </summary>
    public enum ErrorCode
    {
        Success = 0
    }
}
