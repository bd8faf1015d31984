namespace VallaTor
{
    /// <summary>
    /// 动力学引擎组件适配器接口
    /// </summary>
    public interface IMechanicEngineComponentAdpter
    {
    }
}
