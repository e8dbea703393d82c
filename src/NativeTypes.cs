// The native types the code reaches only through pointers: the host program's, the outside
// library's, the C++ and Windows runtime's and the project's own native classes. They are empty
// here; what the code reads from them it reads by offset, and their enums hold the values the code
// implies.
using System.Runtime.InteropServices;

#region The outside library's native types
/// <summary>
/// OdDbEntity is the type JigExchange.CreateJig takes its native entity as. Like the others here it
/// has no fields, so code that needs a member at an offset casts through byte* instead, as
/// NativeModule does.
/// </summary>
internal struct OdAuditInfo { }
internal struct OdBaseObjectPtr { }
internal struct OdBinaryData { }
internal struct OdCmColor { }
internal struct OdCmEntityColor { }
internal struct OdCmTransparency { }
internal struct OdDbAuditInfo { }
internal struct OdDbDatabase { }
internal struct OdDbDictionary { }
internal struct OdDbEntity { }
internal struct OdDbGripData { }
internal struct OdDbHandle { }
internal struct OdDbLayerTableRecord { }
internal struct OdDbLayout { }
internal struct OdDbMlineStyle { }
internal struct OdDbObject { }
internal struct OdDbObjectId { }
internal struct OdDbObjectReactor { }
internal struct OdDbPoint { }
internal struct OdDbStub { }
internal struct OdDbViewTableRecord { }
internal struct OdDbViewport { }
internal struct OdError { }
internal struct OdError_InvalidIndex { }
internal struct OdError_NotThatKindOfClass { }
internal struct OdGeBoundBlock3d { }
internal struct OdGeEntity3d { }
internal struct OdGeExtents3d { }
internal struct OdGeMatrix3d { }
internal struct OdGePoint2d { }
internal struct OdGePoint3d { }
internal struct OdGeScale3d { }
internal struct OdGeSphere { }
internal struct OdGeSurface { }
internal struct OdGeVector2d { }
internal struct OdGeVector3d { }
internal struct OdGiDgLinetypeDash { }
internal struct OdGiDgLinetypeItem { }
internal struct OdGiMaterialTexture { }
internal struct OdGiVariant { }
internal struct OdGiViewportDraw { }
internal struct OdGiWorldDraw { }
internal struct OdGsCullingBBox { }
internal struct OdGsCullingBSphere { }
internal struct OdGsCullingOBBox { }
internal struct OdGsView { }
internal struct OdRefCounter { }
internal struct OdResBuf { }
internal struct OdRxClass { }
internal struct OdRxDynamicLinker { }
internal struct OdRxModule { }
internal struct OdRxObject { }
internal struct OdRxObjectPtr { }
internal struct OdStreamBuf { }
internal struct OdString { }
internal struct OdStringData { }

internal struct OdGiDrawable
{
	/// <summary>
	/// kGeometry is the only member and so has the value 0.
	/// </summary>
	internal enum DrawableType { kGeometry }
}

internal struct OdGsCullingPrimitive
{
	/// <summary>
	/// Implicit values follow the written order: kPrimBBox is 0, kPrimBSphere 1 and kPrimOBBox 2.
	/// </summary>
	internal enum PrimitiveType { kPrimBBox, kPrimBSphere, kPrimOBBox }
}

internal struct OdDxfCode
{
	/// <summary>
	/// A memberless enum still takes any value cast from its underlying int, so this one,
	/// OdCodePageId and OdRxObjMod can carry native codes unchanged.
	/// </summary>
	internal enum Type { }
}

/// <summary>
/// eOk is 0; any other result code can only appear as a number cast to this type.
/// </summary>
internal enum OdResult { eOk }
internal enum OdCodePageId { }
internal enum OdRxObjMod { }

namespace OdDb
{
	internal enum OpenMode { }
}

namespace OdRx
{
	internal enum DictIterType { }
}
#endregion

#region The host program's native types
internal struct IIcadDocMgmtService { }
internal struct IIcadIOManager { }
internal struct IIcadInterfaces { }
internal struct IIcadMainInternal { }
internal struct IIcadSysvarManager { }
internal struct IcActivityTypeReactor { }
internal struct IcApDocManager { }
internal struct IcApDocManagerReactor { }
internal struct IcApDocument { }
internal struct IcCoreMgdObjectFactoryBase { }
internal struct IcEdObjectsListDrawable { }
internal struct IcEdSelectionSet { }
internal struct IcEditor { }
internal struct IcEditorReactor { }
internal struct IcGiContextForDbDatabase { }
internal struct IcGripPointManager { }
internal struct IcGsDevice { }
internal struct IcGsUcsIcon { }
internal struct IcHighlightManager { }
internal struct IcMgDrawJig { }
internal struct IcMgEntityJig { }
internal struct IcMgObjectsListDrawable { }
internal struct IcadCoreManagedWrappersModule { }
internal struct IcadDocManager { }
internal struct IcadDwgDocument { }
internal struct IcadEdDbCommandContext { }
internal struct IcadInputEventReactor { }
internal struct AbstractFileProcessor { }
internal struct CIcadPath { }
internal struct FilePath { }
internal struct SearchList { }
internal struct SubentityData { }
internal struct ViewProps { }
internal struct sds_matrix { }
/// <summary>
/// SelectionFilter.ToResBuf chains these by writing each next buffer's address into the first
/// pointer-sized slot of the previous one, and it writes each value at the address that ResbufValue
/// returns.
/// </summary>
internal struct sds_resbuf { }

