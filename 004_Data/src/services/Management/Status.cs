namespace Data.services.Management
{
    /// <summary>
    /// Meanings of ServiceResponse.StatusCode as the delegates set them: 0 for a plain success, and
    /// the reconnection request's codes (SUC056#/SUC057# → 56, OPI066# → 66, OPI015# → 15, any
    /// other → -200).
    /// </summary>
    public static class Status
    {
        public const int Success = 0;
        public const int NormalReconnectProtInfoPayment = 56;
        public const int NormalReconnectChannelingDone = 66;
        public const int BlankField = 15;
        public const int ServerResponseSuccessButOtherValue = -200;
    }
}
