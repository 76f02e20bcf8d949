/*
 * Pointer-level helpers over native object layouts, most of which add a fixed byte offset to a
 * base pointer and then read, write or forward the result. The serialization writers take the
 * value pointer stored 4 bytes into a reference object and pass it to a routine along with the
 * archive part 8 bytes in. The double path continues into WriteDoubleToCore, which steps back to
 * the archive start and runs hag, then hah, then ebq on the archive plus 12. Cleanup routines free
 * heap blocks held as 32-bit slots and zero what later checks read. Connector methods delegate to
 * the document embedded 136 bytes into the connector, and the offsets hold only for objects laid
 * out this way.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Loads the double pointer held at offset 4 of the reference and passes it to
    /// WriteDoubleToCore, together with the archive address plus 8. WriteDoubleToCore undoes that
    /// 8-byte step before writing.
    /// </summary>
    internal static unsafe void WriteVnHeader(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    /// <summary>
    /// Follows the same pattern as WriteVnHeader, but for a bool pointer, which goes to
    /// SaveBoolAndFlush.
    /// </summary>
    internal static unsafe void WriteVoHeader(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    /// <summary>
    /// Follows the same pattern for an int pointer, which is handed to djn.
    /// </summary>
    internal static unsafe void WriteVmHeader(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    /// <summary>
    /// The body matches WriteVnHeader, so header and trailer writes emit the same output.
    /// </summary>
    internal static unsafe void WriteVnTrailer(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoTrailer(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    internal static unsafe void WriteVmTrailer(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnFooter(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoFooter(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    /// <summary>
    /// Versioned, counted, indexed, sized, checked and flagged forms all use the same offset 8 and
    /// offset 4 steps as the header forms.
    /// </summary>
    internal static unsafe void WriteVmVersioned(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnVersioned(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoVersioned(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    internal static unsafe void WriteVmCounted(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnCounted(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoCounted(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    internal static unsafe void WriteVmIndexed(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnIndexed(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoIndexed(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    /// <summary>
    /// The reference comes first and the archive second here, but the offsets match the other
    /// writers.
    /// </summary>
    internal static unsafe void WriteVmByRef(boost.serialization.TrackedObjectRef* a, boost.archive.text_oarchive* ar, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)a + 4));
    }

    internal static unsafe void WriteVnByRef(boost.serialization.VersionedItemRef* a, boost.archive.text_oarchive* ar, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)a + 4));
    }

    internal static unsafe void WriteVoByRef(boost.serialization.OwnedItemRef* a, boost.archive.text_oarchive* ar, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)a + 4));
    }

    internal static unsafe void WriteVmSized(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnSized(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoSized(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    internal static unsafe void WriteVmChecked(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnChecked(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoChecked(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    internal static unsafe void WriteVmFlagged(boost.archive.text_oarchive* ar, boost.serialization.TrackedObjectRef* t, uint file_version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)t + 4));
    }

    internal static unsafe void WriteVnFlagged(boost.archive.text_oarchive* ar, boost.serialization.VersionedItemRef* t, uint file_version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)t + 4));
    }

    internal static unsafe void WriteVoFlagged(boost.archive.text_oarchive* ar, boost.serialization.OwnedItemRef* t, uint file_version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)t + 4));
    }

    /// <summary>
    /// Takes its arguments in the same swapped order as the ByRef forms, with the reference first.
    /// </summary>
    internal static unsafe void WriteVmStamped(boost.serialization.TrackedObjectRef* a, boost.archive.text_oarchive* ar, uint version)
    {
        djn((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(int**)((nint)a + 4));
    }

    internal static unsafe void WriteVnStamped(boost.serialization.VersionedItemRef* a, boost.archive.text_oarchive* ar, uint version)
    {
        WriteDoubleToCore((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(double**)((nint)a + 4));
    }

    internal static unsafe void WriteVoStamped(boost.serialization.OwnedItemRef* a, boost.archive.text_oarchive* ar, uint version)
    {
        SaveBoolAndFlush((boost.archive.detail.ArchiveCore*)((nint)ar + 8), *(bool**)((nint)a + 4));
    }

    /// <summary>
    /// Returns the same offset 4 slot that the writers dereference, so callers can reach the value
    /// without writing it.
    /// </summary>
    internal static unsafe int* GetVmPointer(boost.serialization.TrackedObjectRef* a) => *(int**)((nint)a + 4);

    internal static unsafe double* GetVnPointer(boost.serialization.VersionedItemRef* a) => *(double**)((nint)a + 4);

    internal static unsafe bool* GetVoPointer(boost.serialization.OwnedItemRef* a) => *(bool**)((nint)a + 4);

    /// <summary>
    /// a points 8 bytes into a text_oarchive, and the method returns the start of that archive.
    /// </summary>
    internal static unsafe boost.archive.text_oarchive* WriteDoubleToCore(boost.archive.detail.ArchiveCore* a, double* t)
    {
        // Steps back to the archive start and maps a null a to 0 rather than to a negative
        // address.
        nint archive = a != null ? (nint)a - 8 : 0;
        // Adding 8 back makes core equal a when a is non-null. For a = 0x1008 the archive is
        // 0x1000 and core is 0x1008.
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)(archive + 8);
        // b is the archive start again, 0x1000 in the example. With a null a, core is 8 and b
        // becomes 0.
        boost.archive.detail.ArchiveCore* b = core != null ? (boost.archive.detail.ArchiveCore*)((nint)core - 8) : null;

        // hag runs on the archive start before hah, and every double writer here except
        // WriteDoubleToCoreHolder keeps this order.
        hag((boost.archive.detail.basic_oarchive*)b);

        hah((boost.archive.ArchiveStreamState*)b);
        // The numeric writer sits 12 bytes into the archive and receives the double by value.
        ebq((boost.archive.ArchiveNumericWriter*)((nint)b + 12), *t);

        // Returns the archive start, or 0 for a null a, so calls can be chained on the archive.
        return (boost.archive.text_oarchive*)(a != null ? (nint)a - 8 : 0);
    }

    /// <summary>
    /// Here a is the archive start itself. Adding 8 and subtracting 8 gives b == a, and the hag,
    /// hah, ebq sequence then runs as in WriteDoubleToCore.
    /// </summary>
    internal static unsafe void WriteDoubleFromStreamState(boost.archive.ArchiveStreamState* a, double* t, int unused)
    {
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((nint)a + 8);
        boost.archive.detail.ArchiveCore* b = core != null ? (boost.archive.detail.ArchiveCore*)((nint)core - 8) : null;

        hag((boost.archive.detail.basic_oarchive*)b);

        hah((boost.archive.ArchiveStreamState*)b);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)b + 12), *t);
    }

    /// <summary>
    /// Resolves b the same way as WriteDoubleFromStreamState, and the holder address is treated as
    /// the archive start.
    /// </summary>
    internal static unsafe void WriteDoubleFromDetailHolder(boost.archive.detail.ArchiveDetailHolder* a, double* t, int unused)
    {
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((nint)a + 8);
        boost.archive.detail.ArchiveCore* b = core != null ? (boost.archive.detail.ArchiveCore*)((nint)core - 8) : null;

        hag((boost.archive.detail.basic_oarchive*)b);

        hah((boost.archive.ArchiveStreamState*)b);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)b + 12), *t);
    }

    /// <summary>
    /// No offset adjustment is needed because ar is already the archive start.
    /// </summary>
    internal static unsafe void WriteDoubleDirect(boost.archive.text_oarchive* ar, double* t)
    {
        hag((boost.archive.detail.basic_oarchive*)ar);
        hah((boost.archive.ArchiveStreamState*)ar);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)ar + 12), *t);
    }

    /// <summary>
    /// This body and the Checked and Buffered variants below repeat WriteDoubleDirect step for
    /// step.
    /// </summary>
    internal static unsafe void WriteDoubleDirectAlt(boost.archive.text_oarchive* ar, double* t)
    {
        hag((boost.archive.detail.basic_oarchive*)ar);
        hah((boost.archive.ArchiveStreamState*)ar);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)ar + 12), *t);
    }

    internal static unsafe void WriteDoubleDirectChecked(boost.archive.text_oarchive* ar, double* t)
    {
        hag((boost.archive.detail.basic_oarchive*)ar);
        hah((boost.archive.ArchiveStreamState*)ar);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)ar + 12), *t);
    }

    internal static unsafe void WriteDoubleDirectBuffered(boost.archive.text_oarchive* ar, double* t)
    {
        hag((boost.archive.detail.basic_oarchive*)ar);
        hah((boost.archive.ArchiveStreamState*)ar);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)ar + 12), *t);
    }

    /// <summary>
    /// Runs only hah and ebq, with no hag call before them, on a holder laid out like an archive.
    /// </summary>
    internal static unsafe void WriteDoubleToCoreHolder(boost.archive.ArchiveCoreHolder* a, double* t)
    {
        hah((boost.archive.ArchiveStreamState*)a);
        ebq((boost.archive.ArchiveNumericWriter*)((nint)a + 12), *t);
    }

    /// <summary>
    /// Forwards to hdy. ContainsLessThan treats a non-null result as a match.
    /// </summary>
    internal static unsafe sbyte* strchr(sbyte* _Str, int _Ch)
    {
        return hdy(_Str, _Ch);
    }

    /// <summary>
    /// Forwards to hdz.
    /// </summary>
    internal static unsafe sbyte* strrchr(sbyte* _Str, int _Ch)
    {
        return hdz(_Str, _Ch);
    }

    /// <summary>
    /// Stores the rhs_storage pointer into the first pointer slot of a. The pointed-to data is not
    /// touched.
    /// </summary>
    internal static unsafe boost.detail.variant.assign_storage* AssignStorage(boost.detail.variant.assign_storage* a, void* rhs_storage)
    {
        *(void**)a = rhs_storage;
        return a;
    }

    /// <summary>
    /// _gmtime64 converts a 64-bit time to UTC and returns a pointer to CRT-held storage that later
    /// conversions on the thread reuse, so copy the struct before converting again.
    /// </summary>
    internal static unsafe tm* ConvertToUtcTime(long* _Time)
    {
        return _gmtime64(_Time);
    }

    /// <summary>
    /// _time64 returns seconds since the epoch and also stores the value through _Time when it is
    /// non-null.
    /// </summary>
    internal static unsafe long GetCurrentTime64(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Each of these four accessors reinterprets the wrapper as its first field, so the wrapped
    /// value must sit at offset 0.
    /// </summary>
    internal static unsafe uint* GetVersionValue(boost.archive.version_type* a) => (uint*)a;

    internal static unsafe int* GetClassIdValue(boost.archive.class_id_type* a) => (int*)a;

    internal static unsafe uint* GetObjectIdValue(boost.archive.object_id_type* a) => (uint*)a;

    internal static unsafe bool* GetTrackingValue(boost.archive.tracking_type* a) => (bool*)a;

    /// <summary>
    /// Zeroes the owner slot at 0 and the buffer slot at 4. ReleaseSharedPtrHelper skips zero
    /// slots, so a reset helper releases nothing.
    /// </summary>
    internal static unsafe boost.archive.detail.shared_ptr_helper* ResetSharedPtrHelper(boost.archive.detail.shared_ptr_helper* a)
    {
        *(int*)a = 0;

        *(int*)((nint)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// Both slots hold pointers as 32-bit integers, and a zero slot is skipped.
    /// </summary>
    internal static unsafe void ReleaseSharedPtrHelper(boost.archive.detail.shared_ptr_helper* a)
    {
        uint nodeOwner = (uint)(*(int*)a);
        if (nodeOwner != 0u)
        {
            std.StdNodeOwner* p0 = (std.StdNodeOwner*)nodeOwner;

            // exi runs on the node owner before its memory is freed.
            exi(p0);
            delete((void*)p0);
        }

        uint buffer = (uint)(*(int*)((nint)a + 4));
        if (buffer != 0u)
        {
            std.OwnedBuffer* p01 = (std.OwnedBuffer*)buffer;

            // The order is fmb first, then free the inner block at offset 4, clear that slot and
            // free the buffer object. This matches ReleaseSharedBuffer with bit 0 set.
            fmb(p01);
            delete((void*)(*(int*)((nint)p01 + 4)));

            *(int*)((nint)p01 + 4) = 0;
            delete((void*)p01);
        }
    }

    /// <summary>
    /// Bit 0 of b decides whether memory is freed after exi. With b = 1 it is freed, with b = 0
    /// only exi runs, and a is returned in both cases.
    /// </summary>
    internal static unsafe void* ReleaseStdNode(std.StdNodeOwner* a, uint b)
    {
        exi(a);
        if ((b & 1) != 0)
        {
            delete((void*)a);
        }

        return (void*)a;
    }

    /// <summary>
    /// Always frees and clears the inner block at offset 4. The outer object is freed only when bit
    /// 0 of b is set, for example b = 3 frees it and b = 2 does not.
    /// </summary>
    internal static unsafe void* ReleaseSharedBuffer(std.OwnedBuffer* a, uint b)
    {
        fmb(a);
        delete((void*)(*(int*)((nint)a + 4)));
        *(int*)((nint)a + 4) = 0;

        if ((b & 1) != 0)
        {
            delete((void*)a);
        }

        return (void*)a;
    }

    /// <summary>
    /// Each value is handled on its own. When hbb returns false, NextOptionalStructure receives gyx
    /// and haz of that value.
    /// </summary>
    internal static unsafe void ReleaseFieldViews(std.CppValue* views, std.CppValue* prevSigs)
    {
        if (!hbb(views))
        {
            NextOptionalStructure((void*)gyx(views), haz(views));
        }

        if (!hbb(prevSigs))
        {
            NextOptionalStructure((void*)gyx(prevSigs), haz(prevSigs));
        }
    }

    /// <summary>
    /// Applies the same hbb check and NextOptionalStructure call to t alone.
    /// </summary>
    internal static unsafe void ReleaseFieldBlock(OptionalDataInput* a, std.CppValue* t)
    {
        if (!hbb(t))
        {
            NextOptionalStructure((void*)gyx(t), haz(t));
        }
    }

    internal static unsafe void DisposeTriboolDummy(boost.logic.tribool.dummy* a)
    {
    }

    /// <summary>boost::logic::tribool&amp; boost::logic::tribool::tribool(void);</summary>
    internal static unsafe boost.logic.tribool* SetTriboolFalse(boost.logic.tribool* a)
    {
        *(int*)a = (int)boost.logic.tribool.value_t.false_value;
        return a;
    }

    /// <summary>boost::logic::tribool&amp; boost::logic::tribool::tribool(bool);</summary>
    internal static unsafe boost.logic.tribool* SetTriboolFromBool(boost.logic.tribool* a, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        boost.logic.tribool.value_t value_t;

        // A bool can yield only true_value or false_value, so the indeterminate state is reachable
        // only through SetTriboolFromFuzzy.
        value_t = value ? boost.logic.tribool.value_t.true_value : boost.logic.tribool.value_t.false_value;
        *(int*)a = (int)value_t;
        return a;
    }

    /// <summary>boost::logic::tribool&amp; boost::logic::tribool::tribool(FUZZY_BOOL);</summary>
    internal static unsafe boost.logic.tribool* SetTriboolFromFuzzy(boost.logic.tribool* a, FUZZY_BOOL b)
    {
        // FUZZY_FALSE and FUZZY_TRUE map directly, and any other value, including an out-of-range
        // cast, becomes indeterminate_value.
        switch (b)
        {
        case FUZZY_BOOL.FUZZY_FALSE:
            *(int*)a = (int)boost.logic.tribool.value_t.false_value;
            return a;

        case FUZZY_BOOL.FUZZY_TRUE:
            *(int*)a = (int)boost.logic.tribool.value_t.true_value;
            return a;

        default:
            *(int*)a = (int)boost.logic.tribool.value_t.indeterminate_value;
            return a;
        }
    }

    internal static unsafe FrameworkAdapter* GetFrameworkAdapterSelf(FrameworkAdapter* a)
    {
        return a;
    }

    internal static unsafe void DisposeFrameworkAdapter(FrameworkAdapter* a)
    {
        return;
    }

    /// <summary>
    /// Processes the views and prevSigs blocks as ReleaseFieldViews does, then measures the picture
    /// buffer and passes all pieces to Verify.
    /// </summary>
    internal static unsafe int VerifySignatureBlock(FrameworkAdapter* a, std.CppValue* signatureBlock, std.CppValue* fieldsBlock, std.ByteBuffer* pictBlock, std.CppValue* viewsBlock, std.CppValue* prevSigsBlock)
    {
        if (!hbb(viewsBlock))
        {
            NextOptionalStructure((void*)gyx(viewsBlock), haz(viewsBlock));
        }

        if (!hbb(prevSigsBlock))
        {
            NextOptionalStructure((void*)gyx(prevSigsBlock), haz(prevSigsBlock));
        }

        uint pictBegin = (uint)(*(int*)((nint)pictBlock + 4));
        int pictSize;
        // The size is end (offset 8) minus begin (offset 4), or 0 when begin is null. For example,
        // begin 0x2000 and end 0x2040 give 64 bytes.
        pictSize = pictBegin == 0u ? 0 : (*(int*)((nint)pictBlock + 8) - (int)pictBegin);

        // An empty picture goes to the CRT invalid-parameter handler, and if that handler returns,
        // execution continues with a size of 0.
        if (pictSize == 0)
        {
            _invalid_parameter_noinfo();
        }

        byte* pbData = *(byte**)((nint)pictBlock + 4);

        // Passes the signature and fields as gyx and haz pairs, plus the raw picture bytes, and
        // returns Verify's result unchanged.
        return Verify((void*)gyx(signatureBlock), haz(signatureBlock), (void*)gyx(fieldsBlock), haz(fieldsBlock), (void*)pbData, (uint)pictSize);
    }

    /// <summary>
    /// Frees the heap blocks at offsets 8 and 12, and only the non-zero ones.
    /// </summary>
    internal static unsafe void ReleaseCabinetUtf7(Cabinet.CUtf7* a)
    {
        uint first = (uint)(*(int*)((nint)a + 8));
        if (first != 0u)
        {
            delete((void*)first);
        }

        uint second = (uint)(*(int*)((nint)a + 12));
        if (second != 0u)
        {
            delete((void*)second);
        }
    }

    /// <summary>
    /// Returns the block at offset 12, which is the second block that ReleaseCabinetUtf7 frees.
    /// </summary>
    internal static unsafe char* GetCabinetUtf7Buffer(Cabinet.CUtf7* a) => *(char**)((nint)a + 12);

    /// <summary>
    /// Returns 1 when '&lt;' occurs anywhere before the terminator, so "a&lt;b" gives 1. A null
    /// pointer or a string without '&lt;' gives 0.
    /// </summary>
    internal static unsafe int ContainsLessThan(sbyte* s8_In)
    {
        if (s8_In == null)
        {
            return 0;
        }

        if (strchr(s8_In, '<') != null)
        {
            return 1;
        }

        return 0;
    }

    internal static int AlwaysTrue()
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 only for an existing path whose attributes have bit 16 set. Attributes 0x30 give
    /// 1, 0x20 give 0, and a lookup failure gives 0.
    /// </summary>
    internal static unsafe int IsFolderA(sbyte* s8_Folder)
    {
        uint result = GetFileAttributesA(s8_Folder);
        /* INVALID_FILE_ATTRIBUTES */
        if (4294967295 == result)
        {
            return 0;
        }

        /* FILE_ATTRIBUTE_DIRECTORY */
        if ((result & 16) != 0)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Uses the same logic as IsFolderA, but reads the path as UTF-16.
    /// </summary>
    internal static unsafe int IsFolderW(char* u16_Folder)
    {
        uint result = GetFileAttributesW(u16_Folder);
        /* INVALID_FILE_ATTRIBUTES */
        if (4294967295 == result)
        {
            return 0;
        }

        /* FILE_ATTRIBUTE_DIRECTORY */
        if ((result & 16) != 0)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Finds the length by walking to the terminator, since no length is passed in.
    /// </summary>
    internal static unsafe void AppendBackslashA(sbyte* s8_Path)
    {
        sbyte* v180 = s8_Path;
        if (((nuint)s8_Path[0]) != 0)
        {
            do
            {
                ++v180;
            } while ((nuint)v180[0] != 0);
        }

        int v26 = (int)((nint)v180 - (nint)s8_Path /* pointer diff */);
        // Appends only when the length is over 1 and the last byte is not '\\' (92). "C:" becomes
        // "C:\\", while "C" and "" are left as they are. The two written bytes need room past the
        // old terminator.
        if ((v26 > 1) && ((nuint)s8_Path[v26 - 1] != 92))
        {
            s8_Path[v26] = 92;
            s8_Path[v26 + 1] = 0;
        }
    }

    /// <summary>
    /// Measures the length the same way as AppendBackslashA.
    /// </summary>
    internal static unsafe void TrimTrailingBackslashA(sbyte* s8_Path)
    {
        sbyte* v180 = s8_Path;
        if (((nuint)s8_Path[0]) != 0)
        {
            do
            {
                ++v180;
            } while ((nuint)v180[0] != 0);
        }

        int v26 = (int)((nint)v180 - (nint)s8_Path /* pointer diff */);
        // Drops exactly one trailing backslash when the length is over 1. "C:\\" becomes "C:",
        // "a\\\\" becomes "a\\", and a lone "\\" is kept.
        if ((v26 > 1) && ((nuint)s8_Path[v26 - 1] == 92))
        {
            s8_Path[v26 - 1] = (sbyte)((nuint)0);
        }
    }

    /// <summary>
    /// The value sits at offset 40, and AssignFieldData copies it after the base part.
    /// </summary>
    internal static unsafe void SetFieldDataValue(FieldDataWrapper* a, int t) => *(int*)((nint)a + 40) = t;

    internal static unsafe int GetFieldDataValue(FieldDataWrapper* a) => *(int*)((nint)a + 40);

    internal static unsafe FieldDataComparer* ReturnFieldDataComparer(FieldDataComparer* a)
    {
        return a;
    }

    internal static unsafe void DisposeFieldDataComparer(FieldDataComparer* a)
    {
        return;
    }

    /// <summary>void SignatureBlock::SetRevalidating(bool isRevalidating)</summary>
    internal static unsafe void SetSignatureStatusRevalidating(SignatureBlock* a, [MarshalAs(UnmanagedType.U1)] bool isRevalidating)
    {
        SIGNATURE_STATUS.APPROVAL_STATE approvalState;
        // true stores AS_UNKNOWN and false stores AS_VALID in the state slot at offset 44.
        approvalState = isRevalidating ? SIGNATURE_STATUS.APPROVAL_STATE.AS_UNKNOWN : SIGNATURE_STATUS.APPROVAL_STATE.AS_VALID;

        *(int*)((nint)a + 44) = (int)approvalState;
    }

    internal static unsafe void SetSignatureStatusInvalid(SignatureBlock* a, [MarshalAs(UnmanagedType.U1)] bool isInvalid)
    {
        SIGNATURE_STATUS.APPROVAL_STATE approvalState;
        // true stores AS_INVALID and false stores AS_REVOKED in the same slot at offset 44.
        approvalState = isInvalid ? SIGNATURE_STATUS.APPROVAL_STATE.AS_INVALID : SIGNATURE_STATUS.APPROVAL_STATE.AS_REVOKED;

        *(int*)((nint)a + 44) = (int)approvalState;
    }

    /// <summary>
    /// Reads the slot that the two status setters write.
    /// </summary>
    internal static unsafe SIGNATURE_STATUS.APPROVAL_STATE GetSignatureApprovalState(SignatureBlock* a) => (SIGNATURE_STATUS.APPROVAL_STATE)(*(int*)((nint)a + 44));

    /// <summary>
    /// Flag A is the byte at 40 and flag B the byte at 41. MergePreviousSignatures tests flag B.
    /// </summary>
    internal static unsafe void SetSignatureFlagA(SignatureBlock* a, [MarshalAs(UnmanagedType.U1)] bool b) => *(bool*)((nint)a + 40) = b;

    internal static unsafe void SetSignatureFlagB(SignatureBlock* a, [MarshalAs(UnmanagedType.U1)] bool b) => *(bool*)((nint)a + 41) = b;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSignatureFields(SignatureBlock* a)
    {
        // Tests the int at offset 12 for non-zero.
        return *(int*)((nint)a + 12) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotApprovedState(SignatureBlock* a)
    {
        SIGNATURE_STATUS.APPROVAL_STATE approvalState;
        approvalState = (SIGNATURE_STATUS.APPROVAL_STATE)(*(int*)((nint)a + 44));

        // Gives true for any state other than AS_REVOKED, so AS_UNKNOWN and AS_INVALID both give
        // true.
        return approvalState != SIGNATURE_STATUS.APPROVAL_STATE.AS_REVOKED;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSignatureFlagA(SignatureBlock* a) => *(byte*)((nint)a + 40) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSignatureFlagB(SignatureBlock* a) => *(byte*)((nint)a + 41) != 0;

    /// <summary>
    /// The list at offset 48 takes prevSigs only when flag B is set, and otherwise it keeps its
    /// contents.
    /// </summary>
    internal static unsafe void MergePreviousSignatures(SignatureBlock* a, std.ElementBlock* prevSigs)
    {
        if (*(byte*)((nint)a + 41) != 0)
        {
            AssignSignatureList((std.ElementBlock*)((nint)a + 48), prevSigs);
        }
    }

    internal static unsafe std.ElementBlock* GetPreviousSignaturesRef(SignatureBlock* a) => (std.ElementBlock*)((nint)a + 48);

    /// <summary>
    /// Zeroes the three slots at 4, 8 and 12 and leaves offset 0 untouched.
    /// </summary>
    internal static unsafe ExtraDataSerializer* InitExtraData(ExtraDataSerializer* a)
    {
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 12) = 0;

        return a;
    }

    /// <summary>
    /// Treats the serializer start as the list, so InitSignatureList fills it in place.
    /// </summary>
    internal static unsafe ExtraDataSerializer* InitExtraDataFrom(ExtraDataSerializer* a, std.ElementBlock* ps)
    {
        InitSignatureList((std.ElementBlock*)a, ps);

        return a;
    }

    internal static unsafe void CopyDocumentFields(GenericDocument* a, std.CppValue* s)
    {
        std.ElementBlock* fields = (std.ElementBlock*)((nint)a + 40);
        uint first = (uint)(*(int*)((nint)fields + 4));
        // The count is (end − begin) / 28, using 28-byte elements. A span of 56 counts 2, while a
        // span of 20 counts 0 and is treated as empty, as is a null begin.
        bool isEmpty = first == 0u || (*(int*)((nint)fields + 8) - (int)first) / 28 == 0;
        if (!isEmpty)
        {
            // s is overwritten only when fields exist, and otherwise keeps its prior value.
            AssignObject(s, cyz(fields));
        }
    }

    internal static unsafe void ClearDocumentMap(GenericDocument* a)
    {
        // Calls fiy with the map at offset 128 as the target and the document start as the source.
        stdext.DocumentMap* p0 = (stdext.DocumentMap*)((nint)a + 128);
        if ((nint)p0 != (nint)a)
        {
            fiy((stdext.MapNodeBase*)p0, (stdext.MapNodeBase*)a);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasExpectedFields(GenericDocument* a, uint expectedFieldsSize)
    {
        // The count at offset 68 must be at least 1 for the check to pass.
        uint fieldCount = (uint)(*(int*)((nint)a + 68));
        if (fieldCount < 1)
        {
            return false;
        }

        // An expected size of 0 skips the size test. Otherwise it must equal the int at offset 12,
        // so expected 5 against a stored 4 gives false.
        if (expectedFieldsSize != 0)
        {
            int v25 = *(int*)((nint)a + 12);
            if ((int)expectedFieldsSize != v25)
            {
                return false;
            }
        }

        return true;
    }

    internal static unsafe void ReportFileError(GenericDocument* a, int error, std.CppValue* fileName)
    {
        // Only error code 4 is acted on. The adapter at offset 168 then receives fileName and
        // 1024.
        if (error == 4)
        {
            eyi((FrameworkAdapter*)((nint)a + 168), fileName, (uint)1024);
        }
    }

    /// <summary>
    /// Stores the target list at slot 0 and the document at slot 4, which InvokeSigBlocksCbk reads
    /// back.
    /// </summary>
    internal static unsafe GenericDocument.SigBlocksCbk* InitSigBlocksCbk(GenericDocument.SigBlocksCbk* a, std.ElementBlock* f, GenericDocument* gd)
    {
        *(std.ElementBlock**)a = f;
        *(GenericDocument**)((nint)a + 4) = gd;
        return a;
    }

    internal static unsafe void InvokeSigBlocksCbk(GenericDocument.SigBlocksCbk* a, std.CppValue* fld)
    {
        // Adds fld first and then the value fav derives from it, so each call appends two entries
        // in that order.
        cza(*(std.ElementBlock**)a, fld);
        cza(*(std.ElementBlock**)a, fav(*(GenericDocument**)((nint)a + 4), fld));
    }

    internal static unsafe void ClearDocumentMapNodes(stdext.DocumentMap* a)
    {
        fgb((stdext.MapNodeBase*)a);
        return;
    }

    internal static unsafe void ClearDocumentSet(stdext.DocumentSet* a)
    {
        fgj((stdext.SetContainer*)a);

        return;
    }

    /// <summary>
    /// The self-assignment guard skips fiy when a and b are the same map, and returning a lets
    /// assignments chain.
    /// </summary>
    internal static unsafe stdext.DocumentMap* AssignDocumentMap(stdext.DocumentMap* a, stdext.DocumentMap* b)
    {
        if (a != b)
        {
            fiy((stdext.MapNodeBase*)a, (stdext.MapNodeBase*)b);
        }

        return a;
    }

    internal static unsafe FieldDataWrapper* AssignFieldData(FieldDataWrapper* a, FieldDataWrapper* b)
    {
        // fig handles the base part, and the int at offset 40 is copied separately because it lies
        // outside that base.
        fig((boost.FieldDataBase*)a, (boost.FieldDataBase*)b);

        *(int*)((nint)a + 40) = *(int*)((nint)b + 40);
        return a;
    }

    internal static unsafe FieldDataStringifierVisitor* GetStringifierVisitorSelf(FieldDataStringifierVisitor* a)
    {
        return a;
    }

    internal static unsafe void DisposeStringifierVisitor(FieldDataStringifierVisitor* a)
    {
        return;
    }

    internal static unsafe FieldDataVisitor* GetFieldDataVisitorSelf(FieldDataVisitor* a)
    {
        return a;
    }

    internal static unsafe void DisposeFieldDataVisitor(FieldDataVisitor* a)
    {
        return;
    }

    /// <summary>
    /// The grabber holds only the target list pointer at slot 0.
    /// </summary>
    internal static unsafe FieldsGrabber* InitFieldsGrabber(FieldsGrabber* a, std.ElementBlock* fields)
    {
        *(std.ElementBlock**)a = fields;
        return a;
    }

    internal static unsafe void GrabFieldsFromTuple(FieldsGrabber* a, boost.tuples.TupleBase* i)
    {
        // Hands the tuple to cza reinterpreted as a CppValue.
        cza(*(std.ElementBlock**)a, (std.CppValue*)i);
    }

    internal static unsafe Cabinet.CCompress* InitCabinetCompress(Cabinet.CCompress* a)
    {
        // Runs ffn on the object viewed as its context part.
        ffn((Cabinet.CabinetContext*)a);
        return a;
    }

    internal static unsafe void DisposeCabinetCompress(Cabinet.CCompress* a)
    {
        // fia runs first, and only then is the module handle at offset 21640 released, provided it
        // is non-zero.
        fia((Cabinet.CabinetContext*)a);

        uint library = (uint)(*(int*)((nint)a + 21640));
        if (library != 0u)
        {
            FreeLibrary(library);
        }
    }

    internal static unsafe void ReleaseHookHandler(HookHandler* a)
    {
        // The hook is removed only when its handle at offset 4 is non-zero.
        uint hook = (uint)(*(int*)((nint)a + 4));
        if (hook != 0u)
        {
            UnhookWindowsHookEx(hook);
        }

        *(int*)((nint)a + 8) = 0;

        *(int*)((nint)a + 4) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLockSet(Lock* a)
    {
        // The lock state is the first byte, and any non-zero value counts as set.
        return *(byte*)a != 0;
    }

    internal static unsafe void SetLock(Lock* a)
    {
        *(sbyte*)a = 1;
        return;
    }

    internal static unsafe void ClearCatchAll(CatchAll* a)
    {
        *(sbyte*)a = 0;
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCatchAllSet(CatchAll* a)
    {
        return *(byte*)a != 0;
    }

    /// <summary>
    /// Clears the window handle at 4, the slot at 8 and the flag bytes at 0 and 12.
    /// IsExportDialogWindow compares against the slot at 4.
    /// </summary>
    internal static unsafe void ResetExportDialogHook(ExportDialogHook* a)
    {
        *(int*)((nint)a + 8) = 0;

        *(int*)((nint)a + 4) = 0;

        *(sbyte*)a = 0;

        *(sbyte*)((nint)a + 12) = 0;
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsExportDialogWindow(ExportDialogHook* a, HWND__* h)
    {
        return h == *(HWND__**)((nint)a + 4);
    }

    /// <summary>
    /// Clears the handle at 4 and the flag bytes at 0 and 8. IsPreviewDialogFlagged reads byte 8.
    /// </summary>
    internal static unsafe void ResetPreviewDialogHook(PreviewDialogHook* a)
    {
        *(int*)((nint)a + 4) = 0;

        *(sbyte*)a = 0;

        *(sbyte*)((nint)a + 8) = 0;
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPreviewDialogWindow(PreviewDialogHook* a, HWND__* h)
    {
        return h == *(HWND__**)((nint)a + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPreviewDialogFlagged(PreviewDialogHook* a) => *(byte*)((nint)a + 8) != 0;

    /// <summary>
    /// Zeroes the four handle slots at 4 to 16 and the flag byte at 0.
    /// </summary>
    internal static unsafe void ResetPrintDialogHook(PrintDialogHook* a)
    {
        *(int*)((nint)a + 4) = 0;

        *(int*)((nint)a + 8) = 0;

        *(int*)((nint)a + 12) = 0;

        *(int*)((nint)a + 16) = 0;

        *(sbyte*)a = 0;
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPrintDialogWindow(PrintDialogHook* a, HWND__* h)
    {
        return h == *(HWND__**)((nint)a + 4);
    }

    /// <summary>
    /// Returns 0, 1 or 2 for the handles at 8, 12 and 16, or -1 when none match. Slots are checked
    /// in order, so after ResetPrintDialogHook a null h returns 0.
    /// </summary>
    internal static unsafe int ClassifyPrintDialogWindow(PrintDialogHook* a, HWND__* h)
    {
        if (h == *(HWND__**)((nint)a + 8))
        {
            return 0;
        }

        if (h == *(HWND__**)((nint)a + 12))
        {
            return 1;
        }

        if (h == *(HWND__**)((nint)a + 16))
        {
            return 2;
        }

        return -1;
    }

    internal static unsafe void ClearConnectorDocument(FrameworkConnector* a)
    {
        // The document embedded at offset 136 is the target of every connector method below except
        // VerifyConnectorFile.
        ezw((GenericDocument*)((nint)a + 136));
    }

    internal static unsafe void SetConnectorFields(FrameworkConnector* a, boost.tuples.TupleBase* t)
    {
        ezt((GenericDocument*)((nint)a + 136), t);
    }

    internal static unsafe int VerifyConnectorFile(FrameworkConnector* a, std.CppValue* file, std.CppValue* path, std.ElementBlock* v)
    {
        // Forwards file, path and v to fbs and returns its result.
        return fbs(file, path, v);
    }

    internal static unsafe int AuditConnectorFields(FrameworkConnector* a, boost.tuples.TupleBase* t, [MarshalAs(UnmanagedType.U1)] bool auditOriginal)
    {
        // Passes the tuple to ezu on the embedded document and returns ezu's result.
        return ezu((GenericDocument*)((nint)a + 136), t);
    }

    internal static unsafe void SetConnectorSource(FrameworkConnector* a, int source)
    {
        fap((GenericDocument*)((nint)a + 136), source);
    }

    internal static unsafe void CopyConnectorFields(FrameworkConnector* a, std.CppValue* s)
    {
        CopyDocumentFields((GenericDocument*)((nint)a + 136), s);
    }

    internal static unsafe int BuildConnectorDocument(FrameworkConnector* a, std.FieldList* flds, std.ElementBlock* views, std.ElementBlock* previousSignatures, std.CppValue* sigOut, std.CppValue* auditOut, std.CppValue* picStringOut, std.CppValue* dlgPicStringOut, PictureRepresentation* pict, PictureRepresentation* dlgPict)
    {
        return ezz((GenericDocument*)((nint)a + 136), flds, views, previousSignatures, sigOut, auditOut, picStringOut, dlgPicStringOut, pict, dlgPict);
    }

    internal static unsafe int VerifyConnectorSignature(FrameworkConnector* a, std.CppValue* signatureBlock, std.FieldList* flds, std.ElementBlock* views, std.ElementBlock* previousSignatures, std.CppValue* pictBlock)
    {
        return faa((GenericDocument*)((nint)a + 136), signatureBlock, flds, views, previousSignatures, pictBlock);
    }

    internal static unsafe int CheckConnectorStatus(FrameworkConnector* a, std.CppValue* signatureBlock, int* status, std.CppValue* pictBlock, std.ByteBuffer* statusPict)
    {
        return fab((GenericDocument*)((nint)a + 136), signatureBlock, status, pictBlock, statusPict);
    }

    internal static unsafe int GetConnectorPicture(FrameworkConnector* a, std.CppValue* signatureBlock, std.ByteBuffer* originalPictBlock, std.ByteBuffer* picOut)
    {
        return fac((GenericDocument*)((nint)a + 136), signatureBlock, originalPictBlock, picOut);
    }

    internal static unsafe void SetConnectorSignatureRevalidating(FrameworkConnector* a, std.CppValue* sig, [MarshalAs(UnmanagedType.U1)] bool isRevalidating, [MarshalAs(UnmanagedType.U1)] bool isLogged)
    {
        // Calls faf with true as the second argument, then sig, isRevalidating and isLogged.
        faf((GenericDocument*)((nint)a + 136), true, sig, isRevalidating, isLogged);
    }

    internal static unsafe void SetConnectorSignatureInvalid(FrameworkConnector* a, std.CppValue* sig, [MarshalAs(UnmanagedType.U1)] bool isInvalid)
    {
        // Calls faf with false as the second argument, passes isInvalid in the flag position and
        // fixes the logging argument to true.
        faf((GenericDocument*)((nint)a + 136), false, sig, isInvalid, true);
    }
}
