internal partial class Module1
{
    /// <summary>
    /// Finds the length of the null-terminated text at _Ptr, then passes the pointer and that
    /// length to cjq and returns what cjq returns. Counting stops at the first zero char, so text
    /// after an embedded zero is not included.
    /// </summary>
    internal static unsafe std.wstring* StringAssign(std.wstring* str, char* _Ptr)
    {
        char* end;
        uint length;

        // If the first char is zero, the scan is skipped and cjq gets a length of 0.
        if (*(ushort*)_Ptr == 0)
        {
            length = 0u;
        }
        else
        {
            end = _Ptr;
            // The loop moves end forward one 2-byte char at a time and stops on the zero
            // terminator.
            do
            {
                end = (char*)((nint)end + 2);
            } while (*(short*)end != 0);
            // The byte distance is halved to give chars. For "ab", end stops 4 bytes past _Ptr, so
            // length is 4 >> 1 = 2; the terminator is not counted.
            length = (uint)((nint)end - (nint)_Ptr >> 1);
        }
        return cjq(str, _Ptr, length);
    }

    /// <summary>
    /// Reads the 4-byte count at offset 16 of the string. StringEos writes this same field, and
    /// StringInside uses it as the end of the valid range.
    /// </summary>
    internal static unsafe uint StringSize(std.wstring* str)
    {
        return (uint)*(int*)((nint)str + 16);
    }

    internal static unsafe std.ro* GetAllocator(std.ro* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// data is not read; proxy is returned unchanged.
    /// </summary>
    internal static unsafe std.sd* GetProxy(std.rp* data, std.sd* proxy)
    {
        return proxy;
    }

    /// <summary>
    /// Stores _Newsize in the field at 16, then writes a zero char just past the last kept char so
    /// the text stays null-terminated. For _Newsize 3 the zero goes at byte offset 6 of the buffer,
    /// right after chars 0 to 2.
    /// </summary>
    internal static unsafe void StringEos(std.wstring* str, uint _Newsize)
    {
        char* buffer;

        *(int*)((nint)str + 16) = (int)_Newsize;
        // When the field at offset 20 is 8 or more, the first field is read as a pointer to the
        // characters. Otherwise the characters sit inline from the start of the string object.
        // StringInside makes the same choice.
        if (8u <= (uint)*(int*)((nint)str + 20))
        {
            buffer = (char*)*(int*)str;
        }
        else
        {
            buffer = (char*)str;
        }
        *(short*)((int)(_Newsize * 2u) + (nint)buffer) = 0;
    }

    internal static unsafe std.sd* GetAllocatorProxy(std.sd* proxy)
    {
        return proxy;
    }

    /// <summary>
    /// Frees _Ptr with delete. allocator and _Count are not read, so the count passed has no
    /// effect.
    /// </summary>
    internal static unsafe void DeallocateChars(std.sd* allocator, char* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Reports whether _Ptr points into the string's current characters. It is true only for a
    /// non-null address at or after the first char and before the char at index size, so the
    /// terminator's own address counts as outside.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringInside(std.wstring* str, char* _Ptr)
    {
        char* buffer;
        char* start;

        // A null _Ptr is never inside, whatever the string holds.
        if ((nint)_Ptr != 0)
        {
            if (8u <= (uint)*(int*)((nint)str + 20))
            {
                start = (char*)*(int*)str;
            }
            else
            {
                start = (char*)str;
            }
            if ((nuint)(nint)_Ptr >= (nuint)(nint)start)
            {
                if (8u <= (uint)*(int*)((nint)str + 20))
                {
                    buffer = (char*)*(int*)str;
                }
                else
                {
                    buffer = (char*)str;
                }
                // Example: with the buffer at 1000 and size 3, the range is 1000 up to but not
                // including 1006, so 1004 gives true and 1006 gives false.
                return (nuint)(*(int*)((nint)str + 16) * 2 + (nint)buffer) > (nuint)(nint)_Ptr;
            }
        }
        return false;
    }

    /// <summary>
    /// Works like DeallocateChars: count and allocator are ignored, and delete receives only the
    /// pointer.
    /// </summary>
    internal static unsafe void AllocatorDeallocate(std.ro* allocator, char* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The limit is a fixed number, and str is not read.
    /// </summary>
    internal static unsafe uint StringMaxSize(std.wstring* str)
    {
        return 2147483646u;
    }

    internal static unsafe char* AllocateChars(std.sd* allocator, uint _Count)
    {
        void* memory;

        memory = null;
        if (_Count != 0u)
        {
            // Counts above 2147483647 skip @new and leave memory null. They then take the same
            // path as a failed allocation: fvz is called and null is returned.
            if (_Count <= 2147483647u)
            {
                memory = @new(_Count << 1);
            }
            if (memory == null)
            {
                fvz();
                return null;
            }
        }
        return (char*)memory;
    }

    internal static unsafe uint CharAllocatorMaxSize(std.sd* allocator)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Has the same body as AllocateChars, so the two stay in step only if both are changed
    /// together.
    /// </summary>
    internal static unsafe char* AllocatorAllocate(std.ro* allocator, uint _Count)
    {
        void* memory;

        memory = null;
        if (_Count != 0u)
        {
            if (_Count <= 2147483647u)
            {
                memory = @new(_Count << 1);
            }
            if (memory == null)
            {
                fvz();
                return null;
            }
        }
        return (char*)memory;
    }

    internal static unsafe uint AllocatorMaxSize(std.ro* _Al)
    {
        return 2147483647u;
    }

    internal static unsafe uint AllocatorMaxSizeConst(std.ro* allocator)
    {
        return 2147483647u;
    }

    /// <summary>
    /// When _Ptr is non-null, copies the 4-byte value at _V0 into the slot at _Ptr; a null _Ptr
    /// does nothing. The flag is set only after the copy, so the finally block calls delete with
    /// place and _Ptr only when the copy throws.
    /// </summary>
    internal static unsafe void ConstructPointer(std.sd* allocator, char** _Ptr, char** _V0)
    {
        char** place;
        bool bNoException;

        place = _Ptr;
        bNoException = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_V0;
            }
            bNoException = true;
        }
        finally
        {
            if (!bNoException)
            {
                delete(place, _Ptr);
            }
        }
    }

    /// <summary>
    /// Has an empty body: ConstructPointer stores a plain 4-byte value, and nothing here undoes it.
    /// </summary>
    internal static unsafe void DestroyPointer(std.sd* allocator, char** _Ptr)
    {
    }

    internal static unsafe char* AddressOf(char* _Val)
    {
        return _Val;
    }

    internal static unsafe char* AllocateCharsHint(uint _Count, char* hint)
    {
        void* memory;

        memory = null;
        if (_Count != 0u)
        {
            if (_Count <= 2147483647u)
            {
                memory = @new(_Count << 1);
            }
            if (memory == null)
            {
                fvz();
                return null;
            }
        }
        return (char*)memory;
    }

    internal static unsafe char** Forward(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same body as ConstructPointer, with a different allocator type that is also not read.
    /// </summary>
    internal static unsafe void AllocatorConstructPointer(std.ro* _Al, char** _Ptr, char** _V0)
    {
        char** place;
        bool bNoException;

        place = _Ptr;
        bNoException = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_V0;
            }
            bNoException = true;
        }
        finally
        {
            if (!bNoException)
            {
                delete(place, _Ptr);
            }
        }
    }

