internal partial class Module1
{
    /// <summary>
    /// Ignores every argument and always returns 0, so a caller reading the result gets the same
    /// value for each placed file, whatever its name, size or continuation flag.
    /// </summary>
    internal static unsafe int CabinetFilePlacedCallback(Cabinet.CabinetContext* context, CCAB* pccab, sbyte* s8_File, char* u16_File, int cbFile, int fContinuation, void* p_Param)
    {
        return 0;
    }

    /// <summary>
    /// Passes all arguments unchanged to InsertListPositionsCore; the collection is not inspected
    /// here, so any range or null checks happen there.
    /// </summary>
    internal static unsafe void FillInsertListPositions(std.KeyedCollection* collection, std.KeyedIterator _Where, uint _Count, stdext.ListContainer._List_position* _Val)
    {
        InsertListPositionsCore(collection, _Where, _Count, _Val);
    }

    /// <summary>
    /// Copies the base field data through CopyFieldDataBase first, then the 4-byte integer at
    /// offset 40, which lies past that base part. Returns target so calls can be chained.
    /// </summary>
    internal static unsafe boost.tuples.TupleTail* CopyTupleState(boost.tuples.TupleTail* target, boost.tuples.TupleTail* u)
    {
        CopyFieldDataBase((boost.FieldDataBase*)target, (boost.FieldDataBase*)u);
        *(int*)((nint)target + 40) = *(int*)((nint)u + 40);
        return target;
    }

    /// <summary>
    /// Returns a fixed constant without reading the list; GetMaxCharCount returns the same value.
    /// </summary>
    internal static unsafe uint GetMaxListSize(std.TreeHead* list)
    {
        return 28256363u;
    }

    /// <summary>
    /// Returns the first argument; _Al is never read, so the result never depends on it.
    /// </summary>
    internal static unsafe std.ListNodeAllocator* ReturnAllocatorForList(std.ListNodeAllocator* allocator, std.TrivialRecordE* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Empty body: the slot _Ptr points to is left as it was.
    /// </summary>
    internal static unsafe void ClearListNodePointer(std.PairNodeAllocator* allocator, std.PairNodeList._Node** _Ptr)
    {
    }

    /// <summary>
    /// Counts 8-byte slots from the start word at offset 4 to the word at offset 12. A zero start
    /// word means no buffer and gives 0 without reading offset 12. After
    /// ReserveListCapacity(vector, 5), offset 12 holds buffer + 40, so the result is 40 &gt;&gt; 3
    /// = 5.
    /// </summary>
    internal static unsafe uint GetListElementCount(std.ListPositionVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            // Subtraction binds tighter than >>, so the byte span is computed first and then
            // shifted; a 24-byte span gives 3.
            count = *(int*)((nint)vector + 12) - (int)first >> 3;
        }
        return (uint)count;
    }

    /// <summary>
    /// Same fixed limit that ReserveListCapacity checks _Capacity against.
    /// </summary>
    internal static unsafe uint GetListMaxSize(std.ListPositionVector* vector)
    {
        return 536870911u;
    }

    /// <summary>
    /// Passes the arguments unchanged to InsertRangeIntoListCore.
    /// </summary>
    internal static unsafe void InsertRangeIntoList(std.ListPositionVector* vector, std.ListPositionIterator _Where, uint _Count, stdext.MapNodeBase._List_position* _Val)
    {
        InsertRangeIntoListCore(vector, _Where, _Count, _Val);
    }

    /// <summary>
    /// Empty body: elements in [_First, _Last) are not touched.
    /// </summary>
    internal static unsafe void ClearListRange(std.ListPositionVector* vector, stdext.MapNodeBase._List_position* _First, stdext.MapNodeBase._List_position* _Last)
    {
    }

