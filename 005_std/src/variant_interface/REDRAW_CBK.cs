/*
 * Parameterless void delegate passed to IFrameworkAccessor.addCbk; callbacks receive no arguments
 * from their caller.
 */
using Microsoft.VisualC;

#pragma warning disable 109
#pragma warning disable 1591

namespace variant_interface
{
    public delegate void REDRAW_CBK();
}
