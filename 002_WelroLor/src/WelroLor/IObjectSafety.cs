using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace WelroLor
{
	/// <summary>
	/// COM interface through which a host queries and sets the control's scripting safety options.
	/// </summary>
	[ComImport, Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IObjectSafety
	{
		/// <summary>
		/// With PreserveSig the HRESULT comes back as the int return instead of being raised as an
		/// exception, so callers must check it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions);
		/// <summary>
		/// The IID and the member order must match the COM IObjectSafety definition exactly, since
		/// the vtable is laid out by declaration order.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
	}
}
