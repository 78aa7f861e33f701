/*
 * Declares a single Invoke method taking a parameterless Action.
 */
using System;

namespace Talrovel.Services.UserInterface
{
    public interface IUiDispatcher
    {
        void Invoke(Action action);
    }
}
