namespace SoltiLib
{
    /// <summary>
    /// Reads database values that may be empty.
    /// </summary>
    public static class SafeRead
    {
        public static System.DateTime DateTime(object Value)
        {
            return Tools.ConvToDate(Value);
        }

        public static decimal Decimal(object Value)
        {
            return Tools.ConvToDecimal(Value);
        }
    }
}
