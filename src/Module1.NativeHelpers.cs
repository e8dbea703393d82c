/*
 * Thin helpers that read and write native CAD, ATL and standard-library structures through raw
 * pointers at fixed byte offsets. Most stored pointers are read as 4-byte ints. Value types such
 * as points, vectors and extents are copied field by field, with doubles at 8-byte steps.
 * Reference-counted arrays are copied by sharing one buffer, whose header sits 16 bytes before the
 * data pointer, and raising its count. String helpers measure a null-terminated input and pass its
 * length to StringAssign or WideStringAssign. Cleanup work is queued through _atexit_m so that it
 * runs when the module unloads.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::Teigha.Colors;
using global::Teigha.Geometry;
using global::Teigha.Runtime;

internal partial class Module1
{
	/// <summary>
	/// Returns the first four bytes of the holder as the object address, so a holder whose field is
	/// 0 yields null.
	/// </summary>
	internal static unsafe OdRxObject* OdRxObjectPtrGet(OdRxObjectPtr* c)
	{
		return (OdRxObject*)(*(int*)c);
	}

	/// <summary>
	/// Zeroes the pointer field so the holder starts empty; the caller supplies the storage and
	/// gets the same address back.
	/// </summary>
	internal static unsafe OdBaseObjectPtr* OdBaseObjectPtrCtor(OdBaseObjectPtr* c)
	{
		*(int*)c = 0;
		return c;
	}

	/// <summary>
	/// The handle is one 8-byte value, copied whole as a long.
	/// </summary>
	[SpecialName]
	internal static unsafe OdDbHandle* OdDbHandleAssign(OdDbHandle* c, OdDbHandle* value)
	{
		*(long*)c = *(long*)value;
		return c;
	}

	/// <summary>
	/// Copies x and y, the doubles at offsets 0 and 8, and returns c so that assignments can be
	/// chained.
	/// </summary>
	[SpecialName]
	internal static unsafe OdGeVector2d* OdGeVector2dAssign(OdGeVector2d* c, OdGeVector2d* source)
	{
		*(double*)c = *(double*)source;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)source + 8);
		return c;
	}

	/// <summary>
	/// Same as the 2D copy plus z at offset 16, so the vector is 24 bytes.
	/// </summary>
	[SpecialName]
	internal static unsafe OdGeVector3d* OdGeVector3dAssign(OdGeVector3d* c, OdGeVector3d* source)
	{
		*(double*)c = *(double*)source;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)source + 8);
		*(double*)((IntPtr)c + 16) = *(double*)((IntPtr)source + 16);
		return c;
	}

	[SpecialName]
	internal static unsafe OdGePoint2d* OdGePoint2dAssign(OdGePoint2d* c, OdGePoint2d* source)
	{
		*(double*)c = *(double*)source;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)source + 8);
		return c;
	}

	/// <summary>
	/// Puts the point at the origin (0, 0, 0).
	/// </summary>
	internal static unsafe OdGePoint3d* OdGePoint3dCtor(OdGePoint3d* c)
	{
		*(double*)c = 0.0;
		*(double*)((IntPtr)c + 8) = 0.0;
		*(double*)((IntPtr)c + 16) = 0.0;
		return c;
	}

	[SpecialName]
	internal static unsafe OdGePoint3d* OdGePoint3dAssign(OdGePoint3d* c, OdGePoint3d* source)
	{
		*(double*)c = *(double*)source;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)source + 8);
		*(double*)((IntPtr)c + 16) = *(double*)((IntPtr)source + 16);
		return c;
	}

	/// <summary>
	/// This and ReleaseArrayMemory both free through odrxFree, so single blocks and array blocks go
	/// back through the same allocator.
	/// </summary>
	internal static unsafe void ReleaseMemory(void* p)
	{
		odrxFree(p);
	}

	internal static unsafe void ReleaseArrayMemory(void* p)
	{
		odrxFree(p);
	}

	/// <summary>
	/// The extents are two points laid end to end: min at bytes 0 to 23 and max at 24 to 47. For
	/// example, max (1, 2, 3) puts 1 at offset 24, 2 at offset 32 and 3 at offset 40.
	/// </summary>
	internal static unsafe OdGeExtents3d* OdGeExtents3dCtor(OdGeExtents3d* c, OdGePoint3d* min, OdGePoint3d* max)
	{
		*(double*)c = *(double*)min;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)min + 8);
		*(double*)((IntPtr)c + 16) = *(double*)((IntPtr)min + 16);
		*(double*)((IntPtr)c + 24) = *(double*)max;
		*(double*)((IntPtr)c + 24 + 8) = *(double*)((IntPtr)max + 8);
		*(double*)((IntPtr)c + 24 + 16) = *(double*)((IntPtr)max + 16);
		return c;
	}

	/// <summary>
	/// Both accessors return addresses inside c, not copies, so writing through them changes the
	/// extents.
	/// </summary>
	internal static unsafe OdGePoint3d* OdGeExtents3dMinPoint(OdGeExtents3d* c)
	{
		return (OdGePoint3d*)c;
	}

	internal static unsafe OdGePoint3d* OdGeExtents3dMaxPoint(OdGeExtents3d* c)
	{
		return (OdGePoint3d*)((IntPtr)c + 24);
	}

	/// <summary>
	/// A color is a single 4-byte value copied whole; the transparency assignment below does the
	/// same.
	/// </summary>
	[SpecialName]
	internal static unsafe OdCmEntityColor* OdCmEntityColorAssign(OdCmEntityColor* c, OdCmEntityColor* color)
	{
		*(int*)c = *(int*)color;
		return c;
	}

	[SpecialName]
	internal static unsafe OdCmTransparency* OdCmTransparencyAssign(OdCmTransparency* c, OdCmTransparency* transparency)
	{
		*(int*)c = *(int*)transparency;
		return c;
	}

	/// <summary>
	/// Stores only the HRESULT, in the first field.
	/// </summary>
	internal static unsafe ATL.CAtlException* CAtlExceptionCtor(ATL.CAtlException* c, int hr)
	{
		*(int*)c = hr;
		return c;
	}

	/// <summary>
	/// Deletes the critical section in place and always returns 0, so a caller cannot learn
	/// anything from the result.
	/// </summary>
	internal static unsafe int CComCriticalSectionTerm(ATL.CComCriticalSection* c)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)c);
		return 0;
	}

	[SpecialName]
	internal static unsafe ATL.CComBSTR* CComBSTRAssign(ATL.CComBSTR* c, ATL.CComBSTR* src)
	{
		char* copy = CComBSTRCopy(src);
		// The string the target held is freed after the copy is made, so assigning an object to
		// itself keeps its string.
		SysFreeString((char*)(*(int*)c));
		*(int*)c = (int)copy;
		// A null source legitimately gives a null copy. Only a non-null source whose copy failed
		// throws, and by then c already holds null because its old string was freed.
		if (*(int*)src != 0 && copy == null)
		{
			AtlThrow(-2147024882);
		}
		return c;
	}

	/// <summary>
	/// Copies by byte length rather than up to the first null, so embedded nulls survive; a null
	/// source returns null without allocating.
	/// </summary>
	internal static unsafe char* CComBSTRCopy(ATL.CComBSTR* c)
	{
		uint bstr = (uint)(*(int*)c);
		if (bstr == 0)
		{
			return null;
		}
		return SysAllocStringByteLen((sbyte*)(*(int*)c), SysStringByteLen((char*)bstr));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CComBSTRIsNull(ATL.CComBSTR* c)
	{
		return *(int*)c == 0;
	}

	[SpecialName]
	internal static unsafe ATL.CComVariant* CComVariantAssign(ATL.CComVariant* c, ATL.CComVariant* varSrc)
	{
		*(short*)c = 0;
		int hr = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
		// On failure the target gets type tag 10 with hr stored at offset 8, so it carries the
		// error code, and then AtlThrow raises hr.
		if (hr < 0)
		{
			*(short*)c = 10;
			*(int*)((IntPtr)c + 8) = hr;
			AtlThrow(hr);
		}
		return c;
	}

	/// <summary>
	/// Unlike the internal copy below, this returns the HRESULT and leaves any failure for the
	/// caller to handle.
	/// </summary>
	internal static unsafe int CComVariantCopyFrom(ATL.CComVariant* c, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)c, pSrc);
	}

	/// <summary>
	/// Marks failure the same way as the assignment does, but it does not zero the target's tag
	/// first, so VariantCopy sees the target's current contents.
	/// </summary>
	internal static unsafe void CComVariantInternalCopy(ATL.CComVariant* c, tagVARIANT* pSrc)
	{
		int hr = VariantCopy((tagVARIANT*)c, pSrc);
		if (hr < 0)
		{
			*(short*)c = 10;
			*(int*)((IntPtr)c + 8) = hr;
			AtlThrow(hr);
		}
	}

	/// <summary>
	/// Closes the handle c held and moves the handle from h into c, leaving h holding 0, so only
	/// one of them owns it. The value is read before h is cleared and written last, so assigning
	/// an object to itself keeps its handle.
	/// </summary>
	[SpecialName]
	internal static unsafe ATL.CHandle* CHandleAssign(ATL.CHandle* c, ATL.CHandle* h)
	{
		void* hObject = (void*)(*(int*)h);
		*(int*)h = 0;
		if (*(int*)c != 0)
		{
			CloseHandle((void*)(*(int*)c));
		}
		*(int*)c = (int)hObject;
		return c;
	}

	internal static unsafe void CHandleAttach(ATL.CHandle* c, void* h)
	{
		*(int*)c = (int)h;
	}

	/// <summary>
	/// Returns the handle and leaves c at 0, so c will not close it; the caller now owns it.
	/// </summary>
	internal static unsafe void* CHandleDetach(ATL.CHandle* c)
	{
		void* handle = (void*)(*(int*)c);
		*(int*)c = 0;
		return handle;
	}

	internal static unsafe ATL.CAtlReleaseManagedClassFactories* CAtlReleaseManagedClassFactoriesCtor(ATL.CAtlReleaseManagedClassFactories* c)
	{
		return c;
	}

	/// <summary>
	/// Queues ReleaseManagedClassFactories to run at module exit through _atexit_m.
	/// </summary>
	internal unsafe static void RegisterModuleCleanup()
	{
		_atexit_m((delegate*<void>)(&ReleaseManagedClassFactories));
	}

	/// <summary>
	/// Runs the function when the AppDomain unloads or the process exits, after every function
	/// registered later; the functions are managed, so the managed uninitializer runs them.
	/// </summary>
	internal unsafe static int _atexit_m(delegate*<void> function)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(delegate { function(); });
		return 0;
	}

	/// <summary>
	/// The module registers no COM class factories, so there are none to release at exit.
	/// </summary>
	internal static void ReleaseManagedClassFactories()
	{
	}

	/// <summary>
	/// The module has no native static objects, so none are destroyed at exit.
	/// </summary>
	internal static void StaticCleanup()
	{
	}

	/// <summary>
	/// Moves all three fields (the key handle, the int at offset 4 and the transaction manager
	/// pointer) from key into c and zeroes them in key, so only c keeps them. All reads happen
	/// before the clears, so assigning an object to itself keeps its values.
	/// </summary>
	[SpecialName]
	internal static unsafe ATL.CRegKey* CRegKeyAssign(ATL.CRegKey* c, ATL.CRegKey* key)
	{
		HKEY__* hKey = (HKEY__*)(*(int*)key);
		int num = *(int*)((IntPtr)key + 4);
		ATL.CAtlTransactionManager* transactionManager = (ATL.CAtlTransactionManager*)(*(int*)((IntPtr)key + 8));
		*(int*)key = 0;
		*(int*)((IntPtr)key + 4) = 0;
		*(int*)((IntPtr)key + 8) = 0;
		*(int*)c = (int)hKey;
		*(int*)((IntPtr)c + 4) = num;
		*(int*)((IntPtr)c + 8) = (int)transactionManager;
		return c;
	}

	/// <summary>
	/// Returns the handle and clears all three fields, so c no longer refers to the key or to the
	/// transaction manager.
	/// </summary>
	internal static unsafe HKEY__* CRegKeyDetach(ATL.CRegKey* c)
	{
		int hKey = *(int*)c;
		*(int*)c = 0;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
		return (HKEY__*)hKey;
	}

	/// <summary>
	/// Stores the handle and resets the other two fields to 0.
	/// </summary>
	internal static unsafe void CRegKeyAttach(ATL.CRegKey* c, HKEY__* hKey)
	{
		*(int*)c = (int)hKey;
		*(int*)((IntPtr)c + 4) = 0;
		*(int*)((IntPtr)c + 8) = 0;
	}

	/// <summary>
	/// Runtime, system and ios failure errors are destroyed through the base exception destructor
	/// alone.
	/// </summary>
	internal static unsafe void RuntimeErrorDtor(std.runtime_error* c)
	{
		ExceptionDtor((std.exception*)c);
	}

	[SpecialName]
	internal static unsafe OdGeScale3d* OdGeScale3dAssign(OdGeScale3d* c, OdGeScale3d* source)
	{
		*(double*)c = *(double*)source;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)source + 8);
		*(double*)((IntPtr)c + 16) = *(double*)((IntPtr)source + 16);
		return c;
	}

	/// <summary>
	/// Categories compare by address, so two distinct category objects are unequal even if they
	/// describe the same errors.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ErrorCategoryEquals(std.error_category* c, std.error_category* _Right)
	{
		return c == _Right;
	}

	/// <summary>
	/// An error code is a 4-byte value followed by a 4-byte category pointer at offset 4; this
	/// accessor and the category accessor read those two fields.
	/// </summary>
	internal static unsafe int ErrorCodeValue(std.error_code* c)
	{
		return *(int*)c;
	}

	internal static unsafe std.error_category* ErrorCodeCategory(std.error_code* c)
	{
		return (std.error_category*)(*(int*)((IntPtr)c + 4));
	}

	internal static unsafe std.error_condition* ErrorConditionCtor(std.error_condition* c, int _Val, std.error_category* _Cat)
	{
		*(int*)c = _Val;
		*(int*)((IntPtr)c + 4) = (int)_Cat;
		return c;
	}

	internal static unsafe int ErrorConditionValue(std.error_condition* c)
	{
		return *(int*)c;
	}

	internal static unsafe std.error_category* ErrorConditionCategory(std.error_condition* c)
	{
		return (std.error_category*)(*(int*)((IntPtr)c + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ErrorConditionEquals(std.error_condition* c, std.error_condition* _Right)
	{
		bool result;
		// Both the category pointer and the value must match. For example, value 2 in two
		// different categories compares false.
		if (*(int*)((IntPtr)c + 4) == *(int*)((IntPtr)_Right + 4) && *(int*)c == *(int*)_Right)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Writes _Errval and this category into the caller's storage d, then returns d.
	/// </summary>
	internal static unsafe std.error_condition* ErrorCategoryDefaultErrorCondition(std.error_category* c, std.error_condition* d, int _Errval)
	{
		*(int*)d = _Errval;
		*(int*)((IntPtr)d + 4) = (int)c;
		return d;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ErrorCategoryEquivalent(std.error_category* c, std.error_code* _Code, int _Errval)
	{
		bool result;
		// True only when the code belongs to this same category object and its value equals
		// _Errval.
		if ((int)c == *(int*)((IntPtr)_Code + 4) && *(int*)_Code == _Errval)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe void SystemErrorDtor(std.system_error* c)
	{
		ExceptionDtor((std.exception*)c);
	}

	internal static unsafe void IosFailureDtor(std.ios_base.failure* c)
	{
		ExceptionDtor((std.exception*)c);
	}

	/// <summary>
	/// Each culling type returns its fixed primitive kind and never reads c.
	/// </summary>
	internal static unsafe OdGsCullingPrimitive.PrimitiveType CullingBBoxType(OdGsCullingBBox* c)
	{
		return OdGsCullingPrimitive.PrimitiveType.kPrimBBox;
	}

	internal static unsafe OdGsCullingPrimitive.PrimitiveType CullingBSphereType(OdGsCullingBSphere* c)
	{
		return OdGsCullingPrimitive.PrimitiveType.kPrimBSphere;
	}

	/// <summary>
	/// The sphere, surface and bound block destructors all delegate to the shared 3D entity
	/// destructor.
	/// </summary>
	internal static unsafe void OdGeSphereDtor(OdGeSphere* c)
	{
		OdGeEntity3dDtor((OdGeEntity3d*)c);
	}

	internal static unsafe void OdGeSurfaceDtor(OdGeSurface* c)
	{
		OdGeEntity3dDtor((OdGeEntity3d*)c);
	}

	internal static unsafe OdGsCullingPrimitive.PrimitiveType CullingOBBoxType(OdGsCullingOBBox* c)
	{
		return OdGsCullingPrimitive.PrimitiveType.kPrimOBBox;
	}

	internal static unsafe void OdGeBoundBlock3dDtor(OdGeBoundBlock3d* c)
	{
		OdGeEntity3dDtor((OdGeEntity3d*)c);
	}

	/// <summary>
	/// Copies the iterator's two 4-byte fields.
	/// </summary>
	[SpecialName]
	internal static unsafe ViewRefs.const_iterator* ViewRefsConstIteratorAssign(ViewRefs.const_iterator* d, ViewRefs.const_iterator* c)
	{
		*(int*)d = *(int*)c;
		*(int*)((IntPtr)d + 4) = *(int*)((IntPtr)c + 4);
		return d;
	}

	/// <summary>
	/// Returns an address inside c: the grip point is stored inline at offset 8. The accessors
	/// below read the app data pointer at 0, its class at 4, the alternate base point pointer at 32
	/// and the flags at 60.
	/// </summary>
	internal static unsafe OdGePoint3d* GripDataGripPoint(OdDbGripData* c)
	{
		return (OdGePoint3d*)((IntPtr)c + 8);
	}

	internal static unsafe void* GripDataAppData(OdDbGripData* c)
	{
		return (void*)(*(int*)c);
	}

	internal static unsafe OdRxClass* GripDataAppDataClass(OdDbGripData* c)
	{
		return (OdRxClass*)(*(int*)((IntPtr)c + 4));
	}

	internal static unsafe OdGePoint3d* GripDataAlternateBasePoint(OdDbGripData* c)
	{
		return (OdGePoint3d*)(*(int*)((IntPtr)c + 32));
	}

	internal static unsafe uint GripDataBitFlags(OdDbGripData* c)
	{
		return (uint)(*(int*)((IntPtr)c + 60));
	}

	internal static unsafe void OdDbAuditInfoDtor(OdDbAuditInfo* c)
	{
		OdAuditInfoDtor((OdAuditInfo*)c);
	}

	/// <summary>
	/// Both arrays end up sharing one buffer. c takes source's data pointer, and the reference
	/// count in the header 16 bytes before that data is raised by one.
	/// </summary>
	[SpecialName]
	internal static unsafe ObjectStubArray* ObjectStubArrayAssign(ObjectStubArray* c, ObjectStubArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	[SpecialName]
	internal static unsafe ObjectIdArray* ObjectIdArrayAssign(ObjectIdArray* c, ObjectIdArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	[SpecialName]
	internal static unsafe DoubleArray* DoubleArrayAssign(DoubleArray* c, DoubleArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	/// <summary>
	/// Zeroes the length at offset 16 and the capacity at offset 20 before StringTidy, so the tidy
	/// starts from an empty string.
	/// </summary>
	internal static unsafe std.@string* StringCtor(std.@string* c, sbyte* _Ptr)
	{
		*(int*)((IntPtr)c + 16) = 0;
		*(int*)((IntPtr)c + 20) = 0;
		StringTidy(c, false, 0u);
		sbyte* end;
		uint length;
		// Counts bytes up to the terminator. For "abc", end stops three bytes past _Ptr, giving 3;
		// an empty string skips the loop and gives 0.
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end = (sbyte*)((IntPtr)end + 1);
			}
			while (*end != 0);
			length = (uint)(int)((long)end - (long)_Ptr);
		}
		StringAssign(c, _Ptr, length);
		return c;
	}

	internal static unsafe void StringDtor(std.@string* c)
	{
		StringTidy(c, true, 0u);
	}

	internal static unsafe void LinetypeDashArrayDtor(LinetypeDashArray* c)
	{
		// The buffer header lies 16 bytes before the data pointer, so the release is given the
		// data address minus 16.
		LinetypeDashBufferRelease((LinetypeDashArray.Buffer*)(*(int*)c - 16));
	}

	[SpecialName]
	internal static unsafe Point2dArray* Point2dArrayAssign(Point2dArray* c, Point2dArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	[SpecialName]
	internal static unsafe IntArray* IntArrayAssign(IntArray* c, IntArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	[SpecialName]
	internal static unsafe ViewPropsArray* ViewPropsArrayAssign(ViewPropsArray* c, ViewPropsArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	internal static unsafe void ViewPropsArrayDtor(ViewPropsArray* c)
	{
		ViewPropsBufferRelease((ViewPropsArray.Buffer*)(*(int*)c - 16));
	}

	internal static unsafe OdStreamBuf* StreamBufPtrGet(StreamBufPtr* c)
	{
		return (OdStreamBuf*)(*(int*)c);
	}

	internal static unsafe OdGiDrawable* DrawablePtrGet(eq* c)
	{
		return (OdGiDrawable*)(*(int*)c);
	}

	internal static unsafe OdResBuf* ResBufPtrGet(ResBufPtr* c)
	{
		return (OdResBuf*)(*(int*)c);
	}

	/// <summary>
	/// Data returns the stored pointer, and the Buffer accessor steps back 16 bytes to the header.
	/// The buffer-data helpers further down step forward 16, so a header at address 1024 pairs with
	/// data at 1040.
	/// </summary>
	internal static unsafe OdDbStub** ObjectStubArrayData(ObjectStubArray* c)
	{
		return (OdDbStub**)(*(int*)c);
	}

	internal static unsafe ObjectStubArray.Buffer* ObjectStubArrayBuffer(ObjectStubArray* c)
	{
		return (ObjectStubArray.Buffer*)(*(int*)c - 16);
	}

	internal static unsafe OdDbObjectId* ObjectIdArrayData(ObjectIdArray* c)
	{
		return (OdDbObjectId*)(*(int*)c);
	}

	internal static unsafe ObjectIdArray.Buffer* ObjectIdArrayBuffer(ObjectIdArray* c)
	{
		return (ObjectIdArray.Buffer*)(*(int*)c - 16);
	}

	internal static unsafe OdDbEntity* EntityPtrGet(EntityPtr* c)
	{
		return (OdDbEntity*)(*(int*)c);
	}

	internal static unsafe double* DoubleArrayData(DoubleArray* c)
	{
		return (double*)(*(int*)c);
	}

	internal static unsafe DoubleArray.Buffer* DoubleArrayBuffer(DoubleArray* c)
	{
		return (DoubleArray.Buffer*)(*(int*)c - 16);
	}

	/// <summary>
	/// Reads the field as nint, so its width follows the process, unlike the 4-byte reads in the
	/// other getters.
	/// </summary>
	internal static unsafe IcEdSelectionSet* SelectionSetPtrGet(SelectionSetPtr* c)
	{
		return (IcEdSelectionSet*)(*(nint*)c);
	}

	/// <summary>
	/// Measures _Ptr up to its terminator and passes that length to the three-argument
	/// StringAssign; StringSet below does the same.
	/// </summary>
	internal static unsafe std.@string* StringAssign(std.@string* c, sbyte* _Ptr)
	{
		sbyte* end;
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end = (sbyte*)((IntPtr)end + 1);
			}
			while (*end != 0);
			length = (uint)(int)((long)end - (long)_Ptr);
		}
		return StringAssign(c, _Ptr, length);
	}

	internal static unsafe uint StringLength(std.@string* c)
	{
		// The length is the 4-byte count at offset 16.
		return (uint)(*(int*)((IntPtr)c + 16));
	}

	internal static unsafe std.pv* AllocatorCtor(std.pv* c)
	{
		return c;
	}

	internal static unsafe std.pw* StringValCtor(std.pw* c, std.pv* A_0)
	{
		*(int*)((IntPtr)c + 16) = 0;
		*(int*)((IntPtr)c + 20) = 0;
		return c;
	}

	internal static unsafe std.px* StringValGetAllocator(std.pw* c, std.px* d)
	{
		return d;
	}

	internal static unsafe IcActivityTypeReactor* ActivityTypeReactorPtrGet(ActivityTypeReactorPtr* c)
	{
		return (IcActivityTypeReactor*)(*(int*)c);
	}

	internal static unsafe OdGiVariant* GiVariantPtrGet(GiVariantPtr* c)
	{
		return (OdGiVariant*)(*(int*)c);
	}

	internal static unsafe OdGiMaterialTexture* MaterialTexturePtrGet(MaterialTexturePtr* c)
	{
		return (OdGiMaterialTexture*)(*(int*)c);
	}

	internal static unsafe OdGiDgLinetypeDash* LinetypeDashArrayData(LinetypeDashArray* c)
	{
		return (OdGiDgLinetypeDash*)(*(int*)c);
	}

	internal static unsafe LinetypeDashArray.Buffer* LinetypeDashArrayBuffer(LinetypeDashArray* c)
	{
		return (LinetypeDashArray.Buffer*)(*(int*)c - 16);
	}

	/// <summary>
	/// The destroy helpers for dashes, stubs, 2D points and ints do nothing to the elements; among
	/// these, only ViewProps elements run a destructor.
	/// </summary>
	internal static unsafe void DestroyLinetypeDashes(OdGiDgLinetypeDash* objects, uint numObjects)
	{
	}

	internal static unsafe OdGePoint2d* Point2dArrayData(Point2dArray* c)
	{
		return (OdGePoint2d*)(*(int*)c);
	}

	internal static unsafe Point2dArray.Buffer* Point2dArrayBuffer(Point2dArray* c)
	{
		return (Point2dArray.Buffer*)(*(int*)c - 16);
	}

	internal static unsafe int* IntArrayData(IntArray* c)
	{
		return (int*)(*(int*)c);
	}

	internal static unsafe IntArray.Buffer* IntArrayBuffer(IntArray* c)
	{
		return (IntArray.Buffer*)(*(int*)c - 16);
	}

	internal static unsafe IcGsUcsIcon* UcsIconPtrGet(UcsIconPtr* c)
	{
		return (IcGsUcsIcon*)(*(int*)c);
	}

	internal static unsafe ViewProps* ViewPropsArrayData(ViewPropsArray* c)
	{
		return (ViewProps*)(*(int*)c);
	}

	internal static unsafe ViewPropsArray.Buffer* ViewPropsArrayBuffer(ViewPropsArray* c)
	{
		return (ViewPropsArray.Buffer*)(*(int*)c - 16);
	}

	internal static unsafe IcGsDevice* GsDevicePtrGet(GsDevicePtr* c)
	{
		return (IcGsDevice*)(*(int*)c);
	}

	internal static unsafe IcGiContextForDbDatabase* GiContextPtrGet(GiContextPtr* c)
	{
		return (IcGiContextForDbDatabase*)(*(int*)c);
	}

	internal static unsafe IcGripPointManager* GripPointManagerPtrGet(GripPointManagerPtr* c)
	{
		return (IcGripPointManager*)(*(int*)c);
	}

	internal static unsafe IcadInputEventReactor* InputEventReactorPtrGet(InputEventReactorPtr* c)
	{
		return (IcadInputEventReactor*)(*(int*)c);
	}

	internal static unsafe IcHighlightManager* HighlightManagerPtrGet(HighlightManagerPtr* c)
	{
		return (IcHighlightManager*)(*(int*)c);
	}

	internal static unsafe OdDbStub** ObjectStubBufferData(ObjectStubArray.Buffer* c)
	{
		return (OdDbStub**)((IntPtr)c + 16);
	}

	internal static unsafe void ObjectStubBufferAddRef(ObjectStubArray.Buffer* c)
	{
		// The AddRef helpers already hold the header address, so they pass it directly instead of
		// subtracting 16.
		BufferAddRef((OdRefCounter*)c);
	}

	internal static unsafe void ObjectIdBufferAddRef(ObjectIdArray.Buffer* c)
	{
		BufferAddRef((OdRefCounter*)c);
	}

	internal static unsafe void DoubleBufferAddRef(DoubleArray.Buffer* c)
	{
		BufferAddRef((OdRefCounter*)c);
	}

	internal static unsafe OdGiDgLinetypeDash* LinetypeDashBufferData(LinetypeDashArray.Buffer* c)
	{
		return (OdGiDgLinetypeDash*)((IntPtr)c + 16);
	}

	internal static unsafe void LinetypeDashBufferAddRef(LinetypeDashArray.Buffer* c)
	{
		BufferAddRef((OdRefCounter*)c);
	}

	internal static unsafe OdGePoint2d* Point2dBufferData(Point2dArray.Buffer* c)
	{
		return (OdGePoint2d*)((IntPtr)c + 16);
	}

	internal static unsafe void Point2dBufferAddRef(Point2dArray.Buffer* c)
	{
		BufferAddRef((OdRefCounter*)c);
	}

	internal static unsafe int* IntBufferData(IntArray.Buffer* c)
	{
		return (int*)((IntPtr)c + 16);
	}

	internal static unsafe void IntBufferAddRef(IntArray.Buffer* c)
	{
		BufferAddRef((OdRefCounter*)c);
	}

	internal static unsafe ViewProps* ViewPropsBufferData(ViewPropsArray.Buffer* c)
	{
		return (ViewProps*)((IntPtr)c + 16);
	}

	internal static unsafe void ViewPropsBufferAddRef(ViewPropsArray.Buffer* c)
	{
		BufferAddRef((OdRefCounter*)c);
	}

	[SpecialName]
	internal static unsafe OdError_InvalidIndex* InvalidIndexErrorCopy(OdError_InvalidIndex* c, OdError_InvalidIndex* A_0)
	{
		// Copies the data through the base OdError copy and returns c.
		OdErrorCopy((OdError*)c, (OdError*)A_0);
		return c;
	}

	internal static unsafe void DestroyObjectStubs(OdDbStub** A_0, uint A_1)
	{
	}

	internal static unsafe std.px* CharAllocatorCtor(std.px* c)
	{
		return c;
	}

	internal static unsafe void CharAllocatorDeallocate(std.px* c, sbyte* _Ptr, uint _Count)
	{
		// Frees through delete and ignores _Count.
		delete(_Ptr);
	}

	internal static unsafe std.qa* StringValInit(std.qa* c)
	{
		*(int*)((IntPtr)c + 16) = 0;
		*(int*)((IntPtr)c + 20) = 0;
		return c;
	}

	internal static unsafe void DestroyLinetypeDash(OdGiDgLinetypeDash* pObject)
	{
	}

	internal static unsafe void DestroyPoint2ds(OdGePoint2d* A_0, uint A_1)
	{
	}

	internal static unsafe void DestroyInts(int* A_0, uint A_1)
	{
	}

	internal static unsafe void DestroyViewProps(ViewProps* objects, uint numObjects)
	{
		// Destroys the elements in reverse. ptr starts 360 bytes times numObjects past objects and
		// steps back 360 bytes before each destruct, so for two elements the one at +360 goes
		// first and the one at 0 second; checked raises an overflow if the end address doesn't
		// fit.
		if (numObjects != 0)
		{
			ViewProps* ptr = (ViewProps*)checked(unchecked((ulong)numObjects * (ulong)360u) + (ulong)objects);
			do
			{
				numObjects--;
				ptr = (ViewProps*)((IntPtr)ptr - 360);
				ViewPropsDestruct(ptr, 0u);
			}
			while (numObjects != 0);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringInside(std.@string* c, sbyte* _Ptr)
	{
		if (_Ptr != null)
		{
			uint capacity = (uint)(*(int*)((IntPtr)c + 20));
			sbyte* start;
			// A capacity of 16 or more means the characters are on the heap, at the pointer stored
			// at offset 0; a smaller capacity means they sit inline at c.
			if (capacity >= 16)
			{
				start = (sbyte*)(*(int*)c);
			}
			else
			{
				start = (sbyte*)c;
			}
			if ((ulong)(uint)_Ptr >= (ulong)(uint)start)
			{
				sbyte* buffer;
				if (capacity >= 16)
				{
					buffer = (sbyte*)(*(int*)c);
				}
				else
				{
					buffer = (sbyte*)c;
				}
				// _Ptr counts as inside only when it lies below start plus length. For a
				// 5-character string, start+4 is inside and start+5 is not; a null _Ptr returns
				// false.
				if ((ulong)(checked(unchecked((ulong)(*(int*)((IntPtr)c + 16)) + (ulong)(uint)buffer))) > (ulong)(uint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	[SpecialName]
	internal static unsafe std.pv* AllocatorCopy(std.pv* c, std.pv* A_0)
	{
		return c;
	}

	internal static unsafe void AllocatorDeallocate(std.pv* c, sbyte* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyViewProps(ViewProps* pObject)
	{
		ViewPropsDestruct(pObject, 0u);
	}

	[SpecialName]
	internal static unsafe std.ro* ProxyAssign(std.ro* c, std.ro* A_0)
	{
		return c;
	}

	/// <summary>
	/// Copies the scalar fields one by one and shares the dash array at offset 40 by raising its
	/// buffer count, so both items refer to one dash buffer.
	/// </summary>
	[SpecialName]
	internal static unsafe OdGiDgLinetypeItem* LinetypeItemAssign(OdGiDgLinetypeItem* c, OdGiDgLinetypeItem* A_0)
	{
		*(int*)c = *(int*)A_0;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)A_0 + 8);
		*(double*)((IntPtr)c + 16) = *(double*)((IntPtr)A_0 + 16);
		*(int*)((IntPtr)c + 24) = *(int*)((IntPtr)A_0 + 24);
		*(double*)((IntPtr)c + 32) = *(double*)((IntPtr)A_0 + 32);
		ulong num = checked((ulong)((IntPtr)c + 40));
		int num2 = *(int*)((IntPtr)A_0 + 40);
		*(int*)num = num2;
		BufferAddRef((OdRefCounter*)checked(num2 - 16));
		return c;
	}

	internal static unsafe uint StringMaxSize(std.@string* c)
	{
		return 4294967294u;
	}

	[SpecialName]
	internal static unsafe LinetypeDashArray* LinetypeDashArrayAssign(LinetypeDashArray* c, LinetypeDashArray* source)
	{
		int data = *(int*)source;
		*(int*)c = data;
		BufferAddRef((OdRefCounter*)(data - 16));
		return c;
	}

	internal static unsafe sbyte* CharAllocatorAllocate(std.px* c, uint _Count)
	{
		void* memory = null;
		// A zero count returns null without allocating; a nonzero count that @new cannot satisfy
		// calls ThrowBadAlloc. AllocatorAllocate and Allocate follow the same steps.
		if (_Count != 0)
		{
			if (uint.MaxValue >= _Count)
			{
				memory = @new(_Count);
			}
			if (memory == null)
			{
				ThrowBadAlloc();
				return null;
			}
		}
		return (sbyte*)memory;
	}

	internal static unsafe uint CharAllocatorMaxSize(std.px* c)
	{
		return uint.MaxValue;
	}

	internal static unsafe sbyte* AllocatorAllocate(std.pv* c, uint _Count)
	{
		void* memory = null;
		if (_Count != 0)
		{
			if (uint.MaxValue >= _Count)
			{
				memory = @new(_Count);
			}
			if (memory == null)
			{
				ThrowBadAlloc();
				return null;
			}
		}
		return (sbyte*)memory;
	}

	internal static unsafe uint AllocatorTraitsMaxSize(std.pv* _Al)
	{
		return uint.MaxValue;
	}

	internal static unsafe uint AllocatorMaxSize(std.pv* c)
	{
		return uint.MaxValue;
	}

	internal static unsafe OdDbObjectReactor* ObjectReactorPtrGet(ObjectReactorPtr* c)
	{
		return (OdDbObjectReactor*)(*(int*)c);
	}

	internal static unsafe void CharAllocatorConstruct(std.px* c, sbyte** _Ptr, sbyte** _V0)
	{
		sbyte** place = _Ptr;
		bool bNoException = false;
		// Writes the pointer value into the slot. If that write throws, the finally calls the
		// two-argument delete, which does nothing; the two Construct methods below work the same
		// way.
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

	internal static unsafe void CharAllocatorDestroy(std.px* c, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte* ForwardValue(sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe sbyte* Allocate(uint _Count, sbyte* __unnamed001)
	{
		void* memory = null;
		if (_Count != 0)
		{
			if (uint.MaxValue >= _Count)
			{
				memory = @new(_Count);
			}
			if (memory == null)
			{
				ThrowBadAlloc();
				return null;
			}
		}
		return (sbyte*)memory;
	}

	internal static unsafe sbyte** ForwardPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AllocatorTraitsConstruct(std.pv* _Al, sbyte** _Ptr, sbyte** _V0)
	{
		sbyte** place = _Ptr;
		bool bNoException = false;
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

	internal static unsafe void AllocatorTraitsDestroy(std.pv* _Al, sbyte** _Ptr)
	{
	}

	internal static unsafe void AllocatorConstruct(std.pv* c, sbyte** _Ptr, sbyte** _V0)
	{
		sbyte** place = _Ptr;
		bool bNoException = false;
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

	internal static unsafe void AllocatorDestroy(std.pv* c, sbyte** _Ptr)
	{
	}

	internal static unsafe void delete(void* A_0, void* A_1)
	{
	}

	/// <summary>
	/// Returns _Where unchanged and allocates nothing.
	/// </summary>
	internal static unsafe void* @new(uint __unnamed000, void* _Where)
	{
		return _Where;
	}

	internal static unsafe void CharAssign(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static unsafe sbyte* CharMove(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		sbyte* result;
		// A zero count returns _First1 without calling memmove; memmove handles overlapping
		// ranges.
		if (_Count == 0)
		{
			result = _First1;
		}
		else
		{
			result = (sbyte*)memmove(_First1, _First2, _Count);
		}
		return result;
	}

	internal static unsafe uint CharLength(sbyte* _First)
	{
		sbyte* ptr;
		uint result;
		// Counts bytes before the terminator in the same way as the string helpers, so an empty
		// string gives 0.
		if (*_First != 0)
		{
			ptr = _First;
			do
			{
				ptr = (sbyte*)((IntPtr)ptr + 1);
			}
			while (*ptr != 0);
			result = (uint)(int)((long)ptr - (long)_First);
		}
		else
		{
			result = 0u;
		}
		return result;
	}

	internal static unsafe OdDbHandle* OdDbHandleCtor(OdDbHandle* c, ulong value)
	{
		*(long*)c = (long)value;
		return c;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ObjectIdIsNull(OdDbObjectId* c)
	{
		// An id is null when its stub pointer field is 0; ObjectIdStub returns that same field.
		return *(int*)c == 0;
	}

	internal static unsafe OdDbStub* ObjectIdStub(OdDbObjectId* c)
	{
		return (OdDbStub*)(*(int*)c);
	}

	internal static unsafe OdGePoint3d* OdGePoint3dCtor(OdGePoint3d* c, double xx, double yy, double zz)
	{
		*(double*)c = xx;
		*(double*)((IntPtr)c + 8) = yy;
		*(double*)((IntPtr)c + 16) = zz;
		return c;
	}

	internal unsafe static void RegisterStaticCleanup()
	{
		// Queues StaticCleanup for module exit in the same way that the class factory release is
		// queued.
		_atexit_m((delegate*<void>)(&StaticCleanup));
	}

	internal static unsafe void MgdStringToWstring(std.wstring* outStr, string str)
	{
		// Copies the managed string to unmanaged UTF-16, then counts 2-byte units up to the
		// terminator.
		ushort* chars = (ushort*)Marshal.StringToHGlobalUni(str).ToPointer();
		ushort* end;
		uint length;
		if (*chars == 0)
		{
			length = 0u;
		}
		else
		{
			end = chars;
			do
			{
				end = (ushort*)((IntPtr)end + 2);
			}
			while (*end != 0);
			// The byte distance is halved to give characters, so 6 bytes make a length of 3; the
			// temporary copy is freed after the assign.
			length = (uint)(int)((long)end - (long)chars) >> 1;
		}
		WideStringAssign(outStr, (char*)chars, length);
		Marshal.FreeHGlobal((IntPtr)chars);
	}

	internal static unsafe void MgdStringToString(std.@string* outStr, string str)
	{
		// Converts to unmanaged ANSI text, one byte per unit, and measures it by the same count as
		// the other string helpers.
		sbyte* chars = (sbyte*)Marshal.StringToHGlobalAnsi(str).ToPointer();
		sbyte* end;
		uint length;
		if (*chars == 0)
		{
			length = 0u;
		}
		else
		{
			end = chars;
			do
			{
				end = (sbyte*)((IntPtr)end + 1);
			}
			while (*end != 0);
			length = (uint)(int)((long)end - (long)chars);
		}
		StringAssign(outStr, chars, length);
		Marshal.FreeHGlobal((IntPtr)chars);
	}

	internal static unsafe OdGePoint3d* Point3dToOdGePoint3d(OdGePoint3d* c, Point3d pnt)
	{
		// Builds the point in a temporary 24-byte block from @new, copies it into c, then deletes
		// the block and returns c.
		OdGePoint3d* ptr = (OdGePoint3d*)@new(24u);
		bool bNoException = false;
		OdGePoint3d* ptr2;
		try
		{
			if (ptr != null)
			{
				*(double*)ptr = pnt.X;
				*(double*)((IntPtr)ptr + 8) = pnt.Y;
				*(double*)((IntPtr)ptr + 16) = pnt.Z;
				ptr2 = ptr;
			}
			else
			{
				ptr2 = null;
			}
			bNoException = true;
		}
		finally
		{
			if (!bNoException)
			{
				delete(ptr);
			}
		}
		*(double*)c = *(double*)ptr2;
		*(double*)((IntPtr)c + 8) = *(double*)((IntPtr)ptr2 + 8);
		*(double*)((IntPtr)c + 16) = *(double*)((IntPtr)ptr2 + 16);
		delete(ptr);
		return c;
	}

	/// <summary>
	/// The id of the object an sds name, two ints, names.
	/// </summary>
	internal static unsafe global::Teigha.DatabaseServices.ObjectId SdsNameToObjectId(int* name)
	{
		long id = 0L;
		// The id is written into a local long, whose value becomes the IntPtr of the managed
		// ObjectId.
		icdbGetObjectId((OdDbObjectId*)(&id), name);
		return new global::Teigha.DatabaseServices.ObjectId(new IntPtr(id));
	}

	internal static unsafe OdCmColor* ColorToOdCmColor(Color color)
	{
		// Returns the address of the color's unmanaged object without copying it, so writes
		// through that address change color's native object.
		return (OdCmColor*)color.UnmanagedObject.ToPointer();
	}

	internal static unsafe std.@string* StringSet(std.@string* c, sbyte* _Ptr)
	{
		sbyte* end;
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end = (sbyte*)((IntPtr)end + 1);
			}
			while (*end != 0);
			length = (uint)(int)((long)end - (long)_Ptr);
		}
		return StringAssign(c, _Ptr, length);
	}

	internal static unsafe std.wstring* WideStringAssign(std.wstring* c, char* _Ptr)
	{
		char* end;
		uint length;
		// Same measurement as WideStringAssign's caller above: 2-byte steps, with the byte
		// distance halved into a character count.
		if (*(ushort*)_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end = (char*)((IntPtr)end + 2);
			}
			while (*(ushort*)end != 0);
			length = (uint)(int)((long)end - (long)_Ptr) >> 1;
		}
		return WideStringAssign(c, _Ptr, length);
	}
}
