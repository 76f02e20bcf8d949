/*
 * Visitor that receives a value through the setData overload matching its static type (string,
 * int, bool or double), plus a parameterless catchAll.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

#pragma warning disable 109
#pragma warning disable 1591

namespace variant_interface
{
    public interface IUnionVisitor
    {
        void setData(String s);
        void setData(int i);
        void setData([MarshalAs(UnmanagedType.U1)] bool b);
        void setData(double d);
        void catchAll();
    }
}
