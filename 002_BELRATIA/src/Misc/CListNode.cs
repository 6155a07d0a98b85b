/*
 * Pairs a display name with a value of any type. ToString returns the name, so anything that shows
 * objects through ToString displays the name, while Value carries the data.
 */
namespace BELRATIA.Misc
{
    using System;

    public class CListNode<T>
    {
        public CListNode(String Name, T Value)
        {
            this._Name = Name;
            this._Value = Value;
        }

        public override string ToString()
        {
            return this._Name;
        }

        public String Name
        {
            get
            {
                return this._Name;
            }
        }

        public T Value
        {
            get
            {
                return this._Value;
            }
        }

        private String _Name = "";
        private T _Value;
    }
}
