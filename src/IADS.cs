/// <summary>
/// Implementers expose one action, Show, which takes nothing and returns nothing.
/// </summary>
public interface IADS
{
    void Show();
}
