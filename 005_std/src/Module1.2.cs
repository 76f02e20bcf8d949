/*
 * Glue routines that move values between text output and input archives and the element blocks,
 * byte buffers, field lists, bools and CppValue objects they write or read. The routines also
 * include destroy helpers and trait queries that return constants. Many save and load entries take
 * an archive pointer, step to the sub-object 8 bytes in with a null check, and hand that
 * sub-object to a worker such as dxf, dxj, dyb, dxv or dxx. Others call efh, efa, egj, egk, efp,
 * gzu or eex on the archive address directly. Most bool writers run hag, then hah, then ebq on the
 * object 12 bytes into the archive. Destroy helpers free the owned address held at offset 4, zero
 * the words at 4, 8 and 12, and then free the holder.
 */
using boost;
using boost.archive;
using boost.archive.detail;
using boost.mpl;
using boost.serialization;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using std;

internal partial class Module1
{
	/// <summary>
	/// Treats the first 32-bit word of t as the address of an ElementBlock and writes that block
	/// through dxf, not the ContainerRef itself.
	/// </summary>
	internal static unsafe void SaveIndirectFg(text_oarchive* ar, ContainerRef* t, uint file_version)
	{
		ElementBlock* value = (ElementBlock*)*(int*)t;
		// Steps 8 bytes in and back with a null check, so a non-null ar gives ar+8 again. For
		// example, ar at 0x1000 gives core 0x1008, then archive 0x1000, and dxf receives 0x1008.
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dxf((ArchiveCore*)(archive + 8), value);
	}

	/// <summary>
	/// The ExtraDataSerializer is reinterpreted as an ElementBlock at its own address, with no
	/// field offset, and written through dxf.
	/// </summary>
	internal static unsafe void SaveExtraData2(text_oarchive* ar, ExtraDataSerializer* g, uint version)
	{
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dxf((ArchiveCore*)(archive + 8), (ElementBlock*)g);
	}

	/// <summary>
	/// Uses the same +8 round trip as SaveIndirectFg, with the ByteVector reinterpreted as a
	/// ByteBuffer for dxj.
	/// </summary>
	internal static unsafe void SaveVector(text_oarchive* ar, ByteVector* vec, uint version)
	{
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dxj((ArchiveCore*)(archive + 8), (ByteBuffer*)vec);
	}

	/// <summary>
	/// Returns the same address reinterpreted, without any of the 8-byte adjustment used by the
	/// save and load routines.
	/// </summary>
	internal static unsafe text_iarchive* AsTextIArchive(basic_iarchive* u)
	{
		return (text_iarchive*)u;
	}

