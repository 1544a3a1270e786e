/// <summary>
/// 初始化接口
/// </summary>
public interface IInitialize
{
    void Initialize();
    void UnInitialize();
}
