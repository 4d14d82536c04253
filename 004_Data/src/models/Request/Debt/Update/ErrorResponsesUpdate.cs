namespace Data.models.Request.Debt.Update
{
    /// <summary>
    /// Result codes of setDebtsParcelOption that end the instalment flow with their own screen.
    /// </summary>
    public static class ErrorResponsesUpdate
    {
        public const string ERROR_CODE_003 = "003";
        public const string ERROR_CODE_004 = "004";
        public const string ERROR_CODE_ERR040 = "ERR040";
        public const string ERROR_CODE_ERR041 = "ERR041";
        public const string ERROR_CODE_ERR047 = "ERR047";
    }
}