    internal static unsafe std.ListPositionAllocator* ReturnSetAllocator(std.ListPositionAllocator* allocator, std.TrivialRecordH* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the whole block with delete; count is ignored, so _Ptr must be the start of the
    /// allocated block, not an interior element.
    /// </summary>
    internal static unsafe void DeallocateListPosition(std.TrivialRecordH* allocator, stdext.MapNodeBase._List_position* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The node's value starts 8 bytes into the node; DestroyMcNodeValue, DeleteMcNode and the Mg
    /// variants use the same offset.
    /// </summary>
    internal static unsafe std.SetValue* GetNodeValueAddress(std.SetNodeList._Node* _Pnode)
    {
        return (std.SetValue*)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Fixed constant; GetSetNodeBytes returns the same value.
    /// </summary>
    internal static unsafe uint GetMaxNodeBytes(std.SetHead* set)
    {
        return 46684427u;
    }

    internal static unsafe std.SetNodeListAllocator* ReturnDequeAllocator(std.SetNodeListAllocator* allocator, std.TrivialRecordF* _Al)
    {
        return allocator;
    }

    internal static unsafe void ClearDequeNodePointer(std.SetNodeAllocator* allocator, std.SetNodeList._Node** _Ptr)
    {
    }

    /// <summary>
    /// Same computation as GetListElementCount on the deque vector: a zero start word gives 0,
    /// otherwise (offset 12 − offset 4) &gt;&gt; 3.
    /// </summary>
    internal static unsafe uint GetDequeElementCount(std.DequePositionVector* vector)
    {
        uint first = (uint)(*(int*)((nint)vector + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)vector + 12) - (int)first >> 3;
        }
        return (uint)count;
    }

    /// <summary>
    /// Same fixed limit that ReserveDequeCapacity checks.
    /// </summary>
    internal static unsafe uint GetDequeMaxSize(std.DequePositionVector* vector)
    {
        return 536870911u;
    }

    /// <summary>
    /// Passes the arguments unchanged to InsertRangeIntoDequeCore.
    /// </summary>
    internal static unsafe void InsertRangeIntoDeque(std.DequePositionVector* vector, std.DequePositionIterator _Where, uint _Count, stdext.SetContainer._List_position* _Val)
    {
        InsertRangeIntoDequeCore(vector, _Where, _Count, _Val);
    }

    /// <summary>
    /// Empty body: the range is not touched.
    /// </summary>
    internal static unsafe void ClearDequeRange(std.DequePositionVector* vector, stdext.SetContainer._List_position* _First, stdext.SetContainer._List_position* _Last)
    {
    }

    internal static unsafe std.DequePositionAllocator* ReturnStringAllocator(std.DequePositionAllocator* allocator, std.TrivialRecordI* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the block with delete and ignores count, as DeallocateListPosition does.
    /// </summary>
    internal static unsafe void DeallocateDequePosition(std.TrivialRecordI* allocator, stdext.SetContainer._List_position* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Clears the container word, stores the node at offset 4, and reports a null _Plist through
    /// _invalid_parameter_noinfo. The list pointer is then written to word 0 whatever the check
    /// found. Pointers are stored as 4-byte words throughout.
    /// </summary>
    internal static unsafe std.SetHead.SetKeyCy* InitializeListIterator(std.SetHead.SetKeyCy* iterator, std.SetNodeList._Node* _Pnode, std.SetHead* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Fixed constant; no field of the record is read.
    /// </summary>
    internal static unsafe uint GetMaxSetBytes(std.TrivialRecordC* record)
    {
        return 35791394u;
    }

    /// <summary>
    /// Both iterators must name the same nonzero container in word 0, or _invalid_parameter_noinfo
    /// is called. The result is the byte distance between the position words divided by 120.
    /// Positions 360 bytes apart give 3, with the sign of left minus right.
    /// </summary>
    internal static unsafe int DiffBidirectionalIterators(std.RangeBr* left, std.RangeBr* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((nint)left + 4) - *(int*)((nint)_Right + 4)) / 120;
    }

    /// <summary>
    /// A left container word of 4294967294 skips the ownership check entirely. Any other value must
    /// be nonzero and match the right iterator's container. Equality is then decided only by the
    /// position words at offset 4.
    /// </summary>
    internal static unsafe bool IsSameIteratorPosition(std.CheckedIterator* left, std.CheckedIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container != 4294967294u)
        {
            if (container == 0u || (int)container != *(int*)_Right)
            {
                _invalid_parameter_noinfo();
            }
        }
        return *(int*)((nint)left + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Fixed constant; the record is not read.
    /// </summary>
    internal static unsafe uint GetMaxMapNodeBytes(std.TrivialRecordJ* record)
    {
        return 76695844u;
    }

    /// <summary>
    /// Makes the same container check as DiffBidirectionalIterators, but returns the raw difference
    /// of the position words with no division by an element size.
    /// </summary>
    internal static unsafe int DiffIteratorPositions(std.RandomAccessIterator* left, std.RandomAccessIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) - *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Unlike InitializeListIterator, this stores the node and list directly, without clearing word
    /// 0 first and without a null check on _Plist.
    /// </summary>
    internal static unsafe std.TreeHead.TreeIterator* InitializeBidirectionalIterator(std.TreeHead.TreeIterator* iterator, std.PairNodeList._Node* _Pnode, std.TreeHead* _Plist)
    {
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Same two stores as InitializeBidirectionalIterator: node at offset 4, list in word 0, no
    /// null check.
    /// </summary>
    internal static unsafe std.SetHead.SetIterator* InitializeSetIterator(std.SetHead.SetIterator* iterator, std.SetNodeList._Node* _Pnode, std.SetHead* _Plist)
    {
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Follows InitializeListIterator's steps: clear word 0, store the node, report a null _Plist,
    /// then store the list in word 0.
    /// </summary>
    internal static unsafe std.MapTree.iterator* InitializeMapIterator(std.MapTree.iterator* iterator, std.MapNodeList._Node* _Pnode, std.MapTree* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Requires both iterators to belong to the same nonzero container, then compares the node
    /// words at offset 4. AreMapIteratorsDifferent gives the opposite answer under the same check.
    /// </summary>
    internal static unsafe bool AreMapIteratorsEqual(std.MapTree.const_iterator* left, std.MapTree.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Makes the same container check as AreMapIteratorsEqual; returns true when the node words
    /// differ.
    /// </summary>
    internal static unsafe bool AreMapIteratorsDifferent(std.MapTree.const_iterator* left, std.MapTree.const_iterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Checks that _Ptr lies within [start, end], where start is the vector's word at offset 4 and
    /// end its word at offset 8. _Ptr equal to end passes, so a past-the-end iterator can be made.
    /// A null vector or out-of-range pointer calls _invalid_parameter_noinfo; container and
    /// position are stored afterwards either way.
    /// </summary>
    internal static unsafe std.ListPositionIterator* CreateListIteratorAt(std.ListPositionIterator* iterator, stdext.MapNodeBase._List_position* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        // The null test comes first in the || chain, so offsets 4 and 8 are never read from a null
        // vector.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)_Ptr || (nuint)_Ptr > (uint)(*(int*)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Word 0 must be nonzero and equal in both iterators; returns true when the position words at
    /// offset 4 differ.
    /// </summary>
    internal static unsafe bool AreSetIteratorsDifferent(std.StringPositionIterator* left, std.StringPositionIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Applies the same [start, end] bounds rule as CreateListIteratorAt to the deque vector's
    /// words at offsets 4 and 8.
    /// </summary>
    internal static unsafe std.DequePositionIterator* CreateDequeIteratorAt(std.DequePositionIterator* iterator, stdext.SetContainer._List_position* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)_Ptr || (nuint)_Ptr > (uint)(*(int*)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Makes the same container check and inequality test as AreSetIteratorsDifferent, on the
    /// SetPositionIterator layout.
    /// </summary>
    internal static unsafe bool AreStringIteratorsDifferent(std.SetPositionIterator* left, std.SetPositionIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Address of the byte at node offset 24, the neighbor of the byte at 25 that DestroyMapTree
    /// tests.
    /// </summary>
    internal static unsafe sbyte* GetNodeLeftFlagAddress(std.MapNodeList._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 24);
    }

    /// <summary>
    /// Address of the byte at node offset 25. DestroyMapTree stops at any node where this byte is
    /// nonzero, so such a node is never freed there.
    /// </summary>
    internal static unsafe sbyte* GetNodeRightFlagAddress(std.MapNodeList._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 25);
    }

    /// <summary>
    /// Frees a subtree. For each node whose byte at offset 25 is zero, it first recurses into the
    /// node pointed to by the word at offset 8. It then releases the shared count at node offset 16
    /// (value at 12, count 4 further), deletes the node, and moves on to the node in word 0. Only
    /// the offset-8 link recurses, so stack depth grows with offset-8 chains, while offset-0 links
    /// are walked in the loop.
    /// </summary>
    internal static unsafe void DestroyMapTree(std.MapTree* tree, std.MapNodeList._Node* _Rootnode)
    {
        while (*(sbyte*)((nint)_Rootnode + 25) == 0)
        {
            DestroyMapTree(tree, (std.MapNodeList._Node*)(*(int*)((nint)_Rootnode + 8)));
            // Word 0 is read before the delete below, because the node memory cannot be read after
            // it is freed.
            std.MapNodeList._Node* next = (std.MapNodeList._Node*)(*(int*)_Rootnode);
            std.SharedPtrValue* value = (std.SharedPtrValue*)((nint)_Rootnode + 12);
            // Releases the value's shared count before the node is freed. DestroyMapNodeValue,
            // DestroyLqNode and ReleaseLqNodeValue make the same release without freeing the node.
            ReleaseSharedCount((boost.SharedCount*)((nint)value + 4));
            delete((void*)_Rootnode);
            _Rootnode = next;
        }
    }

    /// <summary>
    /// The tree's word at offset 4 points to a head node; this returns the address of that head
    /// node's link at offset 8, the link DestroyMapTree recurses through.
    /// </summary>
    internal static unsafe std.MapNodeList._Node** GetTreeRootLinkRight(std.MapTree* tree)
    {
        return (std.MapNodeList._Node**)(*(int*)((nint)tree + 4) + 8);
    }

    /// <summary>
    /// Same head node as GetTreeRootLinkRight, but returns the address of its link at offset 4.
    /// </summary>
    internal static unsafe std.MapNodeList._Node** GetTreeRootLinkLeft(std.MapTree* tree)
    {
        return (std.MapNodeList._Node**)(*(int*)((nint)tree + 4) + 4);
    }

    /// <summary>
    /// Releases only the shared count inside the node's value at offset 12; the node memory is left
    /// for the caller to free.
    /// </summary>
    internal static unsafe void DestroyMapNodeValue(std.MapNodeAllocator* allocator, std.MapNodeList._Node* _Ptr)
    {
        std.SharedPtrValue* value = (std.SharedPtrValue*)((nint)_Ptr + 12);
        ReleaseSharedCount((boost.SharedCount*)((nint)value + 4));
    }

    /// <summary>
    /// Constructs a value in place at tuple offset 8, then zeroes word 0. If ConstructCppValue
    /// throws, constructed stays false, the finally block calls delete(storage, storage), and the
    /// exception continues without word 0 being written.
    /// </summary>
    internal static unsafe boost.tuples.TupleTail* InitializeTupleValue(boost.tuples.TupleTail* tuple)
    {
        void* storage = (void*)((nint)tuple + 8);
        if (storage != null)
        {
            bool constructed = false;
            try
            {
                ConstructCppValue((std.CppValue*)storage);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(storage, storage);
                }
            }
        }
        *(int*)tuple = 0;
        return tuple;
    }

    /// <summary>
    /// Copy-constructs *_Val into the memory at _Ptr; a null _Ptr returns at once with nothing
    /// done. If CopyConstructPair throws, the finally block calls delete(_Ptr, _Ptr) and the
    /// exception propagates. On success nothing is freed.
    /// </summary>
    internal static unsafe void CopyConstructPairAt(std.TrivialRecordE* allocator, std.PairValue* _Ptr, std.PairValue* _Val)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            CopyConstructPair(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Fixed constant; it equals what GetMaxListSize returns.
    /// </summary>
    internal static unsafe uint GetMaxCharCount(std.TrivialRecordE* allocator)
    {
        return 28256363u;
    }

    internal static unsafe std.StringNodeAllocator* ReturnStringAllocatorAlt(std.StringNodeAllocator* allocator, std.TrivialRecordE* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Copies the 4-byte pointer from *_Val into *_Ptr only when _Ptr is non-null; _Val is read
    /// only in that case.
    /// </summary>
    internal static unsafe void AssignListNodePointer(std.PairNodeAllocator* allocator, std.PairNodeList._Node** _Ptr, std.PairNodeList._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Zeroes the start, current and end words first, so a zero capacity leaves an empty vector and
    /// returns false without allocating. A capacity above the limit reaches ThrowListLengthError
    /// before any allocation. Otherwise start and current both point at the new buffer, and end is
    /// buffer + capacity * 8; capacity 4 puts end 32 bytes past start.
    /// </summary>
    internal static unsafe bool ReserveListCapacity(std.ListPositionVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        // The limit check comes before both the allocation and the capacity * 8 end computation
        // below.
        if (536870911u < _Capacity)
        {
            ThrowListLengthError();
        }
        // The vector's own address is reinterpreted as the allocator record passed to
        // AllocateListPositions.
        stdext.MapNodeBase._List_position* buffer = AllocateListPositions((std.TrivialRecordH*)vector, _Capacity);
        *(int*)((nint)vector + 4) = (int)buffer;
        *(int*)((nint)vector + 8) = (int)buffer;
        *(int*)((nint)vector + 12) = (int)((int)_Capacity * 8 + (nint)buffer);
        return true;
    }

    /// <summary>
    /// Same fixed limit as GetListMaxSize and the check in ReserveListCapacity.
    /// </summary>
    internal static unsafe uint GetListCapacityLimit(std.TrivialRecordH* allocator)
    {
        return 536870911u;
    }

    /// <summary>
    /// Fixed constant; it equals what GetMaxNodeBytes returns.
    /// </summary>
    internal static unsafe uint GetSetNodeBytes(std.TrivialRecordF* allocator)
    {
        return 46684427u;
    }

    internal static unsafe std.SetCopyAllocator* ReturnSetAllocatorCopy(std.SetCopyAllocator* allocator, std.TrivialRecordF* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Null-guarded pointer copy, as in AssignListNodePointer: *_Val is copied only when _Ptr is
    /// non-null.
    /// </summary>
    internal static unsafe void AssignMapNodePointer(std.SetNodeAllocator* allocator, std.SetNodeList._Node** _Ptr, std.SetNodeList._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Same sequence as ReserveListCapacity for the deque vector: clear three words, return false
    /// on zero, call ThrowDequeLengthError above the limit, then set start and current to the
    /// buffer and end to buffer + capacity * 8.
    /// </summary>
    internal static unsafe bool ReserveDequeCapacity(std.DequePositionVector* vector, uint _Capacity)
    {
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        *(int*)((nint)vector + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (536870911u < _Capacity)
        {
            ThrowDequeLengthError();
        }
        stdext.SetContainer._List_position* buffer = AllocateDequePositions((std.TrivialRecordI*)vector, _Capacity);
        *(int*)((nint)vector + 4) = (int)buffer;
        *(int*)((nint)vector + 8) = (int)buffer;
        *(int*)((nint)vector + 12) = (int)((int)_Capacity * 8 + (nint)buffer);
        return true;
    }

    /// <summary>
    /// Same fixed limit that ReserveDequeCapacity checks.
    /// </summary>
    internal static unsafe uint GetDequeCapacityLimit(std.TrivialRecordI* allocator)
    {
        return 536870911u;
    }

    /// <summary>
    /// Advances by treating the mutable iterator as a const_iterator. Both are set up with the
    /// container in word 0 and the node in word 4 by InitializeMapIterator and
    /// InitializeConstIterator.
    /// </summary>
    internal static unsafe std.MapTree.iterator* IncrementIterator(std.MapTree.iterator* iterator)
    {
        IncrementConstIteratorCore((std.MapTree.const_iterator*)iterator);
        return iterator;
    }

    /// <summary>
    /// Same steps as InitializeMapIterator: clear word 0, store the node, report a null list, then
    /// store the list.
    /// </summary>
    internal static unsafe std.MapTree.const_iterator* InitializeConstIterator(std.MapTree.const_iterator* iterator, std.MapNodeList._Node* _Pnode, std.MapTree* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    /// <summary>
    /// Reads the node word at offset 4 without any container check.
    /// </summary>
    internal static unsafe std.MapNodeList._Node* GetIteratorNode(std.MapTree.const_iterator* iterator)
    {
        return (std.MapNodeList._Node*)(*(int*)((nint)iterator + 4));
    }

    /// <summary>
    /// Same [start, end] bounds check and store order as CreateListIteratorAt.
    /// </summary>
    internal static unsafe std.StringPositionIterator* CreateStringIteratorAt(std.StringPositionIterator* iterator, stdext.MapNodeBase._List_position* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)_Ptr || (nuint)_Ptr > (uint)(*(int*)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Makes the same container check as AreMapIteratorsEqual; true when the position words match.
    /// </summary>
    internal static unsafe bool AreStringIteratorsEqual(std.StringPositionIterator* left, std.StringPositionIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Same bounds check as CreateDequeIteratorAt, using the vector's words at offsets 4 and 8.
    /// </summary>
    internal static unsafe std.SetPositionIterator* CreateSetIteratorAt(std.SetPositionIterator* iterator, stdext.SetContainer._List_position* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 4)) > (nuint)_Ptr || (nuint)_Ptr > (uint)(*(int*)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((nint)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Same container check; true when the position words at offset 4 are equal.
    /// </summary>
    internal static unsafe bool AreSetIteratorsEqual(std.SetPositionIterator* left, std.SetPositionIterator* _Right)
    {
        uint container = (uint)(*(int*)left);
        if (container == 0u || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)left + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Zeroes only the first word of the head and leaves the rest unchanged; ResetStringHead and
    /// ResetSetHead do the same.
    /// </summary>
    internal static unsafe std.VectorHeadNode* ResetVectorHead(std.VectorHeadNode* head)
    {
        *(int*)head = 0;
        return head;
    }

    internal static unsafe std.StringHeadNode* ResetStringHead(std.StringHeadNode* head)
    {
        *(int*)head = 0;
        return head;
    }

    internal static unsafe std.SetHeadNode* ResetSetHead(std.SetHeadNode* head)
    {
        *(int*)head = 0;
        return head;
    }

    /// <summary>
    /// Returns the first argument; _Al is unused.
    /// </summary>
    internal static unsafe std.PairNodeList* ReturnNodeAllocator(std.PairNodeList* allocator, std.TrivialRecordE* _Al)
    {
        return allocator;
    }

    internal static unsafe std.SetNodeList* ReturnMapAllocator(std.SetNodeList* allocator, std.TrivialRecordF* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Advances the iterator in place and returns the same pointer.
    /// </summary>
    internal static unsafe std.MapTree.const_iterator* IncrementConstIterator(std.MapTree.const_iterator* iterator)
    {
        IncrementConstIteratorCore(iterator);
        return iterator;
    }

    /// <summary>
    /// Returns the tuple's own address, as GetKeyElementPtr does, so this element sits at offset 0.
    /// </summary>
    internal static unsafe std.CppValue* GetTupleHeadPtr(boost.tuples.TuplePair* tuple)
    {
        return (std.CppValue*)tuple;
    }

    internal static unsafe std.CppValue* GetKeyElementPtr(boost.tuples.TuplePair* tuple)
    {
        return (std.CppValue*)tuple;
    }

    /// <summary>
    /// The field data wrapper lives at tuple offset 72; the SetFieldData methods below take a
    /// pointer of this type.
    /// </summary>
    internal static unsafe FieldDataWrapper* GetFieldDataWrapper(boost.tuples.TuplePair* tuple)
    {
        return (FieldDataWrapper*)((nint)tuple + 72);
    }

    /// <summary>
    /// Clears word 0 and stores the container pointer in word 4; _Cont is not validated.
    /// </summary>
    internal static unsafe std.ContainerIterator* InitializeContainerIterator(std.ContainerIterator* iterator, std.ElementBlock* _Cont)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Cont;
        return iterator;
    }

    /// <summary>
    /// Offset 40; GetTupleSecondaryPtr returns the same address.
    /// </summary>
    internal static unsafe std.CppValue* GetTupleElementAt40(boost.tuples.TuplePair* tuple)
    {
        return (std.CppValue*)((nint)tuple + 40);
    }

    /// <summary>
    /// Offset 32; GetTupleIntCounterPtr returns the same address.
    /// </summary>
    internal static unsafe int* GetTupleIntAt32(boost.tuples.TuplePair* tuple)
    {
        return (int*)((nint)tuple + 32);
    }

    internal static unsafe std.CppValue* GetTupleSecondaryPtr(boost.tuples.TuplePair* tuple)
    {
        return (std.CppValue*)((nint)tuple + 40);
    }

    /// <summary>
    /// Same two stores as InitializeContainerIterator, for a CppValue container.
    /// </summary>
    internal static unsafe std.SetContainerIterator* InitializeSetContainerIterator(std.SetContainerIterator* iterator, std.CppValue* _Cont)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Cont;
        return iterator;
    }

    internal static unsafe int* GetTupleIntCounterPtr(boost.tuples.TuplePair* tuple)
    {
        return (int*)((nint)tuple + 32);
    }

    /// <summary>
    /// document is never read; the result is whatever SetStringValue returns for key and value.
    /// </summary>
    internal static unsafe int SetDocumentField(GenericDocument* document, std.CppValue* key, std.CppValue* value)
    {
        return SetStringValue(key, value);
    }

    /// <summary>
    /// Reinterprets the wrapper as its base field data and assigns a string to it through
    /// AssignFieldString.
    /// </summary>
    internal static unsafe void SetFieldDataFromPointer(FieldDataWrapper* wrapper, std.CppValue* t)
    {
        AssignFieldString((boost.FieldDataBase*)wrapper, t);
    }

    /// <summary>
    /// Same pattern as SetFieldDataFromPointer, using AssignFieldInt; the double and bool versions
    /// below differ only in the assign call.
    /// </summary>
    internal static unsafe void SetFieldDataInt(FieldDataWrapper* wrapper, int* t)
    {
        AssignFieldInt((boost.FieldDataBase*)wrapper, t);
    }

    internal static unsafe void SetFieldDataDouble(FieldDataWrapper* wrapper, double* t)
    {
        AssignFieldDouble((boost.FieldDataBase*)wrapper, t);
    }

    internal static unsafe void SetFieldDataBool(FieldDataWrapper* wrapper, bool* t)
    {
        AssignFieldBool((boost.FieldDataBase*)wrapper, t);
    }

    /// <summary>
    /// connector is never read; this behaves exactly like SetDocumentField.
    /// </summary>
    internal static unsafe int SetFrameworkValue(FrameworkConnector* connector, std.CppValue* key, std.CppValue* value)
    {
        return SetStringValue(key, value);
    }

    /// <summary>
    /// connector is never read; forwards to SetSequenceValue.
    /// </summary>
    internal static unsafe int SetFrameworkSequenceValue(FrameworkConnector* connector, std.CppValue* key, std.ElementBlock* value)
    {
        return SetSequenceValue(key, value);
    }

    /// <summary>
    /// connector is never read; forwards to SetTableValue.
    /// </summary>
    internal static unsafe int SetFrameworkTableValue(FrameworkConnector* connector, std.CppValue* key, std.VectorAbu* value)
    {
        return SetTableValue(key, value);
    }

    /// <summary>
    /// The entry lies 8 bytes into the archive object, so subtracting 8 recovers the archive that
    /// is returned; a null entry gives a null result. LoadVersion reads into t through the reader
    /// at archive + 8.
    /// </summary>
    internal static unsafe boost.archive.text_iarchive* ReadTextArchiveVersion(boost.archive.detail.ArchiveEntry* entry, boost.archive.version_type* t)
    {
        nint archive = entry != null ? (nint)entry - 8 : 0;
        LoadVersion((boost.archive.TextArchiveReader*)(archive + 8), t);
        return (boost.archive.text_iarchive*)archive;
    }

    /// <summary>
    /// Same pointer adjustment as ReadTextArchiveVersion, reading t through LoadObjectId.
    /// </summary>
    internal static unsafe boost.archive.text_iarchive* ReadTextArchiveObjectId(boost.archive.detail.ArchiveEntry* entry, boost.archive.object_id_type* t)
    {
        nint archive = entry != null ? (nint)entry - 8 : 0;
        LoadObjectId((boost.archive.TextArchiveReader*)(archive + 8), t);
        return (boost.archive.text_iarchive*)archive;
    }

    /// <summary>
    /// Same pointer adjustment, reading t through LoadClassId.
    /// </summary>
    internal static unsafe boost.archive.text_iarchive* ReadTextArchiveClassId(boost.archive.detail.ArchiveEntry* entry, boost.archive.class_id_type* t)
    {
        nint archive = entry != null ? (nint)entry - 8 : 0;
        LoadClassId((boost.archive.TextArchiveReader*)(archive + 8), t);
        return (boost.archive.text_iarchive*)archive;
    }

    /// <summary>
    /// Adjusts the pointer like the other readers but reads nothing into t.
    /// </summary>
    internal static unsafe boost.archive.text_iarchive* ReadTextArchiveOptionalClassId(boost.archive.detail.ArchiveEntry* entry, boost.archive.class_id_optional_type* t)
    {
        nint archive = entry != null ? (nint)entry - 8 : 0;
        return (boost.archive.text_iarchive*)archive;
    }

    /// <summary>
    /// Same pointer adjustment, reading t through LoadTracking.
    /// </summary>
    internal static unsafe boost.archive.text_iarchive* ReadTextArchiveTracking(boost.archive.detail.ArchiveEntry* entry, boost.archive.tracking_type* t)
    {
        nint archive = entry != null ? (nint)entry - 8 : 0;
        LoadTracking((boost.archive.TextArchiveReader*)(archive + 8), t);
        return (boost.archive.text_iarchive*)archive;
    }

    /// <summary>
    /// Unlike the other readers, passes the archive base itself, not archive + 8, to LoadClassName,
    /// with a trailing 0.
    /// </summary>
    internal static unsafe boost.archive.text_iarchive* ReadTextArchiveClassName(boost.archive.detail.ArchiveEntry* entry, boost.archive.class_name_type* t)
    {
        nint archive = entry != null ? (nint)entry - 8 : 0;
        LoadClassName((boost.archive.ArchiveStream*)archive, t, 0);
        return (boost.archive.text_iarchive*)archive;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Ptr with memmove_s, which permits overlapping ranges, and returns
    /// the address just past the copied bytes. A 16-byte range returns _Ptr + 16; an empty range
    /// skips the call and returns _Ptr.
    /// </summary>
    internal static unsafe byte* CopyBytesToBuffer(std.ByteBuffer* buffer, byte* _First, byte* _Last, byte* _Ptr)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First);
        nint end = (int)count + (nint)_Ptr;
        if (count > 0u)
        {
            memmove_s((void*)_Ptr, count, (void*)_First, count);
        }
        return (byte*)end;
    }

    /// <summary>
    /// A zero size returns null without touching t. Otherwise any existing content is cleared, t is
    /// resized to sz elements, and the address of element 0 is returned.
    /// </summary>
    internal static unsafe byte* ReserveAndGetBuffer(std.CppValue* t, uint sz)
    {
        if (sz == 0u)
        {
            return null;
        }
        if (!IsCppValueEmpty(t))
        {
            ClearCppValue(t);
        }
        ResizeCppValue(t, sz);
        return (byte*)GetCppValueElementAt(t, 0u);
    }

    /// <summary>
    /// Works like ReserveAndGetBuffer on the raw ByteBuffer; it counts as empty when the start word
    /// is 0 or equals the word at offset 8. After resizing to sz zero bytes, an empty buffer calls
    /// _invalid_parameter_noinfo before the start word is returned.
    /// </summary>
    internal static unsafe byte* EnsureBufferCapacity(std.ByteBuffer* t, uint sz)
    {
        if (sz == 0u)
        {
            return null;
        }
        uint first = (uint)(*(int*)((nint)t + 4));
        bool isEmpty = first == 0u || *(int*)((nint)t + 8) - (int)first == 0;
        if (!isEmpty)
        {
            ClearByteBuffer(t);
        }
        ResizeByteBuffer(t, sz, (byte)0);
        first = (uint)(*(int*)((nint)t + 4));
        if (first == 0u || (uint)(*(int*)((nint)t + 8) - (int)first) == 0u)
        {
            _invalid_parameter_noinfo();
        }
        return (byte*)(*(int*)((nint)t + 4));
    }

    /// <summary>
    /// Always true; neither argument is read.
    /// </summary>
    internal static unsafe bool IsAlwaysEqual(std.TrivialRecordB* left, std.TrivialRecordB* right)
    {
        return true;
    }

    /// <summary>
    /// Forwards to InsertListRangeCore with a fresh forward_iterator_tag as the last argument.
    /// </summary>
    internal static unsafe void InsertRangeForward(std.ListHead* list, std.ListHead.ListIterator _Where, std.ListHead.ListIterator _First, std.ListHead.ListIterator _Last)
    {
        InsertListRangeCore(list, _Where, _First, _Last, new std.forward_iterator_tag());
    }

    internal static unsafe std.TrivialRecordH* ReturnEntryAllocator(std.TrivialRecordH* allocator, std.TrivialRecordE* other)
    {
        return allocator;
    }

    /// <summary>
    /// Forwards to InsertTreeRangeCore with a fresh forward_iterator_tag.
    /// </summary>
    internal static unsafe void InsertRangeForwardList(std.TreeHead* tree, std.TreeHead.TreeIteratorCu _Where, std.TreeHead.TreeIteratorCs _First, std.TreeHead.TreeIteratorCs _Last)
    {
        InsertTreeRangeCore(tree, _Where, _First, _Last, new std.forward_iterator_tag());
    }

    internal static unsafe bool IsAllocatorAlwaysEqual(std.TrivialRecordE* left, std.TrivialRecordE* right)
    {
        return true;
    }

    /// <summary>
    /// Forwards to InsertTreeRangeSameCore; here all three iterators share one type.
    /// </summary>
    internal static unsafe void InsertForwardRangeAtPosition(std.TreeHead* tree, std.TreeHead.TreeIteratorCu _Where, std.TreeHead.TreeIteratorCu _First, std.TreeHead.TreeIteratorCu _Last)
    {
        InsertTreeRangeSameCore(tree, _Where, _First, _Last, new std.forward_iterator_tag());
    }

    internal static unsafe std.TrivialRecordI* ReturnElementAllocator(std.TrivialRecordI* allocator, std.TrivialRecordF* other)
    {
        return allocator;
    }

    internal static unsafe bool IsElementAllocatorEqual(std.TrivialRecordF* left, std.TrivialRecordF* right)
    {
        return true;
    }

    /// <summary>
    /// Forwards to InsertSetRangeCore with a fresh forward_iterator_tag.
    /// </summary>
    internal static unsafe void InsertForwardRangeIntoCx(std.SetHead* set, std.SetHead.SetIteratorDa _Where, std.SetHead.SetIteratorDa _First, std.SetHead.SetIteratorDa _Last)
    {
        InsertSetRangeCore(set, _Where, _First, _Last, new std.forward_iterator_tag());
    }

    internal static unsafe void ResetTreeNodePointer(std.MapNodeList._Node** _Ptr)
    {
    }

    internal static unsafe void ResetKeNodePointer(std.BufferNodeList._Node** _Ptr)
    {
    }

    /// <summary>
    /// Destroys the pair value at node offset 8 but leaves the node memory allocated.
    /// </summary>
    internal static unsafe void DestroyMcNodeValue(std.PairNodeList._Node* _Ptr)
    {
        DestroyPair((std.PairValue*)((nint)_Ptr + 8));
    }

    /// <summary>
    /// Destroys the set value at node offset 8; the node itself is not freed.
    /// </summary>
    internal static unsafe void DestroyMgNodeValue(std.SetNodeList._Node* _Ptr)
    {
        DestroySetValue((std.SetValue*)((nint)_Ptr + 8));
    }

    /// <summary>
    /// Passes the range and value unchanged to SortTupleRangeCore.
    /// </summary>
    internal static unsafe void SortTupleRange(boost.tuples.TupleBase* _First, boost.tuples.TupleBase* _Last, boost.tuples.TupleBase* _Val)
    {
        SortTupleRangeCore(_First, _Last, _Val);
    }

    /// <summary>
    /// Exchanges the two bytes through a temporary; passing the same pointer twice leaves the byte
    /// unchanged.
    /// </summary>
    internal static unsafe void SwapSBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// The buffer handle is the word 4 bytes into the value at node offset 8. A zero handle means
    /// nothing is released; the node memory is kept.
    /// </summary>
    internal static unsafe void DestroyKeNode(std.BufferNodeList._Node* _Ptr)
    {
        boost_132.SharedBuffer* buffer = (boost_132.SharedBuffer*)((nint)_Ptr + 8);
        uint handle = (uint)(*(int*)((nint)buffer + 4));
        if (handle != 0u)
        {
            ReleaseBufferHandle(handle);
        }
    }

    internal static unsafe void ResetMcHeadPointer(std.PairNodeList._Node** _Ptr)
    {
    }

    internal static unsafe void DeallocateListRange(stdext.MapNodeBase._List_position* _First, stdext.MapNodeBase._List_position* _Last, std.TrivialRecordH* _Al)
    {
    }

    internal static unsafe void ResetMgHeadPointer(std.SetNodeList._Node** _Ptr)
    {
    }

    internal static unsafe void DeallocateDequeRange(stdext.SetContainer._List_position* _First, stdext.SetContainer._List_position* _Last, std.TrivialRecordI* _Al)
    {
    }

    /// <summary>
    /// Releases the shared count at node offset 16 without freeing the node.
    /// </summary>
    internal static unsafe void DestroyLqNode(std.MapNodeList._Node* _Ptr)
    {
        std.SharedPtrValue* value = (std.SharedPtrValue*)((nint)_Ptr + 12);
        ReleaseSharedCount((boost.SharedCount*)((nint)value + 4));
    }

    /// <summary>
    /// Same guarded copy-construction as CopyConstructPairAt: a null _Ptr does nothing, and
    /// delete(_Ptr, _Ptr) runs only if CopyConstructPair throws.
    /// </summary>
    internal static unsafe void ConstructPairAtPosition(std.PairValue* _Ptr, std.PairValue* _Val)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            CopyConstructPair(_Ptr, _Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe std.PairNodeAllocator* ReturnTreeAllocator(std.PairNodeAllocator* allocator, std.TrivialRecordE* other)
    {
        return allocator;
    }

    /// <summary>
    /// Copies *_Val into *_Ptr only when _Ptr is non-null.
    /// </summary>
    internal static unsafe void AssignMcNodePointer(std.PairNodeList._Node** _Ptr, std.PairNodeList._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.SetNodeAllocator* ReturnMultiAllocator(std.SetNodeAllocator* allocator, std.TrivialRecordF* other)
    {
        return allocator;
    }

    internal static unsafe void AssignMgNodePointer(std.SetNodeList._Node** _Ptr, std.SetNodeList._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.PairListAllocator* ReturnMdAllocator(std.PairListAllocator* allocator, std.TrivialRecordE* other)
    {
        return allocator;
    }

    internal static unsafe std.SetListAllocator* ReturnMhAllocator(std.SetListAllocator* allocator, std.TrivialRecordF* other)
    {
        return allocator;
    }

    /// <summary>
    /// Always destroys the value. Bit 0 of flags decides whether the node memory is freed as well,
    /// so flags 1 frees it and flags 0 only destroys the value. The node address is returned in
    /// both cases.
    /// </summary>
    internal static unsafe void* DeleteMcNode(std.PairNodeList._Node* node, uint flags)
    {
        DestroyPair((std.PairValue*)((nint)node + 8));
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    internal static unsafe void* DeleteMgNode(std.SetNodeList._Node* node, uint flags)
    {
        DestroySetValue((std.SetValue*)((nint)node + 8));
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    /// <summary>
    /// Releases a nonzero buffer handle first, then frees the node only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteKeNode(std.BufferNodeList._Node* node, uint flags)
    {
        boost_132.SharedBuffer* buffer = (boost_132.SharedBuffer*)((nint)node + 8);
        uint handle = (uint)(*(int*)((nint)buffer + 4));
        if (handle != 0u)
        {
            ReleaseBufferHandle(handle);
        }
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    /// <summary>
    /// Releases the shared count at node offset 16, then frees the node only when bit 0 of flags is
    /// set.
    /// </summary>
    internal static unsafe void* DeleteLqNode(std.MapNodeList._Node* node, uint flags)
    {
        std.SharedPtrValue* value = (std.SharedPtrValue*)((nint)node + 12);
        ReleaseSharedCount((boost.SharedCount*)((nint)value + 4));
        if ((flags & 1u) != 0u)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    internal static unsafe void ReleaseMcNodeValue(std.PairNodeList._Node* node)
    {
        DestroyPair((std.PairValue*)((nint)node + 8));
    }

    internal static unsafe void ReleaseMgNodeValue(std.SetNodeList._Node* node)
    {
        DestroySetValue((std.SetValue*)((nint)node + 8));
    }

    /// <summary>
    /// Releases a nonzero handle at node offset 12; the node is kept.
    /// </summary>
    internal static unsafe void ReleaseKeNodeValue(std.BufferNodeList._Node* node)
    {
        boost_132.SharedBuffer* buffer = (boost_132.SharedBuffer*)((nint)node + 8);
        uint handle = (uint)(*(int*)((nint)buffer + 4));
        if (handle != 0u)
        {
            ReleaseBufferHandle(handle);
        }
    }

    internal static unsafe void ReleaseLqNodeValue(std.MapNodeList._Node* node)
    {
        std.SharedPtrValue* value = (std.SharedPtrValue*)((nint)node + 12);
        ReleaseSharedCount((boost.SharedCount*)((nint)value + 4));
    }

    /// <summary>
    /// Same handle rule applied directly to a buffer: the word at offset 4 is released only when
    /// nonzero.
    /// </summary>
    internal static unsafe void ReleaseIrBuffer(boost_132.SharedBuffer* buffer)
    {
        uint handle = (uint)(*(int*)((nint)buffer + 4));
        if (handle != 0u)
        {
            ReleaseBufferHandle(handle);
        }
    }

    /// <summary>
    /// Releases the shared count 4 bytes into the value.
    /// </summary>
    internal static unsafe void ReleaseNkValue(std.SharedPtrValue* value)
    {
        ReleaseSharedCount((boost.SharedCount*)((nint)value + 4));
    }

    /// <summary>
    /// Stores the pointer as a 32-bit word at offset 0 and returns the reference.
    /// </summary>
    internal static unsafe std.CertificateRef* SetCertificateInfoPointer(std.CertificateRef* reference, CertificateInfoLocalCopy* _Ptr)
    {
        *(int*)reference = (int)_Ptr;
        return reference;
    }

    internal static unsafe std.VoidPointer* SetVoidPointerValue(std.VoidPointer* pointer, void* _Right)
    {
        *(int*)pointer = (int)_Right;
        return pointer;
    }

    internal static unsafe std.ContainerIterator* InitializeContainerRangeIterator(std.ContainerIterator* iterator, std.ElementBlock* _Cont)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Cont;
        return iterator;
    }

    /// <summary>
    /// Empty when the start word is 0 or the span to the word at offset 8 holds fewer than 120
    /// bytes, since integer division truncates. A 119-byte span counts as empty; 120 does not.
    /// </summary>
    internal static unsafe bool IsEmptyNodeRange(std.FieldList* list)
    {
        uint first = (uint)(*(int*)((nint)list + 4));
        return first == 0u || (*(int*)((nint)list + 8) - (int)first) / 120 == 0;
    }

    /// <summary>
    /// Stores the document pointer held in *t, not the address t itself.
    /// </summary>
    internal static unsafe boost._bi.DocumentBinding* SetDocumentPointerRef(boost._bi.DocumentBinding* binding, GenericDocument** t)
    {
        *(int*)binding = *(int*)t;
        return binding;
    }

    /// <summary>
    /// Same two stores as InitializeSetContainerIterator.
    /// </summary>
    internal static unsafe std.SetContainerIterator* InitializeSetContainerRangeIterator(std.SetContainerIterator* iterator, std.CppValue* _Cont)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)_Cont;
        return iterator;
    }

    /// <summary>
    /// Stores the vector's address in word 0; BindContainerRef and BindPictureRef do the same for
    /// their types.
    /// </summary>
    internal static unsafe VectorRef* BindVectorRef(VectorRef* reference, std.FieldList* vec)
    {
        *(int*)reference = (int)vec;
        return reference;
    }

    internal static unsafe ContainerRef* BindContainerRef(ContainerRef* reference, std.ElementBlock* vec)
    {
        *(int*)reference = (int)vec;
        return reference;
    }

    internal static unsafe PictureRef* BindPictureRef(PictureRef* reference, std.ByteBuffer* pict)
    {
        *(int*)reference = (int)pict;
        return reference;
    }
}
