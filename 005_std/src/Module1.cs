internal partial class Module1 {
    /// <summary>
    /// Writes the int at t through the archive reached from holder. It runs three calls in a fixed
    /// order: prepare the output, write a separator, then write the integer through the numeric
    /// writer 12 bytes into the archive. The version argument is never read.
    /// </summary>
    internal static unsafe void SaveIntViaBase(boost.archive.detail.ArchiveDetailHolder* holder, int* t, int version) {
        // Steps 8 bytes into the holder to reach its core part. The next line steps back by the
        // same amount.
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)holder + 8);
        // A null core maps to a null archive, and any other core is shifted back by 8. For
        // example, holder 0x1000 gives core 0x1008, which gives archive 0x1000, so the archive is
        // the holder's own address.
        boost.archive.detail.ArchiveCore* archive = core != null ? (boost.archive.detail.ArchiveCore*)((byte*)core - 8) : null;
        // PrepareOutput runs before anything is written, the same prepare-then-write order used by
        // the other Save helpers here that start from an archive pointer.
        PrepareOutput((boost.archive.detail.basic_oarchive*)archive);
        // The separator goes out before the number. The object saves below call WriteValue without
        // this step.
        WriteSeparator((boost.archive.ArchiveStreamState*)archive);
        // Offset 12 is where the numeric writer sits; every integer, unsigned and tracking write
        // in this file uses that same offset.
        WriteInteger((boost.archive.ArchiveNumericWriter*)((byte*)archive + 12), t);
    }

    /// <summary>
    /// Uses the same holder-to-archive mapping as SaveIntViaBase, but after PrepareOutput it hands
    /// the object straight to WriteValue with no separator step. Version is not read.
    /// </summary>
    internal static unsafe void SaveObjectViaBase(boost.archive.detail.ArchiveDetailHolder* holder, std.CppValue* t, int version) {
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)holder + 8);
        boost.archive.detail.ArchiveCore* archive = core != null ? (boost.archive.detail.ArchiveCore*)((byte*)core - 8) : null;
        PrepareOutput((boost.archive.detail.basic_oarchive*)archive);
        WriteValue((boost.archive.ArchiveCoreHolder*)archive, t);
    }

    /// <summary>
    /// Copies the bytes of [_First, _Last) to _Dest and returns _Dest advanced by the byte count,
    /// so a caller can continue writing from the returned address. The allocator and tag arguments
    /// only select this overload and are never read.
    /// </summary>
    internal static unsafe byte* CopyBytesForward(byte* _First, byte* _Last, byte* _Dest, std.TrivialRecordD* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag) {
        // The span is the pointer difference, so _First 0x10 and _Last 0x18 give a count of 8 and
        // an end of _Dest + 8.
        uint count = (uint)(int)(_Last - _First);
        byte* end = _Dest + (int)count;
        // For an empty range, memmove_s is skipped and the returned end equals _Dest.
        if (count > 0u) {
            // memmove_s tolerates overlapping source and destination. The destination size passed
            // is the count itself, so the caller must provide room for count bytes at _Dest.
            memmove_s((void*)_Dest, count, (void*)_First, count);
        }
        return end;
    }

    /// <summary>
    /// Copies [_First, _Last) so that the block ends just before _Dest, and returns where the block
    /// starts. With 5 bytes and _Dest 0x20, the bytes land at 0x1B through 0x1F and 0x1B is
    /// returned.
    /// </summary>
    internal static unsafe byte* CopyBytesBackward(byte* _First, byte* _Last, byte* _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag checkedTag) {
        int count = (int)(_Last - _First);
        // The start is computed before the copy because it is both the memmove_s destination and
        // the return value.
        byte* start = _Dest - count;
        // An empty range moves nothing, and start equals _Dest.
        if (count > 0) {
            memmove_s((void*)start, (uint)count, (void*)_First, (uint)count);
        }
        return start;
    }

    /// <summary>
    /// Writes the byte at _Val into _Count consecutive bytes starting at _First, reading *_Val
    /// again on each pass. With _Count 3, the loop runs with remaining at 3, 2 and 1, then stops at
    /// 0.
    /// </summary>
    internal static unsafe void FillBytes(byte* _First, uint _Count, byte* _Val) {
        byte* current = _First;
        uint remaining = _Count;
        // The guard matters because a do-while body runs once before testing. With a count of 0,
        // remaining would drop below zero and wrap to the largest uint.
        if (0u < _Count) {
            do {
                *current = *_Val;
                remaining = remaining - 1u;
                current = current + 1;
            } while (remaining > 0u);
        }
    }

    /// <summary>
    /// Reads the 32-bit value stored 4 bytes into the slot and turns it back into an object
    /// pointer. Nothing at that address is read.
    /// </summary>
    internal static unsafe std.CppValue* GetStoredObject(std.ObjectSlot* slot) {
        return (std.CppValue*)*(int*)((byte*)slot + 4);
    }

    /// <summary>
    /// Does the same 4-byte-offset read as GetStoredObject, returned as a byte pointer.
    /// </summary>
    internal static unsafe byte* GetStoredBytes(std.ByteSlot* slot) {
        return (byte*)*(int*)((byte*)slot + 4);
    }

    /// <summary>
    /// Writes a tracking value by preparing the output, writing a separator, then calling
    /// WriteTracking on the writer at offset 12.
    /// </summary>
    internal static unsafe void SaveTrackingLevel(boost.archive.text_oarchive* ar, boost.archive.tracking_type* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteTracking((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    /// <summary>
    /// Performs exactly the same three calls as SaveTrackingLevel.
    /// </summary>
    internal static unsafe void SaveTrackingState(boost.archive.text_oarchive* ar, boost.archive.tracking_type* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteTracking((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    /// <summary>
    /// Returns the address 32 bytes past t. This is pointer arithmetic only, so nothing is read and
    /// a null t yields 32 rather than null.
    /// </summary>
    internal static unsafe FieldDataWrapper* GetFieldData(boost.tuples.TupleSecond* t) {
        return (FieldDataWrapper*)((byte*)t + 32);
    }

    /// <summary>
    /// Copies the object in storage into the target whose address is the first word of the visitor.
    /// A null target skips the copy and still counts as success. internalWhich, typeMarker and
    /// noBackupFlag only select this overload.
    /// </summary>
    internal static unsafe void CopyObjectIntoStorage(int internalWhich, boost.detail.variant.copy_into* visitor, void* storage, std.CppValue* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
        std.CppValue* target = (std.CppValue*)*(int*)visitor;
        // This flag stays false only when CopyValue throws, which is the one path that reaches the
        // delete in the finally block.
        bool constructed = false;
        try {
            if (target != null) {
                CopyValue(target, (std.CppValue*)storage);
            }
            constructed = true;
        } finally {
            // Runs only while an exception from CopyValue is unwinding, so target is released
            // before the exception continues to the caller. On success nothing is freed.
            if (!constructed) {
                delete((void*)target, *(int*)visitor);
            }
        }
    }

    /// <summary>
    /// Copies the int in storage into the target named by the visitor's first word. A null target
    /// makes this a no-op.
    /// </summary>
    internal static unsafe void CopyIntIntoStorage(int internalWhich, boost.detail.variant.copy_into* visitor, void* storage, int* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
        int* target = (int*)*(int*)visitor;
        if (target != null) {
            *target = *(int*)storage;
        }
    }

    /// <summary>
    /// Does the same as CopyIntIntoStorage for an 8-byte double.
    /// </summary>
    internal static unsafe void CopyDoubleIntoStorage(int internalWhich, boost.detail.variant.copy_into* visitor, void* storage, double* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
        double* target = (double*)*(int*)visitor;
        if (target != null) {
            *target = *(double*)storage;
        }
    }

    /// <summary>
    /// Copies the bool through a byte pointer, so the stored byte is carried over exactly as it is.
    /// </summary>
    internal static unsafe void CopyBoolIntoStorage(int internalWhich, boost.detail.variant.copy_into* visitor, void* storage, bool* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
        bool* target = (bool*)*(int*)visitor;
        if (target != null) {
            *(byte*)target = *(byte*)storage;
        }
    }

    internal static void DoNothing() {
    }

    /// <summary>
    /// Runs DestroyValue on the object held in storage. The int, double and bool destroyers that
    /// follow have empty bodies because those primitive values need no cleanup.
    /// </summary>
    internal static unsafe void DestroyObjectStorage(int internalWhich, boost.detail.variant.destroyer* visitor, void* storage, std.CppValue* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
        DestroyValue((std.CppValue*)storage);
    }

    internal static unsafe void DestroyIntStorage(int internalWhich, boost.detail.variant.destroyer* visitor, void* storage, int* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
    }

    internal static unsafe void DestroyDoubleStorage(int internalWhich, boost.detail.variant.destroyer* visitor, void* storage, double* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
    }

    internal static unsafe void DestroyBoolStorage(int internalWhich, boost.detail.variant.destroyer* visitor, void* storage, bool* typeMarker, boost.mpl.MplTypeDz noBackupFlag) {
    }

    /// <summary>
    /// Writes an unsigned value using the prepare, separator and WriteUnsigned sequence.
    /// SaveUnsignedTotal, SaveUnsignedLength and SaveUnsignedTotalAlt repeat it call for call.
    /// </summary>
    internal static unsafe void SaveUnsignedCount(boost.archive.text_oarchive* ar, uint* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteUnsigned((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    /// <summary>
    /// This is the integer counterpart, and SaveIntegerTotal, SaveIntegerLength and
    /// SaveIntegerTotalAlt repeat the same three calls.
    /// </summary>
    internal static unsafe void SaveIntegerValue(boost.archive.text_oarchive* ar, int* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteInteger((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    /// <summary>
    /// This is the object counterpart: PrepareOutput, then WriteValue with no separator.
    /// SaveObjectTotal, SaveObjectLength and SaveObjectTotalAlt are the same two calls.
    /// </summary>
    internal static unsafe void SaveObjectValue(boost.archive.text_oarchive* ar, std.CppValue* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteValue((boost.archive.ArchiveCoreHolder*)ar, t);
    }

    /// <summary>
    /// Returns tag itself; the iterator argument is never read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* ReturnIteratorTag(std.random_access_iterator_tag* tag, byte** iterator) {
        return tag;
    }

    /// <summary>
    /// Uses the same fill loop as FillBytes, including the guard against a count of 0. The tag
    /// arguments only choose this overload.
    /// </summary>
    internal static unsafe void FillBytesChecked(byte* _First, uint _Count, byte* _Val, std.random_access_iterator_tag iteratorTag, std._Range_checked_iterator_tag checkedTag) {
        byte* current = _First;
        uint remaining = _Count;
        if (0u < _Count) {
            do {
                *current = *_Val;
                remaining = remaining - 1u;
                current = current + 1;
            } while (remaining > 0u);
        }
    }

    /// <summary>
    /// Performs the same three calls as SaveTrackingLevel.
    /// </summary>
    internal static unsafe void SaveTrackingMarker(boost.archive.text_oarchive* ar, boost.archive.tracking_type* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteTracking((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveUnsignedTotal(boost.archive.text_oarchive* ar, uint* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteUnsigned((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveIntegerTotal(boost.archive.text_oarchive* ar, int* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteInteger((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveObjectTotal(boost.archive.text_oarchive* ar, std.CppValue* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteValue((boost.archive.ArchiveCoreHolder*)ar, t);
    }

    internal static unsafe void SaveUnsignedLength(boost.archive.text_oarchive* ar, uint* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteUnsigned((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveIntegerLength(boost.archive.text_oarchive* ar, int* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteInteger((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveObjectLength(boost.archive.text_oarchive* ar, std.CppValue* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteValue((boost.archive.ArchiveCoreHolder*)ar, t);
    }

    /// <summary>
    /// The Primary, Secondary, Tertiary, Quaternary, Quinary, Senary, Septenary and Octonary
    /// serializers each get four answers of the same shape: a fixed true, a fixed false, a fixed
    /// count of 0, and a HasState test. None of the fixed answers read the serializer.
    /// </summary>
    internal static unsafe bool ConstantTruePrimary(boost.archive.detail.PrimarySerializer* serializer) {
        return true;
    }

    /// <summary>
    /// Returns true when the int stored 8 bytes into the serializer is non-zero, so a stored 0
    /// gives false and a stored 5 gives true. flags is not read.
    /// </summary>
    internal static unsafe bool HasStatePrimary(boost.archive.detail.PrimarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountPrimary(boost.archive.detail.PrimarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalsePrimary(boost.archive.detail.PrimarySerializer* serializer) {
        return false;
    }

    internal static unsafe bool ConstantTrueSecondary(boost.archive.detail.SecondarySerializer* serializer) {
        return true;
    }

    /// <summary>
    /// Performs the same offset-8 test as HasStatePrimary.
    /// </summary>
    internal static unsafe bool HasStateSecondary(boost.archive.detail.SecondarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountSecondary(boost.archive.detail.SecondarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseSecondary(boost.archive.detail.SecondarySerializer* serializer) {
        return false;
    }

    internal static unsafe bool ConstantTrueTertiary(boost.archive.detail.TertiarySerializer* serializer) {
        return true;
    }

    /// <summary>
    /// Performs the same offset-8 test as HasStatePrimary.
    /// </summary>
    internal static unsafe bool HasStateTertiary(boost.archive.detail.TertiarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountTertiary(boost.archive.detail.TertiarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseTertiary(boost.archive.detail.TertiarySerializer* serializer) {
        return false;
    }

    internal static unsafe bool ConstantTrueQuaternary(boost.archive.detail.QuaternarySerializer* serializer) {
        return true;
    }

    /// <summary>
    /// Performs the same offset-8 test as HasStatePrimary.
    /// </summary>
    internal static unsafe bool HasStateQuaternary(boost.archive.detail.QuaternarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountQuaternary(boost.archive.detail.QuaternarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseQuaternary(boost.archive.detail.QuaternarySerializer* serializer) {
        return false;
    }

    internal static unsafe bool ConstantTrueQuinary(boost.archive.detail.QuinarySerializer* serializer) {
        return true;
    }

    /// <summary>
    /// Performs the same offset-8 test as HasStatePrimary.
    /// </summary>
    internal static unsafe bool HasStateQuinary(boost.archive.detail.QuinarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountQuinary(boost.archive.detail.QuinarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseQuinary(boost.archive.detail.QuinarySerializer* serializer) {
        return false;
    }

    /// <summary>
    /// This Release method and the others below for serializers, holders and the singleton module
    /// have empty bodies, so calling them frees nothing.
    /// </summary>
    internal static unsafe void ReleasePrimary(boost.archive.detail.PrimarySerializer* serializer) {
    }

    internal static unsafe void ReleaseSecondary(boost.archive.detail.SecondarySerializer* serializer) {
    }

    internal static unsafe void ReleaseTertiary(boost.archive.detail.TertiarySerializer* serializer) {
    }

    internal static unsafe void ReleaseQuaternary(boost.archive.detail.QuaternarySerializer* serializer) {
    }

    internal static unsafe void ReleaseQuinary(boost.archive.detail.QuinarySerializer* serializer) {
    }

    /// <summary>
    /// Frees p with delete and does no element cleanup; DeletePointerB does the same.
    /// </summary>
    internal static unsafe void DeletePointerA(boost.serialization.SerializerA* serializer, void* p) {
        delete(p);
    }

    internal static unsafe void DeletePointerB(boost.serialization.SerializerB* serializer, void* p) {
        delete(p);
    }

    /// <summary>
    /// For a non-null p, the block's elements are destroyed before the block itself is freed, so
    /// element cleanup still has the block to read. A null p is ignored.
    /// </summary>
    internal static unsafe void DeleteExtraDataPointer(boost.serialization.SerializerC* serializer, void* p) {
        if (p != null) {
            DestroyElements((std.ElementBlock*)p);
            delete(p);
        }
    }

    /// <summary>
    /// Frees the data buffer whose pointer is stored 4 bytes into p, zeroes the words at offsets 4,
    /// 8 and 12, then frees p. A null data word skips only the first delete.
    /// </summary>
    internal static unsafe void DeleteBufferPointer(boost.serialization.SerializerD* serializer, void* p) {
        if (p != null) {
            uint data = (uint)*(int*)((byte*)p + 4);
            if (data != 0u) {
                delete((void*)data);
            }
            *(int*)((byte*)p + 4) = 0;
            *(int*)((byte*)p + 8) = 0;
            *(int*)((byte*)p + 12) = 0;
            // p is freed last because the buffer address has to be read out of p first.
            delete(p);
        }
    }

    /// <summary>
    /// Destroys the elements, then frees the object only when bit 0 of flags is set. Flags 1 frees
    /// it, flags 0 leaves the storage to the caller, and the same pointer is returned in both
    /// cases.
    /// </summary>
    internal static unsafe void* ReleaseExtraData(ExtraDataSerializer* extraData, uint flags) {
        DestroyElements((std.ElementBlock*)extraData);
        if ((flags & 1u) != 0u) {
            delete((void*)extraData);
        }
        return (void*)extraData;
    }

    /// <summary>
    /// Frees the buffer whose pointer sits at offset 4, then zeroes offsets 4, 8 and 12 so all
    /// three words read as empty.
    /// </summary>
    internal static unsafe void* ReleaseBuffer(ByteVector* vector, uint flags) {
        int* dataSlot = (int*)((byte*)vector + 4);
        uint data = (uint)*dataSlot;
        if (data != 0u) {
            delete((void*)data);
        }
        *dataSlot = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        // Bit 0 of flags decides whether the vector's own storage is released too. With flags 0,
        // only its buffer is gone and the zeroed vector stays in place.
        if ((flags & 1u) != 0u) {
            delete((void*)vector);
        }
        return (void*)vector;
    }

    internal static unsafe void ReleaseHolderA(boost.serialization.HolderA* holder) {
    }

    internal static unsafe void ReleaseSerializerA(boost.serialization.SerializerA* serializer) {
    }

    internal static unsafe void ReleaseSerializerB(boost.serialization.SerializerB* serializer) {
    }

    internal static unsafe void ReleaseSerializerC(boost.serialization.SerializerC* serializer) {
    }

    internal static unsafe void ReleaseSerializerD(boost.serialization.SerializerD* serializer) {
    }

    /// <summary>
    /// Each Return method hands back its argument unchanged.
    /// </summary>
    internal static unsafe boost.serialization.HolderB* ReturnHolderB(boost.serialization.HolderB* holder) {
        return holder;
    }

    internal static unsafe void ReleaseHolderB(boost.serialization.HolderB* holder) {
    }

    internal static unsafe boost.serialization.HolderC* ReturnHolderC(boost.serialization.HolderC* holder) {
        return holder;
    }

    internal static unsafe void ReleaseHolderC(boost.serialization.HolderC* holder) {
    }

    internal static unsafe boost.serialization.HolderD* ReturnHolderD(boost.serialization.HolderD* holder) {
        return holder;
    }

    internal static unsafe void ReleaseHolderD(boost.serialization.HolderD* holder) {
    }

    internal static unsafe boost.serialization.HolderE* ReturnHolderE(boost.serialization.HolderE* holder) {
        return holder;
    }

    internal static unsafe void ReleaseHolderE(boost.serialization.HolderE* holder) {
    }

    internal static unsafe boost.serialization.HolderF* ReturnHolderF(boost.serialization.HolderF* holder) {
        return holder;
    }

    internal static unsafe void ReleaseHolderF(boost.serialization.HolderF* holder) {
    }

    internal static unsafe boost.serialization.singleton_module* ReturnSingletonModule(boost.serialization.singleton_module* module) {
        return module;
    }

    internal static unsafe void ReleaseSingletonModule(boost.serialization.singleton_module* module) {
    }

    /// <summary>
    /// Returns t itself reinterpreted as field data; unlike GetFieldData, no offset is added.
    /// </summary>
    internal static unsafe FieldDataWrapper* GetTupleFieldData(boost.tuples.TupleTail* t) {
        return (FieldDataWrapper*)t;
    }

    /// <summary>
    /// This getter and the other view and ref getters below reinterpret raw storage as the stored
    /// type without reading or checking it.
    /// </summary>
    internal static unsafe std.CppValue* GetStoredObjectView(void* storage) {
        return (std.CppValue*)storage;
    }

    /// <summary>
    /// Follows the same rollback pattern as CopyObjectIntoStorage, but the source is the typed
    /// operand rather than raw storage. If CopyValue throws, target is deleted before the exception
    /// continues. unused is not read.
    /// </summary>
    internal static unsafe void CopyObjectOperand(boost.detail.variant.copy_into* visitor, std.CppValue* operand, int unused) {
        std.CppValue* target = (std.CppValue*)*(int*)visitor;
        bool constructed = false;
        try {
            if (target != null) {
                CopyValue(target, operand);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete((void*)target, *(int*)visitor);
            }
        }
    }

    internal static unsafe int* GetStoredIntView(void* storage) {
        return (int*)storage;
    }

    /// <summary>
    /// Copies *operand into the visitor's target unless that target is null.
    /// </summary>
    internal static unsafe void CopyIntOperand(boost.detail.variant.copy_into* visitor, int* operand, int unused) {
        int* target = (int*)*(int*)visitor;
        if (target != null) {
            *target = *operand;
        }
    }

    internal static unsafe double* GetStoredDoubleView(void* storage) {
        return (double*)storage;
    }

    /// <summary>
    /// Does the same for a double operand.
    /// </summary>
    internal static unsafe void CopyDoubleOperand(boost.detail.variant.copy_into* visitor, double* operand, int unused) {
        double* target = (double*)*(int*)visitor;
        if (target != null) {
            *target = *operand;
        }
    }

    internal static unsafe bool* GetStoredBoolView(void* storage) {
        return (bool*)storage;
    }

    /// <summary>
    /// Copies the bool as a raw byte, matching CopyBoolIntoStorage.
    /// </summary>
    internal static unsafe void CopyBoolOperand(boost.detail.variant.copy_into* visitor, bool* operand, int unused) {
        bool* target = (bool*)*(int*)visitor;
        if (target != null) {
            *(byte*)target = *(byte*)operand;
        }
    }

    internal static unsafe std.CppValue* GetStoredObjectRef(void* storage) {
        return (std.CppValue*)storage;
    }

    /// <summary>
    /// Destroys the object operand; the int, double and bool operand destroyers below do nothing.
    /// </summary>
    internal static unsafe void DestroyObjectOperand(boost.detail.variant.destroyer* visitor, std.CppValue* operand, int unused) {
        DestroyValue(operand);
    }

    internal static unsafe int* GetStoredIntRef(void* storage) {
        return (int*)storage;
    }

    internal static unsafe void DestroyIntOperand(boost.detail.variant.destroyer* visitor, int* operand, int unused) {
    }

    internal static unsafe double* GetStoredDoubleRef(void* storage) {
        return (double*)storage;
    }

    internal static unsafe void DestroyDoubleOperand(boost.detail.variant.destroyer* visitor, double* operand, int unused) {
    }

    internal static unsafe bool* GetStoredBoolRef(void* storage) {
        return (bool*)storage;
    }

    internal static unsafe void DestroyBoolOperand(boost.detail.variant.destroyer* visitor, bool* operand, int unused) {
    }

    /// <summary>
    /// Performs the same fill as FillBytes, but advances the parameters themselves. Both are passed
    /// by value, so the caller's pointer and count are unchanged.
    /// </summary>
    internal static unsafe void FillBytesRange(byte* _First, uint _Count, byte* _Val, std._Range_checked_iterator_tag checkedTag) {
        if (0u < _Count) {
            do {
                *_First = *_Val;
                _Count = _Count - 1u;
                _First = _First + 1;
            } while (_Count > 0u);
        }
    }

    /// <summary>
    /// Starts from the holder and skips PrepareOutput, writing only the separator and then the
    /// tracking value at offset 12.
    /// </summary>
    internal static unsafe void SaveTrackingFromOutput(boost.archive.ArchiveCoreHolder* holder, boost.archive.tracking_type* t) {
        WriteSeparator((boost.archive.ArchiveStreamState*)holder);
        WriteTracking((boost.archive.ArchiveNumericWriter*)((byte*)holder + 12), t);
    }

    internal static unsafe void SaveUnsignedTotalAlt(boost.archive.text_oarchive* ar, uint* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteUnsigned((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveIntegerTotalAlt(boost.archive.text_oarchive* ar, int* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteSeparator((boost.archive.ArchiveStreamState*)ar);
        WriteInteger((boost.archive.ArchiveNumericWriter*)((byte*)ar + 12), t);
    }

    internal static unsafe void SaveObjectTotalAlt(boost.archive.text_oarchive* ar, std.CppValue* t) {
        PrepareOutput((boost.archive.detail.basic_oarchive*)ar);
        WriteValue((boost.archive.ArchiveCoreHolder*)ar, t);
    }

    /// <summary>
    /// Every Null lookup in this run returns null without reading name, whatever string is passed.
    /// </summary>
    internal static unsafe boost.SerializerHandle* NullSerializerA(sbyte* name) {
        return null;
    }

    internal static unsafe boost.SerializerHandle* NullSerializerB(sbyte* name) {
        return null;
    }

    internal static unsafe boost.SerializerHandle* NullSerializerC(sbyte* name) {
        return null;
    }

    internal static unsafe boost.SerializerHandle* NullSerializerD(sbyte* name) {
        return null;
    }

    internal static unsafe boost.SerializerHandle* NullSerializerE(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleA* NullHolderA(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleA* NullHolderB(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleA* NullHolderC(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleA* NullHolderD(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleA* NullHolderE(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleB* NullHolderF(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleB* NullHolderG(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleB* NullHolderH(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleB* NullHolderI(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HolderHandleB* NullHolderJ(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HandleRef* NullHandleA(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HandleRef* NullHandleB(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HandleRef* NullHandleC(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HandleRef* NullHandleD(sbyte* name) {
        return null;
    }

    internal static unsafe boost.HandleRef* NullHandleE(sbyte* name) {
        return null;
    }

    internal static unsafe boost.LinkRef* NullLinkA(sbyte* name) {
        return null;
    }

    internal static unsafe boost.LinkRef* NullLinkB(sbyte* name) {
        return null;
    }

    internal static unsafe boost.LinkRef* NullLinkC(sbyte* name) {
        return null;
    }

    internal static unsafe boost.LinkRef* NullLinkD(sbyte* name) {
        return null;
    }

    internal static unsafe boost.LinkRef* NullLinkE(sbyte* name) {
        return null;
    }

    /// <summary>
    /// Performs the same teardown as DeleteBufferPointer: the buffer at offset 4 is freed, offsets
    /// 4, 8 and 12 are zeroed, then address is freed. A null address does nothing.
    /// </summary>
    internal static unsafe void DeleteSenaryBuffer(boost.archive.detail.SenarySerializer* serializer, void* address) {
        if (address != null) {
            uint data = (uint)*(int*)((byte*)address + 4);
            if (data != 0u) {
                delete((void*)data);
            }
            *(int*)((byte*)address + 4) = 0;
            *(int*)((byte*)address + 8) = 0;
            *(int*)((byte*)address + 12) = 0;
            delete(address);
        }
    }

    internal static unsafe bool ConstantTrueSenary(boost.archive.detail.SenarySerializer* serializer) {
        return true;
    }

    internal static unsafe bool HasStateSenary(boost.archive.detail.SenarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountSenary(boost.archive.detail.SenarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseSenary(boost.archive.detail.SenarySerializer* serializer) {
        return false;
    }

    internal static unsafe bool ConstantTrueSeptenary(boost.archive.detail.SeptenarySerializer* serializer) {
        return true;
    }

    internal static unsafe bool HasStateSeptenary(boost.archive.detail.SeptenarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountSeptenary(boost.archive.detail.SeptenarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseSeptenary(boost.archive.detail.SeptenarySerializer* serializer) {
        return false;
    }

    /// <summary>
    /// Destroys the elements, then frees the block, in the same order as DeleteExtraDataPointer; a
    /// null address is skipped.
    /// </summary>
    internal static unsafe void DeleteOctonaryPointer(boost.archive.detail.OctonarySerializer* serializer, void* address) {
        if (address != null) {
            DestroyElements((std.ElementBlock*)address);
            delete(address);
        }
    }

    internal static unsafe bool ConstantTrueOctonary(boost.archive.detail.OctonarySerializer* serializer) {
        return true;
    }

    internal static unsafe bool HasStateOctonary(boost.archive.detail.OctonarySerializer* serializer, uint flags) {
        return *(int*)((byte*)serializer + 8) != 0;
    }

    internal static unsafe uint ZeroCountOctonary(boost.archive.detail.OctonarySerializer* serializer) {
        return 0u;
    }

    internal static unsafe bool ConstantFalseOctonary(boost.archive.detail.OctonarySerializer* serializer) {
        return false;
    }

    internal static unsafe void ReleaseSenary(boost.archive.detail.SenarySerializer* serializer) {
    }

    internal static unsafe void ReleaseSeptenary(boost.archive.detail.SeptenarySerializer* serializer) {
    }

    internal static unsafe void ReleaseOctonary(boost.archive.detail.OctonarySerializer* serializer) {
    }

    /// <summary>
    /// Reinterprets the pointer with no offset and no check, so the result is the same address.
    /// </summary>
    internal static unsafe boost.archive.text_oarchive* CastToTextOutput(boost.archive.detail.basic_oarchive* archive) {
        return (boost.archive.text_oarchive*)archive;
    }

    /// <summary>
    /// Forwards to SaveSerializationFields with the same three arguments.
    /// </summary>
    internal static unsafe void SaveSerializationData(boost.archive.text_oarchive* ar, SerializationData* t, uint file_version) {
        SaveSerializationFields(ar, t, file_version);
    }

    /// <summary>
    /// Reads the field list pointer from the first word of t and saves that list through the
    /// archive core 8 bytes into ar. file_version is not read.
    /// </summary>
    internal static unsafe void SaveOutputWrapper(boost.archive.text_oarchive* ar, VectorRef* t, uint file_version) {
        std.FieldList* list = (std.FieldList*)*(int*)t;
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)ar + 8);
        // The -8 and +8 steps cancel for any non-null core, so the save target is ar + 8.
        byte* baseAddress = core != null ? (byte*)core - 8 : null;
        SaveFieldList((boost.archive.detail.ArchiveCore*)(baseAddress + 8), list);
    }

    /// <summary>
    /// Same as SaveOutputWrapper, except that the pointer read from t is an element block saved
    /// with SaveElementBlock.
    /// </summary>
    internal static unsafe void SaveInputWrapper(boost.archive.text_oarchive* ar, ContainerRef* t, uint file_version) {
        std.ElementBlock* block = (std.ElementBlock*)*(int*)t;
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)ar + 8);
        byte* baseAddress = core != null ? (byte*)core - 8 : null;
        SaveElementBlock((boost.archive.detail.ArchiveCore*)(baseAddress + 8), block);
    }

    /// <summary>
    /// Saves t itself as an element block through the core at ar + 8; no pointer is read out of t.
    /// </summary>
    internal static unsafe void SaveExtraData(boost.archive.text_oarchive* ar, ExtraDataSerializer* t, uint file_version) {
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)ar + 8);
        byte* baseAddress = core != null ? (byte*)core - 8 : null;
        SaveElementBlock((boost.archive.detail.ArchiveCore*)(baseAddress + 8), (std.ElementBlock*)t);
    }

    /// <summary>
    /// Saves t as a byte buffer through the same core at ar + 8.
    /// </summary>
    internal static unsafe void SaveBuffer(boost.archive.text_oarchive* ar, ByteVector* t, uint file_version) {
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)ar + 8);
        byte* baseAddress = core != null ? (byte*)core - 8 : null;
        SaveByteBuffer((boost.archive.detail.ArchiveCore*)(baseAddress + 8), (std.ByteBuffer*)t);
    }

    /// <summary>
    /// Like SaveTrackingFromOutput, this skips PrepareOutput and writes a separator, then the
    /// integer through the writer at offset 12.
    /// </summary>
    internal static unsafe void SaveIntegerFromOutput(boost.archive.ArchiveCoreHolder* holder, int* t) {
        WriteSeparator((boost.archive.ArchiveStreamState*)holder);
        WriteInteger((boost.archive.ArchiveNumericWriter*)((byte*)holder + 12), t);
    }

    /// <summary>
    /// Loads a byte buffer into x through the entry 8 bytes into the input archive. The -8 and +8
    /// steps give back that same entry when it is non-null. serializer and file_version are not
    /// read.
    /// </summary>
    internal static unsafe void LoadSenaryObject(boost.archive.detail.SenarySerializer* serializer, boost.archive.detail.basic_iarchive* ar, void* x, uint file_version) {
        boost.archive.detail.ArchiveEntry* entry = (boost.archive.detail.ArchiveEntry*)((byte*)ar + 8);
        byte* baseAddress = entry != null ? (byte*)entry - 8 : null;
        LoadByteBuffer((boost.archive.detail.ArchiveEntry*)(baseAddress + 8), (std.ByteBuffer*)x);
    }

    /// <summary>
    /// Reinterprets the input archive as a text input archive and x as serialization data, then
    /// passes both with the version to LoadSerializationPayload.
    /// </summary>
    internal static unsafe void LoadSerializationData(boost.archive.detail.SeptenarySerializer* serializer, boost.archive.detail.basic_iarchive* ar, void* x, uint file_version) {
        LoadSerializationPayload((boost.archive.text_iarchive*)ar, (SerializationData*)x, file_version);
    }

    /// <summary>
    /// Loads an element block into x through the same entry at ar + 8.
    /// </summary>
    internal static unsafe void LoadOctonaryObject(boost.archive.detail.OctonarySerializer* serializer, boost.archive.detail.basic_iarchive* ar, void* x, uint file_version) {
        boost.archive.detail.ArchiveEntry* entry = (boost.archive.detail.ArchiveEntry*)((byte*)ar + 8);
        byte* baseAddress = entry != null ? (byte*)entry - 8 : null;
        LoadElementBlock((boost.archive.detail.ArchiveEntry*)(baseAddress + 8), (std.ElementBlock*)x);
    }

    /// <summary>
    /// Tears down a ByteVector directly: the buffer is freed, offsets 4, 8 and 12 are zeroed, then
    /// the vector is freed. A null t does nothing.
    /// </summary>
    internal static unsafe void ReleaseBufferDirect(ByteVector* t) {
        if (t != null) {
            uint data = (uint)*(int*)((byte*)t + 4);
            if (data != 0u) {
                delete((void*)data);
            }
            *(int*)((byte*)t + 4) = 0;
            *(int*)((byte*)t + 8) = 0;
            *(int*)((byte*)t + 12) = 0;
            delete((void*)t);
        }
    }

    /// <summary>
    /// Destroys the elements, then frees t, and does nothing for a null t.
    /// </summary>
    internal static unsafe void ReleaseExtraDataDirect(ExtraDataSerializer* t) {
        if (t != null) {
            DestroyElements((std.ElementBlock*)t);
            delete((void*)t);
        }
    }

    /// <summary>
    /// Performs the same plain reinterpretation as CastToTextOutput.
    /// </summary>
    internal static unsafe boost.archive.text_oarchive* CastToTextOutputAlt(boost.archive.detail.basic_oarchive* archive) {
        return (boost.archive.text_oarchive*)archive;
    }

    /// <summary>
    /// Saves the data in a fixed order, all to the core at ar + 8: the object at offset 0, the
    /// element block at offset 28, then the bools at offsets 44 and 45. version is not read.
    /// </summary>
    internal static unsafe void SaveSerializationFields(boost.archive.text_oarchive* ar, SerializationData* g, uint version) {
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)ar + 8);
        byte* baseAddress = core != null ? (byte*)core - 8 : null;
        // The target is computed once and shared by all four saves.
        boost.archive.detail.ArchiveCore* target = (boost.archive.detail.ArchiveCore*)(baseAddress + 8);
        SaveValue(target, (std.CppValue*)g);
        SaveElementBlock(target, (std.ElementBlock*)((byte*)g + 28));
        // The two bools are adjacent single bytes at offsets 44 and 45, saved in that order.
        SaveBoolAndFlush(target, (bool*)((byte*)g + 44));
        SaveBoolAndFlush(target, (bool*)((byte*)g + 45));
    }

    /// <summary>
    /// Performs the same steps as SaveOutputWrapper.
    /// </summary>
    internal static unsafe void SaveOutputWrapperAlt(boost.archive.text_oarchive* ar, VectorRef* t, uint file_version) {
        std.FieldList* list = (std.FieldList*)*(int*)t;
        boost.archive.detail.ArchiveCore* core = (boost.archive.detail.ArchiveCore*)((byte*)ar + 8);
        byte* baseAddress = core != null ? (byte*)core - 8 : null;
        SaveFieldList((boost.archive.detail.ArchiveCore*)(baseAddress + 8), list);
    }
}
