/*
 * Creates objects by key through registered factory methods, so callers can get an instance of
 * TInterface by key without naming the concrete type.
 */
namespace BELRATIA.Misc
{
    using System.Collections.Generic;

    public class CFactory<TInterface, TKey>
    {
        public CFactory()
        {
            this.FactoryMethods = new Dictionary<TKey, IFactoryMethod<TInterface>>();
        }

        public TInterface CreateObject(TKey Key)
        {
            IFactoryMethod<TInterface> FactoryMethod = null;

            if (this.FactoryMethods.TryGetValue(Key, out FactoryMethod) == false)
            {
                // An unregistered key yields default(TInterface), which is null for reference
                // types, rather than an exception.
                return default(TInterface);
            }

            return FactoryMethod.CreateObject();
        }

        public void RegisterFactoryMethod(TKey Key, IFactoryMethod<TInterface> FactoryMethod)
        {
            // Registering a key again replaces its factory method.
            this.FactoryMethods[Key] = FactoryMethod;
        }

        public void UnregisterFactoryMethod(TKey Key)
        {
            this.FactoryMethods.Remove(Key);
        }

        public void UnregisterAllFactoryMethods()
        {
            this.FactoryMethods.Clear();
        }

        private Dictionary<TKey, IFactoryMethod<TInterface>> FactoryMethods;
    }
}
