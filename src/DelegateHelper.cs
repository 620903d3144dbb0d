/// <summary>
/// Holds a delegate type that takes one int and returns nothing.
/// </summary>
public static class DelegateHelper
{
    public delegate void DelegateInt(int v);
}
