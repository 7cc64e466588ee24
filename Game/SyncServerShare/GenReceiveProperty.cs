using System;

namespace SyncServerShare
{
    /// <summary>
    /// Marks a receive-property class whose fields the server writes in their declaration order.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GenReceivePropertyAttribute : Attribute
    {
    }
}
