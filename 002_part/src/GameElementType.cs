namespace Mr.AR
{
    /// <summary>
    /// 元素类型; no member is named by the code, so elements keep the default value.
    /// </summary>
    public enum GameElementType
    {
    }
}
