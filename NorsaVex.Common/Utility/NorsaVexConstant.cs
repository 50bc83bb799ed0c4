namespace NorsaVex.Common.Utility
{
    /// <summary>
    /// The ResponseCode values: "S" for success, "F" for failure.
    /// </summary>
    public static class NorsaVexConstant
    {
        public const string Success = "S";
        public const string Fail = "F";
    }
}
