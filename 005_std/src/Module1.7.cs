using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using variant_interface;

// Native objects live in unmanaged memory (AllocNative, zero-filled). Their contents are managed
// objects reached through a "slot": an 8-byte word holding the IntPtr of a GCHandle (0 = empty).
//   std.CppValue (28 B)              slot +0: string
//   std.ElementBlock (16 B)          slot +0: List<string>; +8: a CppValue holding the last element (cyz)
//   std.ByteBuffer (16 B)            slot +0: List<byte>
//   PictureRepresentation (16 B)     slot +0: PictureHolder (the picture bytes and their X, Y size)
//   std.VectorAbu (16 B)             slot +0: List<KeyValuePair<string, string>>
//   stdext.MapNodeBase, DocumentMap  slot +0: Dictionary<string, string>; its count mirrored at +12
//   std.FieldList (16 B)             +8: an array of boost.tuples.TupleBase (no slot)
//   GenericDocument                  slot +72: DocumentState
// A TupleBase array is preceded by an 8-byte element count. A tuple (120 B) holds the name
// (CppValue +0), the state (int +32), a FieldDataWrapper at +72 (FieldDataBase: which +72, storage
// +80 holding a CppValue, int, double or bool by which = FieldType) and the type (int +112).
internal partial class Module1
{
	internal static unsafe void* AllocNative(int size)
	{
		IntPtr p = Marshal.AllocHGlobal(size);
		byte* b = (byte*)p;
		for (int i = 0; i < size; ++i)
		{
			b[i] = 0;
		}
		return (void*)p;
	}

