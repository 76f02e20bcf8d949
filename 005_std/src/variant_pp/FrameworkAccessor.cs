using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace variant_pp
{
	partial class FrameworkAccessor : variant_interface.IFrameworkAccessor, System.IDisposable
	{
		private unsafe FrameworkConnector* fc_;
		private readonly List<variant_interface.REDRAW_CBK> cbks_;
		public static variant_interface.PRINT_DELEGATE printDelegate = null;
		
		public virtual unsafe void makeDocumentCopy()
		{
			GenericDocument* data = &fc_->clipboard;
			stdext.DocumentMap* map = &data->audit_data.xobj_map;
			// The copy is skipped when the audit map sits at the document's own address, since
			// source and destination would be the same node.
			if (map != (stdext.DocumentMap*)data)
				Module1.fiy((stdext.MapNodeBase*)map, (stdext.MapNodeBase*)data);
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool isDocumentSigned()
		{
			return Module1.fam(&fc_->clipboard);
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool isValid(uint expectedFieldsSize)
		{
			GenericDocument* data = &fc_->clipboard;
			bool result;
			// A zero last_modified always makes the document invalid; an expectedFieldsSize of 0
			// skips the form size check.
			if ((uint)data->last_modified < 1u)
			{
				result = false;
			}
			else if (expectedFieldsSize != 0U && data->form_view.size != (int)expectedFieldsSize)
			{
				result = false;
			}
			else
				result = true;
			return result;
		}
		
		public virtual unsafe void dumpData()
		{
			Module1.fcx(fc_);
		}
		
		public virtual unsafe void addPrintSaveToLog(int source)
		{
			Module1.fap(&fc_->clipboard, source);
		}
		
		public virtual void addCbk(variant_interface.REDRAW_CBK cbk)
		{
			// Duplicate registrations are ignored, so each listener fires once per fireCbks call.
			if (!cbks_.Contains(cbk))
			{
				cbks_.Add(cbk);
			}
		}
		
		public virtual void fireCbks()
		{
			int i = 0;
			// Count is re-read on every pass, so a listener added during firing is invoked in the
			// same pass.
			if (0 < cbks_.Count)
			{
				do
				{
					cbks_[i].Invoke();
					++i;
				}
				while (i < cbks_.Count);
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
