using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using variant_interface;

internal partial class Module1
{
	[ThreadStatic]
	private static IntPtr gmtimeResult;

	/// <summary>
	/// Like the C runtime, the result is one per thread and is overwritten by the next call.
	/// A time before 1970 or after 3000 gives null.
	/// </summary>
	internal static unsafe tm* _gmtime64(long* a)
	{
		if (a == null || *a < 0L || *a > 32535215999L)
		{
			return null;
		}
		DateTime time = DateTimeOffset.FromUnixTimeSeconds(*a).UtcDateTime;
		if (gmtimeResult == IntPtr.Zero)
		{
			gmtimeResult = Marshal.AllocHGlobal(36);
		}
		int* fields = (int*)gmtimeResult;
		fields[0] = time.Second;
		fields[1] = time.Minute;
		fields[2] = time.Hour;
		fields[3] = time.Day;
		fields[4] = time.Month - 1;
		fields[5] = time.Year - 1900;
		fields[6] = (int)time.DayOfWeek;
		fields[7] = time.DayOfYear - 1;
		fields[8] = 0;
		return (tm*)gmtimeResult;
	}

	internal static void _invalid_parameter_noinfo()
	{
		System.Diagnostics.Trace.TraceError("Invalid parameter passed to a C runtime function.");
	}

