/*
 * Static interop helpers that take native-style structures by pointer. Many of them act on the
 * fields of their first argument, often named a, or pass it to another native routine, then return
 * that same pointer so calls can be chained. The groups are: checked integer arithmetic that
 * reports overflow as an HRESULT instead of writing a result; BSTR, VARIANT and PROPVARIANT
 * handling; handle and raw-pointer ownership transfer, where the source field is nulled;
 * scalar-delete helpers, where bit 0 of a flag decides whether memory is freed; and a GCHandle
 * slot that links a native struct to a managed callback. Several routines are empty or return
 * their first argument unchanged. The GCHandle slot needs AllocManagedCallbackHandle before any
 * Set or Get, and FreeManagedCallback last.
 */
using System.Runtime.InteropServices;

#pragma warning disable CS0109 // Das Element verfügt über eine neue Deklaration, die keine 'new'-Änderung ist.

internal partial class NativeModule
{
    /// <summary>
    /// Nothing is allocated: _Size is ignored and _Where comes back unchanged, so the caller
    /// constructs into storage it already holds.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* a)
    {
        // Only __ExceptionPtrDestroy runs here; the memory that a points to is not freed by this
        // method.
        __ExceptionPtrDestroy(a);
    }

    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// This hook and the three below it have empty bodies, so no container, allocator or iterator
    /// bookkeeping happens through them.
    /// </summary>
    internal static unsafe void ReleaseContainerBase(std._Container_base0* a)
    {
    }

    internal static unsafe void MoveContainerBase(std._Container_base0* a, std._Container_base0* A_0)
    {
    }

    internal static unsafe void AttachAllocator(std._Container_base0* a, std._Fake_allocator* A_0)
    {
    }

    internal static unsafe void AttachIterator(std._Iterator_base0* a, void* A_0)
    {
    }

