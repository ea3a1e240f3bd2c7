/*
 * Exposes a single Delegate through its read-only Target property.
 */
using System;

namespace Elnovex.Uhf.UhfManager.Events
{
    public interface IDelegateReference
    {
        Delegate Target { get; }
    }
}