	internal static unsafe long _time64(long* a)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (a != null)
		{
			*a = now;
		}
		return now;
	}

	internal static unsafe stdext.SetContainer._List_position* AllocateDequePositions(std.TrivialRecordI* a, uint b)
	{
		return (stdext.SetContainer._List_position*)AllocNative((int)(b * 8U));
	}

	internal static unsafe stdext.MapNodeBase._List_position* AllocateListPositions(std.TrivialRecordH* a, uint b)
	{
		return (stdext.MapNodeBase._List_position*)AllocNative((int)(b * 8U));
	}

	internal static unsafe void delete(void* a)
	{
		FreeNative(a);
	}

	// The two placement forms free nothing: the storage belongs to the object it was built in.
	internal static unsafe void delete(void* a, void* b)
	{
	}

	internal static unsafe void delete(void* a, int b)
	{
	}

	internal static unsafe void dgb(byte* a, byte* b, byte* c)
	{
		long count = b - a;
		if (count > 0L)
		{
			Buffer.MemoryCopy(a, c, count, count);
		}
	}

	internal static unsafe void memmove_s(void* a, uint b, void* c, uint d)
	{
		if (d == 0U)
		{
			return;
		}
		if (a == null || c == null || d > b)
		{
			_invalid_parameter_noinfo();
			return;
		}
		Buffer.MemoryCopy(c, a, b, d);
	}

	/// <summary>
	/// Library, hook and buffer handles that this code stores in native objects are GCHandles of
	/// the managed objects doing the work; releasing one disposes its object.
	/// </summary>
	internal static void ReleaseHandleWord(uint handle)
	{
		if (handle == 0U)
		{
			return;
		}
		GCHandle slot = GCHandle.FromIntPtr((IntPtr)(long)handle);
		(slot.Target as IDisposable)?.Dispose();
		slot.Free();
	}

	internal static void FreeLibrary(uint a)
	{
		ReleaseHandleWord(a);
	}

	internal static void UnhookWindowsHookEx(uint a)
	{
		ReleaseHandleWord(a);
	}

	internal static void ReleaseBufferHandle(uint a)
	{
		ReleaseHandleWord(a);
	}

	private static uint GetFileAttributes(string path)
	{
		if (!File.Exists(path) && !Directory.Exists(path))
		{
			return 0xFFFFFFFFU;
		}
		return (uint)File.GetAttributes(path);
	}

	internal static unsafe uint GetFileAttributesA(sbyte* a)
	{
		return GetFileAttributes(new string(a));
	}

	internal static unsafe uint GetFileAttributesW(char* a)
	{
		return GetFileAttributes(new string(a));
	}

	internal static unsafe void GetTempPathA(uint a, sbyte* b)
	{
		byte[] path = Encoding.Default.GetBytes(Path.GetTempPath());
		int length = (int)Math.Min((uint)path.Length, a - 1U);
		Marshal.Copy(path, 0, (IntPtr)b, length);
		b[length] = 0;
	}

	internal static unsafe sbyte* hdy(sbyte* a, int b)
	{
		for (; ; ++a)
		{
			if (*a == (sbyte)b)
			{
				return a;
			}
			if (*a == 0)
			{
				return null;
			}
		}
	}

	internal static unsafe sbyte* hdz(sbyte* a, int b)
	{
		sbyte* found = null;
		for (; ; ++a)
		{
			if (*a == (sbyte)b)
			{
				found = a;
			}
			if (*a == 0)
			{
				return found;
			}
		}
	}

	internal static void ThrowDequeLengthError()
	{
		throw new ArgumentOutOfRangeException("_Count", "deque<T> too long");
	}

	internal static void ThrowListLengthError()
	{
		throw new ArgumentOutOfRangeException("_Count", "list<T> too long");
	}

	/// <summary>
	/// A text archive keeps, in the slot at its start, a StringWriter (output) or a TextReader
	/// (input) holding the archive text: tokens separated by one space; a string is its length,
	/// a space and its characters; a collection is its count followed by its items.
	/// The sub-objects at +8 (core, entry) and +12 (numeric writer) are found from the archive start.
	/// </summary>
	private static unsafe StringWriter ArchiveWriter(void* archive)
	{
		return (StringWriter)GCHandle.FromIntPtr(*(IntPtr*)archive).Target;
	}

	private static unsafe TextReader ArchiveReader(void* archive)
	{
		return (TextReader)GCHandle.FromIntPtr(*(IntPtr*)archive).Target;
	}

	private static unsafe void WriteToken(void* archive, string token)
	{
		WriteSeparator((boost.archive.ArchiveStreamState*)archive);
		ArchiveWriter(archive).Write(token);
	}

	private static unsafe void WriteText(void* archive, string text)
	{
		WriteToken(archive, text.Length.ToString(CultureInfo.InvariantCulture));
		ArchiveWriter(archive).Write(' ');
		ArchiveWriter(archive).Write(text);
	}

	private static unsafe string ReadToken(void* archive)
	{
		TextReader reader = ArchiveReader(archive);
		while (reader.Peek() >= 0 && char.IsWhiteSpace((char)reader.Peek()))
		{
			reader.Read();
		}
		StringBuilder token = new StringBuilder();
		while (reader.Peek() >= 0 && !char.IsWhiteSpace((char)reader.Peek()))
		{
			token.Append((char)reader.Read());
		}
		if (token.Length == 0)
		{
			throw new EndOfStreamException("The text archive ended before its data.");
		}
		return token.ToString();
	}

	private static unsafe long ReadNumber(void* archive)
	{
		return long.Parse(ReadToken(archive), CultureInfo.InvariantCulture);
	}

	private static unsafe string ReadText(void* archive)
	{
		int length = (int)ReadNumber(archive);
		TextReader reader = ArchiveReader(archive);
		reader.Read();
		char[] text = new char[length];
		int read = 0;
		while (read < length)
		{
			int count = reader.Read(text, read, length - read);
			if (count <= 0)
			{
				throw new EndOfStreamException("The text archive ended inside a string.");
			}
			read += count;
		}
		return new string(text);
	}

	private static unsafe void WriteBytes(void* archive, std.ByteBuffer* bytes)
	{
		List<byte> items = GetByteList(bytes);
		WriteToken(archive, items.Count.ToString(CultureInfo.InvariantCulture));
		foreach (byte item in items)
		{
			WriteToken(archive, item.ToString(CultureInfo.InvariantCulture));
		}
	}

	private static unsafe void ReadBytes(void* archive, std.ByteBuffer* bytes)
	{
		List<byte> items = GetByteList(bytes);
		items.Clear();
		for (long count = ReadNumber(archive); count > 0L; --count)
		{
			items.Add((byte)ReadNumber(archive));
		}
	}

	private static unsafe void WriteBlock(void* archive, std.ElementBlock* block)
	{
		List<string> items = GetElementList(block);
		WriteToken(archive, items.Count.ToString(CultureInfo.InvariantCulture));
		foreach (string item in items)
		{
			WriteText(archive, item);
		}
	}

	private static unsafe void ReadBlock(void* archive, std.ElementBlock* block)
	{
		List<string> items = GetElementList(block);
		items.Clear();
		for (long count = ReadNumber(archive); count > 0L; --count)
		{
			items.Add(ReadText(archive));
		}
	}

	// The archive text has no preamble of its own to close, so there is nothing to do before a token.
	internal static unsafe void PrepareOutput(boost.archive.detail.basic_oarchive* a)
	{
	}

	internal static unsafe void hag(boost.archive.detail.basic_oarchive* a)
	{
		PrepareOutput(a);
	}

	internal static unsafe void WriteSeparator(boost.archive.ArchiveStreamState* a)
	{
		StringWriter writer = ArchiveWriter(a);
		if (writer.GetStringBuilder().Length > 0)
		{
			writer.Write(' ');
		}
	}

	internal static unsafe void hah(boost.archive.ArchiveStreamState* a)
	{
		WriteSeparator(a);
	}

	private static unsafe void WriteNumber(boost.archive.ArchiveNumericWriter* a, string number)
	{
		ArchiveWriter((byte*)a - 12).Write(number);
	}

	internal static unsafe void WriteInteger(boost.archive.ArchiveNumericWriter* a, int* b)
	{
		WriteNumber(a, (*b).ToString(CultureInfo.InvariantCulture));
	}

	internal static unsafe void WriteUnsigned(boost.archive.ArchiveNumericWriter* a, uint* b)
	{
		WriteNumber(a, (*b).ToString(CultureInfo.InvariantCulture));
	}

	internal static unsafe void WriteTracking(boost.archive.ArchiveNumericWriter* a, boost.archive.tracking_type* b)
	{
		WriteNumber(a, *(byte*)b != 0 ? "1" : "0");
	}

	internal static unsafe void ebq(boost.archive.ArchiveNumericWriter* a, double b)
	{
		WriteNumber(a, b.ToString("R", CultureInfo.InvariantCulture));
	}

	internal static unsafe void ebq(boost.archive.ArchiveNumericWriter* a, bool b)
	{
		WriteNumber(a, b ? "1" : "0");
	}

	internal static unsafe void djn(boost.archive.detail.ArchiveCore* a, int* b)
	{
		WriteToken((byte*)a - 8, (*b).ToString(CultureInfo.InvariantCulture));
	}

	internal static unsafe boost.archive.text_oarchive* djo(boost.archive.detail.ArchiveCore* a, std.CppValue* b)
	{
		SaveValue(a, b);
		return (boost.archive.text_oarchive*)((byte*)a - 8);
	}

	internal static unsafe void SaveValue(boost.archive.detail.ArchiveCore* a, std.CppValue* b)
	{
		WriteText((byte*)a - 8, GetCppValueText(b));
	}

	internal static unsafe void WriteValue(boost.archive.ArchiveCoreHolder* a, std.CppValue* b)
	{
		WriteText(a, GetCppValueText(b));
	}

	internal static unsafe boost.archive.text_oarchive* dxf(boost.archive.detail.ArchiveCore* a, std.ElementBlock* b)
	{
		WriteBlock((byte*)a - 8, b);
		return (boost.archive.text_oarchive*)((byte*)a - 8);
	}

	internal static unsafe void efh(boost.archive.text_oarchive* a, std.ElementBlock* b)
	{
		WriteBlock(a, b);
	}

	internal static unsafe boost.archive.text_oarchive* dxj(boost.archive.detail.ArchiveCore* a, std.ByteBuffer* b)
	{
		WriteBytes((byte*)a - 8, b);
		return (boost.archive.text_oarchive*)((byte*)a - 8);
	}

	internal static unsafe void SaveByteBuffer(boost.archive.detail.ArchiveCore* a, std.ByteBuffer* b)
	{
		WriteBytes((byte*)a - 8, b);
	}

	internal static unsafe void efa(boost.archive.text_oarchive* a, std.ByteBuffer* b, uint c, boost.mpl.MplTypeDz d)
	{
		WriteBytes(a, b);
	}

	internal static unsafe boost.archive.text_iarchive* dxv(boost.archive.detail.ArchiveEntry* a, std.ByteBuffer* b)
	{
		ReadBytes((byte*)a - 8, b);
		return (boost.archive.text_iarchive*)((byte*)a - 8);
	}

	internal static unsafe void LoadByteBuffer(boost.archive.detail.ArchiveEntry* a, std.ByteBuffer* b)
	{
		ReadBytes((byte*)a - 8, b);
	}

	internal static unsafe void efp(boost.archive.text_iarchive* a, std.ByteBuffer* b, uint c, boost.mpl.MplTypeDz d)
	{
		ReadBytes(a, b);
	}

	internal static unsafe boost.archive.text_iarchive* dxx(boost.archive.detail.ArchiveEntry* a, std.ElementBlock* b)
	{
		ReadBlock((byte*)a - 8, b);
		return (boost.archive.text_iarchive*)((byte*)a - 8);
	}

	internal static unsafe void egk(boost.archive.text_iarchive* a, std.ElementBlock* b)
	{
		ReadBlock(a, b);
	}

	internal static unsafe void gzu(boost.archive.ArchiveStream* a, std.CppValue* b)
	{
		SetCppValueText(b, ReadText(a));
	}

	internal static unsafe void eex(qt* a, bool* b)
	{
		*b = ReadNumber((byte*)a - 8) != 0L;
	}

	internal static unsafe void LoadClassId(boost.archive.TextArchiveReader* a, boost.archive.class_id_type* b)
	{
		*(int*)b = (int)ReadNumber((byte*)a - 8);
	}

	internal static unsafe void LoadObjectId(boost.archive.TextArchiveReader* a, boost.archive.object_id_type* b)
	{
		*(uint*)b = (uint)ReadNumber((byte*)a - 8);
	}

	internal static unsafe void LoadVersion(boost.archive.TextArchiveReader* a, boost.archive.version_type* b)
	{
		*(uint*)b = (uint)ReadNumber((byte*)a - 8);
	}

	internal static unsafe void LoadTracking(boost.archive.TextArchiveReader* a, boost.archive.tracking_type* b)
	{
		*(bool*)b = ReadNumber((byte*)a - 8) != 0L;
	}

	/// <summary>
	/// A class_name_type points (at +0) to a buffer of 128 characters; longer names are cut.
	/// </summary>
	internal static unsafe void LoadClassName(boost.archive.ArchiveStream* a, boost.archive.class_name_type* b, int c)
	{
		string name = ReadText(a);
		sbyte* buffer = *(sbyte**)b;
		int length = Math.Min(name.Length, 127);
		for (int i = 0; i < length; ++i)
		{
			buffer[i] = (sbyte)name[i];
		}
		buffer[length] = 0;
	}

	internal static unsafe void hch(boost.archive.ArchiveStream* a, boost.archive.class_name_type* b, int c)
	{
		LoadClassName(a, b, c);
	}

	internal static unsafe void ConstructCppValue(std.CppValue* a)
	{
		InitCppValueText(a, "");
	}

	internal static unsafe void CopyValue(std.CppValue* a, std.CppValue* b)
	{
		InitCppValueText(a, GetCppValueText(b));
	}

	internal static unsafe void DestroyValue(std.CppValue* a)
	{
		ReleaseNativeText(a);
		SetSlot(a, null);
	}

	internal static unsafe void ClearCppValue(std.CppValue* a)
	{
		SetCppValueText(a, "");
	}

	internal static unsafe bool IsCppValueEmpty(std.CppValue* a)
	{
		return GetCppValueText(a).Length == 0;
	}

	internal static unsafe bool hbb(std.CppValue* a)
	{
		return IsCppValueEmpty(a);
	}

	internal static unsafe bool ObjectsEqual(std.CppValue* a, std.CppValue* b)
	{
		return a == b || GetCppValueText(a) == GetCppValueText(b);
	}

	internal static unsafe bool hcj(std.CppValue* a, std.CppValue* b)
	{
		return ObjectsEqual(a, b);
	}

	// The padding of a longer string is made of NUL characters, as std::string::resize does.
	internal static unsafe void ResizeCppValue(std.CppValue* a, uint b)
	{
		string text = GetCppValueText(a);
		SetCppValueText(a, text.Length >= b ? text.Substring(0, (int)b) : text.PadRight((int)b, '\0'));
	}

	/// <summary>
	/// The characters of a string as native bytes (UTF-8, NUL-terminated) are a copy kept per
	/// string address: it stays valid until the next request for the same string or its
	/// destruction, and the string does not see writes into it.
	/// </summary>
	private static readonly Dictionary<IntPtr, IntPtr> nativeTexts = new Dictionary<IntPtr, IntPtr>();

	private static unsafe void ReleaseNativeText(std.CppValue* a)
	{
		lock (nativeTexts)
		{
			IntPtr copy;
			if (nativeTexts.TryGetValue((IntPtr)a, out copy))
			{
				Marshal.FreeHGlobal(copy);
				nativeTexts.Remove((IntPtr)a);
			}
		}
	}

	internal static unsafe void* gyx(std.CppValue* a)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(GetCppValueText(a));
		ReleaseNativeText(a);
		byte* copy = (byte*)AllocNative(bytes.Length + 1);
		Marshal.Copy(bytes, 0, (IntPtr)copy, bytes.Length);
		lock (nativeTexts)
		{
			nativeTexts[(IntPtr)a] = (IntPtr)copy;
		}
		return copy;
	}

	internal static unsafe uint haz(std.CppValue* a)
	{
		return (uint)Encoding.UTF8.GetByteCount(GetCppValueText(a));
	}

	internal static unsafe void* GetCppValueElementAt(std.CppValue* a, uint b)
	{
		return (byte*)gyx(a) + b;
	}

	// Copy-assigns [b, c) onto the strings at d and returns the end of the copies.
	internal static unsafe std.CppValue* dfz(std.CppValue* a, std.CppValue* b, std.CppValue* c)
	{
		for (; a != b; a = (std.CppValue*)((byte*)a + 28), c = (std.CppValue*)((byte*)c + 28))
		{
			SetCppValueText(c, GetCppValueText(a));
		}
		return c;
	}

	// Copies [b, c) into raw storage at d and returns the end of the copies.
	internal static unsafe void* fvu(std.ElementBlock* a, std.CppValue* b, std.CppValue* c, std.CppValue* d)
	{
		for (; b != c; b = (std.CppValue*)((byte*)b + 28), d = (std.CppValue*)((byte*)d + 28))
		{
			CopyValue(d, b);
		}
		return d;
	}

	internal static unsafe void cza(std.ElementBlock* a, std.CppValue* b)
	{
		GetElementList(a).Add(GetCppValueText(b));
	}

	internal static unsafe void czb(std.ElementBlock* a)
	{
		GetElementList(a).Clear();
	}

	internal static unsafe uint dab(std.ElementBlock* a)
	{
		return (uint)GetElementList(a).Count;
	}

	internal static unsafe bool daf(std.ElementBlock* a, uint b)
	{
		SetSlot(a, new List<string>((int)b));
		return b != 0U;
	}

	internal static unsafe void dah(std.ElementBlock* a)
	{
		ClearElementBlock(a);
	}

	internal static unsafe void DestroyElements(std.ElementBlock* a)
	{
		ClearElementBlock(a);
	}

	internal static unsafe void InitSignatureList(std.ElementBlock* a, std.ElementBlock* b)
	{
		*(IntPtr*)a = IntPtr.Zero;
		*(IntPtr*)((byte*)a + 8) = IntPtr.Zero;
		SetSlot(a, new List<string>(GetElementList(b)));
	}

	internal static unsafe uint czh(std.ByteBuffer* a)
	{
		return (uint)GetByteList(a).Count;
	}

	internal static unsafe bool das(std.ByteBuffer* a, uint b)
	{
		SetSlot(a, new List<byte>((int)b));
		return b != 0U;
	}

	internal static unsafe void daq(std.ByteBuffer* a, std.ByteBuffer* b)
	{
		*(IntPtr*)a = IntPtr.Zero;
		SetSlot(a, new List<byte>(GetByteList(b)));
	}

	internal static unsafe void ClearByteBuffer(std.ByteBuffer* a)
	{
		GetByteList(a).Clear();
	}

	internal static unsafe void fhu(std.ByteBuffer* a)
	{
		SetSlot(a, null);
	}

	internal static unsafe void ResizeByteBuffer(std.ByteBuffer* a, uint b, byte c)
	{
		List<byte> bytes = GetByteList(a);
		if (bytes.Count > b)
		{
			bytes.RemoveRange((int)b, bytes.Count - (int)b);
		}
		while (bytes.Count < b)
		{
			bytes.Add(c);
		}
	}

	// A FieldDataBase is a variant: its kind (FieldType) at +0 and the value at +8, a string slot
	// for STRING.
	internal static unsafe void CopyFieldDataBase(boost.FieldDataBase* a, boost.FieldDataBase* b)
	{
		*(int*)a = *(int*)b;
		if (*(int*)b == 0)
		{
			InitCppValueText((std.CppValue*)((byte*)a + 8), GetCppValueText((std.CppValue*)((byte*)b + 8)));
		}
		else
		{
			*(long*)((byte*)a + 8) = *(long*)((byte*)b + 8);
		}
	}

	internal static unsafe void fig(boost.FieldDataBase* a, boost.FieldDataBase* b)
	{
		if (a == b)
		{
			return;
		}
		byte* value = (byte*)b + 8;
		switch (*(int*)b)
		{
			case 1:
				AssignFieldInt(a, (int*)value);
				break;
			case 2:
				AssignFieldDouble(a, (double*)value);
				break;
			case 3:
				AssignFieldBool(a, (bool*)value);
				break;
			default:
				AssignFieldString(a, (std.CppValue*)value);
				break;
		}
	}

	/// <summary>
	/// A PairValue is a map entry: the key string at +0 and the value string at +28. A SetValue is
	/// one string.
	/// </summary>
	internal static unsafe void CopyConstructPair(std.PairValue* a, std.PairValue* b)
	{
		CopyValue((std.CppValue*)a, (std.CppValue*)b);
		CopyValue((std.CppValue*)((byte*)a + 28), (std.CppValue*)((byte*)b + 28));
	}

	internal static unsafe void DestroyPair(std.PairValue* a)
	{
		DestroyValue((std.CppValue*)a);
		DestroyValue((std.CppValue*)((byte*)a + 28));
	}

	internal static unsafe void DestroySetValue(std.SetValue* a)
	{
		DestroyValue((std.CppValue*)a);
	}

	// The tuples of a FieldList are saved as their count, then per tuple its name, state, type
	// and value text.
	private static unsafe void WriteFields(void* archive, std.FieldList* list)
	{
		List<variant_interface.FieldInfo> fields = ReadTuples(GetTuples(list));
		WriteToken(archive, fields.Count.ToString(CultureInfo.InvariantCulture));
		boost.tuples.TupleBase* tuples = GetTuples(list);
		for (int i = 0; i < fields.Count; ++i)
		{
			WriteText(archive, fields[i].name);
			WriteToken(archive, fields[i].state.ToString(CultureInfo.InvariantCulture));
			WriteToken(archive, fields[i].type.ToString(CultureInfo.InvariantCulture));
			WriteText(archive, FieldDataText((boost.FieldDataBase*)((byte*)TupleAt(tuples, i) + 72)));
		}
	}

	internal static unsafe boost.archive.text_oarchive* dyb(boost.archive.detail.ArchiveCore* a, std.FieldList* b)
	{
		WriteFields((byte*)a - 8, b);
		return (boost.archive.text_oarchive*)((byte*)a - 8);
	}

	internal static unsafe void SaveFieldList(boost.archive.detail.ArchiveCore* a, std.FieldList* b)
	{
		WriteFields((byte*)a - 8, b);
	}

	internal static unsafe void egj(boost.archive.text_oarchive* a, std.FieldList* b)
	{
		WriteFields(a, b);
	}

	// Destroys the tuples [a, b) of a FieldList; the words are the tuple addresses as the callers keep them.
	internal static unsafe void dgv(uint a, int b, std.TrivialRecordC* c, std._Nonscalar_ptr_iterator_tag d)
	{
		for (byte* tuple = (byte*)(nint)a; tuple != (byte*)(nint)b; tuple += 120)
		{
			SetSlot(tuple, null);
			DestroyFieldData((boost.FieldDataBase*)(tuple + 72));
		}
	}

	internal static unsafe void SortTupleRangeCore(boost.tuples.TupleBase* a, boost.tuples.TupleBase* b, boost.tuples.TupleBase* c)
	{
		// Insertion sort by field name; a tuple moves as its 120 bytes, slots included.
		byte* held = stackalloc byte[120];
		for (byte* next = (byte*)a + 120; next < (byte*)b; next += 120)
		{
			string name = GetCppValueText((std.CppValue*)next);
			byte* place = next;
			Buffer.MemoryCopy(next, held, 120, 120);
			while (place > (byte*)a && string.CompareOrdinal(GetCppValueText((std.CppValue*)(place - 120)), name) > 0)
			{
				Buffer.MemoryCopy(place - 120, place, 120, 120);
				place -= 120;
			}
			Buffer.MemoryCopy(held, place, 120, 120);
		}
	}

	internal static unsafe void exi(std.StdNodeOwner* a)
	{
		SetSlot(a, null);
	}

	internal static unsafe void fhp(CertificateInfoLocalCopy* a)
	{
		SetSlot(a, null);
	}

	internal static unsafe void fmb(std.OwnedBuffer* a)
	{
		void* inner = (void*)(nint)(*(int*)((byte*)a + 4));
		if (inner != null)
		{
			SetSlot(inner, null);
		}
	}

	internal static unsafe void foy(std.VectorAbu* a, NodeAbv* b, NodeAbv* c)
	{
		SetSlot(a, null);
	}

	// Each owner of a shared object holds its own handle in its slot, so the collector frees the
	// object after the last release.
	internal static unsafe void ReleaseSharedCount(boost.SharedCount* a)
	{
		SetSlot(a, null);
	}

	internal static unsafe void fgb(stdext.MapNodeBase* a)
	{
		SetMap(a, null);
	}

	/// <summary>
	/// A SetContainer (DocumentSet) and a ListContainer (hash list) keep their keys in order as a
	/// List of strings in the slot at +0, the count mirrored at +12. Their iterators, like the
	/// map's, are {+0 the head at +4 of the container, +4 the 1-based position}; count + 1 is the end.
	/// </summary>
	private static unsafe List<string> GetKeys(void* container)
	{
		return GetOrCreateSlot<List<string>>(container);
	}

	private static unsafe void SetIterator(void* iterator, void* container, int position)
	{
		*(int*)iterator = (int)((byte*)container + 4);
		*(int*)((byte*)iterator + 4) = position;
	}

	private static unsafe void* IteratorContainer(void* iterator)
	{
		return (byte*)(nint)(*(int*)iterator) - 4;
	}

	private static unsafe int IteratorPosition(void* iterator)
	{
		return *(int*)((byte*)iterator + 4);
	}

	internal static unsafe void fgj(stdext.SetContainer* a)
	{
		SetSlot(a, null);
		*(int*)((byte*)a + 12) = 0;
	}

	internal static unsafe void fjo(stdext.SetContainer* a, std.SetHead.SetIteratorDa* b, std.CppValue* c)
	{
		List<string> keys = GetKeys(a);
		string key = GetCppValueText(c);
		if (!keys.Contains(key))
		{
			keys.Add(key);
		}
		*(int*)((byte*)a + 12) = keys.Count;
		SetIterator(b, a, keys.IndexOf(key) + 1);
	}

	internal static unsafe void fij(stdext.ListContainer* a, std.ListHead.ListIterator* b, std.CppValue* c)
	{
		List<string> keys = GetKeys(a);
		int index = keys.IndexOf(GetCppValueText(c));
		SetIterator(b, a, index < 0 ? keys.Count + 1 : index + 1);
	}

	// The string hash of the hash containers: FNV over the UTF-8 bytes, then scrambled as
	// hash_compare does.
	internal static unsafe uint fin(HashTable* a, std.CppValue* b)
	{
		uint hash = 2166136261U;
		foreach (byte c in Encoding.UTF8.GetBytes(GetCppValueText(b)))
		{
			hash = 16777619U * hash ^ c;
		}
		int quotient = (int)(hash & 0x7FFFFFFFU);
		int remainder = 16807 * (quotient % 127773) - 2836 * (quotient / 127773);
		if (remainder < 0)
		{
			remainder += 0x7FFFFFFF;
		}
		return (uint)remainder;
	}

	private static unsafe int FindOrAddKey(stdext.MapNodeBase* a, std.CppValue* c)
	{
		Dictionary<string, string> map = GetMap(a);
		string key = GetCppValueText(c);
		if (!map.ContainsKey(key))
		{
			map.Add(key, "");
		}
		SetMap(a, map);
		return new List<string>(map.Keys).IndexOf(key) + 1;
	}

	internal static unsafe void fix(stdext.MapNodeBase* a, std.TreeHead.TreeIteratorCu* b, std.CppValue* c)
	{
		SetIterator(b, a, FindOrAddKey(a, c));
	}

	internal static unsafe void fix(stdext.MapNodeBase* a, std.TreeHead.TreeIteratorCs* b, std.CppValue* c)
	{
		SetIterator(b, a, FindOrAddKey(a, c));
	}

	internal static unsafe void IncrementConstIteratorCore(std.MapTree.const_iterator* a)
	{
		++*(int*)((byte*)a + 4);
	}

	// Inserts the map entries at positions [first, last) of the source map that the target lacks.
	private static unsafe void InsertMapRange(std.TreeHead* a, void* first, void* last)
	{
		stdext.MapNodeBase* target = (stdext.MapNodeBase*)((byte*)a - 4);
		Dictionary<string, string> map = GetMap(target);
		List<KeyValuePair<string, string>> source = new List<KeyValuePair<string, string>>(GetMap((stdext.MapNodeBase*)IteratorContainer(first)));
		for (int i = IteratorPosition(first); i < IteratorPosition(last) && i <= source.Count; ++i)
		{
			if (!map.ContainsKey(source[i - 1].Key))
			{
				map.Add(source[i - 1].Key, source[i - 1].Value);
			}
		}
		SetMap(target, map);
	}

	internal static unsafe void InsertTreeRangeCore(std.TreeHead* a, std.TreeHead.TreeIteratorCu b, std.TreeHead.TreeIteratorCs c, std.TreeHead.TreeIteratorCs d, std.forward_iterator_tag e)
	{
		InsertMapRange(a, &c, &d);
	}

	internal static unsafe void InsertTreeRangeSameCore(std.TreeHead* a, std.TreeHead.TreeIteratorCu b, std.TreeHead.TreeIteratorCu c, std.TreeHead.TreeIteratorCu d, std.forward_iterator_tag e)
	{
		InsertMapRange(a, &c, &d);
	}

	// Inserts the keys at positions [first, last) of the source before the position where.
	private static unsafe void InsertKeyRange(void* head, void* where, void* first, void* last, bool unique)
	{
		void* target = (byte*)head - 4;
		List<string> keys = GetKeys(target);
		List<string> source = new List<string>(GetKeys(IteratorContainer(first)));
		int at = Math.Min(Math.Max(IteratorPosition(where), 1), keys.Count + 1) - 1;
		for (int i = IteratorPosition(first); i < IteratorPosition(last) && i <= source.Count; ++i)
		{
			if (!unique || !keys.Contains(source[i - 1]))
			{
				keys.Insert(at++, source[i - 1]);
			}
		}
		*(int*)((byte*)target + 12) = keys.Count;
	}

	internal static unsafe void InsertListRangeCore(std.ListHead* a, std.ListHead.ListIterator b, std.ListHead.ListIterator c, std.ListHead.ListIterator d, std.forward_iterator_tag e)
	{
		InsertKeyRange(a, &b, &c, &d, false);
	}

	internal static unsafe void InsertSetRangeCore(std.SetHead* a, std.SetHead.SetIteratorDa b, std.SetHead.SetIteratorDa c, std.SetHead.SetIteratorDa d, std.forward_iterator_tag e)
	{
		InsertKeyRange(a, &b, &c, &d, true);
	}

	/// <summary>
	/// Inserts count copies of one 8-byte position at where into a vector of positions kept as the
	/// callers keep it: +4 first, +8 last, +12 end of storage, as 32-bit words. The storage grows
	/// to at least one and a half times its size.
	/// </summary>
	private static unsafe void InsertPositions(void* vector, long* where, uint count, long* value)
	{
		long** words = stackalloc long*[3];
		for (int i = 0; i < 3; ++i)
		{
			words[i] = (long*)(nint)(*(int*)((byte*)vector + 4 + 4 * i));
		}
		long copy = *value;
		long size = words[1] - words[0];
		long at = where == null ? size : where - words[0];
		if (words[0] == null || size + count > words[2] - words[0])
		{
			long capacity = Math.Max(size + count, (words[2] - words[0]) * 3 / 2);
			long* storage = (long*)AllocNative((int)(capacity * 8));
			if (words[0] != null)
			{
				Buffer.MemoryCopy(words[0], storage, capacity * 8, size * 8);
				FreeNative(words[0]);
			}
			words[0] = storage;
			words[2] = storage + capacity;
		}
		Buffer.MemoryCopy(words[0] + at, words[0] + at + count, (size - at) * 8, (size - at) * 8);
		for (long i = 0; i < count; ++i)
		{
			words[0][at + i] = copy;
		}
		words[1] = words[0] + size + count;
		for (int i = 0; i < 3; ++i)
		{
			*(int*)((byte*)vector + 4 + 4 * i) = (int)(nint)words[i];
		}
	}

	internal static unsafe void InsertRangeIntoListCore(std.ListPositionVector* a, std.ListPositionIterator b, uint c, stdext.MapNodeBase._List_position* d)
	{
		InsertPositions(a, (long*)(nint)(*(int*)((byte*)&b + 4)), c, (long*)d);
	}

	internal static unsafe void InsertRangeIntoDequeCore(std.DequePositionVector* a, std.DequePositionIterator b, uint c, stdext.SetContainer._List_position* d)
	{
		InsertPositions(a, (long*)(nint)(*(int*)((byte*)&b + 4)), c, (long*)d);
	}

	internal static unsafe void InsertListPositionsCore(std.KeyedCollection* a, std.KeyedIterator b, uint c, stdext.ListContainer._List_position* d)
	{
		InsertPositions(a, (long*)(nint)(*(int*)((byte*)&b + 4)), c, (long*)d);
	}

	// Assigns: the collection afterwards holds exactly count copies of the position.
	internal static unsafe void fmw(std.KeyedCollection* a, uint b, stdext.ListContainer._List_position* c)
	{
		*(int*)((byte*)a + 8) = *(int*)((byte*)a + 4);
		InsertPositions(a, null, b, (long*)c);
	}

	// Only error 4, a file that cannot be read or written, is reported; the name is cut to c - 1 characters.
	internal static unsafe void eyi(FrameworkAdapter* a, std.CppValue* b, uint c)
	{
		string name = GetCppValueText(b);
		if (name.Length >= c)
		{
			name = name.Substring(0, (int)c - 1);
		}
		System.Diagnostics.Trace.TraceError("File error 4: " + name);
	}

	internal static unsafe uint eyq(sbyte* a)
	{
		try
		{
			Directory.CreateDirectory(new string(a));
			return 0U;
		}
		catch (UnauthorizedAccessException)
		{
			return 5U;
		}
		catch (IOException e)
		{
			return (uint)(Marshal.GetHRForException(e) & 0xFFFF);
		}
		catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
		{
			// ERROR_INVALID_NAME
			return 123U;
		}
	}

	[ThreadStatic]
	private static IntPtr signatureBlockText;

	// The block of a signature field is its serialised binding; the string is reused by the next call.
	internal static unsafe std.CppValue* fav(GenericDocument* a, std.CppValue* b)
	{
		if (signatureBlockText == IntPtr.Zero)
		{
			signatureBlockText = (IntPtr)NewCppValue("");
		}
		std.CppValue* block = (std.CppValue*)signatureBlockText;
		SetCppValueText(block, "");
		faj(a, b, block);
		return block;
	}

	/// <summary>
	/// The cabinet context: the encryption state at +0, the running totals and error fields from
	/// +5268, the open-file parameter at +20304, the abort flag at +20308, the temp directory at
	/// +21124 and the library handle at +21640. The cabinet work itself needs no library.
	/// </summary>
	internal static unsafe void ffn(Cabinet.CabinetContext* a)
	{
		ResetEncryptionState((Cabinet.CabinetContext.kEncrypt*)a);
		for (int offset = 5268; offset <= 5300; offset += 4)
		{
			*(int*)((byte*)a + offset) = 0;
		}
		*(int*)((byte*)a + 20304) = 0;
		*(int*)((byte*)a + 20308) = 0;
		*((byte*)a + 21124) = 0;
		*(int*)((byte*)a + 21640) = 0;
	}

	// The context is torn down by wiping its encryption state and its temp directory.
	internal static unsafe void fia(Cabinet.CabinetContext* a)
	{
		for (int offset = 0; offset < 5268; ++offset)
		{
			*((byte*)a + offset) = 0;
		}
		for (int offset = 21124; offset < 21124 + 256; ++offset)
		{
			*((byte*)a + offset) = 0;
		}
	}

	/// <summary>
	/// Opens a file for the cabinet: the result is the handle of its FileStream (-1 with the
	/// Win32 error in f on failure), c and d get its DOS date and time, e its attributes.
	/// </summary>
	internal static unsafe int fmr(Cabinet.CabinetContext* a, sbyte* b, ushort* c, ushort* d, ushort* e, int* f, int g)
	{
		string name = new string(b);
		FileStream file;
		try
		{
			file = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read);
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
		{
			*f = ex is FileNotFoundException ? 2 : ex is UnauthorizedAccessException ? 5 : Marshal.GetHRForException(ex) & 0xFFFF;
			return -1;
		}
		DateTime time = File.GetLastWriteTime(name);
		*c = (ushort)(((Math.Max(time.Year, 1980) - 1980) << 9) | (time.Month << 5) | time.Day);
		*d = (ushort)((time.Hour << 11) | (time.Minute << 5) | (time.Second / 2));
		*e = (ushort)((uint)File.GetAttributes(name) & 0x27U);
		return (int)GCHandle.ToIntPtr(GCHandle.Alloc(file));
	}

	/// <summary>
	/// The key of a seed is the hex SHA-256 of its UTF-8 bytes; a key holder's key is the HMAC of
	/// the seed under the holder's string. The key goes to c and to the holder's string (+0).
	/// </summary>
	internal static unsafe int fhv(SeedHolder* a, std.CppValue* b, std.CppValue* c)
	{
		using (SHA256 sha = SHA256.Create())
		{
			return StoreKey((std.CppValue*)(nint)(*(int*)a), c, sha.ComputeHash(Encoding.UTF8.GetBytes(GetCppValueText(b))));
		}
	}

	internal static unsafe int fhw(KeyHolder* a, std.CppValue* b, std.CppValue* c)
	{
		std.CppValue* holder = (std.CppValue*)(nint)(*(int*)a);
		byte[] secret = Encoding.UTF8.GetBytes(holder == null ? "" : GetCppValueText(holder));
		using (HMACSHA256 hmac = new HMACSHA256(secret))
		{
			return StoreKey(holder, c, hmac.ComputeHash(Encoding.UTF8.GetBytes(GetCppValueText(b))));
		}
	}

	private static unsafe int StoreKey(std.CppValue* holder, std.CppValue* key, byte[] hash)
	{
		string text = BitConverter.ToString(hash).Replace("-", "");
		SetCppValueText(key, text);
		if (holder != null)
		{
			SetCppValueText(holder, text);
		}
		return 0;
	}

	/// <summary>
	/// A low-level check of a signature block (the format of Module1.9.cs) against its signed
	/// data given as text: the fields text, then the optional structures handed over before it by
	/// NextOptionalStructure (views, previous signatures), then "picture:" and the picture.
	/// </summary>
	[ThreadStatic]
	private static List<string> optionalStructures;

	internal static unsafe void NextOptionalStructure(void* a, uint b)
	{
		if (optionalStructures == null)
		{
			optionalStructures = new List<string>();
		}
		optionalStructures.Add(NativeText(a, b));
	}

	private static unsafe string NativeText(void* a, uint b)
	{
		return a == null ? "" : Encoding.UTF8.GetString((byte*)a, (int)b);
	}

	private static string SignedText(string fields, IEnumerable<string> optional, string picture)
	{
		StringBuilder text = new StringBuilder(fields);
		foreach (string structure in optional)
		{
			text.Append(structure);
		}
		return text.Append("picture:").Append(picture).ToString();
	}

	internal static unsafe int Verify(void* a, uint b, void* c, uint d, void* e, uint f)
	{
		List<string> optional = optionalStructures ?? new List<string>();
		optionalStructures = null;
		XElement block = DecodeBlock(NativeText(a, b), "signature");
		if (block == null)
		{
			return (int)IERRORS.BAD_BLOCK;
		}
		byte[] picture = new byte[f];
		if (f != 0U)
		{
			Marshal.Copy((IntPtr)e, picture, 0, (int)f);
		}
		byte[] data = Digest(SignedText(NativeText(c, d), optional, Convert.ToBase64String(picture)));
		if ((string)block.Attribute("data") != Convert.ToBase64String(data))
		{
			return (int)IERRORS.DATA_CHANGED;
		}
		string cert = (string)block.Attribute("cert");
		if (cert != null && !VerifyCertificateSignature(cert, (string)block.Attribute("value"), Concat(data, FromBase64((string)block.Attribute("prior")) ?? new byte[0])))
		{
			return (int)IERRORS.CERT_INVALID;
		}
		return (int)IERRORS.ALL_OK;
	}

	/// <summary>
	/// Signs as the current user, without a certificate, the fields text b plus the views c: the
	/// block goes to the signature string (+0 of the context), an empty certificate name to the audit
	/// string (+4) and the picture, a line under the signature space, to both picture buffers (+8, +12).
	/// The context keeps its pointers as 32-bit words, as InitSignatureContext writes them.
	/// </summary>
	internal static unsafe int fhx(SignatureContext* a, std.CppValue* b, std.CppValue* c, std.CppValue* d)
	{
		byte[] png = DrawPicture(null, 0, 0);
		string[] views = { GetCppValueText(c) };
		byte[] data = Digest(SignedText(GetCppValueText(b), views, Convert.ToBase64String(png)));
		string previous = GetCppValueText(d);
		byte[] prior = Digest(previous.Length == 0 ? "" : previous + "\n");
		XElement block = new XElement("signature",
			new XAttribute("sig", ""),
			new XAttribute("signer", Environment.UserName),
			new XAttribute("time", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture)),
			new XAttribute("template", Flag(views[0].Length != 0)),
			new XAttribute("previous", Flag(previous.Length != 0)),
			new XAttribute("data", Convert.ToBase64String(data)),
			new XAttribute("prior", Convert.ToBase64String(prior)));
		SetCppValueText((std.CppValue*)(nint)(*(int*)a), EncodeBlock(block));
		SetCppValueText((std.CppValue*)(nint)(*(int*)((byte*)a + 4)), "");
		FillBytes(GetByteList((std.ByteBuffer*)(nint)(*(int*)((byte*)a + 8))), png);
		FillBytes(GetByteList((std.ByteBuffer*)(nint)(*(int*)((byte*)a + 12))), png);
		return (int)IERRORS.ALL_OK;
	}
}