	/// <summary>
	/// Hands the sub-object at ar+8 and the vector, viewed as a ByteBuffer, to dxv.
	/// </summary>
	internal static unsafe void LoadVector(text_iarchive* ar, ByteVector* t, uint file_version)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)ar + 8);
		byte* archive = entry != null ? (byte*)entry - 8 : null;
		dxv((ArchiveEntry*)(archive + 8), (ByteBuffer*)t);
	}

	/// <summary>
	/// Forwards all three arguments unchanged. LoadSerializationPayload does not read file_version.
	/// </summary>
	internal static unsafe void LoadSerializationData(text_iarchive* ar, SerializationData* t, uint file_version)
	{
		LoadSerializationPayload(ar, t, file_version);
	}

	/// <summary>
	/// Reads into t, viewed as an ElementBlock at its own address, through dxx on the sub-object at
	/// ar+8.
	/// </summary>
	internal static unsafe void LoadExtraData(text_iarchive* ar, ExtraDataSerializer* t, uint file_version)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)ar + 8);
		byte* archive = entry != null ? (byte*)entry - 8 : null;
		dxx((ArchiveEntry*)(archive + 8), (ElementBlock*)t);
	}

	internal static unsafe text_oarchive* AsTextOArchive(basic_oarchive* u)
	{
		return (text_oarchive*)u;
	}

	/// <summary>
	/// a already points 8 bytes into the archive, so for a non-null a the -8/+8 round trip passes a
	/// unchanged. djo's result is returned so writes can be chained.
	/// </summary>
	internal static unsafe text_oarchive* SaveSerialBuffer(ArchiveCore* a, CppValue* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return djo((ArchiveCore*)(archive + 8), t);
	}

	internal static unsafe text_oarchive* SaveElementBlock(ArchiveCore* a, ElementBlock* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return dxf((ArchiveCore*)(archive + 8), t);
	}

	/// <summary>
	/// SaveBoolAndFlush returns the archive start, which this method passes back for chaining.
	/// </summary>
	internal static unsafe text_oarchive* SaveBoolRef(ArchiveCore* a, bool* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return SaveBoolAndFlush((ArchiveCore*)(archive + 8), t);
	}

	/// <summary>
	/// Works like SaveIndirectFg, except the address in t's first word is a FieldList and it is
	/// written through dyb.
	/// </summary>
	internal static unsafe void SaveFzHolder(text_oarchive* ar, VectorRef* t, uint file_version)
	{
		FieldList* value = (FieldList*)*(int*)t;
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dyb((ArchiveCore*)(archive + 8), value);
	}

	internal static unsafe void SaveFgHolder(text_oarchive* ar, ContainerRef* t, uint file_version)
	{
		ElementBlock* value = (ElementBlock*)*(int*)t;
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dxf((ArchiveCore*)(archive + 8), value);
	}

	internal static unsafe text_oarchive* SaveVectorBuffer(ArchiveCore* a, ByteBuffer* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return dxj((ArchiveCore*)(archive + 8), t);
	}

	internal static unsafe text_iarchive* CastToTextIArchive(basic_iarchive* u)
	{
		return (text_iarchive*)u;
	}

	/// <summary>
	/// Same body as LoadVector: dxv receives ar+8 and the vector as a ByteBuffer.
	/// </summary>
	internal static unsafe void LoadVectorFromFe(text_iarchive* ar, ByteVector* vec, uint version)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)ar + 8);
		byte* archive = entry != null ? (byte*)entry - 8 : null;
		dxv((ArchiveEntry*)(archive + 8), (ByteBuffer*)vec);
	}

	/// <summary>
	/// Fills a SerializationData field by field from the sub-object at ar+8: a CppValue at offset
	/// 0, an ElementBlock at 28, then bools at 44 and 45. Each call consumes the next item of the
	/// text stream, so the stream must hold the four items in this order.
	/// </summary>
	internal static unsafe void LoadSerializationPayload(text_iarchive* ar, SerializationData* g, uint version)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)ar + 8);
		byte* archive = entry != null ? (byte*)entry - 8 : null;
		LoadSerialBufferThrough((ArchiveEntry*)(archive + 8), (CppValue*)g);
		// entry never changes, so each recomputation gives the same archive start as the first.
		archive = entry != null ? (byte*)entry - 8 : null;
		dxx((ArchiveEntry*)(archive + 8), (ElementBlock*)((byte*)g + 28));
		archive = entry != null ? (byte*)entry - 8 : null;
		LoadBoolThrough((ArchiveEntry*)(archive + 8), (bool*)((byte*)g + 44));
		archive = entry != null ? (byte*)entry - 8 : null;
		LoadBoolThrough((ArchiveEntry*)(archive + 8), (bool*)((byte*)g + 45));
	}

	internal static unsafe void LoadExtraDataFg(text_iarchive* ar, ExtraDataSerializer* g, uint version)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)ar + 8);
		byte* archive = entry != null ? (byte*)entry - 8 : null;
		dxx((ArchiveEntry*)(archive + 8), (ElementBlock*)g);
	}

	internal static unsafe text_oarchive* CastToTextOArchive(basic_oarchive* u)
	{
		return (text_oarchive*)u;
	}

	/// <summary>
	/// a points 8 bytes into a text_oarchive, and target steps back to its start. hag and hah run
	/// on the archive first, then ebq writes the bool through the object at target+12.
	/// </summary>
	internal static unsafe text_oarchive* SaveBoolAndFlush(ArchiveCore* a, bool* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		ArchiveCore* core = (ArchiveCore*)(archive + 8);
		byte* target = core != null ? (byte*)core - 8 : null;
		hag((basic_oarchive*)target);
		hah((ArchiveStreamState*)target);
		// Any nonzero byte in *t becomes true, so a stored 2 is written the same as a 1.
		ebq((ArchiveNumericWriter*)(target + 12), *(byte*)t != 0);
		// Returns the archive start, a-8, or null when a is null, so output can be chained.
		return (text_oarchive*)(a != null ? (byte*)a - 8 : null);
	}

	/// <summary>
	/// Same as SaveFzHolder, with the object and archive parameters in reversed order; version is
	/// unused.
	/// </summary>
	internal static unsafe void SaveFzBlock(VectorRef* a, text_oarchive* ar, uint version)
	{
		FieldList* value = (FieldList*)*(int*)a;
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dyb((ArchiveCore*)(archive + 8), value);
	}

	/// <summary>
	/// Same as SaveFgHolder, with the object and archive parameters in reversed order.
	/// </summary>
	internal static unsafe void SaveFgBlock(ContainerRef* a, text_oarchive* ar, uint version)
	{
		ElementBlock* value = (ElementBlock*)*(int*)a;
		ArchiveCore* core = (ArchiveCore*)((byte*)ar + 8);
		byte* archive = core != null ? (byte*)core - 8 : null;
		dxf((ArchiveCore*)(archive + 8), value);
	}

	internal static unsafe text_iarchive* CastToTextIArchiveTwo(basic_iarchive* u)
	{
		return (text_iarchive*)u;
	}

	/// <summary>
	/// For a non-null a the round trip passes a unchanged to dxv, and dxv's result is returned.
	/// </summary>
	internal static unsafe text_iarchive* LoadVectorBuffer(ArchiveEntry* a, ByteBuffer* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return dxv((ArchiveEntry*)(archive + 8), t);
	}

	internal static unsafe text_iarchive* LoadSerialBuffer(ArchiveEntry* a, CppValue* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return LoadSerialBufferThrough((ArchiveEntry*)(archive + 8), t);
	}

	internal static unsafe text_iarchive* LoadElementBlock(ArchiveEntry* a, ElementBlock* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return dxx((ArchiveEntry*)(archive + 8), t);
	}

	internal static unsafe text_iarchive* LoadBoolRef(ArchiveEntry* a, bool* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return LoadBoolThrough((ArchiveEntry*)(archive + 8), t);
	}

	/// <summary>
	/// core is a+8 and target steps back to a, so for a non-null a, hag and hah act on a and ebq
	/// acts on a+12. The int parameter is ignored.
	/// </summary>
	internal static unsafe void SaveBoolToKk(ArchiveStreamState* a, bool* t, int _)
	{
		ArchiveCore* core = (ArchiveCore*)((byte*)a + 8);
		byte* target = core != null ? (byte*)core - 8 : null;
		hag((basic_oarchive*)target);
		hah((ArchiveStreamState*)target);
		ebq((ArchiveNumericWriter*)(target + 12), *(byte*)t != 0);
	}

	internal static unsafe text_oarchive* SaveListBuffer(ArchiveCore* a, FieldList* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return dyb((ArchiveCore*)(archive + 8), t);
	}

	internal static unsafe text_oarchive* SaveElementBlockAlt(ArchiveCore* a, ElementBlock* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		return dxf((ArchiveCore*)(archive + 8), t);
	}

	internal static unsafe text_iarchive* CastToTextIArchiveThree(basic_iarchive* u)
	{
		return (text_iarchive*)u;
	}

	/// <summary>
	/// For a non-null a: archive is a-8, entry is a again, and stream is a-8. gzu therefore works
	/// on the archive start; for example, a at 0x2008 gives stream 0x2000. The same start is
	/// returned.
	/// </summary>
	internal static unsafe text_iarchive* LoadSerialBufferThrough(ArchiveEntry* a, CppValue* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		ArchiveEntry* entry = (ArchiveEntry*)(archive + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		gzu((ArchiveStream*)stream, t);
		return (text_iarchive*)(a != null ? (byte*)a - 8 : null);
	}

	/// <summary>
	/// Uses the same address walk as LoadSerialBufferThrough, but eex receives the qt at stream+8,
	/// which is a itself for a non-null a.
	/// </summary>
	internal static unsafe text_iarchive* LoadBoolThrough(ArchiveEntry* a, bool* t)
	{
		byte* archive = a != null ? (byte*)a - 8 : null;
		ArchiveEntry* entry = (ArchiveEntry*)(archive + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		eex((qt*)(stream + 8), t);
		return (text_iarchive*)(a != null ? (byte*)a - 8 : null);
	}

	/// <summary>
	/// entry walking gives target = a for a non-null a, then the same hag, hah, ebq sequence runs.
	/// The int parameter is ignored.
	/// </summary>
	internal static unsafe void SaveBoolThroughIw(ArchiveDetailHolder* a, bool* t, int _)
	{
		ArchiveCore* core = (ArchiveCore*)((byte*)a + 8);
		byte* target = core != null ? (byte*)core - 8 : null;
		hag((basic_oarchive*)target);
		hah((ArchiveStreamState*)target);
		ebq((ArchiveNumericWriter*)(target + 12), *(byte*)t != 0);
	}

	/// <summary>
	/// entry is a+8 and stream steps back to a, so gzu works on t with a as the stream. The int
	/// parameter is ignored.
	/// </summary>
	internal static unsafe void SaveSerialBufferThroughIz(ArchiveStream* a, CppValue* t, int _)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)a + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		gzu((ArchiveStream*)stream, t);
	}

	/// <summary>
	/// eex receives the qt at a+8 and t, the same call LoadBoolThrough ends in.
	/// </summary>
	internal static unsafe void SaveBoolThroughIz(ArchiveStream* a, bool* t, int _)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)a + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		eex((qt*)(stream + 8), t);
	}

	/// <summary>
	/// ar is already the archive start, so hag, hah and ebq are called with no offset walk. ebq
	/// gets the normalized bool at ar+12.
	/// </summary>
	internal static unsafe void SaveBoolDirect(text_oarchive* ar, bool* t)
	{
		hag((basic_oarchive*)ar);
		hah((ArchiveStreamState*)ar);
		ebq((ArchiveNumericWriter*)((byte*)ar + 12), *(byte*)t != 0);
	}

	internal static unsafe void SaveSerialBufferThroughKo(ko* a, CppValue* t, int _)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)a + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		gzu((ArchiveStream*)stream, t);
	}

	internal static unsafe void SaveBoolThroughKo(ko* a, bool* t, int _)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)a + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		eex((qt*)(stream + 8), t);
	}

	internal static unsafe void SaveBoolDirectAlt(text_oarchive* ar, bool* t)
	{
		hag((basic_oarchive*)ar);
		hah((ArchiveStreamState*)ar);
		ebq((ArchiveNumericWriter*)((byte*)ar + 12), *(byte*)t != 0);
	}

	internal static unsafe void SaveBoolDirectB(text_oarchive* ar, bool* t)
	{
		hag((basic_oarchive*)ar);
		hah((ArchiveStreamState*)ar);
		ebq((ArchiveNumericWriter*)((byte*)ar + 12), *(byte*)t != 0);
	}

	/// <summary>
	/// U1 marshals the result as one byte. The method returns true for any a without reading it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAlwaysTrueRy(ry* a)
	{
		return true;
	}

	/// <summary>
	/// b is ignored. The result is whether the 32-bit word at a+8 is nonzero: 0 gives false, 3
	/// gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNonZeroCountRy(ry* a, uint b)
	{
		return *(int*)((byte*)a + 8) != 0;
	}

	/// <summary>
	/// Returns version 0 regardless of a.
	/// </summary>
	internal static unsafe uint GetZeroVersionRy(ry* a)
	{
		return 0U;
	}

	/// <summary>
	/// Returns false for any a without reading it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedRy(ry* a)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedSa(sa* a)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNonZeroCountSa(sa* a, uint b)
	{
		return *(int*)((byte*)a + 8) != 0;
	}

	internal static unsafe uint GetZeroVersionSa(sa* a)
	{
		return 0U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedSaB(sa* a)
	{
		return false;
	}

	internal static unsafe void ReleaseRy(ry* a)
	{
	}

	internal static unsafe void ReleaseSa(sa* a)
	{
	}

	/// <summary>
	/// A null p does nothing. Otherwise dah runs on the block before its memory is deleted.
	/// </summary>
	internal static unsafe void DestroyFgPointer(sb* a, void* p)
	{
		if (p != null)
		{
			dah((ElementBlock*)p);
			delete(p);
		}
	}

	/// <summary>
	/// Runs dah, then frees a only when bit 0 of b is set: b = 1 frees, while b = 0 or b = 2 keeps
	/// the memory. a is returned either way, so it must not be used after a free.
	/// </summary>
	internal static unsafe void* DestroyFgAndFree(ElementBlock* a, uint b)
	{
		dah(a);
		if ((b & 1U) != 0U)
		{
			delete((void*)a);
		}
		return (void*)a;
	}

	/// <summary>
	/// A null p is ignored. Otherwise the 32-bit word at p+4 is freed only when nonzero, the words
	/// at 4, 8 and 12 are zeroed, and p itself is freed last.
	/// </summary>
	internal static unsafe void ReleaseBufferBlock(sd* a, void* p)
	{
		if (p != null)
		{
			uint num = (uint)*(int*)((byte*)p + 4);
			if (num != 0U)
			{
				delete((void*)num);
			}
			*(int*)((byte*)p + 4) = 0;
			*(int*)((byte*)p + 8) = 0;
			*(int*)((byte*)p + 12) = 0;
			delete(p);
		}
	}

	/// <summary>
	/// Frees the word at +4 and clears +4, +8 and +12 like ReleaseBufferBlock. The holder a is then
	/// freed only when bit 0 of b is set, and a is returned.
	/// </summary>
	internal static unsafe void* ReleaseVectorBuffer(ByteBuffer* a, uint b)
	{
		uint num = (uint)*(int*)((byte*)a + 4);
		if (num != 0U)
		{
			delete((void*)num);
		}
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		if ((b & 1U) != 0U)
		{
			delete((void*)a);
		}
		return (void*)a;
	}

	internal static unsafe void ReleaseSb(sb* a)
	{
	}

	/// <summary>
	/// Returns a unchanged.
	/// </summary>
	internal static unsafe sc* PassThroughSc(sc* a)
	{
		return a;
	}

	internal static unsafe void ReleaseSc(sc* a)
	{
	}

	internal static unsafe void ReleaseSd(sd* a)
	{
	}

	internal static unsafe se* PassThroughSe(se* a)
	{
		return a;
	}

	internal static unsafe void ReleaseSe(se* a)
	{
	}

	internal static unsafe void SaveSerialBufferThroughJa(ArchiveContext* a, CppValue* t, int _)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)a + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		gzu((ArchiveStream*)stream, t);
	}

	internal static unsafe void SaveBoolThroughJa(ArchiveContext* a, bool* t, int _)
	{
		ArchiveEntry* entry = (ArchiveEntry*)((byte*)a + 8);
		byte* stream = entry != null ? (byte*)entry - 8 : null;
		eex((qt*)(stream + 8), t);
	}

	internal static unsafe void SaveBoolDirectC(text_oarchive* ar, bool* t)
	{
		hag((basic_oarchive*)ar);
		hah((ArchiveStreamState*)ar);
		ebq((ArchiveNumericWriter*)((byte*)ar + 12), *(byte*)t != 0);
	}

	/// <summary>
	/// Returns null for any input; a is not read.
	/// </summary>
	internal static unsafe sf* LookupSfOne(sbyte* a)
	{
		return null;
	}

	internal static unsafe sf* LookupSfTwo(sbyte* a)
	{
		return null;
	}

	internal static unsafe sf* LookupSfThree(sbyte* a)
	{
		return null;
	}

	internal static unsafe sf* LookupSfFour(sbyte* a)
	{
		return null;
	}

	internal static unsafe sf* LookupSfFive(sbyte* a)
	{
		return null;
	}

	internal static unsafe sg* LookupSgOne(sbyte* a)
	{
		return null;
	}

	internal static unsafe sg* LookupSgTwo(sbyte* a)
	{
		return null;
	}

	internal static unsafe sg* LookupSgThree(sbyte* a)
	{
		return null;
	}

	internal static unsafe sg* LookupSgFour(sbyte* a)
	{
		return null;
	}

	internal static unsafe sg* LookupSgFive(sbyte* a)
	{
		return null;
	}

	/// <summary>
	/// gzu receives the archive at its own address, with no offset applied.
	/// </summary>
	internal static unsafe void LoadSerialBufferDirect(text_iarchive* ar, CppValue* t)
	{
		gzu((ArchiveStream*)ar, t);
	}

	/// <summary>
	/// eex receives the qt at ar+8.
	/// </summary>
	internal static unsafe void LoadBoolDirect(text_iarchive* ar, bool* t)
	{
		eex((qt*)((byte*)ar + 8), t);
	}

	/// <summary>
	/// efh receives only the archive and the block; file_version is not passed on.
	/// </summary>
	internal static unsafe void SaveElementBlockDirect(text_oarchive* ar, ElementBlock* t, uint file_version)
	{
		efh(ar, t);
	}

	/// <summary>
	/// Only hah and then ebq at a+12 are called here; hag is not.
	/// </summary>
	internal static unsafe void SaveBoolThroughIv(ArchiveCoreHolder* a, bool* t)
	{
		hah((ArchiveStreamState*)a);
		ebq((ArchiveNumericWriter*)((byte*)a + 12), *(byte*)t != 0);
	}

	/// <summary>
	/// A default MplTypeDz is passed to efa along with the buffer and file_version.
	/// </summary>
	internal static unsafe void SaveVectorBufferDirect(text_oarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efa(ar, t, file_version, tag);
	}

	internal static unsafe void LoadSerialBufferDirectAlt(text_iarchive* ar, CppValue* t)
	{
		gzu((ArchiveStream*)ar, t);
	}

	internal static unsafe void LoadBoolDirectAlt(text_iarchive* ar, bool* t)
	{
		eex((qt*)((byte*)ar + 8), t);
	}

	internal static unsafe void LoadSerialBufferDirectB(text_iarchive* ar, CppValue* t)
	{
		gzu((ArchiveStream*)ar, t);
	}

	internal static unsafe void LoadBoolDirectB(text_iarchive* ar, bool* t)
	{
		eex((qt*)((byte*)ar + 8), t);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAlwaysTrueSn(sn* a)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNonZeroCountSn(sn* a, uint b)
	{
		return *(int*)((byte*)a + 8) != 0;
	}

	internal static unsafe uint GetZeroVersionSn(sn* a)
	{
		return 0U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedSn(sn* a)
	{
		return false;
	}

	/// <summary>
	/// A null address does nothing. Otherwise dah runs before the memory is deleted, as in
	/// DestroyFgPointer.
	/// </summary>
	internal static unsafe void DestroySpPointer(sp* a, void* address)
	{
		if (address != null)
		{
			dah((ElementBlock*)address);
			delete(address);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAlwaysTrueSp(sp* a)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNonZeroCountSp(sp* a, uint b)
	{
		return *(int*)((byte*)a + 8) != 0;
	}

	internal static unsafe uint GetZeroVersionSp(sp* a)
	{
		return 0U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedSp(sp* a)
	{
		return false;
	}

	/// <summary>
	/// Same steps as ReleaseBufferBlock: frees the nonzero word at +4, zeroes +4, +8 and +12, then
	/// frees address.
	/// </summary>
	internal static unsafe void ReleaseSrBuffer(sr* a, void* address)
	{
		if (address != null)
		{
			uint num = (uint)*(int*)((byte*)address + 4);
			if (num != 0U)
			{
				delete((void*)num);
			}
			*(int*)((byte*)address + 4) = 0;
			*(int*)((byte*)address + 8) = 0;
			*(int*)((byte*)address + 12) = 0;
			delete(address);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedSr(sr* a)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNonZeroCountSr(sr* a, uint b)
	{
		return *(int*)((byte*)a + 8) != 0;
	}

	internal static unsafe uint GetZeroVersionSr(sr* a)
	{
		return 0U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNeverTrackedSrB(sr* a)
	{
		return false;
	}

	internal static unsafe void ReleaseSn(sn* a)
	{
	}

	internal static unsafe void ReleaseSp(sp* a)
	{
	}

	internal static unsafe void ReleaseSr(sr* a)
	{
	}

	/// <summary>
	/// Before the storage at p+4 is freed, dgv receives the words at +4 and +8, p, and a default
	/// _Nonscalar_ptr_iterator_tag, so dgv runs while that storage still exists.
	/// </summary>
	internal static unsafe void ReleaseSsBuffer(ss* a, void* p)
	{
		if (p != null)
		{
			uint num = (uint)*(int*)((byte*)p + 4);
			if (num != 0U)
			{
				_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
				dgv(num, *(int*)((byte*)p + 8), (TrivialRecordC*)p, tag);
				// The delete re-reads the word at +4 rather than using num.
				delete((void*)*(int*)((byte*)p + 4));
			}
			*(int*)((byte*)p + 4) = 0;
			*(int*)((byte*)p + 8) = 0;
			*(int*)((byte*)p + 12) = 0;
			delete(p);
		}
	}

	/// <summary>
	/// Same steps as ReleaseSsBuffer, except bit 0 of b decides whether a itself is freed. a is
	/// returned either way.
	/// </summary>
	internal static unsafe void* DestroyListBufferAndFree(FieldList* a, uint b)
	{
		uint num = (uint)*(int*)((byte*)a + 4);
		if (num != 0U)
		{
			_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
			dgv(num, *(int*)((byte*)a + 8), (TrivialRecordC*)a, tag);
			delete((void*)*(int*)((byte*)a + 4));
		}
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		if ((b & 1U) != 0U)
		{
			delete((void*)a);
		}
		return (void*)a;
	}

	internal static unsafe void ReleaseSs(ss* a)
	{
	}

	internal static unsafe st* PassThroughSt(st* a)
	{
		return a;
	}

	internal static unsafe void ReleaseSt(st* a)
	{
	}

	internal static unsafe void SaveElementBlockDirectB(text_oarchive* ar, ElementBlock* t, uint file_version)
	{
		efh(ar, t);
	}

	internal static unsafe void SaveVectorBufferDirectB(text_oarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efa(ar, t, file_version, tag);
	}

	internal static unsafe void LoadSerialBufferDirectC(text_iarchive* ar, CppValue* t)
	{
		gzu((ArchiveStream*)ar, t);
	}

	/// <summary>
	/// _sp and file_version are unused. ar is reinterpreted as a text_iarchive and x as an
	/// ElementBlock for egk.
	/// </summary>
	internal static unsafe void LoadElementBlockThroughSp(sp* _sp, basic_iarchive* ar, void* x, uint file_version)
	{
		egk((text_iarchive*)ar, (ElementBlock*)x);
	}

	internal static unsafe void LoadBoolDirectC(text_iarchive* ar, bool* t)
	{
		eex((qt*)((byte*)ar + 8), t);
	}

	/// <summary>
	/// Follows the shape of LoadElementBlockThroughSp, but x is a ByteBuffer, and file_version plus
	/// a default MplTypeDz go to efp.
	/// </summary>
	internal static unsafe void LoadVectorBufferThroughSr(sr* _sp, basic_iarchive* ar, void* x, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efp((text_iarchive*)ar, (ByteBuffer*)x, file_version, tag);
	}

	/// <summary>
	/// A null t is skipped. Otherwise dah runs before the block is freed.
	/// </summary>
	internal static unsafe void DestroyElementBlock(ElementBlock* t)
	{
		if (t != null)
		{
			dah(t);
			delete((void*)t);
		}
	}

	/// <summary>
	/// A null t is skipped. Otherwise it follows the ReleaseBufferBlock steps and frees t.
	/// </summary>
	internal static unsafe void DestroyVectorBuffer(ByteBuffer* t)
	{
		if (t != null)
		{
			uint num = (uint)*(int*)((byte*)t + 4);
			if (num != 0U)
			{
				delete((void*)num);
			}
			*(int*)((byte*)t + 4) = 0;
			*(int*)((byte*)t + 8) = 0;
			*(int*)((byte*)t + 12) = 0;
			delete((void*)t);
		}
	}

	/// <summary>
	/// Returns null for any a.
	/// </summary>
	internal static unsafe abo* LookupAboOne(sbyte* a)
	{
		return null;
	}

	internal static unsafe abo* LookupAboTwo(sbyte* a)
	{
		return null;
	}

	internal static unsafe abo* LookupAboThree(sbyte* a)
	{
		return null;
	}

	internal static unsafe abo* LookupAboFour(sbyte* a)
	{
		return null;
	}

	internal static unsafe abo* LookupAboFive(sbyte* a)
	{
		return null;
	}

	internal static unsafe void SaveElementBlockDirectC(text_oarchive* ar, ElementBlock* t, uint file_version)
	{
		efh(ar, t);
	}

	internal static unsafe void SaveVectorBufferDirectC(text_oarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efa(ar, t, file_version, tag);
	}

	/// <summary>
	/// egj receives the archive and the FieldList; file_version is unused.
	/// </summary>
	internal static unsafe void SaveListBufferDirect(text_oarchive* ar, FieldList* t, uint file_version)
	{
		egj(ar, t);
	}

	/// <summary>
	/// egk receives the archive and the block; file_version is unused.
	/// </summary>
	internal static unsafe void LoadElementBlockDirect(text_iarchive* ar, ElementBlock* t, uint file_version)
	{
		egk(ar, t);
	}

	/// <summary>
	/// Only eex runs, through the qt at a+8.
	/// </summary>
	internal static unsafe void SaveBoolThroughIzB(ArchiveStream* a, bool* t)
	{
		eex((qt*)((byte*)a + 8), t);
	}

	/// <summary>
	/// efp receives the buffer, file_version and a default MplTypeDz.
	/// </summary>
	internal static unsafe void LoadVectorBufferDirect(text_iarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efp(ar, t, file_version, tag);
	}

	internal static unsafe void SaveElementBlockDirectD(text_oarchive* ar, ElementBlock* t, uint file_version)
	{
		efh(ar, t);
	}

	internal static unsafe void SaveVectorBufferDirectD(text_oarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efa(ar, t, file_version, tag);
	}

	internal static unsafe void SaveListBufferDirectB(text_oarchive* ar, FieldList* t, uint file_version)
	{
		egj(ar, t);
	}

	internal static unsafe void LoadElementBlockDirectB(text_iarchive* ar, ElementBlock* t, uint file_version)
	{
		egk(ar, t);
	}

	internal static unsafe void LoadVectorBufferDirectB(text_iarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efp(ar, t, file_version, tag);
	}

	internal static unsafe void SaveElementBlockDirectE(text_oarchive* ar, ElementBlock* t, uint file_version)
	{
		efh(ar, t);
	}

	internal static unsafe void SaveVectorBufferWithTag(text_oarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efa(ar, t, file_version, tag);
	}

	internal static unsafe void SaveListBufferDirectC(text_oarchive* ar, FieldList* t, uint file_version)
	{
		egj(ar, t);
	}

	internal static unsafe void LoadElementBlockDirectC(text_iarchive* ar, ElementBlock* t, uint file_version)
	{
		egk(ar, t);
	}

	/// <summary>
	/// Same as LoadVectorBufferDirect: efp receives the buffer, file_version and a default
	/// MplTypeDz.
	/// </summary>
	internal static unsafe void LoadVectorBufferDirectC(text_iarchive* ar, ByteBuffer* t, uint file_version)
	{
		MplTypeDz tag = default(MplTypeDz);
		efp(ar, t, file_version, tag);
	}
}
