namespace WebConsole.Common.Util
{
    /// <summary>
    /// 所有复合验证器的基类
    /// </summary>
    public abstract class ComplexValidator:Validator
    {
    }
}