internal struct ViewRefs
{
	internal struct const_iterator { }
}

internal unsafe struct IcString
{
	/// <summary>
	/// Takes this struct's address inside fixed so that Module1.fxq gets a pointer that cannot move
	/// during the call. It returns the char pointer that the call yields, and the pin ends when the
	/// method returns.
	/// </summary>
	internal char* c_str()
	{
		fixed (IcString* self = &this)
		{
			return Module1.fxq(self);
		}
	}
}

/// <summary>
/// Public, unlike most types here; UnmanagedMethods.CreateEdJig and JigExchange.CreateJig both
/// return pointers to it.
/// </summary>
public struct IcEdJig
{
	/// <summary>kNormal is 0 and a keyword answer n is n; every other status is negative.</summary>
	public enum DragStatus { kNormal = 0, kCancel = -1, kNoChange = -2, kModeless = -3, kNull = -4, kOther = -5 }

	internal enum CursorType { }
}

internal struct IcEdSelectionSetRequest
{
	/// <summary>
	/// The members are distinct powers of two and combine with |; for example, kSingleOnly |
	/// kAllowDuplicates | kRejectNonCurrentSpace is 1 + 4 + 8 = 13.
	/// </summary>
	[System.Flags]
	internal enum RequestMode
	{
		kSingleOnly = 1, kSinglePickInSpace = 2, kAllowDuplicates = 4, kRejectNonCurrentSpace = 8,
		kRejectPaperspaceViewport = 16, kSelectEverythingInAperture = 32
	}

	/// <summary>
	/// kAllowLockedLayers is 0 and kRejectLockedLayers 1.
	/// </summary>
	internal enum LockedLayersMode { kAllowLockedLayers, kRejectLockedLayers }
	internal enum KSelectionSetIterationListMode { }
	internal enum HighlightRemovingMode { }
	internal enum UsingPreviousSelectionSetMode { }
	/// <summary>
	/// Values 0, 1 and 2 in the order written, from kNoSubentities to kForceSubentities.
	/// </summary>
	internal enum KPointSubentitySelectionMode { kNoSubentities, kAllowSubentities, kForceSubentities }
}

internal struct IcEdSelectionSetResultInterface
{
	/// <summary>
	/// Values run from 0 to 12 in the order written: PickPoint is 0, Window 3, Crossing 6 and Fence
	/// 12.
	/// </summary>
	internal enum SelectionSetMethodStatus
	{
		PickPoint, Other, Previous, Window, AllObjects, WindowPolygon, Crossing, WindowObjects,
		CrossingPolygon, InteriorDetect, CrossingObject, InteriorDetectPolygon, Fence
	}
}

namespace Icad
{
	/// <summary>
	/// Error, cancel and keyword statuses are negative and the other three positive; RTNONE is 5000
	/// and RTNORM 5100.
	/// </summary>
	internal enum PromptStatus { RTERROR = -5001, RTCAN = -5002, RTKWORD = -5005, RTNONE = 5000, RTMODELESS = 5027, RTNORM = 5100 }
	/// <summary>
	/// eOk, the only member, is 0.
	/// </summary>
	internal enum ErrorStatus { eOk }
}

namespace IcAp
{
	/// <summary>Cast straight to DocumentLockMode, so the values are the same.</summary>
	internal enum DocLockMode { kNone = 0, kAutoWrite = 1, kNotLocked = 2, kWrite = 4, kProtectedAutoWrite = 20, kRead = 32, kXWrite = 64 }
}
#endregion

#region The C++ and Windows runtime's native types
namespace std
{
	internal struct _Iterator_base12 { }
	internal struct _Lockit { }
	internal struct agn { }
	/// <summary>
	/// The @ lets the C# keyword string serve as this type's name.
	/// </summary>
	internal struct @string { }
	internal struct error_category { }
	internal struct error_code { }
	internal struct error_condition { }
	internal struct exception { }
	internal struct exception_ptr { }
	internal struct wstring { }
	internal struct pv { }
	internal struct pw { }
	internal struct px { }
	internal struct qa { }
	internal struct ro { }
	internal struct rp { }
	internal struct rq { }
	internal struct runtime_error { }
	internal struct sd { }
	internal struct system_error { }