    internal static unsafe void AllocatorDestroyPointer(std.ro* _Al, char** _Ptr)
    {
    }

    /// <summary>
    /// A third copy of the ConstructPointer body, so any change to the copy rule has to be made in
    /// all three.
    /// </summary>
    internal static unsafe void AllocatorConstruct(std.ro* allocator, char** _Ptr, char** _V0)
    {
        char** place;
        bool bNoException;

        place = _Ptr;
        bNoException = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_V0;
            }
            bNoException = true;
        }
        finally
        {
            if (!bNoException)
            {
                delete(place, _Ptr);
            }
        }
    }

    internal static unsafe void AllocatorDestroy(std.ro* allocator, char** _Ptr)
    {
    }

    /// <summary>
    /// Copies one 2-byte char from _Right to _Left as a raw 16-bit value.
    /// </summary>
    internal static unsafe void AssignChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    /// <summary>
    /// Does the same scan as StringAssign but only returns the count: "abc" gives 3 and an empty
    /// string gives 0. The terminator is not counted.
    /// </summary>
    internal static unsafe uint StringLength(char* _First)
    {
        char* end;
        uint length;

        if (*(ushort*)_First == 0)
        {
            length = 0u;
        }
        else
        {
            end = _First;
            do
            {
                end = (char*)((nint)end + 2);
            } while (*(short*)end != 0);
            length = (uint)((nint)end - (nint)_First >> 1);
        }
        return length;
    }

    /// <summary>
    /// Converts the char count to bytes before memmove, so 4 chars move 8 bytes. memmove handles
    /// source and destination ranges that overlap.
    /// </summary>
    internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        return (char*)memmove(_S1, _S2, _N << 1);
    }

    /// <summary>
    /// A zero count skips the move and returns _First1 unchanged; otherwise the result of wmemmove
    /// is returned.
    /// </summary>
    internal static unsafe char* MoveChars(char* _First1, char* _First2, uint _Count)
    {
        char* result;

        if (_Count != 0u)
        {
            result = wmemmove(_First1, _First2, _Count);
        }
        else
        {
            result = _First1;
        }
        return result;
    }

    /// <summary>
    /// Hands back the stored object and zeroes the pointer field. The pointer then no longer refers
    /// to the object, and the caller takes over whatever reference it held.
    /// </summary>
    internal static unsafe OdRxObject* ReleaseObjectPtr(OdRxObjectPtr* ptr)
    {
        OdRxObject* obj;

        obj = (OdRxObject*)*(int*)ptr;
        *(int*)ptr = 0;
        return obj;
    }

    /// <summary>
    /// Returns memory with odrxFree. OperatorDeleteArray and the other operator-delete helpers in
    /// this class do the same.
    /// </summary>
    internal static unsafe void OperatorDelete(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void OperatorDeleteArray(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe OdRxObject* AsRxObject(OdRxObject* obj)
    {
        return obj;
    }

    /// <summary>
    /// Creates the module object only on the first call and caches it in ModuleObject; later calls
    /// return the cached object and ignore hModule.
    /// </summary>
    internal static unsafe OdRxModule* odrxCreateModuleObject(HINSTANCE__** hModule)
    {
        if (ModuleObject == null)
        {
            // On the first call, the handle value is passed to clz and the caller's slot is then
            // set to zero.
            ModuleObject = (OdRxModule*)clz(*(int*)hModule);
            *(int*)hModule = 0;
        }
        return ModuleObject;
    }

    internal static unsafe void odrxGetAPIVersion(int* nMajorVersion, int* nMinorVersion, int* nMajorBuildVersion, int* nMinorBuildVersion)
    {
        *nMajorVersion = 4;
        *nMinorVersion = 0;
        *nMajorBuildVersion = 0;
        *nMinorBuildVersion = 0;
    }

    internal static unsafe OdRxClass* ModuleDesc()
    {
        return ModuleClass;
    }

    /// <summary>
    /// factory is not read; this returns the same ModuleClass as ModuleDesc.
    /// </summary>
    internal static unsafe OdRxClass* FactoryDesc(IcCoreMgdObjectFactoryBase* factory)
    {
        return ModuleClass;
    }

    /// <summary>
    /// Forwards the factory and the requested class to cmo unchanged and returns its result.
    /// </summary>
    internal static unsafe OdRxObject* FactoryQueryX(IcCoreMgdObjectFactoryBase* factory, OdRxClass* protocolClass)
    {
        return cmo(factory, protocolClass);
    }

    /// <summary>
    /// The jig's reference counter sits at offset 4. JigAddRef, JigRelease and JigReferenceCounter
    /// all pass that address, to fwk, fwj and fwz respectively.
    /// </summary>
    internal static unsafe void JigAddRef(aey* jig)
    {
        fwk((OdRefCounter*)((nint)jig + 4));
    }

    internal static unsafe void JigRelease(aey* jig)
    {
        fwj((OdRefCounter*)((nint)jig + 4));
    }

    internal static unsafe int JigReferenceCounter(aey* jig)
    {
        return fwz((OdRefCounter*)((nint)jig + 4));
    }

    /// <summary>
    /// Returns the pointer stored at offset 8 of the jig. No class check is made on it.
    /// </summary>
    internal static unsafe void* JigQueryX(aey* jig)
    {
        return (void*)*(int*)((nint)jig + 8);
    }

    internal static unsafe void ModuleOperatorDelete(void* p)
    {
        odrxFree(p);
    }

    /// <summary>
    /// ReleaseWrappersModule, ReleaseJig and ReleaseModule each pass their object to fxa as an
    /// OdRxObject.
    /// </summary>
    internal static unsafe void ReleaseWrappersModule(IcadCoreManagedWrappersModule* module)
    {
        fxa((OdRxObject*)module);
    }

    internal static unsafe void ReleaseJig(aey* jig)
    {
        fxa((OdRxObject*)jig);
    }

    internal static unsafe OdRxModule* ModulePtrGet(OdRxModule* module)
    {
        return module;
    }

    internal static unsafe void ReleaseModule(OdRxModule* module)
    {
        fxa((OdRxObject*)module);
    }

    internal static unsafe void ModuleOperatorDeleteArray(void* p)
    {
        odrxFree(p);
    }

    /// <summary>
    /// Reads the first 4 bytes of the pointer object as the object it refers to; the reference is
    /// not taken over.
    /// </summary>
    internal static unsafe OdRxObject* BaseObjectPtrGet(OdBaseObjectPtr* ptr)
    {
        return (OdRxObject*)*(int*)ptr;
    }

    /// <summary>
    /// Every drawable asked through this function reports kGeometry; the drawable is not read.
    /// </summary>
    internal static unsafe OdGiDrawable.DrawableType GetDrawableType(OdGiDrawable* drawable)
    {
        return OdGiDrawable.DrawableType.kGeometry;
    }

    /// <summary>
    /// Casts the drawable to IcEdObjectsListDrawable and passes it to fxk.
    /// </summary>
    internal static unsafe void ObjectsListUninit(IcMgObjectsListDrawable* drawable)
    {
        fxk((IcEdObjectsListDrawable*)drawable);
    }

    /// <summary>
    /// The objects list keeps a pointer to its IcMgDrawJig at offset 184. World draw is forwarded
    /// to that jig, and the jig's result is returned.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ObjectsListWorldDraw(IcMgObjectsListDrawable* drawable, OdGiWorldDraw* pWd)
    {
        return DrawJigWorldDraw((IcMgDrawJig*)*(int*)((nint)drawable + 184), pWd);
    }

    /// <summary>
    /// Uses the same jig pointer at offset 184 as ObjectsListWorldDraw and forwards viewport draw
    /// to it.
    /// </summary>
    internal static unsafe void ObjectsListViewportDraw(IcMgObjectsListDrawable* drawable, OdGiViewportDraw* pVd)
    {
        DrawJigViewportDraw((IcMgDrawJig*)*(int*)((nint)drawable + 184), pVd);
    }

    /// <summary>
    /// Wraps the native viewport-draw pointer in a Teigha ViewportDraw. It then passes the wrapper
    /// to the managed DrawJig, reached through the GCHandle slot at offset 20 of the jig.
    /// </summary>
    internal static unsafe void DrawJigViewportDraw(IcMgDrawJig* jig, OdGiViewportDraw* pVd)
    {
        Teigha.GraphicsInterface.ViewportDraw viewportDraw;
        System.IntPtr pointer;

        pointer = new System.IntPtr(pVd);
        viewportDraw = Teigha.Runtime.Marshaler.ViewportDraw(pointer, false);
        DrawJigHandleGet((DrawJigHandle*)((nint)jig + 20)).ViewportDraw(viewportDraw);
    }

    /// <summary>
    /// The world-draw counterpart of DrawJigViewportDraw. The managed WorldDraw's bool goes back to
    /// the host as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DrawJigWorldDraw(IcMgDrawJig* jig, OdGiWorldDraw* pWd)
    {
        Teigha.GraphicsInterface.WorldDraw worldDraw;
        System.IntPtr pointer;

        pointer = new System.IntPtr(pWd);
        worldDraw = Teigha.Runtime.Marshaler.WorldDraw(pointer, false);
        return DrawJigHandleGet((DrawJigHandle*)((nint)jig + 20)).WorldDraw(worldDraw);
    }

    /// <summary>
    /// Reports true without looking at the jig.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DrawJigAcquireSelectedObjects(IcMgDrawJig* jig)
    {
        return true;
    }

    /// <summary>
    /// Allocates 28 bytes with cmp, enough for the fields the constructor writes up to the flag
    /// byte at 24. If cmp returns null, null is returned and the constructor is not run.
    /// </summary>
    internal static unsafe IcMgDrawJig* CreateDrawJig(LanlaZa.EditorInput.DrawJig objDrawJig)
    {
        IcMgDrawJig* memory;
        IcMgDrawJig* jig;
        bool bNoException;

        memory = (IcMgDrawJig*)cmp(28u);
        bNoException = false;
        try
        {
            if (memory != null)
            {
                jig = IcMgDrawJigCtor(memory, objDrawJig);
            }
            else
            {
                jig = null;
            }
            // Set only after construction returns; if IcMgDrawJigCtor throws, the finally block frees
            // the raw memory so it is not leaked.
            bNoException = true;
        }
        finally
        {
            if (!bNoException)
            {
                OperatorDelete(memory);
            }
        }
        return jig;
    }

    /// <summary>
    /// FirstTime is set from the flag byte at 24 before Sampler runs. The flag is cleared only
    /// after Sampler returns, so the first call that completes sees true and later calls see false.
    /// If Sampler throws, the flag stays set.
    /// </summary>
    internal static unsafe IcEdJig.DragStatus DrawJigSampler(IcMgDrawJig* jig)
    {
        LanlaZa.EditorInput.SamplerStatus status;
        DrawJigHandle* handle;

        handle = (DrawJigHandle*)((nint)jig + 20);
        DrawJigHandleGet(handle).Prompts.FirstTime = *(byte*)((nint)jig + 24) != 0;
        status = DrawJigHandleGet(handle).Sampler(DrawJigHandleGet(handle).Prompts);
        *(sbyte*)((nint)jig + 24) = 0;
        // OK maps to kNormal, NoChange to kNoChange and Cancel to kCancel. Any other status falls
        // through to kOther.
        if (status == LanlaZa.EditorInput.SamplerStatus.OK)
        {
            return IcEdJig.DragStatus.kNormal;
        }
        if (status == LanlaZa.EditorInput.SamplerStatus.NoChange)
        {
            return IcEdJig.DragStatus.kNoChange;
        }
        if (status == LanlaZa.EditorInput.SamplerStatus.Cancel)
        {
            return IcEdJig.DragStatus.kCancel;
        }
        return IcEdJig.DragStatus.kOther;
    }

    /// <summary>
    /// These delegates are marked Cdecl, so the function pointers made from them use that
    /// convention. Each signature has to match the slot it fills.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private unsafe delegate IcEdJig.DragStatus DrawJigSamplerCallback(IcMgDrawJig* jig);

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    private unsafe delegate bool DrawJigWorldDrawCallback(IcMgDrawJig* jig, OdGiWorldDraw* pWd);

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private unsafe delegate void DrawJigViewportDrawCallback(IcMgDrawJig* jig, OdGiViewportDraw* pVd);

    /// <summary>
    /// What the host calls on an IcMgDrawJig during a drag, in the slot order the host declares.
    /// </summary>
    private static unsafe readonly void* DrawJigTable = CreateCallbackTable(
        new DrawJigSamplerCallback(DrawJigSampler),
        new DrawJigWorldDrawCallback(DrawJigWorldDraw),
        new DrawJigViewportDrawCallback(DrawJigViewportDraw));

    /// <summary>
    /// The IcMgDrawJig constructor: callback table first, no objects list at 12, the DrawJig's
    /// handle at 20 and the first-time flag at 24 set.
    /// </summary>
    internal static unsafe IcMgDrawJig* IcMgDrawJigCtor(IcMgDrawJig* jig, LanlaZa.EditorInput.DrawJig objDrawJig)
    {
        *(void**)jig = DrawJigTable;
        *(int*)((nint)jig + 12) = 0;
        // The handle has to be created before DrawJigHandleSet, which reads the GCHandle value
        // that DrawJigHandleCreate stores at offset 20.
        DrawJigHandleCreate((DrawJigHandle*)((nint)jig + 20));
        DrawJigHandleSet((DrawJigHandle*)((nint)jig + 20), objDrawJig);
        *(byte*)((nint)jig + 24) = 1;
        return jig;
    }

    /// <summary>
    /// The IcMgDrawJig destructor: frees the DrawJig's handle and the jig's memory.
    /// </summary>
    internal static unsafe void DeleteDrawJig(IcMgDrawJig* jig)
    {
        // The handle lives inside the jig's memory, so it is freed first; once OperatorDelete
        // runs, the slot at 20 can no longer be read.
        DrawJigHandleFree((DrawJigHandle*)((nint)jig + 20));
        OperatorDelete(jig);
    }

    /// <summary>
    /// Returns the pointer at offset 12. IcMgDrawJigCtor writes zero there, so this is null unless
    /// something else stores a list.
    /// </summary>
    internal static unsafe IcEdObjectsListDrawable* DrawJigObjectsList(IcMgDrawJig* jig)
    {
        return (IcEdObjectsListDrawable*)*(int*)((nint)jig + 12);
    }

    /// <summary>
    /// Always null; the jig is not read.
    /// </summary>
    internal static unsafe OdDbEntity* DrawJigGetEntityAt(IcMgDrawJig* jig)
    {
        return null;
    }

    /// <summary>
    /// The pointer field is zeroed before cpa runs, so cpa never sees leftover bytes from the
    /// storage.
    /// </summary>
    internal static unsafe eq* InitPointPtr(eq* ptr, OdBaseObjectPtr* pObject)
    {
        *(int*)ptr = 0;
        cpa(ptr, *(int*)pObject);
        return ptr;
    }

    /// <summary>
    /// Leaves the reference holding a zero pointer.
    /// </summary>
    internal static unsafe PointRef* InitPointRef(PointRef* pointRef)
    {
        *(int*)pointRef = 0;
        return pointRef;
    }

    /// <summary>
    /// Same pattern as InitPointPtr: the field is zeroed, then cpe receives the 4-byte pointer read
    /// from pObject.
    /// </summary>
    internal static unsafe PointRef* InitPointRef(PointRef* pointRef, OdRxObjectPtr* pObject)
    {
        *(int*)pointRef = 0;
        cpe(pointRef, *(int*)pObject);
        return pointRef;
    }

    /// <summary>
    /// Passes the 4-byte pointer stored in the other PointRef to cpd. The OdDbPoint overload below
    /// passes the object directly instead.
    /// </summary>
    internal static unsafe PointRef* AssignPointRef(PointRef* pointRef, PointRef* pObject)
    {
        cpd(pointRef, *(int*)pObject);
        return pointRef;
    }

    internal static unsafe PointRef* AssignPointRef(PointRef* pointRef, OdDbPoint* pObject)
    {
        cpd(pointRef, pObject);
        return pointRef;
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value in the 4-byte slot. The
    /// managed object is attached later through DrawJigHandleSet, and a normal handle keeps its
    /// target from being collected until Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe DrawJigHandle* DrawJigHandleCreate(DrawJigHandle* handle)
    {
        System.IntPtr pointer;

        pointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle and writes zero to the slot. After this, DrawJigHandleGet and
    /// DrawJigHandleSet must not be used on the slot until DrawJigHandleCreate runs again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DrawJigHandleFree(DrawJigHandle* handle)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle. The handle value in the slot does not change, so
    /// every reader of the slot sees the new object.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DrawJigHandle* DrawJigHandleSet(DrawJigHandle* handle, LanlaZa.EditorInput.DrawJig t)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Returns the current target cast to DrawJig. A handle whose target was never set gives null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe LanlaZa.EditorInput.DrawJig DrawJigHandleGet(DrawJigHandle* handle)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (LanlaZa.EditorInput.DrawJig)gcHandle.Target;
    }

    /// <summary>
    /// Reads the first 4 bytes of the reference as the point it holds.
    /// </summary>
    internal static unsafe OdDbPoint* PointRefGet(PointRef* pointRef)
    {
        return (OdDbPoint*)*(int*)pointRef;
    }

    /// <summary>
    /// Allocates 72 bytes for the native entity jig; if IcMgEntityJigCtor throws, the finally block
    /// frees the raw memory.
    /// </summary>
    internal static unsafe IcMgEntityJig* CreateEntityJig(OdDbEntity* objEntity, LanlaZa.EditorInput.EntityJig objEntityJig)
    {
        IcMgEntityJig* memory;
        IcMgEntityJig* jig;
        bool bNoException;

        // The 72 bytes cover every field the constructor writes, the last being the flag byte at
        // 64.
        memory = (IcMgEntityJig*)cmp(72u);
        bNoException = false;
        try
        {
            if (memory != null)
            {
                jig = IcMgEntityJigCtor(memory, objEntity, objEntityJig);
            }
            else
            {
                jig = null;
            }
            bNoException = true;
        }
        finally
        {
            if (!bNoException)
            {
                OperatorDelete(memory);
            }
        }
        return jig;
    }

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private unsafe delegate IcEdJig.DragStatus EntityJigSamplerCallback(IcMgEntityJig* jig);

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    private unsafe delegate bool EntityJigUpdateCallback(IcMgEntityJig* jig);

    /// <summary>
    /// What the host calls on an IcMgEntityJig during a drag, in the slot order the host
    /// declares.
    /// </summary>
    private static unsafe readonly void* EntityJigTable = CreateCallbackTable(
        new EntityJigSamplerCallback(EntityJigSampler),
        new EntityJigUpdateCallback(EntityJigUpdate));

    /// <summary>
    /// The IcMgEntityJig constructor: callback table first, the entity at 12, the EntityJig's
    /// handle at 56, no user control at 60 and the first-time flag at 64 set.
    /// </summary>
    internal static unsafe IcMgEntityJig* IcMgEntityJigCtor(IcMgEntityJig* jig, OdDbEntity* objEntity, LanlaZa.EditorInput.EntityJig objEntityJig)
    {
        *(void**)jig = EntityJigTable;
        *(nint*)((nint)jig + 12) = (nint)objEntity;
        // As with the draw jig, the handle is created before it is set, because EntityJigHandleSet
        // reads the GCHandle value written at 56.
        EntityJigHandleCreate((EntityJigHandle*)((nint)jig + 56));
        EntityJigHandleSet((EntityJigHandle*)((nint)jig + 56), objEntityJig);
        // The user-control field starts at zero for every new jig.
        EntityJigSetUserControl(jig, 0);
        *(byte*)((nint)jig + 64) = 1;
        return jig;
    }

    /// <summary>
    /// The IcMgEntityJig destructor: frees the EntityJig's handle and the jig's memory.
    /// </summary>
    internal static unsafe void DeleteEntityJig(IcMgEntityJig* jig)
    {
        // The handle at 56 sits inside the jig's memory, so it is freed before the memory.
        EntityJigHandleFree((EntityJigHandle*)((nint)jig + 56));
        OperatorDelete(jig);
    }

    /// <summary>
    /// Reads the int at 60, the field that EntityJigSetUserControl writes.
    /// </summary>
    internal static unsafe int EntityJigUserControl(IcMgEntityJig* jig)
    {
        return *(int*)((nint)jig + 60);
    }

    internal static unsafe void EntityJigSetUserControl(IcMgEntityJig* jig, int intUserControl)
    {
        *(int*)((nint)jig + 60) = intUserControl;
    }

    /// <summary>
    /// Uses the same first-time flag handling and status mapping as DrawJigSampler, with the flag
    /// byte at 64 and the handle at 56.
    /// </summary>
    internal static unsafe IcEdJig.DragStatus EntityJigSampler(IcMgEntityJig* jig)
    {
        LanlaZa.EditorInput.SamplerStatus status;
        EntityJigHandle* handle;

        handle = (EntityJigHandle*)((nint)jig + 56);
        EntityJigHandleGet(handle).Prompts.FirstTime = *(byte*)((nint)jig + 64) != 0;
        status = EntityJigHandleGet(handle).Sampler(EntityJigHandleGet(handle).Prompts);
        *(sbyte*)((nint)jig + 64) = 0;
        if (status == LanlaZa.EditorInput.SamplerStatus.OK)
        {
            return IcEdJig.DragStatus.kNormal;
        }
        if (status == LanlaZa.EditorInput.SamplerStatus.NoChange)
        {
            return IcEdJig.DragStatus.kNoChange;
        }
        if (status == LanlaZa.EditorInput.SamplerStatus.Cancel)
        {
            return IcEdJig.DragStatus.kCancel;
        }
        return IcEdJig.DragStatus.kOther;
    }

    /// <summary>
    /// The managed Update result goes back to the host unchanged, as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EntityJigUpdate(IcMgEntityJig* jig)
    {
        return EntityJigHandleGet((EntityJigHandle*)((nint)jig + 56)).Update();
    }

    /// <summary>
    /// Returns the entity pointer that IcMgEntityJigCtor stored at offset 12.
    /// </summary>
    internal static unsafe OdDbEntity* EntityJigGetEntity(IcMgEntityJig* jig)
    {
        return (OdDbEntity*)*(int*)((nint)jig + 12);
    }

    /// <summary>
    /// crl is called first, with the shared container before container. The shared container's
    /// address is then stored at offset 36 of container.
    /// </summary>
    internal static unsafe void AttachSharedContainer(dh* container, dh* sharedContainer)
    {
        crl(sharedContainer, container);
        *(int*)((nint)container + 36) = (int)sharedContainer;
    }

    /// <summary>
    /// The entity jig handle helpers follow the same GCHandle rules as the DrawJig ones, but cast
    /// the target to EntityJig.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe EntityJigHandle* EntityJigHandleCreate(EntityJigHandle* handle)
    {
        System.IntPtr pointer;

        pointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void EntityJigHandleFree(EntityJigHandle* handle)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe EntityJigHandle* EntityJigHandleSet(EntityJigHandle* handle, LanlaZa.EditorInput.EntityJig t)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Gives null if EntityJigHandleSet has not stored an EntityJig in the handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe LanlaZa.EditorInput.EntityJig EntityJigHandleGet(EntityJigHandle* handle)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (LanlaZa.EditorInput.EntityJig)gcHandle.Target;
    }

    /// <summary>
    /// Copies _Rhs into target through __ExceptionPtrCopy and returns target for chaining.
    /// </summary>
    internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* target, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(target, _Rhs);
        return target;
    }

    /// <summary>
    /// Both 4-byte words of the iterator are zeroed before cro runs, so cro starts from zeros
    /// rather than leftover bytes.
    /// </summary>
    internal static unsafe std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* iterator, std._Iterator_base12* _Right)
    {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        cro(iterator, _Right);
        return iterator;
    }

    internal static unsafe void OrphanIterator(std._Iterator_base12* iterator)
    {
    }

    /// <summary>
    /// source is not read; target is returned unchanged.
    /// </summary>
    internal static unsafe std.agn* AssignAllocator(std.agn* target, std.agn* source)
    {
        return target;
    }

    /// <summary>
    /// Points the notifier's document handle at offset 8 to the newly activated document. Every
    /// editor notification below reads that handle to decide where events go.
    /// </summary>
    internal static unsafe void EditorDocumentActivated(LanlaZa.ApplicationServices.EditorReactors* notifier, LanlaZa.ApplicationServices.Document objDocument)
    {
        DocumentHandleSet((DocumentHandle*)((nint)notifier + 8), objDocument);
    }

    /// <summary>
    /// Each editor notification fires only while the document is active, and needs a document
    /// already set through the activation call; otherwise DocumentHandleGet returns null. Names are
    /// copied into managed strings with new string on the chars from cwk, which reads up to the
    /// first zero char.
    /// </summary>
    internal static unsafe void EditorLayoutSwitching(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* oldLayoutName, OdString* newLayoutName)
    {
        DocumentHandle* handle;
        string newName;
        string oldName;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            oldName = new string(cwk(oldLayoutName));
            newName = new string(cwk(newLayoutName));
            DocumentHandleGet(handle).FireLayoutSwitching(new LanlaZa.ApplicationServices.LayoutSwitchingEventArgs(oldName, newName));
        }
    }

    /// <summary>
    /// Same pattern as EditorLayoutSwitching, with only the new layout name passed on.
    /// </summary>
    internal static unsafe void EditorLayoutSwitched(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* newLayoutName)
    {
        DocumentHandle* handle;
        string newName;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            newName = new string(cwk(newLayoutName));
            DocumentHandleGet(handle).FireLayoutSwitched(new LanlaZa.ApplicationServices.LayoutSwitchedEventArgs(newName));
        }
    }

    /// <summary>
    /// The command name is copied and wrapped in CommandEventArgs. CommandEnded, CommandCancelled
    /// and CommandFailed below use the same event-args type.
    /// </summary>
    internal static unsafe void EditorCommandWillStart(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* cmdStr)
    {
        DocumentHandle* handle;
        string command;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            command = new string(cwk(cmdStr));
            DocumentHandleGet(handle).FireCommandWillStart(new LanlaZa.ApplicationServices.CommandEventArgs(command));
        }
    }

    internal static unsafe void EditorCommandEnded(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* cmdStr)
    {
        DocumentHandle* handle;
        string command;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            command = new string(cwk(cmdStr));
            DocumentHandleGet(handle).FireCommandEnded(new LanlaZa.ApplicationServices.CommandEventArgs(command));
        }
    }

    internal static unsafe void EditorCommandCancelled(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* cmdStr)
    {
        DocumentHandle* handle;
        string command;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            command = new string(cwk(cmdStr));
            DocumentHandleGet(handle).FireCommandCancelled(new LanlaZa.ApplicationServices.CommandEventArgs(command));
        }
    }

    internal static unsafe void EditorCommandFailed(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* cmdStr)
    {
        DocumentHandle* handle;
        string command;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            command = new string(cwk(cmdStr));
            DocumentHandleGet(handle).FireCommandFailed(new LanlaZa.ApplicationServices.CommandEventArgs(command));
        }
    }

    /// <summary>
    /// Unknown commands use their own UnknownCommandEventArgs rather than CommandEventArgs.
    /// </summary>
    internal static unsafe void EditorUnknownCommand(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* strCommand)
    {
        DocumentHandle* handle;
        string command;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            command = new string(cwk(strCommand));
            DocumentHandleGet(handle).FireUnknownCommand(new LanlaZa.ApplicationServices.UnknownCommandEventArgs(command));
        }
    }

    /// <summary>
    /// Carries no payload, so the document receives a fresh empty EventArgs.
    /// </summary>
    internal static unsafe void EditorViewChanged(LanlaZa.ApplicationServices.EditorReactors* notifier)
    {
        DocumentHandle* handle;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            DocumentHandleGet(handle).FireViewChanged(new System.EventArgs());
        }
    }

    /// <summary>
    /// Always answers true, without reading the notifier or the document.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EditorTranslateCommand(LanlaZa.ApplicationServices.EditorReactors* notifier)
    {
        return true;
    }

    /// <summary>
    /// Only the first line of the LISP text is copied and passed to the document.
    /// </summary>
    internal static unsafe void EditorLispWillStart(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* firstLine)
    {
        DocumentHandle* handle;
        string line;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            line = new string(cwk(firstLine));
            DocumentHandleGet(handle).FireLispWillStart(new LanlaZa.ApplicationServices.LispWillStartEventArgs(line));
        }
    }

    /// <summary>
    /// Like EditorLispCancelled and EditorImpliedSelectionChanged, this passes an empty EventArgs
    /// and fires only for an active document.
    /// </summary>
    internal static unsafe void EditorLispEnded(LanlaZa.ApplicationServices.EditorReactors* notifier)
    {
        DocumentHandle* handle;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            DocumentHandleGet(handle).FireLispEnded(new System.EventArgs());
        }
    }

    internal static unsafe void EditorLispCancelled(LanlaZa.ApplicationServices.EditorReactors* notifier)
    {
        DocumentHandle* handle;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            DocumentHandleGet(handle).FireLispCancelled(new System.EventArgs());
        }
    }

    internal static unsafe void EditorImpliedSelectionChanged(LanlaZa.ApplicationServices.EditorReactors* notifier)
    {
        DocumentHandle* handle;

        handle = (DocumentHandle*)((nint)notifier + 8);
        if (DocumentHandleGet(handle).IsActive)
        {
            DocumentHandleGet(handle).FireImpliedSelectionChanged(new System.EventArgs());
        }
    }

    /// <summary>
    /// Does for document reactors what EditorDocumentActivated does for editor reactors: the
    /// document handle sits at offset 8.
    /// </summary>
    internal static unsafe void DocumentReactorDocumentActivated(LanlaZa.ApplicationServices.DocumentReactors* notifier, LanlaZa.ApplicationServices.Document objDocument)
    {
        DocumentHandleSet((DocumentHandle*)((nint)notifier + 8), objDocument);
    }

    /// <summary>
    /// Bit 0 of flags means the memory is freed as well; without it only DocumentReactorsHolderDtor
    /// runs and the storage stays with the caller.
    /// </summary>
    internal static unsafe void* DeleteDocumentReactorsHolder(LanlaZa.ApplicationServices.DocumentReactorsHolder* holder, uint flags)
    {
        DocumentReactorsHolderDtor(holder);
        if ((flags & 1u) != 0u)
        {
            delete(holder);
        }
        // The same address is returned whether or not the memory was freed. When bit 0 was set,
        // the caller must not read through it.
        return holder;
    }

    /// <summary>
    /// Same flag rule as the document holder: EditorReactorsHolderDtor always runs, and the memory
    /// is freed only when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeleteEditorReactorsHolder(LanlaZa.ApplicationServices.EditorReactorsHolder* holder, uint flags)
    {
        EditorReactorsHolderDtor(holder);
        if ((flags & 1u) != 0u)
        {
            delete(holder);
        }
        return holder;
    }

    /// <summary>
    /// The destructor of a document reactors holder: unregisters its DocumentReactors from the
    /// document, frees their document handle and deletes them.
    /// </summary>
    internal static unsafe void DocumentReactorsHolderDtor(LanlaZa.ApplicationServices.DocumentReactorsHolder* holder)
    {
        LanlaZa.ApplicationServices.DocumentReactors* reactors;

        reactors = *(LanlaZa.ApplicationServices.DocumentReactors**)holder;
        // The document is read from the handle before DocumentHandleFree, because afterwards the
        // slot is zero and no longer reaches it. Its GetImpObj result is what the reactors are
        // removed from.
        icApDocRemoveReactor(DocumentHandleGet((DocumentHandle*)((nint)reactors + 8)).GetImpObj(), reactors);
        DocumentHandleFree((DocumentHandle*)((nint)reactors + 8));
        // The reactors object is deleted last, because the handle freed above lives inside it at
        // offset 8.
        delete(reactors);
    }

    /// <summary>
    /// The destructor of an editor reactors holder: unregisters its EditorReactors from the
    /// editor, frees their document handle and deletes them.
    /// </summary>
    internal static unsafe void EditorReactorsHolderDtor(LanlaZa.ApplicationServices.EditorReactorsHolder* holder)
    {
        LanlaZa.ApplicationServices.EditorReactors* reactors;

        reactors = *(LanlaZa.ApplicationServices.EditorReactors**)holder;
        // The EditorReactors pointer is passed to icEditorRemoveReactor as an IcEditorReactor
        // without adjustment. It is unregistered before its handle and memory go away.
        icEditorRemoveReactor((IcEditorReactor*)reactors);
        DocumentHandleFree((DocumentHandle*)((nint)reactors + 8));
        delete(reactors);
    }

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private unsafe delegate void EditorCallback(LanlaZa.ApplicationServices.EditorReactors* notifier);

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private unsafe delegate void EditorNameCallback(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* name);

    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
    private unsafe delegate void EditorTwoNamesCallback(LanlaZa.ApplicationServices.EditorReactors* notifier, OdString* oldName, OdString* newName);

    /// <summary>
    /// The notifications the host calls on an EditorReactors object, in the slot order the host
    /// declares.
    /// </summary>
    internal static unsafe readonly void* EditorReactorsTable = CreateCallbackTable(
        new EditorTwoNamesCallback(EditorLayoutSwitching),
        new EditorNameCallback(EditorLayoutSwitched),
        new EditorNameCallback(EditorCommandWillStart),
        new EditorNameCallback(EditorCommandEnded),
        new EditorNameCallback(EditorCommandCancelled),
        new EditorNameCallback(EditorCommandFailed),
        new EditorNameCallback(EditorUnknownCommand),
        new EditorNameCallback(EditorLispWillStart),
        new EditorCallback(EditorLispEnded),
        new EditorCallback(EditorLispCancelled),
        new EditorCallback(EditorViewChanged),
        new EditorCallback(EditorImpliedSelectionChanged));

    /// <summary>
    /// The fields at 16 and 20 are zeroed before cjs and StringAssign run. The size therefore
    /// starts at 0, and the value at 20 is below 8, which StringEos and StringInside read as inline
    /// characters. cjs(false, 0) runs next, then StringAssign takes the text at _Ptr.
    /// </summary>
    internal static unsafe std.wstring* ConstructString(std.wstring* str, char* _Ptr)
    {
        *(int*)((nint)str + 16) = 0;
        *(int*)((nint)str + 20) = 0;
        cjs(str, false, 0u);
        StringAssign(str, _Ptr);
        return str;
    }

    /// <summary>
    /// Calls cjs with true and 0, where ConstructString passes false.
    /// </summary>
    internal static unsafe void TidyString(std.wstring* str)
    {
        cjs(str, true, 0u);
    }

    /// <summary>
    /// Starts the pointer at zero, which EditorReactorsPtrGet returns as null.
    /// </summary>
    internal static unsafe EditorReactorsPtr* InitEditorReactorsPtr(EditorReactorsPtr* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    /// <summary>
    /// Copies go through cve. This overload passes the 4-byte value stored in the other pointer;
    /// the next one passes the object itself.
    /// </summary>
    internal static unsafe EditorReactorsPtr* CopyEditorReactorsPtr(EditorReactorsPtr* ptr, EditorReactorsPtr* pObject)
    {
        cve(ptr, *(int*)pObject);
        return ptr;
    }

    internal static unsafe EditorReactorsPtr* CopyEditorReactorsPtr(EditorReactorsPtr* ptr, LanlaZa.ApplicationServices.EditorReactors* pObject)
    {
        cve(ptr, pObject);
        return ptr;
    }

    internal static unsafe LanlaZa.ApplicationServices.EditorReactors* EditorReactorsPtrGet(EditorReactorsPtr* ptr)
    {
        return (LanlaZa.ApplicationServices.EditorReactors*)*(int*)ptr;
    }

    /// <summary>
    /// Get and Arrow read the same field and return the same pointer.
    /// </summary>
    internal static unsafe LanlaZa.ApplicationServices.EditorReactors* EditorReactorsPtrArrow(EditorReactorsPtr* ptr)
    {
        return (LanlaZa.ApplicationServices.EditorReactors*)*(int*)ptr;
    }

    internal static unsafe DocumentReactorsPtr* InitDocumentReactorsPtr(DocumentReactorsPtr* ptr)
    {
        *(int*)ptr = 0;
        return ptr;
    }

    /// <summary>
    /// Same pattern as the editor pointers, with cvh in place of cve.
    /// </summary>
    internal static unsafe DocumentReactorsPtr* CopyDocumentReactorsPtr(DocumentReactorsPtr* ptr, DocumentReactorsPtr* pObject)
    {
        cvh(ptr, *(int*)pObject);
        return ptr;
    }

    internal static unsafe DocumentReactorsPtr* CopyDocumentReactorsPtr(DocumentReactorsPtr* ptr, LanlaZa.ApplicationServices.DocumentReactors* pObject)
    {
        cvh(ptr, pObject);
        return ptr;
    }

    internal static unsafe LanlaZa.ApplicationServices.DocumentReactors* DocumentReactorsPtrGet(DocumentReactorsPtr* ptr)
    {
        return (LanlaZa.ApplicationServices.DocumentReactors*)*(int*)ptr;
    }

    internal static unsafe LanlaZa.ApplicationServices.DocumentReactors* DocumentReactorsPtrArrow(DocumentReactorsPtr* ptr)
    {
        return (LanlaZa.ApplicationServices.DocumentReactors*)*(int*)ptr;
    }

    /// <summary>
    /// The document handle follows the same GCHandle rules as the jig handles. Its target is filled
    /// by DocumentHandleSet from the two activation callbacks.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe DocumentHandle* DocumentHandleCreate(DocumentHandle* handle)
    {
        System.IntPtr pointer;

        pointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DocumentHandleFree(DocumentHandle* handle)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe DocumentHandle* DocumentHandleSet(DocumentHandle* handle, LanlaZa.ApplicationServices.Document t)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Returns null until an activation callback has set a document.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe LanlaZa.ApplicationServices.Document DocumentHandleGet(DocumentHandle* handle)
    {
        System.IntPtr pointer;
        System.Runtime.InteropServices.GCHandle gcHandle;

        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (LanlaZa.ApplicationServices.Document)gcHandle.Target;
    }

    /// <summary>
    /// Reads the first 4 bytes of the editor pointer as the editor.
    /// </summary>
    internal static unsafe IcEditor* GetEditor(EditorPtr* terminal)
    {
        return (IcEditor*)*(int*)terminal;
    }

    /// <summary>
    /// Reactors keep their counter at offset 12, where jigs keep theirs at 4. The AddRef and
    /// counter functions below pass that address to fwk and fwz.
    /// </summary>
    internal static unsafe void EditorReactorAddRef(ahl* reactor)
    {
        fwk((OdRefCounter*)((nint)reactor + 12));
    }

    internal static unsafe int EditorReactorReferenceCounter(ahl* reactor)
    {
        return fwz((OdRefCounter*)((nint)reactor + 12));
    }

    internal static unsafe void DocumentReactorAddRef(ahm* reactor)
    {
        fwk((OdRefCounter*)((nint)reactor + 12));
    }

    internal static unsafe int DocumentReactorReferenceCounter(ahm* reactor)
    {
        return fwz((OdRefCounter*)((nint)reactor + 12));
    }

    /// <summary>
    /// Zeroes the fields at 16 and 20 of data. str is not read.
    /// </summary>
    internal static unsafe std.rp* InitConstIteratorData(std.rp* data, std.ro* str)
    {
        *(int*)((nint)data + 16) = 0;
        *(int*)((nint)data + 20) = 0;
        return data;
    }

    /// <summary>
    /// Stores pObject directly. mode is not read, and no add-ref call is made.
    /// </summary>
    internal static unsafe EditorReactorsPtr* InitEditorReactorsPtr(EditorReactorsPtr* ptr, LanlaZa.ApplicationServices.EditorReactors* pObject, OdRxObjMod mode)
    {
        *(int*)ptr = (int)pObject;
        return ptr;
    }

    /// <summary>
    /// Returns the stored pointer; nothing is created here.
    /// </summary>
    internal static unsafe LanlaZa.ApplicationServices.EditorReactors* EditorReactorsPtrCreate(EditorReactorsPtr* ptr)
    {
        return (LanlaZa.ApplicationServices.EditorReactors*)*(int*)ptr;
    }

    internal static unsafe DocumentReactorsPtr* InitDocumentReactorsPtr(DocumentReactorsPtr* ptr, LanlaZa.ApplicationServices.DocumentReactors* pObject, OdRxObjMod mode)
    {
        *(int*)ptr = (int)pObject;
        return ptr;
    }

    internal static unsafe LanlaZa.ApplicationServices.DocumentReactors* DocumentReactorsPtrCreate(DocumentReactorsPtr* ptr)
    {
        return (LanlaZa.ApplicationServices.DocumentReactors*)*(int*)ptr;
    }

    internal static unsafe void ReactorOperatorDeleteArray(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void ReactorOperatorDelete(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void ReleaseDocumentReactorsPtr(ahl* ptr)
    {
        cts((LanlaZa.ApplicationServices.DocumentReactors*)ptr);
    }

    internal static unsafe void ReleaseEditorReactorsPtr(ahm* ptr)
    {
        ctb((LanlaZa.ApplicationServices.EditorReactors*)ptr);
    }

    /// <summary>
    /// Same two zeroed fields as InitConstIteratorData, with no source argument.
    /// </summary>
    internal static unsafe std.rq* InitIteratorData(std.rq* data)
    {
        *(int*)((nint)data + 16) = 0;
        *(int*)((nint)data + 20) = 0;
        return data;
    }

    internal static unsafe void StringOperatorDeleteArray(void* p)
    {
        odrxFree(p);
    }

    internal static unsafe void StringOperatorDelete(void* p)
    {
        odrxFree(p);
    }

    /// <summary>
    /// Constructs an IcString holding the text in the storage, which is one pointer long.
    /// </summary>
    internal static unsafe IcString* IcStringCreate(System.IntPtr* storage, string text)
    {
        IcString* str;

        // The caller's storage is used in place as the IcString, so the returned pointer is valid
        // only while that storage lives.
        str = (IcString*)storage;
        // text is pinned only inside the fixed block, so chars is valid for the fxw call and not
        // after it.
        fixed (char* chars = text)
        {
            fxw(str, chars);
        }
        return str;
    }

    /// <summary>
    /// Returns the text of an IcString and destroys it.
    /// </summary>
    internal static unsafe string IcStringRelease(IcString* str)
    {
        string text;

        // The text is copied into a managed string before fxx runs, so the returned string does
        // not depend on str afterwards.
        text = new string(str->c_str());
        fxx(str);
        return text;
    }

    /// <summary>
    /// A result buffer holds the link to the next one, its type, then its value, each aligned
    /// for a pointer.
    /// </summary>
    internal static unsafe sds_resbuf* ResbufNext(sds_resbuf* rb)
    {
        return *(sds_resbuf**)rb;
    }

    /// <summary>
    /// The type follows the next link. On a 64-bit process it is at byte 8, on a 32-bit one at byte
    /// 4.
    /// </summary>
    internal static unsafe short ResbufType(sds_resbuf* rb)
    {
        return *(short*)((nint)rb + sizeof(nint));
    }

    /// <summary>
    /// Returns the address of the value itself, at byte 16 on a 64-bit process or 8 on a 32-bit
    /// one. The caller reads it according to ResbufType.
    /// </summary>
    internal static unsafe void* ResbufValue(sds_resbuf* rb)
    {
        return (void*)((nint)rb + 2 * sizeof(nint));
    }

    /// <summary>
    /// Reads the first 4 bytes of the OdString as its data pointer.
    /// </summary>
    internal static unsafe OdStringData* GetStringData(OdString* str)
    {
        return (OdStringData*)*(int*)str;
    }
}
