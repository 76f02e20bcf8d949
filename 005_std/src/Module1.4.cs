/*
 * Gives native-layout helpers for a signed-document component. Every signature call on a
 * FrameworkConnector forwards to a GenericDocument embedded 136 bytes into it. Several small
 * containers keep start, end and capacity-end pointers at offsets 4, 8 and 12, and the helpers
 * here initialise, assign, index and release them. The archive hooks pass an adjusted context
 * pointer to text-archive readers. A CabinetContext holds a temporary directory, error words at
 * 5292, 5296 and 5300, and a flag at 20308 that makes both cabinet callbacks return -1 when
 * nonzero. All pointers are stored as 32-bit ints, so the layouts depend on 32-bit addresses.
 */
using boost;
using boost.archive;
using boost.archive.detail;
using boost.tuples;
using Cabinet;
using std;
using stdext;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Every connector-based helper below computes the same document address, a + 136, so changing
	/// that offset changes all of them at once.
	/// </summary>
	internal unsafe static int GetSignatureBlock(FrameworkConnector* a, CppValue* signatureBlock)
	{
		return fag((GenericDocument*)((byte*)a + 136), signatureBlock);
	}

	internal unsafe static void ReleaseSignatureBuffer(FrameworkConnector* a)
	{
		GenericDocument* obj = (GenericDocument*)((byte*)a + 136);
		// The map lives 128 bytes into the embedded document, which puts it at connector offset
		// 264.
		DocumentMap* map = (DocumentMap*)((byte*)obj + 128);
		// This is the same address-inequality guard AssignTreeContainer uses, so fiy never
		// receives one container as both arguments.
		bool flag = (byte*)map != (byte*)obj;
		if (flag)
		{
			fiy((MapNodeBase*)map, (MapNodeBase*)obj);
		}
	}

	/// <summary>
	/// Results come back through the three out-pointers as well as the int return, so callers must
	/// pass writable storage for all of them.
	/// </summary>
	internal unsafe static int VerifySignatureState(FrameworkConnector* a, [MarshalAs(UnmanagedType.U1)] bool isSigning, CppValue* signatureBlock, bool* isTemplateSigned, bool* isPreviousSignatureSigned, ElementBlock* previousSigs)
	{
		return fah((GenericDocument*)((byte*)a + 136), isSigning, signatureBlock, isTemplateSigned, isPreviousSignatureSigned, previousSigs);
	}

	internal unsafe static int GetEncryptedPreviousSignatures(FrameworkConnector* a, CppValue* encPrevSigs)
	{
		return fai((GenericDocument*)((byte*)a + 136), encPrevSigs);
	}

	internal unsafe static int SerializeSignatureBlock(FrameworkConnector* a, CppValue* signatureBlock, CppValue* serStream)
	{
		return faj((GenericDocument*)((byte*)a + 136), signatureBlock, serStream);
	}

	internal unsafe static void StoreSignatureBlock(FrameworkConnector* a, CppValue* signatureBlock, ElementBlock* v, [MarshalAs(UnmanagedType.U1)] bool isTemplateSigned, [MarshalAs(UnmanagedType.U1)] bool isPreviousSignatureSigned)
	{
		// This calls the faj overload that takes the block, an element list and two flags, not the
		// stream overload SerializeSignatureBlock uses, and it discards the result.
		faj((GenericDocument*)((byte*)a + 136), signatureBlock, v, isTemplateSigned, isPreviousSignatureSigned);
	}

	internal unsafe static int ProcessPictureBlocks(FrameworkConnector* a, CppValue* signatureBlock, CppValue* dataBlock, CppValue* prevSigsBlock, CppValue* picString, ByteBuffer* picOut, CppValue* dlgPicString, ByteBuffer* dlgPicOut)
	{
		return fak((GenericDocument*)((byte*)a + 136), signatureBlock, dataBlock, prevSigsBlock, picString, picOut, dlgPicString, dlgPicOut);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryVerifyTemplate(FrameworkConnector* a, CppValue* signatureBlock, ElementBlock* v, bool* isTemplateSigned, bool* isPreviousSignatureSigned)
	{
		return fal((GenericDocument*)((byte*)a + 136), signatureBlock, v, isTemplateSigned, isPreviousSignatureSigned);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDocumentSigned(FrameworkConnector* a)
	{
		return fam((GenericDocument*)((byte*)a + 136));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasValidFieldsSize(FrameworkConnector* a, uint expectedFieldsSize)
	{
		bool result;
		// The word 68 bytes into the document must be nonzero, and reading it as unsigned and
		// testing >= 1 is the same as testing != 0. If it is zero, the result is false whatever
		// expectedFieldsSize holds.
		if ((uint)(*(int*)((byte*)a + 136 + 68)) >= 1U)
		{
			int num;
			// An expectedFieldsSize of 0 skips the size comparison. For example, with a stored
			// size of 40, expecting 40 or 0 gives true and expecting 32 gives false.
			bool flag = expectedFieldsSize != 0U && *(int*)((byte*)a + 136 + 12) != (int)expectedFieldsSize;
			if (flag)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			result = (num != 0);
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal unsafe static void ClearSignatures(FrameworkConnector* a, ElementBlock* signatures)
	{
		faq((GenericDocument*)((byte*)a + 136), signatures);
	}

	internal unsafe static int GetSignatureByField(FrameworkConnector* a, CppValue* @field)
	{
		return fao((GenericDocument*)((byte*)a + 136), @field);
	}

	/// <summary>
	/// Zeroes the start, end and capacity-end words without freeing anything. ReleasePictureBuffer
	/// is the variant that frees the storage first.
	/// </summary>
	internal unsafe static PictureRepresentation* ResetPicture(PictureRepresentation* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		return a;
	}

	internal unsafe static void ReleasePictureBuffer(PictureRepresentation* a)
	{
		PictureRepresentation* ptr = (PictureRepresentation*)((byte*)a + 4);
		uint num = (uint)(*(int*)ptr);
		// The storage is deleted only when the start pointer is nonzero, and all three words are
		// cleared afterwards, so a second call deletes nothing.
		bool flag = num != 0U;
		if (flag)
		{
			delete((void*)num);
		}
		*(int*)ptr = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
	}

	internal unsafe static FieldDataWrapper* InitFieldData(FieldDataWrapper* a)
	{
		// The CppValue member starts 8 bytes in, past the word at offset 0.
		void* field = (void*)((byte*)a + 8);
		bool constructed = false;
		try
		{
			if (field != null)
			{
				gyu((CppValue*)field);
			}
			constructed = true;
		}
		finally
		{
			// If gyu throws, constructed stays false, so the two-argument delete runs on the
			// member address before the exception leaves. The word at offset 0 is zeroed only
			// after construction succeeds.
			if (!constructed)
			{
				delete(field, field);
			}
		}
		*(int*)a = 0;
		return a;
	}

	internal unsafe static TupleBase* AssignTupleBase(TupleBase* a, TupleBase* b)
	{
		// TupleBase and TuplePair share one layout here, so a base assignment is the full pair
		// assignment shown in AssignTuplePair.
		AssignTuplePair((TuplePair*)a, (TuplePair*)b);
		return a;
	}

	internal static void RaiseProgressChanged(int i)
	{
		// The static delegate is optional. With none set, progress reports are dropped and no
		// exception is raised.
		bool flag = variant_pp.FrameworkAccessor.pd_ != null;
		if (flag)
		{
			variant_pp.FrameworkAccessor.pd_(i);
		}
	}

	internal unsafe static void ReleaseOwnedBuffer(OwnedBuffer* a)
	{
		// fmb runs before the buffer at offset 4 is deleted, and the pointer is zeroed afterwards
		// so the object no longer refers to freed memory.
		fmb(a);
		delete((void*)(*(int*)((byte*)a + 4)));
		*(int*)((byte*)a + 4) = 0;
	}

	internal unsafe static void SerializeVersion(ArchiveContext* a, version_type* t)
	{
		ArchiveEntry* ptr = (ArchiveEntry*)((byte*)a + 8);
		bool flag = ptr != null;
		byte* ptr2;
		if (flag)
		{
			// Subtracting 8 here and adding 8 back in the call means the reader receives a + 8
			// whenever that entry address is non-null. The same pattern is repeated in each
			// archive hook below.
			ptr2 = (byte*)ptr - 8;
		}
		else
		{
			ptr2 = null;
		}
		ReadTextArchiveVersion((ArchiveEntry*)(ptr2 + 8), t);
	}

	internal unsafe static void SerializeObjectId(ArchiveContext* a, object_id_type* t)
	{
		ArchiveEntry* ptr = (ArchiveEntry*)((byte*)a + 8);
		bool flag = ptr != null;
		byte* ptr2;
		if (flag)
		{
			ptr2 = (byte*)ptr - 8;
		}
		else
		{
			ptr2 = null;
		}
		ReadTextArchiveObjectId((ArchiveEntry*)(ptr2 + 8), t);
	}

	internal unsafe static void SerializeClassId(ArchiveContext* a, class_id_type* t)
	{
		ArchiveEntry* ptr = (ArchiveEntry*)((byte*)a + 8);
		bool flag = ptr != null;
		byte* ptr2;
		if (flag)
		{
			ptr2 = (byte*)ptr - 8;
		}
		else
		{
			ptr2 = null;
		}
		ReadTextArchiveClassId((ArchiveEntry*)(ptr2 + 8), t);
	}

	internal unsafe static void SerializeOptionalClassId(ArchiveContext* a, class_id_optional_type* t)
	{
	}

	internal unsafe static void SerializeTracking(ArchiveContext* a, tracking_type* t)
	{
		ArchiveEntry* ptr = (ArchiveEntry*)((byte*)a + 8);
		bool flag = ptr != null;
		byte* ptr2;
		if (flag)
		{
			ptr2 = (byte*)ptr - 8;
		}
		else
		{
			ptr2 = null;
		}
		ReadTextArchiveTracking((ArchiveEntry*)(ptr2 + 8), t);
	}

	internal unsafe static void SerializeClassName(ArchiveContext* a, class_name_type* s)
	{
		ArchiveEntry* ptr = (ArchiveEntry*)((byte*)a + 8);
		bool flag = ptr != null;
		byte* ptr2;
		if (flag)
		{
			ptr2 = (byte*)ptr - 8;
		}
		else
		{
			ptr2 = null;
		}
		// The adjustment is applied twice: ptr is a + 8, ptr2 is a, ptr3 is a + 8 again and ptr4
		// is a. The stream handed to hch is therefore a itself, with 0 as the last argument.
		ArchiveEntry* ptr3 = (ArchiveEntry*)(ptr2 + 8);
		bool flag2 = ptr3 != null;
		byte* ptr4;
		if (flag2)
		{
			ptr4 = (byte*)ptr3 - 8;
		}
		else
		{
			ptr4 = null;
		}
		hch((ArchiveStream*)ptr4, s, 0);
	}

	/// <summary>
	/// Yields an empty list: a zero start word means a count of 0 in IsSignatureListEmpty and
	/// GetSignatureAt.
	/// </summary>
	internal unsafe static ElementBlock* InitSignatureList(ElementBlock* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		return a;
	}

	/// <summary>
	/// Elements are 28 bytes each, so counts are (end - start) / 28 and capacity is (capacity-end -
	/// start) / 28. Assigning a list to itself returns it unchanged.
	/// </summary>
	internal unsafe static ElementBlock* AssignSignatureList(ElementBlock* a, ElementBlock* _Right)
	{
		bool flag = a != _Right;
		if (flag)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 4));
			int num2 = 0;
			int num7 = 0;
			bool flag2;
			if (num != 0U)
			{
				num7 = *(int*)((byte*)_Right + 8);
				num2 = (num7 - (int)num) / 28;
				flag2 = (num2 != 0);
			}
			else
			{
				flag2 = false;
			}
			bool flag3 = !flag2;
			if (flag3)
			{
				// An empty or unallocated source makes czb(a) run instead of any copying.
				czb(a);
			}
			else
			{
				uint num8 = (uint)(*(int*)((byte*)a + 4));
				int num4;
				if (num8 == 0U)
				{
					num4 = 0;
				}
				else
				{
					num4 = (*(int*)((byte*)a + 8) - (int)num8) / 28;
				}
				// When the source count fits within the current count, elements are overwritten in
				// place. For example, with 5 existing elements and 3 incoming, dfz copies 3, gyv
				// runs on old elements 3 and 4, and end becomes start + 84.
				bool flag5 = (uint)num2 <= (uint)num4;
				if (flag5)
				{
					CppValue* ptr = dfz((CppValue*)num, (CppValue*)num7, (CppValue*)num8);
					CppValue* ptr4 = (CppValue*)(*(int*)((byte*)a + 8));
					if (ptr != ptr4)
					{
						do
						{
							// gyv runs on each surplus element from the end of the copied range up
							// to the old end, before the end pointer is pulled back.
							gyv(ptr);
							ptr = (CppValue*)((byte*)ptr + 28);
						}
						while (ptr != ptr4);
					}
					uint num10 = (uint)(*(int*)((byte*)_Right + 4));
					int num11;
					if (num10 == 0U)
					{
						num11 = 0;
					}
					else
					{
						num11 = (*(int*)((byte*)_Right + 8) - (int)num10) / 28;
					}
					*(int*)((byte*)a + 8) = num11 * 28 + *(int*)((byte*)a + 4);
				}
				else
				{
					int num13;
					if (num8 == 0U)
					{
						num13 = 0;
					}
					else
					{
						num13 = (*(int*)((byte*)a + 12) - (int)num8) / 28;
					}
					// Otherwise, if the source fits within the existing capacity, no reallocation
					// happens. dfz overwrites the existing slots with the first dab(a) source
					// elements, and fvu writes the rest after the old end, returning the new end.
					bool flag6 = (uint)num2 <= (uint)num13;
					if (flag6)
					{
						CppValue* ptr5 = (CppValue*)(dab(a) * 28U + num);
						dfz((CppValue*)num, ptr5, (CppValue*)num8);
						*(int*)((byte*)a + 8) = (int)fvu(a, ptr5, (CppValue*)(*(int*)((byte*)_Right + 8)), (CppValue*)(*(int*)((byte*)a + 8)));
					}
					else
					{
						// The storage is too small in this case. gyv runs on every existing
						// element and the block is deleted, then daf is called with dab(_Right).
						// The end is set only if daf returns true, after fvu copies the whole
						// source starting at the new start.
						bool flag7 = num8 != 0U;
						if (flag7)
						{
							CppValue* ptr7 = (CppValue*)(*(int*)((byte*)a + 8));
							CppValue* _Ptr = (CppValue*)num8;
							if (_Ptr != ptr7)
							{
								do
								{
									gyv(_Ptr);
									_Ptr = (CppValue*)((byte*)_Ptr + 28);
								}
								while (_Ptr != ptr7);
							}
							delete((void*)(*(int*)((byte*)a + 4)));
						}
						bool flag8 = daf(a, dab(_Right));
						if (flag8)
						{
							*(int*)((byte*)a + 8) = (int)fvu(a, (CppValue*)(*(int*)((byte*)_Right + 4)), (CppValue*)(*(int*)((byte*)_Right + 8)), (CppValue*)(*(int*)((byte*)a + 4)));
						}
					}
				}
			}
		}
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSignatureListEmpty(ElementBlock* a)
	{
		int num = 0;
		uint num2 = (uint)(*(int*)((byte*)a + 4));
		// The list counts as empty when it has no storage or when its end equals its start, so
		// both fresh and cleared lists report true.
		bool flag = num2 == 0U || (*(int*)((byte*)a + 8) - (int)num2) / 28 == 0;
		int result;
		if (flag)
		{
			num = 1;
		}
		result = num;
		return (byte)result != 0;
	}

	internal unsafe static CppValue* GetSignatureAt(ElementBlock* a, uint _Pos)
	{
		uint num = (uint)(*(int*)((byte*)a + 4));
		bool flag = num != 0U;
		if (flag)
		{
			int num2 = (*(int*)((byte*)a + 8) - (int)num) / 28;
			// The position is checked against the element count, and an in-range position resolves
			// to start + _Pos * 28 (position 2 gives start + 56). A null start or an out-of-range
			// position goes to _invalid_parameter_noinfo.
			bool flag2 = _Pos < (uint)num2;
			if (flag2)
			{
				return (CppValue*)((int)(_Pos * 28U) + *(int*)((byte*)a + 4));
			}
		}
		_invalid_parameter_noinfo();
		return (CppValue*)((int)(_Pos * 28U) + *(int*)((byte*)a + 4));
	}

	internal unsafe static ByteBuffer* InitByteBuffer(ByteBuffer* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		return a;
	}

	/// <summary>
	/// Follows the same three-way strategy as AssignSignatureList with 1-byte elements, using dgb
	/// to copy, fhu to clear, das to allocate and CopyBytesToBuffer to append. Because bytes need
	/// no per-element cleanup, shrinking only moves the end pointer.
	/// </summary>
	internal unsafe static ByteBuffer* AssignByteBuffer(ByteBuffer* a, ByteBuffer* _Right)
	{
		bool flag = a != _Right;
		if (flag)
		{
			uint num = (uint)(*(int*)((byte*)_Right + 4));
			int num2 = 0;
			int num3 = 0;
			bool flag2;
			if (num != 0U)
			{
				num3 = *(int*)((byte*)_Right + 8);
				num2 = num3 - (int)num;
				flag2 = (num2 != 0);
			}
			else
			{
				flag2 = false;
			}
			bool flag3 = !flag2;
			if (flag3)
			{
				fhu(a);
			}
			else
			{
				uint num5 = (uint)(*(int*)((byte*)a + 4));
				int num6;
				if (num5 == 0U)
				{
					num6 = 0;
				}
				else
				{
					num6 = *(int*)((byte*)a + 8) - (int)num5;
				}
				// With 10 bytes present and 4 incoming, dgb overwrites the first 4 and end becomes
				// start + 4, keeping the storage.
				bool flag4 = (uint)num2 <= (uint)num6;
				if (flag4)
				{
					dgb((byte*)num, (byte*)num3, (byte*)num5);
					uint num4 = (uint)(*(int*)((byte*)_Right + 4));
					int num7;
					if (num4 == 0U)
					{
						num7 = 0;
					}
					else
					{
						num7 = *(int*)((byte*)_Right + 8) - (int)num4;
					}
					*(int*)((byte*)a + 8) = *(int*)((byte*)a + 4) + num7;
				}
				else
				{
					int num9;
					if (num5 == 0U)
					{
						num9 = 0;
					}
					else
					{
						num9 = *(int*)((byte*)a + 12) - (int)num5;
					}
					bool flag5 = (uint)num2 <= (uint)num9;
					if (flag5)
					{
						// czh(a) gives the byte offset into the source where the in-place copy
						// stops, and the bytes from there to the source end are appended by
						// CopyBytesToBuffer.
						byte* ptr = (byte*)(czh(a) + num);
						dgb((byte*)num, ptr, (byte*)num5);
						*(int*)((byte*)a + 8) = (int)CopyBytesToBuffer(a, ptr, (byte*)(*(int*)((byte*)_Right + 8)), (byte*)(*(int*)((byte*)a + 8)));
					}
					else
					{
						bool flag6 = num5 != 0U;
						if (flag6)
						{
							delete((void*)num5);
						}
						bool flag8 = das(a, czh(_Right));
						if (flag8)
						{
							*(int*)((byte*)a + 8) = (int)CopyBytesToBuffer(a, (byte*)(*(int*)((byte*)_Right + 4)), (byte*)(*(int*)((byte*)_Right + 8)), (byte*)(*(int*)((byte*)a + 4)));
						}
					}
				}
			}
		}
		return a;
	}

	internal unsafe static byte* GetByteAt(ByteBuffer* a, uint _Pos)
	{
		uint num = (uint)(*(int*)((byte*)a + 4));
		bool flag = num != 0U;
		if (flag)
		{
			int num2 = *(int*)((byte*)a + 8) - (int)num;
			// This is the bounds check GetSignatureAt performs, except that the position is a
			// plain byte offset from start.
			bool flag2 = _Pos < (uint)num2;
			if (flag2)
			{
				return (byte*)((int)_Pos + *(int*)((byte*)a + 4));
			}
		}
		_invalid_parameter_noinfo();
		return (byte*)((int)_Pos + *(int*)((byte*)a + 4));
	}

	internal unsafe static SeedHolder* InitSeedHolder(SeedHolder* a, CppValue* t)
	{
		*(int*)a = (int)t;
		return a;
	}

	internal unsafe static int TryGetSeedKey(SeedHolder* a, CppValue* seed, CppValue* key)
	{
		// When hbb(seed) is true, the result is 0 and fhv is not called.
		bool flag = hbb(seed);
		int result;
		if (flag)
		{
			result = 0;
		}
		else
		{
			result = fhv(a, seed, key);
		}
		return result;
	}

	internal unsafe static KeyHolder* InitKeyHolder(KeyHolder* a, CppValue* t)
	{
		*(int*)a = (int)t;
		return a;
	}

	internal unsafe static int TryGetKey(KeyHolder* a, CppValue* seed, CppValue* key)
	{
		// This has the same short-circuit as TryGetSeedKey, but goes to fhw through the KeyHolder.
		bool flag = hbb(seed);
		int result;
		if (flag)
		{
			result = 0;
		}
		else
		{
			result = fhw(a, seed, key);
		}
		return result;
	}

	/// <summary>
	/// The four pointers are kept at offsets 0, 4, 8 and 12, and fhx reaches them later through the
	/// context. The context does not own them, so they must outlive it.
	/// </summary>
	internal unsafe static SignatureContext* InitSignatureContext(SignatureContext* a, CppValue* sig, CppValue* audit, ByteBuffer* pict, ByteBuffer* pictDlg)
	{
		*(int*)a = (int)sig;
		*(int*)((byte*)a + 4) = (int)audit;
		*(int*)((byte*)a + 8) = (int)pict;
		*(int*)((byte*)a + 12) = (int)pictDlg;
		return a;
	}

	internal unsafe static int ProcessSignatureContext(SignatureContext* a, CppValue* fields, CppValue* views, CppValue* prevSigs)
	{
		// Unlike the key helpers, which return 0, an hbb result of true on fields produces the
		// code 189 without calling fhx.
		bool flag = hbb(fields);
		int result;
		if (flag)
		{
			result = 189;
		}
		else
		{
			result = fhx(a, fields, views, prevSigs);
		}
		return result;
	}

	internal unsafe static void ReleaseCertificateInfo(CertificateRef* a)
	{
		CertificateInfoLocalCopy* ptr = (CertificateInfoLocalCopy*)(*(int*)a);
		// fhp runs on the record and then the record is deleted, but only when the reference holds
		// a non-null pointer.
		bool flag = ptr != null;
		if (flag)
		{
			fhp(ptr);
			delete((void*)ptr);
		}
	}

	/// <summary>
	/// This returns the stored pointer as is, and the Copy and Ref variants below do the same
	/// without duplicating the record.
	/// </summary>
	internal unsafe static CertificateInfoLocalCopy* GetCertificateInfo(CertificateRef* a)
	{
		return (CertificateInfoLocalCopy*)(*(int*)a);
	}

	internal unsafe static CertificateInfoLocalCopy* GetCertificateInfoCopy(CertificateRef* a)
	{
		return (CertificateInfoLocalCopy*)(*(int*)a);
	}

	internal unsafe static DeferredHandle* ResetDeferredHandle(DeferredHandle* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static ModuleHandle* ResetModuleHandle(ModuleHandle* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal unsafe static void ReleaseCabinetContext(CabinetContext* a)
	{
		// fia runs first, and then the module handle stored at offset 21640 is released with
		// FreeLibrary only if it is nonzero.
		fia(a);
		uint num = (uint)(*(int*)((byte*)a + 21640));
		bool flag = num != 0U;
		if (flag)
		{
			FreeLibrary(num);
		}
	}

	/// <summary>
	/// This has the same construct-then-zero sequence as InitFieldData, including the two-argument
	/// delete when gyu throws.
	/// </summary>
	internal unsafe static FieldDataBase* InitTupleCell(FieldDataBase* a)
	{
		void* field = (void*)((byte*)a + 8);
		bool constructed = false;
		try
		{
			if (field != null)
			{
				gyu((CppValue*)field);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(field, field);
			}
		}
		*(int*)a = 0;
		return a;
	}

	internal unsafe static FieldDataBase* AssignTupleCell(FieldDataBase* a, FieldDataBase* rhs)
	{
		fig(a, rhs);
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsListContainerEmpty(ListContainer* a)
	{
		// The element count is the word at offset 12, so the container is empty exactly when that
		// word is zero.
		return (byte)((*(int*)((byte*)a + 12) != 0) ? 0 : 1) != 0;
	}

	internal unsafe static ListHead.ListIterator* FindListPosition(ListContainer* a, ListHead.ListIterator* b, CppValue* _Keyval)
	{
		fij(a, b, _Keyval);
		return b;
	}

	internal unsafe static TuplePair* AssignTuplePair(TuplePair* a, TuplePair* u)
	{
		// The pair's layout is traced here. There is an object at 0 assigned with AssignObject, an
		// int at 32 copied, an object at 40 assigned with AssignObject, a FieldDataBase at 72
		// assigned with fig, and an int at 112 copied.
		AssignObject((CppValue*)a, (CppValue*)u);
		byte* ptr = (byte*)u + 32;
		byte* ptr2 = (byte*)a + 32;
		*(int*)ptr2 = *(int*)ptr;
		byte* ptr3 = ptr + 8;
		byte* ptr4 = ptr2 + 8;
		AssignObject((CppValue*)ptr4, (CppValue*)ptr3);
		byte* ptr5 = ptr3 + 32;
		byte* ptr6 = ptr4 + 32;
		fig((FieldDataBase*)ptr6, (FieldDataBase*)ptr5);
		*(int*)(ptr6 + 40) = *(int*)(ptr5 + 40);
		return a;
	}

	internal unsafe static MapNodeBase* AssignTreeContainer(MapNodeBase* a, MapNodeBase* _Right)
	{
		bool flag = a != _Right;
		if (flag)
		{
			fiy(a, _Right);
		}
		return a;
	}

	internal unsafe static TreeHead.TreeIteratorCu* MakeTreeIteratorCu(MapNodeBase* a, TreeHead.TreeIteratorCu* b)
	{
		// The iterator stores the head address, a + 4, in word 0 and the head's own word at offset
		// 4 in word 4. The Cs and set variants below build the same layout.
		TreeHead* ptr = (TreeHead*)((byte*)a + 4);
		*(int*)((byte*)b + 4) = *(int*)((byte*)ptr + 4);
		*(int*)b = (int)ptr;
		return b;
	}

	internal unsafe static TreeHead.TreeIteratorCs* MakeTreeIteratorCs(MapNodeBase* a, TreeHead.TreeIteratorCs* b)
	{
		TreeHead* ptr = (TreeHead*)((byte*)a + 4);
		*(int*)((byte*)b + 4) = *(int*)((byte*)ptr + 4);
		*(int*)b = (int)ptr;
		return b;
	}

	internal unsafe static uint GetTreeSize(MapNodeBase* a)
	{
		// The size is read from offset 12, the same slot IsListContainerEmpty and GetListSize use.
		return (uint)(*(int*)((byte*)a + 12));
	}

	internal unsafe static TreeHead.TreeIteratorCu* InsertTreeCu(MapNodeBase* a, TreeHead.TreeIteratorCu* b, CppValue* _Keyval)
	{
		// fix writes the resulting position into b, which is returned so calls can be chained. The
		// Cs overload below behaves the same way.
		fix(a, b, _Keyval);
		return b;
	}

	internal unsafe static TreeHead.TreeIteratorCs* InsertTreeCs(MapNodeBase* a, TreeHead.TreeIteratorCs* b, CppValue* _Keyval)
	{
		fix(a, b, _Keyval);
		return b;
	}

	internal unsafe static SetHead.SetIteratorDa* MakeSetIteratorDa(SetContainer* a, SetHead.SetIteratorDa* b)
	{
		SetHead* ptr = (SetHead*)((byte*)a + 4);
		*(int*)((byte*)b + 4) = *(int*)((byte*)ptr + 4);
		*(int*)b = (int)ptr;
		return b;
	}

	internal unsafe static uint GetSetSize(SetContainer* a)
	{
		return (uint)(*(int*)((byte*)a + 12));
	}

	internal unsafe static SetHead.SetIteratorDa* InsertSetDa(SetContainer* a, SetHead.SetIteratorDa* b, CppValue* _Keyval)
	{
		fjo(a, b, _Keyval);
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TreeIteratorCsEquals(TreeHead.TreeIteratorCs* a, TreeHead.TreeIteratorCs* _Right)
	{
		// Both iterators must come from the same container, that is, have equal word 0 and a
		// non-null word 0. Otherwise _invalid_parameter_noinfo is called. Equality then compares
		// only the node words at offset 4.
		uint num = (uint)(*(int*)a);
		bool flag = num == 0U;
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		else
		{
			bool flag2 = (int)num != *(int*)_Right;
			if (flag2)
			{
				_invalid_parameter_noinfo();
			}
		}
		return (byte)((*(int*)((byte*)a + 4) != *(int*)((byte*)_Right + 4)) ? 0 : 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TreeIteratorCsNotEquals(TreeHead.TreeIteratorCs* a, TreeHead.TreeIteratorCs* _Right)
	{
		uint num = (uint)(*(int*)a);
		bool flag = num == 0U;
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		else
		{
			bool flag2 = (int)num != *(int*)_Right;
			if (flag2)
			{
				_invalid_parameter_noinfo();
			}
		}
		// This is the exact negation of TreeIteratorCsEquals, with the same container checks.
		return (byte)((*(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4)) ? 1 : 0) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetKeyCyEquals(SetHead.SetKeyCy* a, SetHead.SetKeyCy* _Right)
	{
		// This applies the same container check and node comparison to set keys, and
		// SetKeyCyNotEquals is its negation.
		uint num = (uint)(*(int*)a);
		bool flag = num == 0U;
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		else
		{
			bool flag2 = (int)num != *(int*)_Right;
			if (flag2)
			{
				_invalid_parameter_noinfo();
			}
		}
		return (byte)((*(int*)((byte*)a + 4) != *(int*)((byte*)_Right + 4)) ? 0 : 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetKeyCyNotEquals(SetHead.SetKeyCy* a, SetHead.SetKeyCy* _Right)
	{
		uint num = (uint)(*(int*)a);
		bool flag = num == 0U;
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		else
		{
			bool flag2 = (int)num != *(int*)_Right;
			if (flag2)
			{
				_invalid_parameter_noinfo();
			}
		}
		return (byte)((*(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4)) ? 1 : 0) == 0;
	}

	internal unsafe static ByteVector* InitByteVector(ByteVector* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		return a;
	}

	internal unsafe static ByteVector* InitByteVectorFromBuffer(ByteVector* a, ByteBuffer* vec)
	{
		// The vector is built by daq treating it as a ByteBuffer, so both types must keep the same
		// start, end and capacity layout.
		daq((ByteBuffer*)a, vec);
		return a;
	}

	internal unsafe static FieldList* InitFieldList(FieldList* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		return a;
	}

	internal unsafe static RangeBr* MakeRangeBr(FieldList* a, RangeBr* b)
	{
		// The range holds the list address in word 0 and the end pointer in word 4. Before filling
		// it, the start is checked not to lie after the end.
		TupleBase* ptr = (TupleBase*)(*(int*)((byte*)a + 8));
		*(int*)b = 0;
		bool flag = !((uint)(*(int*)((byte*)a + 4)) <= (uint)ptr);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)b = (int)a;
		*(int*)((byte*)b + 4) = (int)ptr;
		return b;
	}

	internal unsafe static GenericDocument.DocumentPair* InitDocumentPair(GenericDocument.DocumentPair* a, FieldList* v, DocumentMap* h)
	{
		*(int*)a = (int)v;
		*(int*)((byte*)a + 4) = (int)h;
		return a;
	}

	internal unsafe static VectorAbu* InitVectorAbu(VectorAbu* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
		return a;
	}

	internal unsafe static void ReleaseVectorAbu(VectorAbu* a)
	{
		uint num = (uint)(*(int*)((byte*)a + 4));
		bool flag = num != 0U;
		if (flag)
		{
			// foy runs over every node from start to end before the block is deleted, and the
			// three words are zeroed even when there was no storage.
			foy(a, (NodeAbv*)num, (NodeAbv*)(*(int*)((byte*)a + 8)));
			delete((void*)(*(int*)((byte*)a + 4)));
		}
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		*(int*)((byte*)a + 12) = 0;
	}

	internal unsafe static RangeAbt* MakeRangeAbtBegin(VectorAbu* a, RangeAbt* b)
	{
		NodeAbv* ptr = (NodeAbv*)(*(int*)((byte*)a + 4));
		*(int*)b = 0;
		// The begin range is checked for start <= end and holds the list plus its start pointer.
		// MakeRangeAbtEnd below holds the end pointer instead.
		bool flag = !((uint)ptr <= (uint)(*(int*)((byte*)a + 8)));
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)b = (int)a;
		*(int*)((byte*)b + 4) = (int)ptr;
		return b;
	}

	internal unsafe static RangeAbt* MakeRangeAbtEnd(VectorAbu* a, RangeAbt* b)
	{
		NodeAbv* ptr = (NodeAbv*)(*(int*)((byte*)a + 8));
		*(int*)b = 0;
		bool flag = !((uint)(*(int*)((byte*)a + 4)) <= (uint)ptr);
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)b = (int)a;
		*(int*)((byte*)b + 4) = (int)ptr;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorAbwEquals(IteratorAbw* a, IteratorAbw* _Right)
	{
		// This applies the same same-container precondition as the tree iterators before the node
		// words at offset 4 are compared.
		uint num = (uint)(*(int*)a);
		bool flag = num == 0U;
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		else
		{
			bool flag2 = (int)num != *(int*)_Right;
			if (flag2)
			{
				_invalid_parameter_noinfo();
			}
		}
		return (byte)((*(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4)) ? 1 : 0) != 0;
	}

	internal unsafe static void* ReleaseCertificateHandle(CertificateInfoLocalCopy* a, uint b)
	{
		fhp(a);
		// fhp always runs, but the memory is deleted only when bit 0 of b is set. With b = 1 the
		// record is freed, and with b = 0 it is only cleaned up. a is returned in both cases.
		bool flag = (b & 1U) != 0U;
		if (flag)
		{
			delete((void*)a);
		}
		return (void*)a;
	}

	internal unsafe static void ReleaseOwnedBufferAlt(OwnedBuffer* a)
	{
		fmb(a);
		delete((void*)(*(int*)((byte*)a + 4)));
		*(int*)((byte*)a + 4) = 0;
	}

	internal unsafe static TrivialRecordB* PassThroughResultRef(TrivialRecordB* a)
	{
		return a;
	}

	internal unsafe static TrivialRecordD* PassThroughResultView(TrivialRecordD* a)
	{
		return a;
	}

	internal unsafe static CertificateInfoLocalCopy* GetCertificateInfoRef(CertificateRef* a)
	{
		return (CertificateInfoLocalCopy*)(*(int*)a);
	}

	internal unsafe static int SetTempDirectory(CabinetContext* a, sbyte* s8_TempDir)
	{
		sbyte* ptr = s8_TempDir;
		// Measures s8_TempDir by scanning to its terminating zero, so an empty string gives a
		// length of 0.
		if (*s8_TempDir != 0)
		{
			do
			{
				++ptr;
			}
			while (*ptr != 0);
		}
		sbyte* tempDir = (sbyte*)((byte*)a + 21124);
		// An empty argument uses the system temporary path, written into the 256-byte field at
		// offset 21124. A non-empty argument replaces that field's contents through
		// AppendPathString, and a result of 0 there means the error words are already set.
		if (ptr - s8_TempDir == 0)
		{
			GetTempPathA(256U, tempDir);
		}
		else if (AppendPathString(a, tempDir, 256U, s8_TempDir, 0) == 0)
		{
			return 0;
		}
		sbyte* end = tempDir;
		if (*tempDir != 0)
		{
			do
			{
				++end;
			}
			while (*end != 0);
		}
		int length = (int)(end - tempDir);
		// A trailing backslash is added unless one is already there, so "C:\Temp" becomes
		// "C:\Temp\". A one-character path is left as it is.
		if (length > 1 && tempDir[length - 1] != '\\')
		{
			tempDir[length] = (sbyte)'\\';
			tempDir[length + 1] = 0;
		}
		uint error = eyq(tempDir);
		// A nonzero result from eyq records 1 at 5300, 1004 at 5292 and the error value at 5296,
		// then the call returns 0.
		if (error != 0U)
		{
			*(int*)((byte*)a + 5300) = 1;
			*(int*)((byte*)a + 5292) = 1004;
			*(int*)((byte*)a + 5296) = (int)error;
			return 0;
		}
		return 1;
	}

	internal unsafe static int AppendPathString(CabinetContext* a, sbyte* s8_Buffer, uint u32_BufSize, sbyte* s8_Path, int b_Append)
	{
		bool flag = b_Append == 0;
		// With b_Append zero the buffer is truncated first, so the path replaces the old text
		// instead of extending it.
		if (flag)
		{
			*s8_Buffer = 0;
		}
		sbyte first = *s8_Buffer;
		sbyte* ptr = s8_Buffer;
		if (first != 0)
		{
			do
			{
				++ptr;
			}
			while (*ptr != 0);
		}
		uint num2 = (uint)(ptr - s8_Buffer);
		sbyte* ptr2 = s8_Path;
		if (*s8_Path != 0)
		{
			do
			{
				++ptr2;
			}
			while (*ptr2 != 0);
		}
		// The combined length must be below u32_BufSize - 1. With a 256-byte buffer that is empty,
		// a 254-character path fits and a 255-character path fails with 1 at 5300 and 1005 at
		// 5292.
		bool flag2 = !((ptr2 - s8_Path) + num2 < u32_BufSize - 1U);
		if (flag2)
		{
			*(int*)((byte*)a + 5300) = 1;
			*(int*)((byte*)a + 5292) = 1005;
			return 0;
		}
		sbyte* source = s8_Path;
		sbyte* target = s8_Buffer;
		// target is moved to the current terminator so the copy starts right after the existing
		// text. The loop copies the terminating zero as well.
		if (first != 0)
		{
			do
			{
				++target;
			}
			while (*target != 0);
		}
		*target = *source;
		while (*source != 0)
		{
			++target;
			++source;
			*target = *source;
		}
		return 1;
	}

	internal unsafe static int OnCabinetFileOpen(sbyte* pszName, ushort* pdate, ushort* ptime, ushort* pattribs, int* err, void* pv)
	{
		// A nonzero word at 20308 makes the callback return -1 without opening anything. Otherwise
		// fmr receives the value stored at 20304.
		bool flag = *(int*)((byte*)pv + 20308) != 0;
		int result;
		if (flag)
		{
			result = -1;
		}
		else
		{
			result = fmr((CabinetContext*)pv, pszName, pdate, ptime, pattribs, err, *(int*)((byte*)pv + 20304));
		}
		return result;
	}

	internal unsafe static int OnCabinetProgress(uint typeStatus, uint cb1, uint cb2, void* pv)
	{
		// The same flag at 20308 makes progress reports return -1. Otherwise the callback returns
		// 0.
		bool flag = *(int*)((byte*)pv + 20308) != 0;
		int result;
		if (flag)
		{
			result = -1;
		}
		else
		{
			*(int*)((byte*)pv + 5276) = (int)cb1;
			*(int*)((byte*)pv + 5280) = (int)cb2;
			*(int*)((byte*)pv + 5284) = 0;
			// Status 0 adds both counts to the running totals at 5268 and 5272.
			bool flag2 = typeStatus == 0U;
			if (flag2)
			{
				*(int*)((byte*)pv + 5268) = *(int*)((byte*)pv + 5268) + (int)cb1;
				*(int*)((byte*)pv + 5272) = *(int*)((byte*)pv + 5272) + (int)cb2;
			}
			else
			{
				bool flag3 = typeStatus == 1U;
				if (flag3)
				{
					// Both counts are shifted right by 3 until cb1 is at most 10,000,000, so cb1 *
					// 100 fits in 32 bits. For example, 40,000,000 over 80,000,000 becomes
					// 5,000,000 over 10,000,000, giving 50.
					bool flag4 = cb1 > 10000000U;
					if (flag4)
					{
						do
						{
							cb1 >>= 3;
							cb2 >>= 3;
						}
						while (cb1 > 10000000U);
					}
					bool flag5 = cb2 > 0U;
					if (flag5)
					{
						*(int*)((byte*)pv + 5284) = (int)(cb1 * 100U / cb2);
					}
				}
			}
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Zeroes the first byte, the byte at 5004 and the words at 5000, 5260 and 5264, and leaves the
	/// rest of the block untouched.
	/// </summary>
	internal unsafe static CabinetContext.kEncrypt* ResetEncryptionState(CabinetContext.kEncrypt* a)
	{
		*(sbyte*)a = 0;
		*(sbyte*)((byte*)a + 5004) = 0;
		*(int*)((byte*)a + 5260) = 0;
		*(int*)((byte*)a + 5264) = 0;
		*(int*)((byte*)a + 5000) = 0;
		return a;
	}

	internal unsafe static ListHead.ListIterator* MakeListIterator(ListContainer* a, ListHead.ListIterator* b, ListContainer._List_position* _Pos)
	{
		// The iterator takes the list head, a + 4, as its container word and copies the node from
		// the position's word at offset 4.
		ListHead* ptr = (ListHead*)((byte*)a + 4);
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = *(int*)((byte*)_Pos + 4);
		bool flag = ptr == null;
		if (flag)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)b = (int)ptr;
		return b;
	}

	internal unsafe static uint GetListSize(ListContainer* a)
	{
		return (uint)(*(int*)((byte*)a + 12));
	}

	internal unsafe static uint GetHashBucket(ListContainer* a, CppValue* _Keyval)
	{
		// The hash is masked with the word at offset 32. If the masked value reaches the word at
		// offset 36, it wraps to value - (mask >> 1) - 1. With a mask of 7, a limit of 6 and a
		// masked value of 6, the bucket becomes 2.
		uint num = (uint)(*(int*)((byte*)a + 32));
		uint num2 = fin((HashTable*)a, _Keyval) & num;
		bool flag = (uint)(*(int*)((byte*)a + 36)) <= num2;
		if (flag)
		{
			num2 = uint.MaxValue - (num >> 1) + num2;
		}
		return num2;
	}

	internal unsafe static CppValue* GetKeyValue(CppValue* _Val)
	{
		return _Val;
	}

	internal unsafe static HashTable* GetHashTableSelf(HashTable* a)
	{
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool KeysEqual(HashTable* a, CppValue* _Keyval1, CppValue* _Keyval2)
	{
		// The table argument plays no part, and equality comes from hcj on the two keys alone.
		return hcj(_Keyval1, _Keyval2);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsListHeadEmpty(ListHead* a)
	{
		// The word at offset 8 of the head is used as the count, and zero means empty.
		return (byte)((*(int*)((byte*)a + 8) != 0) ? 0 : 1) != 0;
	}

	internal unsafe static void InsertKeyedCount(KeyedCollection* a, uint _Count, ListContainer._List_position* _Val)
	{
		fmw(a, _Count, _Val);
	}

	internal unsafe static ListHead.ListIterator* InitListIterator(ListHead.ListIterator* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}
}