	internal struct ios_base
	{
		internal struct failure { }
	}

	internal struct locale
	{
		internal struct id { }
	}
}

namespace ATL
{
	internal struct CAtlException { }
	internal struct CAtlReleaseManagedClassFactories { }
	internal struct CAtlTransactionManager { }
	internal struct CComBSTR { }
	internal struct CComCriticalSection { }
	internal struct CComVariant { }
	internal struct CHandle { }
	internal struct CRegKey { }
}

internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HWND__ { }
internal struct _EXCEPTION_POINTERS { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct tagVARIANT { }

/// <summary>Passed by value, so it has the native layout.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct CPoint
{
	/// <summary>
	/// Two 4-byte ints, x before y, 8 bytes in all; because the struct is passed by value,
	/// reordering or adding fields would change what the native side receives.
	/// </summary>
	internal int x;
	internal int y;
}
#endregion

#region Smart pointers, arrays and GCHandle slots, named by the functions that use them
internal struct ActivityTypeReactorPtr { }
internal struct DocumentReactorsPtr { }
internal struct EditorPtr { }
internal struct EditorReactorsPtr { }
internal struct EntityPtr { }
internal struct GiContextPtr { }
internal struct GiVariantPtr { }
internal struct GripPointManagerPtr { }
internal struct GsDevicePtr { }
internal struct HighlightManagerPtr { }
internal struct InputEventReactorPtr { }
internal struct MaterialTexturePtr { }
internal struct ObjectReactorPtr { }
internal struct PointRef { }
internal struct ResBufPtr { }
internal struct SelectionSetPtr { }
internal struct StreamBufPtr { }
internal struct UcsIconPtr { }
/// <summary>
/// NativeModule builds one in place with DocumentHandleCreate, at byte offset 8 of each 16-byte
/// reactors block.
/// </summary>
internal struct DocumentHandle { }
internal struct DrawJigHandle { }
internal struct EntityJigHandle { }
/// <summary>
/// Each array type nests its own empty Buffer type.
/// </summary>
internal struct ObjectStubArray { internal struct Buffer { } }
internal struct ObjectIdArray { internal struct Buffer { } }
internal struct Point2dArray { internal struct Buffer { } }
internal struct IntArray { internal struct Buffer { } }
internal struct DoubleArray { internal struct Buffer { } }
internal struct LinetypeDashArray { internal struct Buffer { } }
internal struct ViewPropsArray { internal struct Buffer { } }
#endregion

#region Native types of the project's own code, under obfuscated names
internal struct aey { }
internal struct afc { }
internal struct ahl { }
internal struct ahm { }
internal struct alx { }
internal struct aqx { }
internal struct dh { }
internal struct eq { }
internal struct et { }
internal struct pi { }

internal struct b
{
	internal struct Progress
	{
		internal enum State { }
	}
}
#endregion

namespace LanlaZa.ApplicationServices
{
	internal struct DocManagerReactors { }
	/// <summary>
	/// NativeModule allocates these as 16 bytes. The callback table pointer comes first: null for
	/// document reactors and EditorReactorsTable for editor reactors. The DocumentHandle follows at
	/// offset 8.
	/// </summary>
	internal struct DocumentReactors { }
	internal struct EditorReactors { }
	/// <summary>
	/// A holder's first pointer-sized field is the address of its reactors block, stored there by
	/// NativeModule's Construct methods.
	/// </summary>
	internal struct DocumentReactorsHolder { }
	internal struct EditorReactorsHolder { }

	internal unsafe struct DocManagerReactorsHolder
	{
		/// <summary>The scalar deleting destructor: bit 0 of flags frees the memory too.</summary>
		internal void* delete(int flags)
		{
			// fixed yields the holder's own address, which both the destructor call and the free
			// need as a pointer.
			fixed (DocManagerReactorsHolder* self = &this)
			{
				// Destroys first, so the holder's contents are torn down before its memory can be
				// released.
				Module1.DestroyDocManagerReactorsHolder(self);
				// Flags 1 frees the holder after destruction and 0 only destroys it;
				// NativeModule's destroy methods likewise pass 0u for the other two holder kinds
				// and leave freeing to the caller.
				if ((flags & 1) != 0)
				{
					Module1.delete(self);
				}
				// The same address is returned whether or not its memory was freed.
				return self;
			}
		}
	}
}
