internal partial class Module1 {
    /// <summary>
    /// Returns false without reading slot, operand or the trailing int. The U1 attribute marshals
    /// the bool result as a single byte for native callers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAclBool(boost.detail.variant.AclSlot* slot, bool* operand, int unused) {
        return false;
    }
    /// <summary>
    /// Same shape for an AcmSlot with a CppValue operand: no field is read and the result is always
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcmObject(boost.detail.variant.AcmSlot* slot, std.CppValue* operand, int unused) {
        return false;
    }
    /// <summary>
    /// Int operand against an AcmSlot; ignores its inputs and returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcmInt(boost.detail.variant.AcmSlot* slot, int* operand, int unused) {
        return false;
    }
    /// <summary>
    /// Bool operand against an AcmSlot; returns false for any input.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcmBool(boost.detail.variant.AcmSlot* slot, bool* operand, int unused) {
        return false;
    }
    /// <summary>
    /// CppValue operand against an AcnSlot; returns false without dereferencing either pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcnObject(boost.detail.variant.AcnSlot* slot, std.CppValue* operand, int unused) {
        return false;
    }
    /// <summary>
    /// Int operand against an AcnSlot; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcnInt(boost.detail.variant.AcnSlot* slot, int* operand, int unused) {
        return false;
    }
    /// <summary>
    /// Double operand against an AcnSlot; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcnDouble(boost.detail.variant.AcnSlot* slot, double* operand, int unused) {
        return false;
    }
    /// <summary>
    /// Copies the bytes in [_First, _Last) to _Dest and returns the pointer just past the last byte
    /// written; the holder and both tag arguments are not used. For a five-byte range the result is
    /// _Dest + 5, and for an empty range it is _Dest itself.
    /// </summary>
    internal static unsafe sbyte* CopyBytes(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.CopyHolder* allocator, std._Scalar_ptr_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag) {
        // Byte length of the range, taken as the pointer difference; _Last at _First + 5 gives 5.
        uint count = (uint)(int)((nint)_Last - (nint)_First);
        // The end pointer is computed before any copy, so the same value is returned whether or
        // not memmove_s runs.
        nint end = (int)count + (nint)_Dest;
        // An empty range skips the call and leaves _Dest untouched.
        if (count > 0u) {
            // memmove_s copies correctly when source and destination overlap, and passing count as
            // the destination size lets exactly count bytes through.
            memmove_s((void*)_Dest, count, (void*)_First, count);
        }
        return (sbyte*)end;
    }
    /// <summary>
    /// Writes the byte at _Val into _Count consecutive bytes starting at _First; the checked tag is
    /// not used. With _Count 3, _First[0] to _First[2] each receive *_Val, and _Val is read again
    /// on every pass.
    /// </summary>
    internal static unsafe void FillBytes(sbyte* _First, uint _Count, sbyte* _Val, std._Range_checked_iterator_tag checkedTag) {
        // Without this guard the do-while body would run once before any count check, so the guard
        // makes _Count 0 write nothing.
        if (0u < _Count) {
            do {
                *_First = *_Val;
                _Count = _Count - 1u;
                // Advance one byte after each write; _First is a by-value parameter, so the
                // caller's pointer does not move.
                _First = (sbyte*)((nint)_First + 1);
            } while (_Count > 0u);
        }
    }
    /// <summary>
    /// Reads the CppValue pointer kept in the first pointer-sized field of the slot and calls
    /// AssignObject with lhs first and that pointer second. Unlike the neighbouring Visit methods
    /// it returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AssignAcbObject(boost.detail.variant.AcbSlot* slot, std.CppValue* lhs) {
        AssignObject(lhs, *(std.CppValue**)slot);
        return true;
    }
    /// <summary>
    /// Int operand against an AcbSlot; the AcbSlot visitors take no trailing int and return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcbInt(boost.detail.variant.AcbSlot* slot, int* operand) {
        return false;
    }
    /// <summary>
    /// Double operand against an AcbSlot; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcbDouble(boost.detail.variant.AcbSlot* slot, double* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcbBool(boost.detail.variant.AcbSlot* slot, bool* operand) {
        return false;
    }
    /// <summary>
    /// AccSlot with a CppValue operand; returns false whatever the input.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAccObject(boost.detail.variant.AccSlot* slot, std.CppValue* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAccDouble(boost.detail.variant.AccSlot* slot, double* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAccBool(boost.detail.variant.AccSlot* slot, bool* operand) {
        return false;
    }
    /// <summary>
    /// AcdSlot with a CppValue operand; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcdObject(boost.detail.variant.AcdSlot* slot, std.CppValue* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcdInt(boost.detail.variant.AcdSlot* slot, int* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAcdBool(boost.detail.variant.AcdSlot* slot, bool* operand) {
        return false;
    }
    /// <summary>
    /// AceSlot with a CppValue operand; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAceObject(boost.detail.variant.AceSlot* slot, std.CppValue* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAceInt(boost.detail.variant.AceSlot* slot, int* operand) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VisitAceDouble(boost.detail.variant.AceSlot* slot, double* operand) {
        return false;
    }
    /// <summary>
    /// Fills a two-pointer record with the comparer at offset 0 and the value pointer at byte
    /// offset 4, which is where VariantObjectEquals reads it back. Only the pointers are stored, so
    /// the comparer and value must outlive the record. Returns variant so the call can be chained.
    /// </summary>
    internal static unsafe boost.detail.variant.VariantRm* InitVariantObject(boost.detail.variant.VariantRm* variant, FieldDataComparer* visitor, std.CppValue* value1) {
        *(FieldDataComparer**)variant = visitor;
        *(std.CppValue**)((nint)variant + 4) = value1;
        return variant;
    }
    /// <summary>
    /// Int counterpart of InitVariantObject with the same layout: comparer at offset 0, value
    /// pointer at offset 4.
    /// </summary>
    internal static unsafe boost.detail.variant.VariantRn* InitVariantInt(boost.detail.variant.VariantRn* variant, FieldDataComparer* visitor, int* value1) {
        *(FieldDataComparer**)variant = visitor;
        *(int**)((nint)variant + 4) = value1;
        return variant;
    }
    /// <summary>
    /// Double counterpart with the same two-field layout.
    /// </summary>
    internal static unsafe boost.detail.variant.VariantRo* InitVariantDouble(boost.detail.variant.VariantRo* variant, FieldDataComparer* visitor, double* value1) {
        *(FieldDataComparer**)variant = visitor;
        *(double**)((nint)variant + 4) = value1;
        return variant;
    }
    /// <summary>
    /// Bool counterpart with the same two-field layout.
    /// </summary>
    internal static unsafe boost.detail.variant.VariantRp* InitVariantBool(boost.detail.variant.VariantRp* variant, FieldDataComparer* visitor, bool* value1) {
        *(FieldDataComparer**)variant = visitor;
        *(bool**)((nint)variant + 4) = value1;
        return variant;
    }
    /// <summary>
    /// Stores a pointer to an initialised VariantRm record in the first field of variant and
    /// returns variant, adding a second level of indirection over the comparer record.
    /// </summary>
    internal static unsafe boost.detail.variant.VariantRq* StoreVariantRm(boost.detail.variant.VariantRq* variant, boost.detail.variant.VariantRm* visitor) {
        *(boost.detail.variant.VariantRm**)variant = visitor;
        return variant;
    }
    /// <summary>
    /// Same wrapping step for a VariantRn record.
    /// </summary>
    internal static unsafe boost.detail.variant.VariantRr* StoreVariantRn(boost.detail.variant.VariantRr* variant, boost.detail.variant.VariantRn* visitor) {
        *(boost.detail.variant.VariantRn**)variant = visitor;
        return variant;
    }
    internal static unsafe boost.detail.variant.VariantRs* StoreVariantRo(boost.detail.variant.VariantRs* variant, boost.detail.variant.VariantRo* visitor) {
        *(boost.detail.variant.VariantRo**)variant = visitor;
        return variant;
    }
    internal static unsafe boost.detail.variant.VariantRt* StoreVariantRp(boost.detail.variant.VariantRt* variant, boost.detail.variant.VariantRp* visitor) {
        *(boost.detail.variant.VariantRp**)variant = visitor;
        return variant;
    }
    /// <summary>
    /// Ignores the which index, storage and step and returns false. The Wide overloads do the same
    /// with their extra arguments.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRq(int internalWhich, boost.detail.variant.VariantRq* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* step, boost.FieldDataBase.has_fallback_type_ fallback, int unused) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRqWide(int internalWhich, int logicalWhich, boost.detail.variant.VariantRq* visitor, void* storage, boost.mpl.MplTypeDz step, boost.FieldDataBase.has_fallback_type_ fallback, boost.mpl.MplTypeOl* first, boost.detail.variant.VariantOm* last) {
        return false;
    }
    /// <summary>
    /// VariantRr form; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRr(int internalWhich, boost.detail.variant.VariantRr* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* step, boost.FieldDataBase.has_fallback_type_ fallback, int unused) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRrWide(int internalWhich, int logicalWhich, boost.detail.variant.VariantRr* visitor, void* storage, boost.mpl.MplTypeDz step, boost.FieldDataBase.has_fallback_type_ fallback, boost.mpl.MplTypeOl* first, boost.detail.variant.VariantOm* last) {
        return false;
    }
    /// <summary>
    /// VariantRs form; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRs(int internalWhich, boost.detail.variant.VariantRs* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* step, boost.FieldDataBase.has_fallback_type_ fallback, int unused) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRsWide(int internalWhich, int logicalWhich, boost.detail.variant.VariantRs* visitor, void* storage, boost.mpl.MplTypeDz step, boost.FieldDataBase.has_fallback_type_ fallback, boost.mpl.MplTypeOl* first, boost.detail.variant.VariantOm* last) {
        return false;
    }
    /// <summary>
    /// VariantRt form; returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRt(int internalWhich, boost.detail.variant.VariantRt* visitor, void* storage, boost.detail.variant.apply_visitor_unrolled* step, boost.FieldDataBase.has_fallback_type_ fallback, int unused) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ApplyVisitorRtWide(int internalWhich, int logicalWhich, boost.detail.variant.VariantRt* visitor, void* storage, boost.mpl.MplTypeDz step, boost.FieldDataBase.has_fallback_type_ fallback, boost.mpl.MplTypeOl* first, boost.detail.variant.VariantOm* last) {
        return false;
    }
    /// <summary>
    /// Reads the CppValue pointer that InitVariantObject placed at offset 4 and returns
    /// ObjectsEqual of it against value2.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VariantObjectEquals(boost.detail.variant.VariantRm* visitor, std.CppValue* value2) {
        return ObjectsEqual(*(std.CppValue**)((nint)visitor + 4), value2);
    }
    /// <summary>
    /// Reads the same stored pointer and passes value2 to ObjectsEqual after casting the int
    /// pointer to CppValue*; the int itself is not converted.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VariantIntEquals(boost.detail.variant.VariantRm* visitor, int* value2) {
        return ObjectsEqual(*(std.CppValue**)((nint)visitor + 4), (std.CppValue*)value2);
    }
    /// <summary>
    /// As above, with a double pointer cast to CppValue*.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VariantDoubleEquals(boost.detail.variant.VariantRm* visitor, double* value2) {
        return ObjectsEqual(*(std.CppValue**)((nint)visitor + 4), (std.CppValue*)value2);
    }
    /// <summary>
    /// As above, with a bool pointer cast to CppValue*.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VariantBoolEquals(boost.detail.variant.VariantRm* visitor, bool* value2) {
        return ObjectsEqual(*(std.CppValue**)((nint)visitor + 4), (std.CppValue*)value2);
    }
    /// <summary>
    /// The comparer argument is not read; the result is exactly ObjectsEqual(left, right).
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareObjects(FieldDataComparer* comparer, std.CppValue* left, std.CppValue* right) {
        return ObjectsEqual(left, right);
    }
    /// <summary>
    /// Passes the int pointer to ObjectsEqual through a pointer cast, with the comparer unused. The
    /// double and bool forms below follow the same pattern.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareObjectInt(FieldDataComparer* comparer, std.CppValue* left, int* right) {
        return ObjectsEqual(left, (std.CppValue*)right);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareObjectDouble(FieldDataComparer* comparer, std.CppValue* left, double* right) {
        return ObjectsEqual(left, (std.CppValue*)right);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareObjectBool(FieldDataComparer* comparer, std.CppValue* left, bool* right) {
        return ObjectsEqual(left, (std.CppValue*)right);
    }
    /// <summary>
    /// Returns true when the values differ. It reads the first four bytes of right as an int, and
    /// equal values set result to 0, which becomes false. For left 5 against a stored 5 it returns
    /// false; against 6 it returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareIntObject(FieldDataComparer* comparer, int* left, std.CppValue* right) {
        int result;
        if (*left == *(int*)right) {
            result = 0;
        } else {
            result = 1;
        }
        // Turns the 0 or 1 result into a bool; every Compare method below ends with the same
        // conversion.
        return (byte)result != 0;
    }
    /// <summary>
    /// Same not-equal test on two ints: 7 and 7 give false, 7 and 8 give true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareIntInt(FieldDataComparer* comparer, int* left, int* right) {
        int result;
        if (*left == *right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// The int is converted to double before the test, so 3 against 3.0 gives false and 3 against
    /// 3.5 gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareIntDouble(FieldDataComparer* comparer, int* left, double* right) {
        int result;
        if (*left == *right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Reads four bytes starting at the bool pointer as an int and returns true when they differ
    /// from left.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareIntBool(FieldDataComparer* comparer, int* left, bool* right) {
        int result;
        if (*left == *(int*)right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Reads the first eight bytes of right as a double and returns true when it is not equal to
    /// left. A NaN on either side makes != true, so NaN against NaN reports a difference.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareDoubleObject(FieldDataComparer* comparer, double* left, std.CppValue* right) {
        int result;
        if (*left != *(double*)right) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// The int is widened to double for the test, so 2.0 against 2 gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareDoubleInt(FieldDataComparer* comparer, double* left, int* right) {
        int result;
        if (*left != *right) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Plain double inequality: 0.0 against -0.0 compare equal and give false, while NaN against
    /// itself gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareDoubleDouble(FieldDataComparer* comparer, double* left, double* right) {
        int result;
        if (*left != *right) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Reads eight bytes starting at the bool pointer as a double before the test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareDoubleBool(FieldDataComparer* comparer, double* left, bool* right) {
        int result;
        if (*left != *(double*)right) {
            result = 1;
        } else {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Compares only the first byte at each pointer, so bytes 1 and 2 count as different even
    /// though both would read as true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareBoolObject(FieldDataComparer* comparer, bool* left, std.CppValue* right) {
        int result;
        if (*(byte*)left == *(byte*)right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Only the first byte of the int is compared. On a little-endian machine the int 257 has first
    /// byte 1, so it matches a true stored as 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareBoolInt(FieldDataComparer* comparer, bool* left, int* right) {
        int result;
        if (*(byte*)left == *(byte*)right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Only the first byte of the double takes part in the test.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareBoolDouble(FieldDataComparer* comparer, bool* left, double* right) {
        int result;
        if (*(byte*)left == *(byte*)right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Raw byte comparison of two bools; returns true when the stored bytes differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareBoolBool(FieldDataComparer* comparer, bool* left, bool* right) {
        int result;
        if (*(byte*)left == *(byte*)right) {
            result = 0;
        } else {
            result = 1;
        }
        return (byte)result != 0;
    }
}
