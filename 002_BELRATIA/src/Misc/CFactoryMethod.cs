/*
 * Creates a new TObject through its parameterless constructor on each call and returns it as
 * TInterface.
 */
namespace BELRATIA.Misc
{
    public class CFactoryMethod<TInterface, TObject> : IFactoryMethod<TInterface> where TObject : TInterface, new()
    {
        public CFactoryMethod()
        {
        }

        public TInterface CreateObject()
        {
            return new TObject();
        }
    }
}
