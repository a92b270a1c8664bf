namespace Garretor.CIM.Languages
{
    /// <summary>
    /// 语言类型
    /// </summary>
    public enum LangType
    {
        Zh,
        En
    }
}
