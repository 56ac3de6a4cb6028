/// <summary>
/// Contract with a generic Setup&lt;T&gt; that accepts data of any type and a parameterless
/// CloseSelf.
/// </summary>
public interface ICommonItem
{
    void Setup<T>(T data);
    void CloseSelf();
}
