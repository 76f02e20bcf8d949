/*
 * Keeps one FrameworkAccessor per uri in a static dictionary. An accessor is created on first
 * request and reused afterwards. The static helpers forward calls to the accessor registered for a
 * uri, and isNewDocument reports whether one exists.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace variant_pp
{
	public class FrameworkAccessorFactory
	{
		private static IDictionary<string, variant_interface.IFrameworkAccessor> instances_ = null;
		
		public static variant_interface.IFrameworkAccessor getFrameworkAccessor(string uri)
		{
			if (instances_ == null)
			{
				instances_ = new Dictionary<string, variant_interface.IFrameworkAccessor>();
				// Adding the first uri here makes the ContainsKey check below find it, so it is
				// not added twice.
				instances_.Add(uri, new FrameworkAccessor(uri));
			}
			variant_interface.IFrameworkAccessor fullAccessor;
			if (!instances_.ContainsKey(uri))
			{
				instances_.Add(uri, new FrameworkAccessor(uri));
			}
			fullAccessor = instances_[uri];
			return fullAccessor;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool removeFrameworkAccessor(string uri)
		{
			bool result;
			if (instances_ == null)
			{
				result = false;
			}
			else
				result = instances_.Remove(uri);
			return result;
		}
		
		public static void addPrintSaveToLog(string uri, int source)
		{
			if (instances_ != null)
			{
				// The indexer throws KeyNotFoundException when the dictionary exists but this uri
				// was never registered.
				instances_[uri].addPrintSaveToLog(source);
			}
		}
		
		public static void dumpAuditLog(string uri)
		{
			if (instances_ != null)
			{
				instances_[uri].dumpAuditLog(uri);
			}
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool isNewDocument(string uri)
		{
			int result;
			if (instances_ != null && instances_.ContainsKey(uri))
			{
				result = 0;
			}
			else
				result = 1;
			// True when the dictionary has not been created or has no entry for the uri.
			return result != 0;
		}
		
		public static void clear()
		{
			if (instances_ != null)
			{
				instances_.Clear();
			}
		}
		
		private FrameworkAccessorFactory()
		{
		}
	}
}