    internal static unsafe std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* a, std._Iterator_base12* _Right)
    {
        (*a) = (*_Right);
        // The whole struct is copied by value from _Right before a is returned, so the result can
        // be used directly in a chained assignment.
        return a;
    }

    internal static unsafe std._Fake_proxy_ptr_impl* InitFakeProxy(std._Fake_proxy_ptr_impl* a, std._Fake_allocator* A_0, std._Container_base0* A_1)
    {
        // Both A_0 and A_1 are ignored; the proxy is returned as it came in.
        return a;
    }

    internal static unsafe void ResetFakeProxy(std._Fake_proxy_ptr_impl* a)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.ho* AssignHo(std.ho* a, std.ho* A_0)
    {
        return a;
    }

    internal static int HRESULT_FROM_WIN32(uint x)
    {
        // Zero and any value whose signed form is negative pass through unchanged. Other values
        // keep their low 16 bits, with 7 put in bits 16 to 26 and the top bit set. For example, x
        // = 5 gives 0x80070005, x = 0 gives 0, and x = 0x80004005 is returned as is.
        return unchecked((int)(unchecked((int)x) <= 0 ? ((uint)(x)) : ((uint)(((x) & 0x0000FFFF) | (7 << 16) | 0x80000000))));
    }

    internal static unsafe int MultiplyUInt32Checked(uint* piResult, uint iLeft, uint iRight)
    {
        {
            // The product is formed in 64 bits, where two uint operands cannot wrap, and is then
            // compared with uint.MaxValue. For example, 65535 * 65537 = 4294967295 fits, while
            // 65536 * 65536 = 4294967296 fails with 0x80070216.
            ulong __tmp4 = (ulong)(iLeft); __tmp4 *= (ulong)(iRight); if (__tmp4 > uint.MaxValue) return unchecked((int)(0x80070216));
            (*piResult) = (uint)(__tmp4);
        }

        // *piResult is written only on the success path; on overflow the early return leaves it
        // untouched.
        return 0;
    }

    /// <summary>
    /// Each InitXxFromChars helper from here down to InitJsFromChars returns its first argument
    /// unchanged and never reads the char pointer.
    /// </summary>
    internal static unsafe ATL.hv* InitHvFromChars(ATL.hv* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.hx* InitHxFromChars(ATL.hx* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.hz* InitHzFromChars(ATL.hz* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ib* InitIbFromChars(ATL.ib* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ie* InitIeFromChars(ATL.ie* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ih* InitIhFromChars(ATL.ih* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ij* InitIjFromChars(ATL.ij* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.il* InitIlFromChars(ATL.il* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ip* InitIpFromChars(ATL.ip* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ir* InitIrFromChars(ATL.ir* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.iu* InitIuFromChars(ATL.iu* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.iw* InitIwFromChars(ATL.iw* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.iy* InitIyFromChars(ATL.iy* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ja* InitJaFromChars(ATL.ja* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.jc* InitJcFromChars(ATL.jc* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.je* InitJeFromChars(ATL.je* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.jg* InitJgFromChars(ATL.jg* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.ji* InitJiFromChars(ATL.ji* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.jk* InitJkFromChars(ATL.jk* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.jm* InitJmFromChars(ATL.jm* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.jo* InitJoFromChars(ATL.jo* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.jq* InitJqFromChars(ATL.jq* a, char* A_0)
    {
        return a;
    }

    internal static unsafe ATL.js* InitJsFromChars(ATL.js* a, char* A_0)
    {
        return a;
    }

    internal static void ThrowOleFailure(int hr)
    {
        // This one code is routed to AfxThrowMemoryException; every other code goes to the OLE
        // exception below.
        if (hr == unchecked((int)(0x8007000e)))
        {
            AfxThrowMemoryException();
        }

        // A memory code reaches this line only if AfxThrowMemoryException returns.
        AfxThrowOleException(hr);
    }

    internal static unsafe void InitCriticalSectionHolder(ATL.CComCriticalSection* a)
    {
    }

    internal static unsafe int InitializeCriticalSectionHr(ATL.CComCriticalSection* a)
    {
        uint dwErr;

        int hr = 0;
        // The critical section is cast to _RTL_CRITICAL_SECTION* in place, and both extra
        // arguments are 0. A zero return from InitializeCriticalSectionEx is the failure case.
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)(a), 0, 0) == 0)
        {
            unchecked
            {
                dwErr = GetLastError();
                // The Win32 error is converted with HRESULT_FROM_WIN32 above. For example, error 8
                // becomes 0x80070008, while success leaves hr at 0.
                hr = (int)(HRESULT_FROM_WIN32(dwErr));
            }
        }

        return hr;
    }

    internal static unsafe int DeleteCriticalSectionHr(ATL.CComCriticalSection* a)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)(a));
        // DeleteCriticalSection reports nothing, so this wrapper returns 0 in every case.
        return 0;
    }

    internal static unsafe char* GetBstrPointer(ATL.CComBSTR* a)
    {
        return a->m_str;
    }

    internal static unsafe char* CopyBstr(ATL.CComBSTR* a)
    {
        // A null string is copied as null, with no allocation.
        if (a->m_str == null)
            return null;
        uint len = SysStringByteLen(a->m_str);
        // The copy is made by byte length, not by character count, so embedded null characters and
        // an odd byte count survive it.
        return SysAllocStringByteLen(a->m_str, len);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBstrNull(ATL.CComBSTR* a)
    {
        return a->m_str == null;
    }

    internal static unsafe void FreeBstr(ATL.CComBSTR* a)
    {
        SysFreeString(a->m_str);
    }

    internal static unsafe int CopyVariant(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        // The CComVariant is handed to VariantCopy as a tagVARIANT at the same address. Its
        // HRESULT is returned rather than thrown, unlike CopyComVariant.
        return VariantCopy((tagVARIANT*)a, pSrc);
    }

    internal static unsafe void SetStringManager(ATL.CNilStringData* a, ATL.IAtlStringMgr* pMgr)
    {
        a->m_pmgr = pMgr;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* a, ATL.CFileTimeSpan* span)
    {
        // Only m_span is copied; a is returned for chaining.
        a->m_span = span->m_span;
        return a;
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe CObject* CastToObject(CObject* a)
    {
        return a;
    }

    internal static unsafe void ReleaseObject(CObject* a)
    {
    }

    internal static unsafe void SerializeObject(CObject* a, CArchive* ar)
    {
    }

    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }

    internal static unsafe void AssertObjectValid(CObject* a)
    {
    }

    internal static unsafe void DumpObject(CObject* a, CDumpContext* dc)
    {
    }

    internal static unsafe void ReadArchiveBytes(CArchive* a, void* lpBuf, uint nCount)
    {
        // The archive is read through gmj. Any shortfall, even one byte, raises an archive
        // exception with the endOfFile cause, so callers never see a partial read from this
        // method.
        if (gmj(a, lpBuf, nCount) != nCount)
            AfxThrowArchiveException((int)CArchiveException.Cause.endOfFile, null);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* a, CDumpContext* dcSrc)
    {
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.CHandle* MoveHandleFrom(ATL.CHandle* a, ATL.CHandle* h)
    {
        // A handle the target already owns is closed first. The source is cleared before the
        // target is written. After the move, only the target owns the handle, and a move onto
        // itself keeps the value.
        if (a != h && a->m_h != null)
            CloseHandle(a->m_h);
        void* temp = h->m_h;
        h->m_h = null;
        a->m_h = temp;
        return a;
    }

    [DllImport("kernel32.dll")]
    static extern unsafe int CloseHandle(void* hObject);

    internal static unsafe void AttachHandle(ATL.CHandle* a, void* h)
    {
        // Any handle already held in m_h is overwritten without being closed; MoveHandleFrom is
        // the path that closes a held handle.
        a->m_h = h;
    }

    internal static unsafe void* DetachHandle(ATL.CHandle* a)
    {
        void* h = a->m_h;
        // Clearing m_h hands ownership to the caller. After this, MoveHandleFrom finds null in
        // this holder and does not close the returned handle.
        a->m_h = null;
        return h;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* InitReleaseFactories(ATL.CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    internal static unsafe void RegisterExitHandler()
    {
        // The address of ejf is registered with _atexit_m; nothing here calls ejf directly.
        _atexit_m(&ejf);
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManagerInterface(ATL.CAtlStringMgr* a)
    {
        // The manager pointer is reinterpreted as its interface pointer at the same address, with
        // no offset adjustment.
        return (ATL.IAtlStringMgr*)(a);
    }

    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringManagerStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* a)
    {
        // Constructing the initializer runs ejn, the same routine that EnsureStringManagerInit
        // calls on its own.
        ejn();

        return a;
    }

    internal static unsafe void* GetStringManagerInitializerPointer(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* a)
    {
        return a;
    }

    internal static unsafe void EnsureStringManagerInit()
    {
        ejn();
    }

    internal static unsafe void FreeDispIdName(ATL.CComTypeInfoHolder.stringdispid* a)
    {
        // Only bstrName is freed; the rest of the entry is left as it is.
        SysFreeString(a->bstrName);
    }

    internal static unsafe int GetErrorCodeValue(std.error_code* a)
    {
        return a->_Myval;
    }

    internal static unsafe void ReleaseRefCount(std._Ref_count_base* a)
    {
    }

    internal static unsafe void* GetRefCountTarget(std._Ref_count_base* a, type_info* A_0)
    {
        // The result is null whatever type_info is passed.
        return null;
    }

    internal static void ThrowIfComError(int hr)
    {
        // Only negative values, meaning those with the top bit set, raise an error. Success codes
        // such as 0 and 1 pass silently, while 0x80004005 seen as an int is negative and is
        // raised.
        if (hr < 0)
            _com_issue_error(hr);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* CopyComVariant(_variant_t* a, _variant_t* varSrc)
    {
        // The destination is initialized first because VariantCopy clears whatever the destination
        // already holds before copying into it.
        VariantInit((tagVARIANT*)a);
        // A failing VariantCopy becomes an exception through ThrowIfComError, so a successful
        // return means the copy took place.
        ThrowIfComError(VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc));
        return a;
    }

    internal static unsafe boost.none_t* InitNone(boost.none_t* a, boost.none_t.init_tag a_0)
    {
        return a;
    }

    internal static unsafe boost.optional_ns.in_place_init_t* InitInPlace(boost.optional_ns.in_place_init_t* a, boost.optional_ns.in_place_init_t.init_tag a_0)
    {
        return a;
    }

    internal static unsafe boost.optional_ns.in_place_init_if_t* InitInPlaceIf(boost.optional_ns.in_place_init_if_t* a, boost.optional_ns.in_place_init_if_t.init_tag a_0)
    {
        return a;
    }

    internal static unsafe void UnlockMutex(std._Mutex_base* a)
    {
        // The mutex base is reinterpreted by GetMutexImp as its implementation struct at the same
        // address, then unlocked.
        _Mtx_unlock(GetMutexImp(a));
    }

    internal static unsafe _Mtx_internal_imp_t* GetMutexImp(std._Mutex_base* a)
    {
        // These two casts assume that the implementation data starts at offset zero of the std
        // object.
        return (_Mtx_internal_imp_t*)(a);
    }

    internal static unsafe _Cnd_internal_imp_t* GetConditionImp(std.condition_variable* a)
    {
        return (_Cnd_internal_imp_t*)(a);
    }

    internal static unsafe void ReleaseCancellationToken(Concurrency.cancellation_token* a)
    {
        eng(a);
    }

    internal static unsafe void ResetMessageQueue(std.mq* a)
    {
        // The message queue is passed to fkh as a std.wq at the same address; ReleaseWq uses the
        // same routine.
        fkh((std.wq*)a);
    }

    internal static unsafe void ReleaseContextCallback(Concurrency.details._ContextCallback* a)
    {
        gmc(a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Concurrency.details._ContextCallback* AssignContextCallback(Concurrency.details._ContextCallback* a, Concurrency.details._ContextCallback* _Src)
    {
        // Only _Src->_M_impl is passed on, not _Src itself.
        gmb(a, _Src->_M_impl);
        return a;
    }

    internal static unsafe void ReleaseContinuationContext(Concurrency.task_continuation_context* a)
    {
        // The continuation context is handed to gmc as a _ContextCallback at the same address, the
        // same path as ReleaseContextCallback.
        gmc((Concurrency.details._ContextCallback*)a);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Concurrency.ne* AssignNe(Concurrency.ne* a, Concurrency.ne* _Other)
    {
        // Both operands are reinterpreted as Concurrency.nf before eyp runs.
        eyp((Concurrency.nf*)a, (Concurrency.nf*)_Other);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Concurrency.nd* AssignNd(Concurrency.nd* a, Concurrency.nd* A_0)
    {
        eok((Concurrency.ng*)a, (Concurrency.ng*)A_0);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.filesystem.path* AssignPath(boost.filesystem.path* a, boost.filesystem.path* p)
    {
        // AssignPath and AssignPathFrom below cast the same way but call different routines, ezt
        // and kbi.
        ezt((std.md*)a, (std.md*)p);
        return a;
    }

    internal static unsafe boost.filesystem.path* AssignPathFrom(boost.filesystem.path* a, boost.filesystem.path* p)
    {
        kbi((std.md*)a, (std.md*)p);
        return a;
    }

    internal static unsafe void ReleaseDirectoryIterator(boost.filesystem.directory_iterator* a)
    {
        // A null m_imp is skipped, so releasing an iterator that was never set up does nothing.
        if (a->m_imp != null)
            fcn(a->m_imp);

    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.archive.library_version_type* AssignLibraryVersion(boost.archive.library_version_type* a, boost.archive.library_version_type* t_)
    {
        (*a) = (*t_);
        // This helper and the ones below it, down to AssignItemVersion, copy the whole struct by
        // value and return the target.
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.archive.version_type* AssignArchiveVersion(boost.archive.version_type* a, boost.archive.version_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.archive.class_id_type* AssignClassId(boost.archive.class_id_type* a, boost.archive.class_id_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.archive.object_id_type* AssignObjectId(boost.archive.object_id_type* a, boost.archive.object_id_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.archive.tracking_type* AssignTrackingType(boost.archive.tracking_type* a, boost.archive.tracking_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.serialization.version_type* AssignSerializationVersion(boost.serialization.version_type* a, boost.serialization.version_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.serialization.collection_size_type* AssignCollectionSize(boost.serialization.collection_size_type* a, boost.serialization.collection_size_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.serialization.item_version_type* AssignItemVersion(boost.serialization.item_version_type* a, boost.serialization.item_version_type* t_)
    {
        (*a) = (*t_);
        return a;
    }

    internal static unsafe void SHChangeNotify_deprecated(int wEventId, uint uFlags, CPidl* pidl1, CPidl* pidl2)
    {
        // Each item-ID list is first converted by GetAbsolutePidl, and the converted values are
        // passed to SHChangeNotify.
        SHChangeNotify(wEventId, uFlags, GetAbsolutePidl(pidl1), GetAbsolutePidl(pidl2));
    }

    internal static unsafe void ClearPropVariant(CComPropVariant* a)
    {
        PropVariantClear((tagPROPVARIANT*)a);
    }

    internal static unsafe int ClearPropVariantResult(CComPropVariant* a)
    {
        // Unlike ClearPropVariant above, this one returns PropVariantClear's HRESULT to the
        // caller.
        return PropVariantClear((tagPROPVARIANT*)a);
    }

    internal static unsafe evteno.TTopic* CreateTopic()
    {
        // The 120 bytes come from @new; delete(temp, 120) in the finally block is the matching
        // sized release.
        evteno.TTopic* temp = (evteno.TTopic*)@new((ulong)(120));
        bool constructed = false;
        try
        {
            if (temp != null)
            {
                // The pointer returned by eql is passed on as it is. If eql throws, constructed is
                // still false, and the finally block frees the block.
                evteno.TTopic* result = eql(temp);
                constructed = true;
                return result;
            }

            // A null allocation sets the flag as well, so the finally block never deletes a null
            // pointer.
            constructed = true;
            return null;
        }

        finally
        {
            if (!constructed)
                delete(temp, 120);
        }
    }

    internal static unsafe evteno.TTopicStore* CreateTopicStore()
    {
        // This is the same allocate, construct and release-on-throw pattern as CreateTopic, with
        // eqr as the constructor.
        evteno.TTopicStore* temp = (evteno.TTopicStore*)@new((ulong)(120));
        bool constructed = false;
        try
        {
            if (temp != null)
            {
                evteno.TTopicStore* result = eqr(temp);
                constructed = true;
                return result;
            }

            constructed = true;
            return null;
        }

        finally
        {
            if (!constructed)
                delete(temp, 120);
        }
    }

    internal static unsafe void SetNativePath(Gdiplus.GraphicsPath* a, Gdiplus.GpPath* nativePathArg)
    {
        a->nativePath = nativePathArg;
    }

    internal static unsafe ATL.ATLImplementationDetails.CImageStaticInitializer* InitImageStatics(ATL.ATLImplementationDetails.CImageStaticInitializer* a)
    {
        // erb runs before erc on each construction.
        erb();
        erc();
        return a;
    }

    internal static unsafe void InitGdiPlus(ATL.CImage.CInitGDIPlus* a)
    {
        erj(a);
    }

    internal static unsafe void MarshalString(string s, std.md* ws)
    {
        // The string is copied into a new unmanaged UTF-16 buffer, which is freed as soon as ezr
        // returns, so the pointer is valid only during that call.
        char* p = (char*)(System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s).ToPointer());
        ezr(ws, p);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(p));
    }

    internal static unsafe void MarshalString(string s, std.lt* ss)
    {
        // StringToHGlobalAnsi converts with the system ANSI code page, so characters outside that
        // code page do not arrive unchanged.
        sbyte* p = (sbyte*)(System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s).ToPointer());
        ezv(ss, p);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(p));
    }

    internal static unsafe void* DeleteFolderPlaceHolder(evteno.FolderPlaceHolder* a, uint A_0)
    {
        // gkz always runs. Bit 0 of A_0 decides whether the 72-byte block is also freed. For
        // example, 1 frees it, while 0 or 2 only runs gkz.
        gkz(a);
        if ((A_0 & 1) != 0)
            delete(a, 72);
        // The same address is returned either way. When bit 0 was set, it no longer refers to live
        // memory.
        return a;
    }

    internal static unsafe void* DeleteFilePlaceHolder(evteno.FilePlaceHolder* a, uint A_0)
    {
        // This uses the same flag rule as DeleteFolderPlaceHolder, with gky and a 72-byte block.
        gky(a);
        if ((A_0 & 1) != 0)
            delete(a, 72);
        return a;
    }

    internal static unsafe void* DeleteFqEntry(std.fq* a, uint A_0)
    {
        // This uses the same flag rule with fjm and a 24-byte block. DeleteFq calls fjm without
        // ever freeing.
        fjm(a);
        if ((A_0 & 1) != 0)
            delete(a, 24);
        return a;
    }

    internal static unsafe void* DeleteComment(evteno.TComment* a, uint A_0)
    {
        // This uses the same flag rule with esc and a 160-byte block.
        esc(a);
        if ((A_0 & 1) != 0)
            delete(a, 160);
        return a;
    }

    internal static void MarshalBoolean(ref bool b, int bb)
    {
        // Any nonzero value maps to true, for example 1, 2 or -1.
        b = bb != 0;
    }

    internal static unsafe int AddUInt64Checked(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // ulong.MaxValue - tLeft is the headroom that is left. For example, with tLeft =
        // ulong.MaxValue - 1 and tRight = 2, the headroom is 1 < 2, so the method fails without
        // writing *ptResult.
        if ((ulong.MaxValue - tLeft) < tRight)
        {
            return unchecked((int)(0x80070216));
        }

        (*ptResult) = tLeft + tRight;
        return 0;
    }

    internal static unsafe int MultiplyUInt64Checked(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // A zero left operand is settled here, because the division below would otherwise divide
        // by zero.
        if (tLeft == 0)
        {
            (*ptResult) = 0;
            return 0;
        }
        // Integer division gives the largest factor that still fits. For example, ulong.MaxValue /
        // 3 = 6148914691236517205, so that tRight passes with a product of exactly ulong.MaxValue,
        // and one more fails.
        if ((ulong.MaxValue / tLeft) < tRight)
        {
            return unchecked((int)(0x80070216));
        }

        (*ptResult) = tLeft * tRight;
        return 0;
    }

    internal static unsafe int AddInt32Checked(int* ptResult, int tLeft, int tRight)
    {
        // The bound is taken from the sign of tRight, so the subtraction itself cannot wrap:
        // a positive tRight can pass int.MaxValue, a negative one int.MinValue.
        if (tRight > 0 ? tLeft > int.MaxValue - tRight : tLeft < int.MinValue - tRight)
        {
            // For example, tLeft = int.MaxValue - 1 and tRight = 2 give a bound of int.MaxValue -
            // 2, which tLeft exceeds, so nothing is written.
            return unchecked((int)(0x80070216));
        }

        (*ptResult) = tLeft + tRight;
        return 0;
    }

    internal static unsafe void** GetShellItemOutPointer(IShellItem** pp)
    {
        return ((void**)(pp));
    }

    internal static int AlignUp(int n, uint nAlign)
    {
        // Adding nAlign - 1 and then masking rounds up. For example, n = 13 with nAlign = 8 gives
        // 20 & ~7 = 16, and 16 stays 16. The mask produces multiples of nAlign only when nAlign is
        // a power of two.
        return ((int)(((uint)(n)) + (nAlign - 1) & ~(nAlign - 1)));
    }

    internal static unsafe int AddUInt32Checked(uint* ptResult, uint tLeft, uint tRight)
    {
        // This is the same headroom test in 32 bits. For example, tLeft = 4294967290 and tRight =
        // 6 give a headroom of 5 < 6, so the method fails.
        if ((uint.MaxValue - tLeft) < tRight)
        {
            return unchecked((int)(0x80070216));
        }

        (*ptResult) = tLeft + tRight;
        return 0;
    }

    internal static unsafe std.mm* ForwardArg(std.mm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.chrono.pa* InitDurationFromTicks(std.chrono.pa* a, long* _Val)
    {
        // The value is copied into _MyRep as is, with no scaling.
        a->_MyRep = (long)(*_Val);
        return a;
    }

    internal static unsafe Int64Token* ConvertTicksToSeconds(Int64Token* a, std.chrono.pa* _Dur)
    {
        // Integer division truncates toward zero. For example, 25000000 gives 2 and -25000000
        // gives -2, and the remainder is dropped.
        a->_MyRep = _Dur->_MyRep / ((10000000));
        return a;
    }

    internal static unsafe Int64Token* InitSecondsFromTicks(Int64Token* a, long* _Val)
    {
        a->_MyRep = (long)(*_Val);
        return a;
    }

    internal static unsafe std.chrono.pa* ConvertSecondsToTicks(std.chrono.pa* a, Int64Token* _Dur)
    {
        // This is the inverse scaling. For example, 3 gives 30000000. A value truncated by
        // ConvertTicksToSeconds does not round-trip to the original.
        a->_MyRep = _Dur->_MyRep * ((10000000));
        return a;
    }

    internal static unsafe Int64Token* InitSecondsFromUnsignedTicks(Int64Token* a, ulong* _Val)
    {
        // A ulong above long.MaxValue has no long equivalent; in an unchecked context the cast
        // reinterprets the bits, so ulong.MaxValue becomes -1.
        a->_MyRep = (long)(*_Val);
        return a;
    }

    internal static unsafe std.md* ForwardMd(std.md* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong* MaxUInt64Pointer(ulong* _Left, ulong* _Right)
    {
        // This returns _Right only when *_Left < *_Right. Ties go to _Left: with 3 and 3, _Left is
        // returned.
        return ((*_Left) < (*_Right)) ? _Right : _Left;
    }

    internal static unsafe evteno.DualTopicIdentifier_* GetDualTopicIdentifier(std.DualTopicIdentifierPtr* a)
    {
        return a->_Myval;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullDualTopicIdentifierPtr(std.DualTopicIdentifierPtr* _Left, void* __unnamed001)
    {
        // This returns true when _Myval is not null; the second argument is ignored.
        return _Left->_Myval != null;
    }

    internal static unsafe evteno.Flap* GetFlap(std.FlapPtr* a)
    {
        return a->_Myval;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullTopicStorePtr(std.TopicStorePtr* _Left, void* __unnamed001)
    {
        // As above, this is true for a non-null _Myval, and the second argument is unused.
        return _Left->_Myval != null;
    }

    internal static unsafe std.fr* GetFr(std.oi* a)
    {
        return a->_Myval;
    }

    internal static unsafe FysicalBase* GetFysicalBase(std.qa* a)
    {
        return a->_Myval;
    }

    internal static unsafe g.__l2.fy* InitTimerKiller(g.__l2.fy* a, timer_killer* _This)
    {
        a->_This = _This;
        return a;
    }

    internal static unsafe void ReleaseQb(ATL.qb* a)
    {
        fae(a);
    }

    internal static unsafe ATL.sd* GetSd(ATL.sc* a)
    {
        return a->_Myval;
    }

    internal static unsafe IShellItem** GetShellItemPointers(ATL.se* a)
    {
        // The smart pointer is reinterpreted as the address of its own stored pointer, so a caller
        // can write through it.
        return ((IShellItem**)(a));
    }

    internal static unsafe IShellItem* GetShellItem(ATL.se* a)
    {
        return a->p;
    }

    internal static unsafe ATL.oj* ClearPointerToZero(ATL.oj* a)
    {
        // The field is cleared without releasing whatever p held.
        a->p = null;
        return a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualSf(std.sf* a, std.sf* _Right)
    {
        // Only the stored pointers are compared, never the elements they point to.
        return a->_Myptr != _Right->_Myptr;
    }

    internal static unsafe std.sg* AdvancePointer32(std.sg* a)
    {
        // The step is one element of the pointed-to type, not one byte.
        a->_Myptr = a->_Myptr + 1;
        return a;
    }

    internal static unsafe std.lt* GetLtPointer(std.sg* a)
    {
        return a->_Myptr;
    }

    internal static unsafe std.sh* ReleaseAed(std.sh* a)
    {
        fqk((std.aed*)a);
        return a;
    }

    internal static unsafe std.si* OffsetPointer32(std.sh* a)
    {
        // This is a plain byte offset of 32 from _Myptr, whatever the pointed-to type is.
        return (std.si*)((byte*)a->_Myptr + 32);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualSj(std.sj* a, std.sj* _Right)
    {
        return a->_Myptr != _Right->_Myptr;
    }

    internal static unsafe std.sh* CopyPointerSk(std.sk* a, std.sh* b)
    {
        // Data flows from the first argument into the second, and the second is returned.
        b->_Myptr = a->_Myptr;
        return b;
    }

    internal static unsafe sbyte* ReleaseSlHandle(msclr.interop.details.sl* s)
    {
        // The caller takes the buffer. Clearing taggedValue means a later FreeSlHandle passes null
        // to gmh instead of the same buffer.
        sbyte* tempValue = s->taggedValue;
        s->taggedValue = null;
        return tempValue;
    }

    internal static unsafe sbyte* GetSlPointer(msclr.interop.details.sl* s)
    {
        return s->taggedValue;
    }

    internal static unsafe void FreeSlHandle(msclr.interop.details.sl* s)
    {
        gmh(s->taggedValue);
    }

    internal static unsafe msclr.interop.details.sl* AllocSl(msclr.interop.details.sl* A_0, ulong _size)
    {
        // The buffer from gmi replaces taggedValue without freeing any earlier value.
        A_0->taggedValue = gmi(_size);
        return A_0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe ITopicTreeControlCallbackManaged GetManagedCallback(uz* a)
    {
        // The stored pointer is turned back into its GCHandle, and the handle's target is cast to
        // the callback interface. A handle whose target was never set yields null.
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->m_pRef));
        return (ITopicTreeControlCallbackManaged)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe uz* SetManagedCallback(uz* a, ITopicTreeControlCallbackManaged t)
    {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->m_pRef));
        // GCHandle is a struct, but setting Target updates the shared handle slot, so the pointer
        // kept in m_pRef still reaches the new target.
        handle.Target = t;
        return a;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeManagedCallback(uz* a)
    {
        var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(a->m_pRef));
        // Nulling m_pRef after Free means a later Get or Set gives FromIntPtr a zero pointer
        // rather than a freed handle.
        handle.Free();
        a->m_pRef = null;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe uz* AllocManagedCallbackHandle(uz* a)
    {
        // GCHandle.Alloc(object) creates a normal, strong handle; it starts with a null target
        // until SetManagedCallback stores the callback.
        var ptr = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        a->m_pRef = ptr.ToPointer();
        return a;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualVa(std.va* a, std.va* _Right)
    {
        return a->_Myptr != _Right->_Myptr;
    }

    internal static unsafe std.vb* AdvancePointer8(std.vb* a)
    {
        // As in AdvancePointer32, this steps by one element, here one long.
        a->_Myptr = a->_Myptr + 1;
        return a;
    }

    internal static unsafe long* GetLongPointer(std.vb* a)
    {
        return a->_Myptr;
    }

    internal static unsafe std.sg* CopyPointerVf(std.vf* a, std.sg* b)
    {
        b->_Myptr = a->_Myptr;
        return b;
    }

    internal static unsafe void ReleaseFs(std.fs* a)
    {
        fix(a);
    }

    internal static unsafe evteno.TComment* TakeTComment(std.vg* a)
    {
        // This is the take pattern: the caller receives the raw pointer and the holder is left
        // null, so the holder no longer refers to that object. The Take helpers below work the
        // same way.
        evteno.TComment* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void ReleaseFo(std.fo* a)
    {
        fiz(a);
    }

    internal static unsafe evteno.TTopicSearchResult* TakeTopicSearchResult(std.vi* a)
    {
        evteno.TTopicSearchResult* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void ReleaseFn(std.fn* a)
    {
        fjb(a);
    }

    internal static unsafe void ReleaseFp(std.fp* a)
    {
        fjd(a);
    }

    internal static unsafe evteno.XTopic* TakeXTopic(std.vl* a)
    {
        evteno.XTopic* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void ReleaseFl(std.fl* a)
    {
        fjf(a);
    }

    internal static unsafe evteno.FolderPlaceHolder* TakeFolderPlaceHolder(std.vm* a)
    {
        evteno.FolderPlaceHolder* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void ReleaseFk(std.fk* a)
    {
        fjh(a);
    }

    internal static unsafe evteno.XFolder* TakeXFolder(std.vn* a)
    {
        evteno.XFolder* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void ReleaseFm(std.fm* a)
    {
        fjj(a);
    }

    internal static unsafe evteno.FilePlaceHolder* TakeFilePlaceHolder(std.vo* a)
    {
        evteno.FilePlaceHolder* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void ReleaseFj(std.fj* a)
    {
        fjl(a);
    }

    internal static unsafe evteno.XFile* TakeXFile(std.vp* a)
    {
        evteno.XFile* tempValue = a->_Myval;
        a->_Myval = null;
        return tempValue;
    }

    internal static unsafe void AssignFqValue(std.fq* a, std.pw* _Val)
    {
        // The value pointer is passed straight to feu; this method copies nothing itself.
        feu(a, _Val);
    }

    internal static unsafe void DeleteFq(std.fq* a)
    {
        fjm(a);
    }

    internal static unsafe evteno.Flap* GetFlapFromOe(std.oe* a)
    {
        return a->_Myval;
    }

    internal static unsafe ATL.vs* GetVs(ATL.vr* a)
    {
        return a->_Myval;
    }

    internal static unsafe IProgressDialog** GetProgressDialogPointer(ATL.vr* a)
    {
        return ((IProgressDialog**)(a));
    }

    internal static unsafe IProgressDialog* GetProgressDialog(ATL.vr* a)
    {
        return a->p;
    }

    internal static unsafe ATL.nq* ClearNq(ATL.nq* a)
    {
        // As with ClearPointerToZero, p is dropped without a release call.
        a->p = null;
        return a;
    }

    internal static unsafe std.vb* CopyPointerVb(std.fr* a, std.vb* b)
    {
        b->_Myptr = a->_Myptr;
        return b;
    }

    internal static unsafe void AssignFrValue(std.fr* a, long* _Val)
    {
        ffg(a, _Val);
    }

    internal static unsafe void ReleaseFr(std.fr* a)
    {
        fjt(a);
    }

    internal static unsafe void AssignVxValue(std.vx* a, std.md* _Val)
    {
        ffi(a, _Val);
    }

    internal static unsafe void ReleaseVx(std.vx* a)
    {
        fju(a);
    }

    internal static unsafe void FreeBoostPo(boost.po* a)
    {
        // A null imp_ is skipped, so an unset holder is released without error.
        if (a->imp_ != null)
            fcp(a->imp_);

    }

    internal static unsafe void ReleaseVy(std.vy* a)
    {
        fjv(a);
    }

    internal static unsafe void FreeBoostPn(boost.pn* a)
    {
        if (a->m_imp != null)
            fcn(a->m_imp);

    }

    internal static unsafe void ReleaseMt(std.mt* a)
    {
        fke((std.abm*)a);
    }

    internal static unsafe void ReleaseWq(std.wq* a)
    {
        fkh(a);
    }

    internal static unsafe void ReleaseWr(std.wr* a)
    {
        fko(a);
    }

    internal static unsafe std.mutex* GetMutex(std.mk* a)
    {
        return a->_Mtx;
    }

    internal static unsafe long GetChronoTicks(Int64Token* a)
    {
        return a->_MyRep;
    }

    internal static unsafe boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.wy* a)
    {
        return a->data_;
    }

    internal static unsafe boost.exception_detail.wy* AssignErrorInfo(boost.exception_detail.wy* a, boost.exception_detail.wy* x)
    {
        // fkr receives x's data_ field, not x itself.
        fkr(a, x->data_);
        return a;
    }

    internal static unsafe boost.exception_detail.wy* ClearErrorInfo(boost.exception_detail.wy* a)
    {
        // data_ is cleared without releasing the container it pointed to.
        a->data_ = null;
        return a;
    }

    internal static unsafe char* GetCharPointerFromMd(std.md* a)
    {
        // The string object is reinterpreted as std.abt before fkt extracts the character pointer.
        return fkt((std.abt*)a);
    }

    internal static unsafe sbyte* GetSbytePointerFromLt(std.lt* a)
    {
        return fkw((std.abq*)a);
    }

    internal static unsafe ulong* MaxPointer(ulong* _Left, ulong* _Right)
    {
        // This returns _Right only when *_Right < *_Left, so it yields the pointer to the smaller
        // value, with ties going to _Left.
        return ((*_Right) < (*_Left)) ? _Right : _Left;
    }

    internal static unsafe std.pt* IdentityPt(std.pt* a)
    {
        return a;
    }

    internal static unsafe void NoopAbe(std.abe* a)
    {
    }

    internal static unsafe void ReleaseRestoredTabInfo(CMFCRestoredTabInfo* a)
    {
        // The tab info is reinterpreted as ATL.kc at the same address and handed to
        // DestroyKcInstance.
        DestroyKcInstance((ATL.kc*)a);
    }

    internal static unsafe std.sh* InitShFromAbi(std.sh* a, std.abi* A_0, std.abj* A_1)
    {
        // Only A_0 is stored; A_1 is ignored. InitSjFromAbi and the other iterator initializers
        // below follow the same rule.
        a->_Myptr = A_0;
        return a;
    }

    internal static unsafe std.sg* InitSgFromLt(std.sg* a, std.lt* A_0, std._Container_base0* A_1)
    {
        a->_Myptr = A_0;
        return a;
    }

    internal static unsafe std.vb* InitVbFromLong(std.vb* a, long* A_0, std._Container_base0* A_1)
    {
        a->_Myptr = A_0;
        return a;
    }

    internal static unsafe void NoopAbp(std.abp* a)
    {
    }

    internal static unsafe void NoopAbq(std.abq* a)
    {
    }

    internal static unsafe std.sj* InitSjFromAbi(std.sj* a, std.abi* A_0, std.abj* A_1)
    {
        a->_Myptr = A_0;
        return a;
    }

    internal static unsafe void NoopAbt(std.abt* a)
    {
    }

    /// <summary>
    /// The pointer is returned unchanged.
    /// </summary>
    internal static unsafe long* IdentityLongPointer(long* _Arg)
    {
        return _Arg;
    }

}
