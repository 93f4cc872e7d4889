namespace Mr.AR
{
    /// <summary>
    /// Element types; no member is named by the code, so elements keep the default value.
    /// </summary>
    public enum GameElementType
    {
    }
}