	internal static unsafe void FreeNative(void* p)
	{
		if (p != null)
		{
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	internal static unsafe object GetSlot(void* slot)
	{
		IntPtr h = *(IntPtr*)slot;
		return h == IntPtr.Zero ? null : GCHandle.FromIntPtr(h).Target;
	}

	// Replaces the payload; the previous handle is freed, and null leaves the slot empty.
	internal static unsafe void SetSlot(void* slot, object value)
	{
		IntPtr h = *(IntPtr*)slot;
		if (h != IntPtr.Zero)
		{
			GCHandle.FromIntPtr(h).Free();
		}
		*(IntPtr*)slot = value == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(value));
	}

	// Slot payloads that are collections are created on first use, so callers can fill them.
	internal static unsafe T GetOrCreateSlot<T>(void* slot) where T : class, new()
	{
		T value = GetSlot(slot) as T;
		if (value == null)
		{
			value = new T();
			SetSlot(slot, value);
		}
		return value;
	}

	internal static unsafe void DeleteNative(void* p)
	{
		if (p != null)
		{
			SetSlot(p, null);
			FreeNative(p);
		}
	}

	// Writes a fresh slot without reading the old one: a is raw (e.g. uninitialised stack) storage.
	internal static unsafe void InitCppValueText(std.CppValue* a, string s)
	{
		*(IntPtr*)a = IntPtr.Zero;
		SetSlot(a, s ?? "");
	}

	internal static unsafe std.CppValue* NewCppValue(string s)
	{
		std.CppValue* a = (std.CppValue*)AllocNative(28);
		SetSlot(a, s ?? "");
		return a;
	}

	internal static unsafe string GetCppValueText(std.CppValue* a)
	{
		return GetSlot(a) as string ?? "";
	}

	internal static unsafe void SetCppValueText(std.CppValue* a, string s)
	{
		SetSlot(a, s ?? "");
	}

	internal static unsafe std.ElementBlock* NewElementBlock(IEnumerable<string> items)
	{
		std.ElementBlock* a = (std.ElementBlock*)AllocNative(16);
		SetSlot(a, items == null ? new List<string>() : new List<string>(items));
		return a;
	}

	internal static unsafe List<string> GetElementList(std.ElementBlock* a)
	{
		return GetOrCreateSlot<List<string>>(a);
	}

	internal static unsafe void DeleteElementBlock(std.ElementBlock* a)
	{
		if (a != null)
		{
			ClearElementBlock(a);
			FreeNative(a);
		}
	}

	// Frees the contents of an ElementBlock that is embedded in another object.
	internal static unsafe void ClearElementBlock(std.ElementBlock* a)
	{
		SetSlot(a, null);
		DeleteNative((void*)*(IntPtr*)((byte*)a + 8));
		*(IntPtr*)((byte*)a + 8) = IntPtr.Zero;
	}

	internal static unsafe DocumentState GetDocumentState(GenericDocument* doc)
	{
		return GetOrCreateSlot<DocumentState>(&doc->state);
	}

	internal static unsafe std.ByteBuffer* NewByteBuffer(IEnumerable<byte> bytes)
	{
		std.ByteBuffer* a = (std.ByteBuffer*)AllocNative(16);
		SetSlot(a, bytes == null ? new List<byte>() : new List<byte>(bytes));
		return a;
	}

	internal static unsafe List<byte> GetByteList(std.ByteBuffer* a)
	{
		return GetOrCreateSlot<List<byte>>(a);
	}

	internal static unsafe PictureRepresentation* NewPicture(PictureHolder holder)
	{
		PictureRepresentation* a = (PictureRepresentation*)AllocNative(16);
		SetSlot(a, holder);
		return a;
	}

	internal static unsafe PictureHolder GetPicture(PictureRepresentation* a)
	{
		object o = GetSlot(a);
		return o == null ? new PictureHolder(null, 0, 0) : (PictureHolder)o;
	}

	internal static unsafe std.VectorAbu* NewVectorAbu()
	{
		std.VectorAbu* a = (std.VectorAbu*)AllocNative(16);
		SetSlot(a, new List<KeyValuePair<string, string>>());
		return a;
	}

	internal static unsafe List<KeyValuePair<string, string>> GetPairList(std.VectorAbu* a)
	{
		return GetOrCreateSlot<List<KeyValuePair<string, string>>>(a);
	}

	internal static unsafe Dictionary<string, string> GetMap(stdext.MapNodeBase* a)
	{
		return GetOrCreateSlot<Dictionary<string, string>>(a);
	}

	// Call after every change of the map: reachable code reads the size word at +12.
	internal static unsafe void SetMap(stdext.MapNodeBase* a, Dictionary<string, string> map)
	{
		SetSlot(a, map);
		*(int*)((byte*)a + 12) = map == null ? 0 : map.Count;
	}

	internal static unsafe boost.tuples.TupleBase* NewTuples(IList<FieldInfo> v)
	{
		int n = v == null ? 0 : v.Count;
		byte* block = (byte*)AllocNative(8 + n * 120);
		*(long*)block = n;
		boost.tuples.TupleBase* t = (boost.tuples.TupleBase*)(block + 8);
		for (int i = 0; i < n; ++i)
		{
			FillTuple((boost.tuples.TupleBase*)((byte*)t + i * 120), v[i]);
		}
		return t;
	}

	internal static unsafe int TupleCount(boost.tuples.TupleBase* t)
	{
		return (int)*(long*)((byte*)t - 8);
	}

	internal static unsafe boost.tuples.TupleBase* TupleAt(boost.tuples.TupleBase* t, int i)
	{
		return (boost.tuples.TupleBase*)((byte*)t + i * 120);
	}

	// The value reaches native form the way the Union hands it over: accept -> UnionVisitor.setData.
	internal static unsafe void FillTuple(boost.tuples.TupleBase* t, FieldInfo fi)
	{
		byte* b = (byte*)t;
		SetSlot(b, fi.name ?? "");
		*(int*)(b + 32) = fi.state;
		fi.data.accept(new variant_pp.UnionVisitor((FieldDataWrapper*)(b + 72)));
		*(int*)(b + 112) = fi.type;
	}

	internal static unsafe FieldInfo ReadTuple(boost.tuples.TupleBase* t)
	{
		byte* b = (byte*)t;
		Union u = new Union();
		byte* storage = b + 80;
		switch (*(int*)(b + 72))
		{
			case 1:
				u.set(*(int*)storage);
				break;
			case 2:
				u.set(*(double*)storage);
				break;
			case 3:
				u.set(*(bool*)storage);
				break;
			default:
				u.set(GetCppValueText((std.CppValue*)storage));
				break;
		}
		return new FieldInfo(GetCppValueText((std.CppValue*)b), u, *(int*)(b + 32), *(int*)(b + 112));
	}

	internal static unsafe List<FieldInfo> ReadTuples(boost.tuples.TupleBase* t)
	{
		List<FieldInfo> list = new List<FieldInfo>();
		int n = t == null ? 0 : TupleCount(t);
		for (int i = 0; i < n; ++i)
		{
			list.Add(ReadTuple(TupleAt(t, i)));
		}
		return list;
	}

	internal static unsafe void DeleteTuples(boost.tuples.TupleBase* t)
	{
		if (t == null)
		{
			return;
		}
		int n = TupleCount(t);
		for (int i = 0; i < n; ++i)
		{
			byte* b = (byte*)TupleAt(t, i);
			SetSlot(b, null);
			DestroyFieldData((boost.FieldDataBase*)(b + 72));
		}
		FreeNative((byte*)t - 8);
	}

	internal static unsafe std.FieldList* NewFieldList(IList<FieldInfo> v)
	{
		std.FieldList* a = (std.FieldList*)AllocNative(16);
		*(IntPtr*)((byte*)a + 8) = (IntPtr)NewTuples(v);
		return a;
	}

	internal static unsafe boost.tuples.TupleBase* GetTuples(std.FieldList* a)
	{
		return (boost.tuples.TupleBase*)*(IntPtr*)((byte*)a + 8);
	}

	internal static unsafe void DeleteFieldList(std.FieldList* a)
	{
		if (a != null)
		{
			DeleteTuples(GetTuples(a));
			FreeNative(a);
		}
	}

	// The text form of a field value: the string itself, or the number / bool in invariant form.
	internal static unsafe string FieldDataText(boost.FieldDataBase* a)
	{
		byte* storage = (byte*)a + 8;
		switch (*(int*)a)
		{
			case 1:
				return (*(int*)storage).ToString(CultureInfo.InvariantCulture);
			case 2:
				return (*(double*)storage).ToString("R", CultureInfo.InvariantCulture);
			case 3:
				return *(bool*)storage ? "true" : "false";
			default:
				return GetCppValueText((std.CppValue*)storage);
		}
	}

	internal static unsafe void DestroyFieldData(boost.FieldDataBase* a)
	{
		if (*(int*)a == 0)
		{
			SetSlot((byte*)a + 8, null);
		}
		*(int*)a = 0;
	}

	internal static unsafe void AssignFieldString(boost.FieldDataBase* a, std.CppValue* b)
	{
		string s = GetCppValueText(b);
		DestroyFieldData(a);
		SetSlot((byte*)a + 8, s);
	}

	internal static unsafe void AssignFieldInt(boost.FieldDataBase* a, int* b)
	{
		DestroyFieldData(a);
		*(int*)a = 1;
		*(int*)((byte*)a + 8) = *b;
	}

	internal static unsafe void AssignFieldDouble(boost.FieldDataBase* a, double* b)
	{
		DestroyFieldData(a);
		*(int*)a = 2;
		*(double*)((byte*)a + 8) = *b;
	}

	internal static unsafe void AssignFieldBool(boost.FieldDataBase* a, bool* b)
	{
		DestroyFieldData(a);
		*(int*)a = 3;
		*(bool*)((byte*)a + 8) = *b;
	}
}
