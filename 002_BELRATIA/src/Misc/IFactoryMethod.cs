namespace BELRATIA.Misc
{
    /// <summary>
    /// Creates one object for CFactory.
    /// </summary>
    public interface IFactoryMethod<TInterface>
    {
        TInterface CreateObject();
    }
}
