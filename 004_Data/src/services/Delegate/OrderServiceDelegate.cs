/*
 * A sealed ServiceBase subclass with a private parameterless constructor and no other members.
 */
using Data.services.Base;
using System;

namespace Data.services.Delegate
{
    public sealed class OrderServiceDelegate : ServiceBase<OrderServiceDelegate>
    {
        #region Constructor
        private OrderServiceDelegate() { }
        #endregion
    }
}
