namespace FontXChange
{
    /// <summary>
    /// The kinds of value that FXFontDiagnose.getPFA_Data looks for in a PFA file.
    /// </summary>
    public enum DataTypeKey
    {
        PSName,
        Version,
        Copyright
    }
}
