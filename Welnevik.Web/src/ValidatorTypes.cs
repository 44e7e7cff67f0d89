namespace Welnevik.Web
{
    /// <summary>
    /// 验证值类型
    /// </summary>
    public enum ValidatorType
    {
        String
    }

    /// <summary>
    /// 比较方式
    /// </summary>
    public enum CompareType
    {
        Equal
    }

    /// <summary>
    /// 验证提示显示方式: CustomTip writes the tip beside the control, Alert gathers the messages
    /// into one alert.
    /// </summary>
    public enum ValidatorShowType
    {
        CustomTip,
        Alert
    }
}
