// Stand-in for the analytics library (LorbeTo): the event attribute and the required parameter that an event
// class declares; the library reads both by reflection.
using System;

namespace LorbeTo
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EventAttribute : Attribute
    {
        public EventAttribute(string name, bool flag)
        {
            Name = name;
            Flag = flag;
        }

        public string Name { get; }
        public bool Flag { get; }
    }

    public class RequiredParam<T>
    {
        public T Value { get; set; }

        public static implicit operator RequiredParam<T>(T value)
        {
            return new RequiredParam<T> { Value = value };
        }
    }
}
