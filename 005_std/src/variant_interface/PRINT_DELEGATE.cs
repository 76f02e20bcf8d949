/*
 * Delegate taking one int and returning nothing, the handler type that IFrameworkAccessor.hook
 * accepts.
 */
using Microsoft.VisualC;

#pragma warning disable 109
#pragma warning disable 1591

namespace variant_interface
{
    public delegate void PRINT_DELEGATE(int p0);
}
