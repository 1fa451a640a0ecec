namespace SODA
{
    /// <summary>
    /// A field of the article form: its COLUMN type and its value.
    /// </summary>
    public class CSoDaField
    {
        public string Type;
        public string Val;
    }
}
