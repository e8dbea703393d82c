/*
 * Declares the managed entry points into native code, plus a set of static fields that native code
 * can address directly. Two window calls bind to user32 and two pointer-encoding calls to
 * KERNEL32. Every other DllImport names the host library and is looked up there by export name;
 * these cover memory, strings, exceptions, database objects, result buffers, prompts, jigs,
 * selection sets and reactors. Entries marked ThisCall take the native object they act on as their
 * first parameter, and the calling convention only changes anything in a 32-bit process. A few
 * declarations carry no DllImport and keep their native signature exactly as written.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for the life of the app domain, so a
	/// pointer taken to buc stays valid and native code may hold it across calls.
	/// </summary>
	[FixedAddressValueType]
	internal static int buc;

	/// <summary>
	/// FixedAddressValueType applies only to value-type statics, so b.Progress.State is held in
	/// place inside this field rather than referenced; a pointer to buf points at the value itself.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State buf;

	/// <summary>
	/// A managed bool field takes one byte, so code that reads or writes buh through a pointer must
	/// use one byte, not a four-byte Win32 BOOL.
	/// </summary>
	[FixedAddressValueType]
	internal static bool buh;

	/// <summary>
	/// buk is the second of four b.Progress.State statics (buf, buk, bup, bus); each has its own
	/// fixed slot, so a pointer to one never reaches another.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress.State buk;

	/// <summary>
	/// bum is a plain int at a fixed address; writes through a stored pointer and through the field
	/// name land in the same four bytes.
	/// </summary>
	[FixedAddressValueType]
	internal static int bum;

	[FixedAddressValueType]
	internal static b.Progress.State bup;

	[FixedAddressValueType]
	internal static b.Progress.State bus;

	/// <summary>
	/// An unsigned 32-bit count kept at a fixed address next to the two slot pointers below;
	/// nothing in this declaration ties its value to the distance between them.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Points at a run of slots, each a function pointer with no arguments and no result
	/// (delegate*&lt;void&gt;, managed calling convention); together with the end pointer below it
	/// bounds that run.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Pointer subtraction on delegate*&lt;void&gt;* counts slots, not bytes: in a 32-bit process
	/// an end four slots past the begin lies 16 bytes further on, and end minus begin gives 4.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// bvm is an untyped native pointer; the garbage collector neither tracks nor moves what it
	/// points at, so its target must be kept alive by whoever allocated it.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* bvm;

	/// <summary>
	/// bvn is an int held at a fixed address like bum, so native code can keep a pointer to it
	/// between calls.
	/// </summary>
	[FixedAddressValueType]
	internal static int bvn;

	/// <summary>
	/// Storing a native OdRxModule pointer in a static does not keep that object alive, and the
	/// runtime never frees it; its lifetime is decided entirely on the native side.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static OdRxModule* ModuleObject;

	/// <summary>
	/// Same pointer type that deleteOdRxClass takes; once the object behind it is deleted, this
	/// field still holds the old address unless it is cleared.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static OdRxClass* ModuleClass;

	/// <summary>
	/// The bool return uses default marshaling, a four-byte Win32 BOOL, which matches this
	/// function. The result says whether the window was disabled before the call, not whether the
	/// call worked: enabling a window that was already enabled returns false.
	/// </summary>
	[DllImport("user32", EntryPoint = "EnableWindow")]
	public static extern bool EnableWindow(nint hwnd, bool bEnable);

	/// <summary>
	/// hwnd is nint, so it is four bytes in a 32-bit process and eight in a 64-bit one, matching a
	/// Win32 handle in both. The bool is again a four-byte BOOL.
	/// </summary>
	[DllImport("user32", EntryPoint = "IsWindowEnabled")]
	public static extern bool IsWindowEnabled(nint hwnd);

	/// <summary>
	/// Reverses EncodePointer within the same process; decoding a value that was never encoded
	/// yields a meaningless address. The ReliabilityContract lets it be called inside a constrained
	/// execution region.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// The encoded value is not a usable address and must pass through DecodePointer before any
	/// call or dereference. Unlike the host imports, these two do not set SetLastError, so
	/// Marshal.GetLastWin32Error after them still holds an earlier error.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// The runtime loads the host library on the first call to any entry that names it. An export
	/// missing from that library surfaces as an EntryPointNotFoundException on the first call to
	/// that entry, not when the class loads. SetLastError makes the runtime save the thread's last
	/// Win32 error right after each call.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fvz();

	/// <summary>
	/// p0 is narrow 8-bit text. A C# string must be converted first, for example with
	/// Marshal.StringToHGlobalAnsi, and that buffer freed with Marshal.FreeHGlobal once the call
	/// returns.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwa(sbyte* p0);

	/// <summary>
	/// Same shape as fwa, one narrow character pointer and no result; only the export name
	/// separates them, so the compiler cannot catch calling one for the other.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwb(sbyte* p0);

	/// <summary>
	/// Copies p2 bytes from p1 to p0 and returns p0, correctly even when the ranges overlap. Moving
	/// 8 bytes from offset 0 to offset 4 of one buffer leaves the original 8 bytes at offsets 4 to
	/// 11. The count is a 32-bit uint, so a single call moves at most 4 GiB minus one byte.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// With ThisCall, p0 is the OdAuditInfo the native member works on; in a 32-bit process it
	/// travels in the ECX register, and in 64-bit processes the setting has no effect. p0 must
	/// point at a live native object of that type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwc(OdAuditInfo* p0);

	/// <summary>
	/// Takes and returns OdAuditInfo*; the signature does not say whether the result is p0 itself,
	/// so callers should use the returned pointer as returned.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdAuditInfo* fwd(OdAuditInfo* p0);

	/// <summary>
	/// fwe, fwf and fwg each read an int from the same object type with identical signatures, so
	/// only the export name distinguishes them.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fwe(OdAuditInfo* p0);

	/// <summary>
	/// Same shape as fwe: OdAuditInfo as the object and a raw int result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fwf(OdAuditInfo* p0);

	/// <summary>
	/// Same shape as fwe and fwf; an int comes back exactly as the native code returns it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fwg(OdAuditInfo* p0);

	/// <summary>
	/// p0 is the OdDbDatabase acting as the object and p1 an OdDbAuditInfo passed alongside; both
	/// are raw pointers that must stay valid for the whole call.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwh(OdDbDatabase* p0, OdDbAuditInfo* p1);

	/// <summary>
	/// MarshalAs U1 sends the bool as one byte, the size of a native bool; without it the default
	/// marshaling would send a four-byte Win32 BOOL.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwi(OdAuditInfo* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Declared with no DllImport, so it names no library and no calling convention; PreserveSig
	/// keeps the int result exactly as the native code returns it rather than treating it as an
	/// HRESULT.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fwj(OdRefCounter* p0);

	/// <summary>
	/// Same no-DllImport shape as fwj: an OdRefCounter pointer in and a raw int out; the two differ
	/// only by name.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fwk(OdRefCounter* p0);

	/// <summary>
	/// p0 is the OdGeBoundBlock3d the member acts on and p1 a second instance of the same type; the
	/// result is another OdGeBoundBlock3d pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdGeBoundBlock3d* fwl(OdGeBoundBlock3d* p0, OdGeBoundBlock3d* p1);

	/// <summary>
	/// OdGeEntity3d as the object and no result; OdGeEntity3dDtor further down takes the same
	/// pointer type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwm(OdGeEntity3d* p0);

	/// <summary>
	/// Two OdGeSphere pointers, the first as the object; both must point at memory laid out as the
	/// native type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdGeSphere* fwn(OdGeSphere* p0, OdGeSphere* p1);

	/// <summary>
	/// Returns narrow text; Marshal.PtrToStringAnsi copies it into a managed string, reading up to
	/// the first zero byte. Nothing here says who owns the buffer, so copy it rather than keep the
	/// pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* fwo(int p0);

	/// <summary>
	/// Same int-to-narrow-text shape as fwo, distinguished only by export name.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* fwp(int p0);

	/// <summary>
	/// The @ lets the C# keyword new serve as the method name, so the export looked up is "new". p0
	/// is a 32-bit byte count. Memory from this call belongs with delete below, not with odrxFree
	/// or SysFreeString, whose heaps may differ.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// A single untyped pointer and no result; the declaration says nothing about ownership of what
	/// it points at.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwq(void* p0);

	/// <summary>
	/// StdCall, with the HRESULT returned as a plain int: 0 for success, negative on failure. p0 is
	/// the destination and p1 the source; the destination's old contents are cleared first, so p0
	/// must hold an initialized VARIANT, never uninitialized stack bytes.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// One of several Cdecl entries for handling native C++ exception objects; all take and return
	/// raw pointers and ints with no marshaling.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxQueryExceptionSize();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Both arguments are untyped pointers and the int result comes back raw; the declaration fixes
	/// no sizes for the memory they point at.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Takes three untyped pointers and an int in the order shown; the int it returns is passed
	/// through unchanged.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Allocates a BSTR holding p1 bytes copied from p0; when p0 is null the bytes are left
	/// uninitialized. The char* result must be released with SysFreeString and is null when the
	/// allocation fails.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Returns the BSTR's length in bytes without the terminator. A BSTR made from 5 bytes reports
	/// 5, an odd number, so dividing by two to count UTF-16 characters would drop the last byte. A
	/// null BSTR reports 0.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	/// <summary>
	/// Accepts null as a no-op; freeing the same BSTR twice is not allowed, so clear any stored
	/// copy of the pointer after this call.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SysFreeString(char* p0);

	/// <summary>
	/// StdCall, untyped pointer in and out; the declaration fixes no size or type for either.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* gga(void* p0);

	/// <summary>
	/// Releases the resources of an initialized critical section. No thread may own or wait on it
	/// at that moment, and it must be initialized again before any later use.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Returns nonzero on success. On zero, SetLastError lets Marshal.GetLastWin32Error report why.
	/// A handle value closed twice may by then belong to an unrelated object, so clear stored
	/// copies afterwards.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseHandle(void* p0);

	/// <summary>
	/// p0 is the OdString acting as the object and p1 another OdString. Three further dtr overloads
	/// take char*, ushort*, or sbyte* with a code page, and the compiler picks among them by the
	/// type of the second argument.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* dtr(OdString* p0, OdString* p1);

	/// <summary>
	/// OdString as the object and nothing else; fxy and gag have this same shape.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwr(OdString* p0);

	/// <summary>
	/// OdError as the object plus a second OdError; an overload further down takes an OdResult by
	/// value instead of the pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdError* fws(OdError* p0, OdError* p1);

	/// <summary>
	/// Takes memory from odrxAlloc or odrxRealloc; memory from new, SysAllocStringByteLen or
	/// another allocator belongs to other release calls.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void odrxFree(void* p0);

	/// <summary>
	/// std.exception as the object with a second std.exception pointer; an overload further down
	/// takes an sbyte** and an int instead.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* fwt(std.exception* p0, std.exception* p1);

	/// <summary>
	/// A std.exception as the only argument and no result; ExceptionDtor has the same shape.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fwu(std.exception* p0);

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// StdCall: throws the native object p0 described by the throw information p1. Control does not
	/// come back normally; if no native handler catches it, it reaches managed code as an
	/// SEHException.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// A std.locale.id as the object plus an unsigned 32-bit value; the same type is returned.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.locale.id* fwv(std.locale.id* p0, uint p1);

	/// <summary>
	/// OdDbDatabase as the object, then an OdDbObjectId pointer, an OdDbHandle pointer, a one-byte
	/// bool and a uint in that order; the two pointer types differ, so swapping them does not
	/// compile.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fww(OdDbDatabase* p0, OdDbObjectId* p1, OdDbHandle* p2, [MarshalAs(UnmanagedType.U1)] bool p3, uint p4);

	/// <summary>
	/// An OdGeMatrix3d as the only argument, returning the same type; p0 must point at memory with
	/// the native matrix layout.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdGeMatrix3d* fwx(OdGeMatrix3d* p0);

	/// <summary>
	/// No DllImport, so the signature is kept as written. An overload of fwy further down takes
	/// only the pointer, and the compiler chooses by argument count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRefCounter* fwy(OdRefCounter* p0, int p1);

	/// <summary>
	/// p0 null means the current process's executable. p1 is a buffer of p2 UTF-16 characters. The
	/// result counts characters written, without the terminator; a path that does not fit is
	/// truncated and the result equals p2, so with a 260-character buffer a 300-character path
	/// returns 260. Zero means failure, with the reason available through SetLastError.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	/// <summary>
	/// Another no-DllImport entry with the fwj shape: an OdRefCounter pointer in and a raw int out.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fwz(OdRefCounter* p0);

	/// <summary>
	/// The dtr overload with UTF-16 text; `fixed (char* p = s)` on a C# string gives a pointer to
	/// its characters followed by a terminating null character.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* dtr(OdString* p0, char* p1);

	/// <summary>
	/// No arguments; returns an OdRxDynamicLinker pointer whose lifetime the declaration does not
	/// express.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxDynamicLinker* odrxDynamicLinker();

	/// <summary>
	/// A pointer passed here should be treated as dangling afterwards, including any copy kept
	/// elsewhere, such as in ModuleClass when it holds the same address.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void deleteOdRxClass(OdRxClass* p0);

	/// <summary>
	/// ushort is 16 bits like char, but a different C# type, so a char* must be cast to ushort* to
	/// reach this overload instead of the char* one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* dtr(OdString* p0, ushort* p1);

	/// <summary>
	/// The OdResult enum travels as its underlying integer, so a value with no named member still
	/// passes through unchanged.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdError* fws(OdError* p0, OdResult p1);

	/// <summary>
	/// OdRxObject as the object and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxa(OdRxObject* p0);

	/// <summary>
	/// One of many Cdecl entries that take no arguments and return OdRxClass* (fxb, fxm, fxn, fzl
	/// to fzz, gab, gae, gaf, gbl); sharing one signature, they can be swapped without any compile
	/// error.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fxb();

	/// <summary>
	/// OdRxObject as the object and an OdRxClass to go with it; the result is another OdRxObject
	/// pointer that may differ from p0.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxObject* fxc(OdRxObject* p0, OdRxClass* p1);

	/// <summary>
	/// p1 is the address of a narrow-string pointer, not the text itself, followed by an int; the
	/// compiler picks this overload over the two-pointer one by argument count.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* fwt(std.exception* p0, sbyte** p1, int p2);

	/// <summary>
	/// p0 is a 32-bit byte count; the block belongs with odrxFree or odrxRealloc.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* odrxAlloc(uint p0);

	/// <summary>
	/// afc as the object and an eq pointer as argument; the result is an unsigned 32-bit value
	/// passed through raw.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint fxd(afc* p0, eq* p1);

	/// <summary>
	/// OdError_NotThatKindOfClass as the object with two OdRxClass pointers, returning the same
	/// error type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdError_NotThatKindOfClass* fxe(OdError_NotThatKindOfClass* p0, OdRxClass* p1, OdRxClass* p2);

	/// <summary>
	/// Performs the run-time check behind a dynamic_cast: it returns null when the object p0 is not
	/// of the target type p3, unless p4 is nonzero, which requests a bad_cast exception instead. p2
	/// and p3 are type descriptors.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	/// <summary>
	/// An int and UTF-16 text in, a PromptStatus out; the enum arrives as its underlying integer
	/// even when it has no named member.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedInitGet(int p0, char* p1);

	/// <summary>
	/// IcEdJig as the object and a CursorType enum, which travels as its integer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxf(IcEdJig* p0, IcEdJig.CursorType p1);

	/// <summary>
	/// IcEdJig as the object plus an int; no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxg(IcEdJig* p0, int p1);

	/// <summary>
	/// IcEdJig with a one-byte bool (U1) rather than a four-byte BOOL.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxh(IcEdJig* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// IcEdJig as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxi(IcEdJig* p0);

	/// <summary>
	/// IcEdJig in and IcEdJig out; the declaration does not say whether the result is p0.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdJig* fxj(IcEdJig* p0);

	/// <summary>
	/// IcEdObjectsListDrawable as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxk(IcEdObjectsListDrawable* p0);

	/// <summary>
	/// Takes and returns IcEdObjectsListDrawable; p0 must point at memory laid out as that native
	/// type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdObjectsListDrawable* fxl(IcEdObjectsListDrawable* p0);

	/// <summary>
	/// Another argument-less entry returning OdRxClass*; see fxb.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fxm();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fxn();

	/// <summary>
	/// Both arguments are raw pointers to native storage; nothing here states which is read and
	/// which is written, so pass them in the order the native side expects.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// std._Lockit as the object plus an int; the same type is returned.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std._Lockit* fxo(std._Lockit* p0, int p1);

	/// <summary>
	/// std._Lockit as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxp(std._Lockit* p0);

	/// <summary>
	/// Returns UTF-16 text; nothing here says how long it stays valid, so copy it at once with new
	/// string(ptr), which reads up to the first null character.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* fxq(IcString* p0);

	/// <summary>
	/// IcApDocManagerReactor in and out; fxs takes the same type with no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcApDocManagerReactor* fxr(IcApDocManagerReactor* p0);

	/// <summary>
	/// IcApDocManagerReactor as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxs(IcApDocManagerReactor* p0);

	/// <summary>
	/// IcEditorReactor in and out, the same shape as fxr for the editor reactor type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEditorReactor* fxt(IcEditorReactor* p0);

	/// <summary>
	/// IcEditorReactor as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxu(IcEditorReactor* p0);

	/// <summary>
	/// No DllImport; same shape as the two-argument fwy (OdRefCounter* and int, returning
	/// OdRefCounter*), with only the name to tell them apart.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRefCounter* fxv(OdRefCounter* p0, int p1);

	/// <summary>
	/// The one-argument fwy overload; the compiler chooses it over the two-argument one when no int
	/// is supplied.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRefCounter* fwy(OdRefCounter* p0);

	/// <summary>
	/// fxw has six overloads (none, char*, OdString*, IcString*, sbyte* and this one with char*). A
	/// call such as fxw(s, null) does not compile, because null converts to every pointer type and
	/// the choice is ambiguous; a cast picks one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcString* fxw(IcString* p0, char* p1);

	/// <summary>
	/// Cdecl; p0 is storage of type EditorPtr supplied by the caller, and the same type is
	/// returned.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EditorPtr* icEditor(EditorPtr* p0);

	/// <summary>
	/// No arguments; the IcApDocManager pointer is what icDocManagerAddReactor,
	/// icDocManagerRemoveReactor and icDocManagerCurDocument take.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcApDocManager* icDocManagerPtr();

	/// <summary>
	/// IcString as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxx(IcString* p0);

	/// <summary>
	/// OdString as the only argument and no result, the same shape as fwr and gag.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fxy(OdString* p0);

	/// <summary>
	/// Same IcString-to-UTF-16 shape as fxq; copy the text before relying on it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* fxz(IcString* p0);

	/// <summary>
	/// No arguments; the result is what getIcadDocMgmtServiceInterface, getIOManagerInterface,
	/// getSysvarManagerInterface and getMainInternalInterface each take as p0.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IIcadInterfaces* getIcadInterfaces();

	/// <summary>
	/// The result is the service pointer that icDocMgmtFirstPosition and icDocMgmtNextDocument
	/// take.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IIcadDocMgmtService* getIcadDocMgmtServiceInterface(IIcadInterfaces* p0);

	/// <summary>
	/// UTF-16 text with no ownership expressed; copy it with new string(ptr) rather than keeping
	/// the pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* getRegistryICADRootL();

	/// <summary>
	/// p0 is a chain of sds_resbuf and p1 the address of a caller's sds_resbuf* variable, so the
	/// callee can set that variable; start it at null so an untouched value is recognizable.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icedInvoke(sds_resbuf* p0, sds_resbuf** p1);

	/// <summary>
	/// OdResBuf as the object, then caller storage for an OdDbObjectId and a database; the result
	/// has the storage's type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fya(OdResBuf* p0, OdDbObjectId* p1, OdDbDatabase* p2);

	/// <summary>
	/// OdResBuf as the object, returning a signed byte: a native value of 200 reads back as -56,
	/// since sbyte covers -128 to 127.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte fyb(OdResBuf* p0);

	/// <summary>
	/// The return MarshalAs U1 reads a one-byte native bool; the default four-byte BOOL would also
	/// take the three upper bytes of the return register, which a one-byte bool leaves unset.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool fyc(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object, returning an OdCmColor pointer whose lifetime the signature does not
	/// state.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdCmColor* fyd(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object, returning an OdGePoint3d pointer; copy the point if it is needed
	/// past the next call.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdGePoint3d* fye(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object with caller storage for an OdString; the result has the same type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* fyf(OdResBuf* p0, OdString* p1);

	/// <summary>
	/// OdResBuf as the object, returning a 16-bit signed value (range -32768 to 32767).
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short fyg(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object, returning a 32-bit int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fyh(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object, returning an OdGePoint2d pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdGePoint2d* fyi(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object, returning a double.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double fyj(OdResBuf* p0);

	/// <summary>
	/// OdDbDictionary as the object, alx storage and a DictIterType enum passed as its integer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern alx* fyk(OdDbDictionary* p0, alx* p1, OdRx.DictIterType p2);

	/// <summary>
	/// OdDbLayout as the object with caller storage for an OdString.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* fyl(OdDbLayout* p0, OdString* p1);

	/// <summary>
	/// OdDbMlineStyle as the object with caller storage for an OdString.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* fym(OdDbMlineStyle* p0, OdString* p1);

	/// <summary>
	/// The fxw overload taking an OdString; a pointer typed as OdString* selects it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcString* fxw(IcString* p0, OdString* p1);

	/// <summary>
	/// OdDbDatabase as the object, an OdString and an OdResBuf; no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void fyn(OdDbDatabase* p0, OdString* p1, OdResBuf* p2);

	/// <summary>
	/// OdString as the object with narrow 8-bit text.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* fyo(OdString* p0, sbyte* p1);

	/// <summary>
	/// OdResBuf as the object, returning an int, the same shape as fyh.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fyp(OdResBuf* p0);

	/// <summary>
	/// OdDbDatabase as the object, caller storage for a ResBufPtr and an OdString.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ResBufPtr* fyq(OdDbDatabase* p0, ResBufPtr* p1, OdString* p2);

	/// <summary>
	/// The only dtr overload with a third argument: narrow bytes plus an OdCodePageId enum, passed
	/// as its integer, that accompanies them.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* dtr(OdString* p0, sbyte* p1, OdCodePageId p2);

	/// <summary>
	/// One of a long run of entries (fyr to fzg) taking an OdDbDatabase as the object and caller
	/// storage for an OdDbObjectId; they differ only by name and by whether a bool follows.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyr(OdDbDatabase* p0, OdDbObjectId* p1);

	/// <summary>
	/// Same database-plus-OdDbObjectId storage shape as fyr.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fys(OdDbDatabase* p0, OdDbObjectId* p1);

	/// <summary>
	/// Adds a one-byte bool after the OdDbObjectId storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyt(OdDbDatabase* p0, OdDbObjectId* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Same two-pointer shape as fyr, with no bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyu(OdDbDatabase* p0, OdDbObjectId* p1);

	/// <summary>
	/// Cdecl, not ThisCall: p0 is OdDbObjectId storage, then an OdString and a database; the order
	/// differs from the ThisCall entries around it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyv(OdDbObjectId* p0, OdString* p1, OdDbDatabase* p2);

	/// <summary>
	/// Cdecl with an OdString and a one-byte bool result read through U1.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool fyw(OdString* p0);

	/// <summary>
	/// Database object with OdDbObjectId storage, no bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyx(OdDbDatabase* p0, OdDbObjectId* p1);

	/// <summary>
	/// Database object, OdDbObjectId storage and a one-byte bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyy(OdDbDatabase* p0, OdDbObjectId* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Same shape as fyy, distinguished only by export name.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fyz(OdDbDatabase* p0, OdDbObjectId* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Same shape as fyy and fyz.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fza(OdDbDatabase* p0, OdDbObjectId* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Same shape as fyy, fyz and fza.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fzb(OdDbDatabase* p0, OdDbObjectId* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// OdDbDictionary as the object, OdDbObjectId storage, an OdString, and p3 the address of an
	/// OdResult variable; pass &amp;local so the call has somewhere to put a status.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fzc(OdDbDictionary* p0, OdDbObjectId* p1, OdString* p2, OdResult* p3);

	/// <summary>
	/// OdDbDictionary as the object with an OdString, and a one-byte bool result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool fzd(OdDbDictionary* p0, OdString* p1);

	/// <summary>
	/// Database object, OdDbObjectId storage and a one-byte bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fze(OdDbDatabase* p0, OdDbObjectId* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Database object with OdDbObjectId storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fzf(OdDbDatabase* p0, OdDbObjectId* p1);

	/// <summary>
	/// Database object with OdDbObjectId storage; the last of this run.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* fzg(OdDbDatabase* p0, OdDbObjectId* p1);

	/// <summary>
	/// OdDbObjectId as the object, then et storage, an OpenMode enum and a one-byte bool; it
	/// returns OdResult, while gbm takes the same arguments but returns et*.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdResult fzh(OdDbObjectId* p0, et* p1, OdDb.OpenMode p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// OdString as the object with narrow 8-bit text, returning an int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fzi(OdString* p0, sbyte* p1);

	/// <summary>
	/// OdString in and OdString out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* fzj(OdString* p0);

	/// <summary>
	/// No pointers in the signature, so safe code can call it without an unsafe context.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void icedUpdateDisplay();

	/// <summary>
	/// StdCall; nonzero when the window was brought to the foreground. Windows restricts which
	/// processes may do this, so zero is an expected outcome rather than only a fault.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetForegroundWindow(HWND__* p0);

	/// <summary>
	/// No arguments, returning a window handle as HWND__*.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* fzk();

	/// <summary>
	/// IcString in, ErrorStatus out; the enum arrives as its integer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedMenuLoad(IcString* p0);

	/// <summary>
	/// UTF-16 text in and an int back.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icedAlert(char* p0);

	/// <summary>
	/// First of fifteen argument-less Cdecl entries, fzl to fzz, each returning OdRxClass*; only
	/// their names tell them apart.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzl();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzm();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzn();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzo();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzp();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzq();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzr();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzs();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzt();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzu();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzv();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzw();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzx();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzy();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* fzz();

	/// <summary>
	/// OdCmColor as the object with another OdCmColor; the same type is returned.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdCmColor* gaa(OdCmColor* p0, OdCmColor* p1);

	/// <summary>
	/// Argument-less, returning OdRxClass*, like the fzl to fzz run.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* gab();

	/// <summary>
	/// OdCmColor as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gac(OdCmColor* p0);

	/// <summary>
	/// OdCmColor in and out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdCmColor* gad(OdCmColor* p0);

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* gae();

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* gaf();

	/// <summary>
	/// The fxw overload taking a second IcString; a pointer typed as IcString* selects it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcString* fxw(IcString* p0, IcString* p1);

	/// <summary>
	/// OdString as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gag(OdString* p0);

	/// <summary>
	/// OdResBuf as the object with an OdDbObjectId; gah to gaq and gax to gaz share this object and
	/// differ in the type of p1, so the compiler picks by type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gah(OdResBuf* p0, OdDbObjectId* p1);

	/// <summary>
	/// OdResBuf with an OdCmColor pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gai(OdResBuf* p0, OdCmColor* p1);

	/// <summary>
	/// OdResBuf with an OdString pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaj(OdResBuf* p0, OdString* p1);

	/// <summary>
	/// OdResBuf with an OdGePoint3d pointer; p1 must point at three contiguous doubles laid out as
	/// the native point.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gak(OdResBuf* p0, OdGePoint3d* p1);

	/// <summary>
	/// OdResBuf with an OdGePoint2d pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gal(OdResBuf* p0, OdGePoint2d* p1);

	/// <summary>
	/// OdResBuf with a double passed by value.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gam(OdResBuf* p0, double p1);

	/// <summary>
	/// OdResBuf with a 32-bit int; gaz takes a 64-bit long instead.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gan(OdResBuf* p0, int p1);

	/// <summary>
	/// OdResBuf with a 16-bit short; an int value needs an explicit cast and above 32767 wraps.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gao(OdResBuf* p0, short p1);

	/// <summary>
	/// OdResBuf with a signed byte; passing 200 takes unchecked((sbyte)200), which is -56.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gap(OdResBuf* p0, sbyte p1);

	/// <summary>
	/// OdResBuf with a one-byte bool marshaled as U1.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaq(OdResBuf* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Cdecl; ResBufPtr storage plus an int, returning the same type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ResBufPtr* dnu(ResBufPtr* p0, int p1);

	/// <summary>
	/// OdDbObjectId as the object and another OdDbObjectId, with a one-byte bool result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool gar(OdDbObjectId* p0, OdDbObjectId* p1);

	/// <summary>
	/// OdDbObjectId as the object, returning an OdDbHandle pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbHandle* gas(OdDbObjectId* p0);

	/// <summary>
	/// Takes a block and two 32-bit sizes; only the returned pointer should be used afterwards,
	/// since reallocation may move the block.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* odrxRealloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// IcadDocManager as the object, returning an IcadDwgDocument pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcadDwgDocument* gat(IcadDocManager* p0);

	/// <summary>
	/// Cdecl with caller storage for an OdDbObjectId, returning the same type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* icedGetCurViewportObjectId(OdDbObjectId* p0);

	/// <summary>
	/// Takes an OdGeMatrix3d pointer, returning ErrorStatus.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedSetCurrentUCS(OdGeMatrix3d* p0);

	/// <summary>
	/// Same shape as icedSetCurrentUCS; p0 is caller storage for a native matrix.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedGetCurrentUCS(OdGeMatrix3d* p0);

	/// <summary>
	/// Caller storage for an OdDbObjectId, returning the same type.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* icedActiveViewportId(OdDbObjectId* p0);

	/// <summary>
	/// The CPoint goes by value, so its managed layout must match the native one; p1 points at
	/// caller storage for doubles whose count the signature does not fix.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icedCoordFromPixelToWorld(CPoint p0, double* p1);

	/// <summary>
	/// The overload with an extra leading int returns a one-byte bool through U1; the other returns
	/// nothing.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool icedCoordFromPixelToWorld(int p0, CPoint p1, double* p2);

	/// <summary>
	/// An int, a double pointer and CPoint storage, with a one-byte bool result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool icedCoordFromWorldToPixel(int p0, double* p1, CPoint* p2);

	/// <summary>
	/// Two ints in, one int out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icedGetWinNum(int p0, int p1);

	/// <summary>
	/// A chain of sds_resbuf and an sds_matrix pointer, returning ErrorStatus.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedGrDrawVectors(sds_resbuf* p0, sds_matrix* p1);

	/// <summary>
	/// Two OdGePoint3d pointers, an int and a one-byte bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedGrDraw(OdGePoint3d* p0, OdGePoint3d* p1, int p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// No pointers, so safe code can call it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Icad.ErrorStatus icedPspace();

	/// <summary>
	/// Same argument-less shape as icedPspace.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern Icad.ErrorStatus icedMspace();

	/// <summary>
	/// Takes an OdGsView pointer, returning ErrorStatus.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedRegen(OdGsView* p0);

	/// <summary>
	/// Takes the pointer from getIcadInterfaces.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IIcadIOManager* getIOManagerInterface(IIcadInterfaces* p0);

	/// <summary>
	/// OdDbObjectId as the object, returning a one-byte bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool gau(OdDbObjectId* p0);

	/// <summary>
	/// Cdecl with SelectionSetPtr storage and a database.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SelectionSetPtr* gav(SelectionSetPtr* p0, OdDbDatabase* p1);

	/// <summary>
	/// Cdecl with OdDbObjectId storage first, then the database.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* oddbEntLast(OdDbObjectId* p0, OdDbDatabase* p1);

	/// <summary>
	/// pi in and pi out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern pi* icadDocManager(pi* p0);

	/// <summary>
	/// An int in, an sds_resbuf pointer out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sds_resbuf* IcadNewResbuf(int p0);

	/// <summary>
	/// Fourteen positional arguments, seven of them U1 bools, so only their order tells them apart.
	/// p10 is a raw bool*, which is not marshaled: the native side reads and writes one byte there.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int IcadSSGet(char* p0, char* p1, void* p2, void* p3, OdResBuf* p4, SelectionSetPtr* p5, [MarshalAs(UnmanagedType.U1)] bool p6, [MarshalAs(UnmanagedType.U1)] bool p7, [MarshalAs(UnmanagedType.U1)] bool p8, [MarshalAs(UnmanagedType.U1)] bool p9, bool* p10, [MarshalAs(UnmanagedType.U1)] bool p11, [MarshalAs(UnmanagedType.U1)] bool p12, [MarshalAs(UnmanagedType.U1)] bool p13);

	/// <summary>
	/// OdDbViewTableRecord and OdDbViewport pointers, returning ErrorStatus.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icedSetCurrentView(OdDbViewTableRecord* p0, OdDbViewport* p1);

	/// <summary>
	/// OdResBuf as the object, ResBufPtr storage, and another OdResBuf.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ResBufPtr* gaw(OdResBuf* p0, ResBufPtr* p1, OdResBuf* p2);

	/// <summary>
	/// OdResBuf with an OdGeVector3d pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gax(OdResBuf* p0, OdGeVector3d* p1);

	/// <summary>
	/// OdResBuf with an OdGeVector2d pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gay(OdResBuf* p0, OdGeVector2d* p1);

	/// <summary>
	/// C# long is 64 bits, so p1 is a 64-bit integer; an int argument widens silently.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gaz(OdResBuf* p0, long p1);

	/// <summary>
	/// Imported from the host library by name. It reports the active window attached to the calling
	/// thread's message queue, so a thread with none gets null.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetActiveWindow();

	/// <summary>
	/// One int in and one out; there are no pointers, so safe code can call it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int icedSetCurrentCursor(int p0);

	/// <summary>
	/// IcString as the object, returning narrow text.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* gba(IcString* p0);

	/// <summary>
	/// IcEdJig as the object with an IcString, returning DragStatus.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdJig.DragStatus gbb(IcEdJig* p0, IcString* p1);

	/// <summary>
	/// IcEdJig as the object, a double pointer and an OdGePoint3d pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdJig.DragStatus gbc(IcEdJig* p0, double* p1, OdGePoint3d* p2);

	/// <summary>
	/// Same shape as gbc; only the export name differs.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdJig.DragStatus gbd(IcEdJig* p0, double* p1, OdGePoint3d* p2);

	/// <summary>
	/// EntryPoint makes this one-argument icedGetKeyword bind to the export icedGetInput. The
	/// two-argument overload sets no EntryPoint and binds to icedGetKeyword, so the argument count
	/// decides which native function runs.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "icedGetInput")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetKeyword(IcString* p0);

	/// <summary>
	/// IcEdJig as the object with two OdGePoint3d pointers.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdJig.DragStatus gbe(IcEdJig* p0, OdGePoint3d* p1, OdGePoint3d* p2);

	/// <summary>
	/// IcEdJig as the object, a one-byte bool and an int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbf(IcEdJig* p0, [MarshalAs(UnmanagedType.U1)] bool p1, int p2);

	/// <summary>
	/// IcEdJig as the object with 16-bit text typed as ushort*.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbg(IcEdJig* p0, ushort* p1);

	/// <summary>
	/// Same shape as gbg.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbh(IcEdJig* p0, ushort* p1);

	/// <summary>
	/// IcEdJig in, ushort* out; casting to char* gives new string(ptr) a way to copy it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort* gbi(IcEdJig* p0);

	/// <summary>
	/// A point pointer, UTF-16 text and caller storage for a double, the shape also used by
	/// icedGetAngle and icedGetDist.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetOrient(OdGePoint3d* p0, char* p1, double* p2);

	/// <summary>
	/// Same three-argument shape as icedGetOrient.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetAngle(OdGePoint3d* p0, char* p1, double* p2);

	/// <summary>
	/// Like icedGetOrient, but the last argument is OdGePoint3d storage rather than a double.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetCorner(OdGePoint3d* p0, char* p1, OdGePoint3d* p2);

	/// <summary>
	/// Same shape as icedGetOrient and icedGetAngle.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetDist(OdGePoint3d* p0, char* p1, double* p2);

	/// <summary>
	/// UTF-16 text and caller storage for a double.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetReal(char* p0, double* p1);

	/// <summary>
	/// OdDbLayerTableRecord as the object, with a one-byte bool result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool gbj(OdDbLayerTableRecord* p0);

	/// <summary>
	/// OdDbEntity as the object with OdDbObjectId storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbObjectId* gbk(OdDbEntity* p0, OdDbObjectId* p1);

	/// <summary>
	/// UTF-16 text, then OdDbObjectId, OdGePoint3d and ResBufPtr storage, in that order.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedEntSel(char* p0, OdDbObjectId* p1, OdGePoint3d* p2, ResBufPtr* p3);

	/// <summary>
	/// Argument-less, returning OdRxClass*.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxClass* gbl();

	/// <summary>
	/// Same arguments as fzh but returns the et storage pointer instead of OdResult.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern et* gbm(OdDbObjectId* p0, et* p1, OdDb.OpenMode p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// OdDbObject as the object with OdDbHandle storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbHandle* gbn(OdDbObject* p0, OdDbHandle* p1);

	/// <summary>
	/// UTF-16 text and a pointer to an int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetInt(char* p0, int* p1);

	/// <summary>
	/// No EntryPoint, so the export looked up is icedGetKeyword itself; see the one-argument
	/// overload.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetKeyword(IcString* p0, IcString* p1);

	/// <summary>
	/// Takes an OdDbObjectId and an int pointer; icdbGetSdsName takes the same types in reverse
	/// order, so swapping the calls is a compile error.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icdbGetObjectId(OdDbObjectId* p0, int* p1);

	/// <summary>
	/// p5 is the address of a caller's sds_resbuf* variable; p1 and p2 are int and double pointers
	/// with no length passed.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icedNEntSelP(char* p0, int* p1, double* p2, int p3, sds_matrix* p4, sds_resbuf** p5);

	/// <summary>
	/// A point pointer, UTF-16 text and point storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetPoint(OdGePoint3d* p0, char* p1, OdGePoint3d* p2);

	/// <summary>
	/// IcEdSelectionSetRequest as the object with a ResBufPtr.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbo(IcEdSelectionSetRequest* p0, ResBufPtr* p1);

	/// <summary>
	/// IcEdSelectionSetRequest with an IcString.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbp(IcEdSelectionSetRequest* p0, IcString* p1);

	/// <summary>
	/// Same shape as gbp.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbq(IcEdSelectionSetRequest* p0, IcString* p1);

	/// <summary>
	/// Returns the result interface that icssLength, icssObjectId, icssMethod, icssGsMarker,
	/// icssPoints and icssName take.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdSelectionSetResultInterface* gbr(IcEdSelectionSetRequest* p0);

	/// <summary>
	/// IcEdSelectionSetRequest with an IcadEdDbCommandContext, returning an int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gbs(IcEdSelectionSetRequest* p0, IcadEdDbCommandContext* p1);

	/// <summary>
	/// gbt to gby each take a different enum type, so passing a mode to the wrong entry does not
	/// compile; each travels as its integer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbt(IcEdSelectionSetRequest* p0, IcEdSelectionSetRequest.RequestMode p1);

	/// <summary>
	/// Takes a LockedLayersMode value.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbu(IcEdSelectionSetRequest* p0, IcEdSelectionSetRequest.LockedLayersMode p1);

	/// <summary>
	/// Takes a KSelectionSetIterationListMode value.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbv(IcEdSelectionSetRequest* p0, IcEdSelectionSetRequest.KSelectionSetIterationListMode p1);

	/// <summary>
	/// Takes a HighlightRemovingMode value.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbw(IcEdSelectionSetRequest* p0, IcEdSelectionSetRequest.HighlightRemovingMode p1);

	/// <summary>
	/// Takes a UsingPreviousSelectionSetMode value.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbx(IcEdSelectionSetRequest* p0, IcEdSelectionSetRequest.UsingPreviousSelectionSetMode p1);

	/// <summary>
	/// Takes a KPointSubentitySelectionMode value.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gby(IcEdSelectionSetRequest* p0, IcEdSelectionSetRequest.KPointSubentitySelectionMode p1);

	/// <summary>
	/// IcEdSelectionSetRequest as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gbz(IcEdSelectionSetRequest* p0);

	/// <summary>
	/// IcEdSelectionSetRequest in and out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdSelectionSetRequest* gca(IcEdSelectionSetRequest* p0);

	/// <summary>
	/// An int and two IcString pointers, returning PromptStatus.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedGetString(int p0, IcString* p1, IcString* p2);

	/// <summary>
	/// One-argument gcb; the overload below adds a second SubentityData.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SubentityData* gcb(SubentityData* p0);

	/// <summary>
	/// Two-argument gcb, chosen when a second SubentityData is passed.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SubentityData* gcb(SubentityData* p0, SubentityData* p1);

	/// <summary>
	/// SubentityData as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gcc(SubentityData* p0);

	/// <summary>
	/// Two SubentityData pointers, the same shape as two-argument gcb.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SubentityData* gcd(SubentityData* p0, SubentityData* p1);

	/// <summary>
	/// OdError_InvalidIndex in and out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdError_InvalidIndex* cge(OdError_InvalidIndex* p0);

	/// <summary>
	/// OdError as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gce(OdError* p0);

	/// <summary>
	/// OdResBuf as the object with ResBufPtr storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ResBufPtr* gcf(OdResBuf* p0, ResBufPtr* p1);

	/// <summary>
	/// OdResBuf as the object, returning a 64-bit long.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long gcg(OdResBuf* p0);

	/// <summary>
	/// OdResBuf as the object with OdDbHandle storage.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbHandle* gch(OdResBuf* p0, OdDbHandle* p1);

	/// <summary>
	/// OdResBuf as the object, returning an OdBinaryData pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdBinaryData* gci(OdResBuf* p0);

	/// <summary>
	/// IcString as the object with an OdString, returning an IcString pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcString* gcj(IcString* p0, OdString* p1);

	/// <summary>
	/// An int in and an enum out; there are no pointers.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern OdDxfCode.Type gck(int p0);

	/// <summary>
	/// A database, an OdResBuf, an sds_resbuf and two one-byte bools in that order, returning an
	/// int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ConvertResbufSDSToOd(OdDbDatabase* p0, OdResBuf* p1, sds_resbuf* p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	/// <summary>
	/// Takes an int pointer and returns an sds_resbuf chain.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sds_resbuf* icdbEntGet(int* p0);

	/// <summary>
	/// The int pointer comes first here and the OdDbObjectId second, the reverse of
	/// icdbGetObjectId.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icdbGetSdsName(int* p0, OdDbObjectId* p1);

	/// <summary>
	/// The fxw overload with only the IcString.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcString* fxw(IcString* p0);

	/// <summary>
	/// UTF-16 text, an int, and caller storage for a double; icdbDisToF and icdbAngToF share this
	/// shape.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icdbRawAngToF(char* p0, int p1, double* p2);

	/// <summary>
	/// Same shape as icdbRawAngToF.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icdbDisToF(char* p0, int p1, double* p2);

	/// <summary>
	/// Same shape as icdbRawAngToF.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icdbAngToF(char* p0, int p1, double* p2);

	/// <summary>
	/// A double, two ints and a UTF-16 buffer; no buffer length is passed, so p3 must be large
	/// enough for anything written.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icdbRawAngToS(double p0, int p1, int p2, char* p3);

	/// <summary>
	/// Same shape as icdbRawAngToS, with the same need for a large enough buffer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icdbAngToS(double p0, int p1, int p2, char* p3);

	/// <summary>
	/// Like icdbAngToS, but writes into an IcString object rather than a raw buffer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.ErrorStatus icRealToString(double p0, int p1, int p2, IcString* p3);

	/// <summary>
	/// FilePath as the object with UTF-16 text.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern FilePath* gcl(FilePath* p0, char* p1);

	/// <summary>
	/// SearchList as the object, an aqx pointer and a one-byte bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SearchList* gcm(SearchList* p0, aqx* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// FilePath as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void gcn(FilePath* p0);

	/// <summary>
	/// Splits path p0 into drive, directory, file name and extension; "C:\work\a.txt" gives "C:",
	/// "\work\", "a" and ".txt". Any output may be null to skip it; no sizes are passed, so each
	/// buffer must hold its largest possible part.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _wsplitpath(char* p0, char* p1, char* p2, char* p3, char* p4);

	/// <summary>
	/// The fxw overload with narrow text.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcString* fxw(IcString* p0, sbyte* p1);

	/// <summary>
	/// FilePath as the object, an AbstractFileProcessor, UTF-16 text and a one-byte bool.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int gco(FilePath* p0, AbstractFileProcessor* p1, char* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	/// <summary>
	/// OdString as the object with another OdString; the overload below takes ushort*.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* ftr(OdString* p0, OdString* p1);

	/// <summary>
	/// ushort* text; cast from char* to choose this overload.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdString* ftr(OdString* p0, ushort* p1);

	/// <summary>
	/// Takes the pointer from getIcadInterfaces.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IIcadSysvarManager* getSysvarManagerInterface(IIcadInterfaces* p0);

	/// <summary>
	/// Takes the pointer from getIcadInterfaces.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IIcadMainInternal* getMainInternalInterface(IIcadInterfaces* p0);

	/// <summary>
	/// CIcadPath as the object, returning UTF-16 text to copy right away.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* gcp(CIcadPath* p0);

	/// <summary>
	/// No DllImport, no arguments, an untyped pointer back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Takes an int and returns nothing; there are no pointers.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	/// <summary>
	/// Sets up the stack-guard value; it has to run before any guarded frame is entered, since
	/// changing it later makes frames already on the stack fail their check.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Blocks the calling thread for p0 milliseconds; 0 gives up the rest of the time slice. On a
	/// UI thread the interface stops responding for the whole wait.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Runs the C runtime's termination steps but returns instead of ending the process.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Takes exception pointers and returns an int filter result, passed through raw.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Ends the program; it does not return.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Throws for the given HRESULT; control does not come back normally.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AtlThrow(int p0);

	/// <summary>
	/// std.exception as the object and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ExceptionDtor(std.exception* p0);

	/// <summary>
	/// OdGeEntity3d as the object and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OdGeEntity3dDtor(OdGeEntity3d* p0);

	/// <summary>
	/// OdAuditInfo as the object and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void OdAuditInfoDtor(OdAuditInfo* p0);

	/// <summary>
	/// OdRefCounter as the object and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void BufferAddRef(OdRefCounter* p0);

	/// <summary>
	/// std.@string as the object, a one-byte bool and a uint; the @ is needed because string is a
	/// C# keyword.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StringTidy(std.@string* p0, [MarshalAs(UnmanagedType.U1)] bool p1, uint p2);

	/// <summary>
	/// std.@string as the object with narrow text and a 32-bit count passed alongside it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.@string* StringAssign(std.@string* p0, sbyte* p1, uint p2);

	/// <summary>
	/// std.wstring as the object with UTF-16 text and a 32-bit count.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.wstring* WideStringAssign(std.wstring* p0, char* p1, uint p2);

	/// <summary>
	/// LinetypeDashArray.Buffer as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LinetypeDashBufferRelease(LinetypeDashArray.Buffer* p0);

	/// <summary>
	/// ViewPropsArray.Buffer as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewPropsBufferRelease(ViewPropsArray.Buffer* p0);

	/// <summary>
	/// Two OdError pointers, returning one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdError* OdErrorCopy(OdError* p0, OdError* p1);

	/// <summary>
	/// ViewProps pointer and a uint.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ViewPropsDestruct(ViewProps* p0, uint p1);

	/// <summary>
	/// No arguments; declared unsafe though nothing in it is a pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowBadAlloc();

	/// <summary>
	/// Same shape as WideStringAssign.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.wstring* cjq(std.wstring* p0, char* p1, uint p2);

	/// <summary>
	/// An int in and an untyped pointer out.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* clz(int p0);

	/// <summary>
	/// IcCoreMgdObjectFactoryBase as the object with an OdRxClass, returning an OdRxObject pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdRxObject* cmo(IcCoreMgdObjectFactoryBase* p0, OdRxClass* p1);

	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* cmp(uint p0);

	/// <summary>
	/// eq as the object and an int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cpa(eq* p0, int p1);

	/// <summary>
	/// PointRef as the object and an int.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cpe(PointRef* p0, int p1);

	/// <summary>
	/// The literal 0 converts only to int in C#, never to a pointer, so cpd(p, 0) picks this
	/// overload while cpd(p, null) picks the OdDbPoint* one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cpd(PointRef* p0, int p1);

	/// <summary>
	/// The cpd overload taking an OdDbPoint pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cpd(PointRef* p0, OdDbPoint* p1);

	/// <summary>
	/// Two dh pointers, the first as the object.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void crl(dh* p0, dh* p1);

	/// <summary>
	/// Two std._Iterator_base12 pointers, the first as the object.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cro(std._Iterator_base12* p0, std._Iterator_base12* p1);

	/// <summary>
	/// OdString as the object, returning UTF-16 text.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* cwk(OdString* p0);

	/// <summary>
	/// Same shape as StringTidy, but for std.wstring.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cjs(std.wstring* p0, [MarshalAs(UnmanagedType.U1)] bool p1, uint p2);

	/// <summary>
	/// As with cpd, the literal 0 selects this int overload and null selects the EditorReactors*
	/// one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cve(EditorReactorsPtr* p0, int p1);

	/// <summary>
	/// The cve overload taking an EditorReactors pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cve(EditorReactorsPtr* p0, LanlaZa.ApplicationServices.EditorReactors* p1);

	/// <summary>
	/// The literal 0 selects this int overload and null selects the DocumentReactors* one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvh(DocumentReactorsPtr* p0, int p1);

	/// <summary>
	/// The cvh overload taking a DocumentReactors pointer, the type icApDocAddReactor takes.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvh(DocumentReactorsPtr* p0, LanlaZa.ApplicationServices.DocumentReactors* p1);

	/// <summary>
	/// DocumentReactors as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cts(LanlaZa.ApplicationServices.DocumentReactors* p0);

	/// <summary>
	/// EditorReactors as the only argument and no result.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ctb(LanlaZa.ApplicationServices.EditorReactors* p0);

	/// <summary>
	/// Registers a reactor with the document manager, which then calls it through its callback
	/// table for every document notification.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icDocManagerAddReactor(IcApDocManager* p0, IcApDocManagerReactor* p1);

	/// <summary>
	/// Because the manager calls back through the reactor pointer, a reactor must be removed here,
	/// with the same two pointers used to add it, before its memory is freed.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icDocManagerRemoveReactor(IcApDocManager* p0, IcApDocManagerReactor* p1);

	/// <summary>
	/// The active document, or null when none is open.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcApDocument* icDocManagerCurDocument(IcApDocManager* p0);

	/// <summary>
	/// Registers a reactor with the editor, which calls it for command, lisp, layout, view and
	/// implied selection notifications of every document.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icEditorAddReactor(IcEditorReactor* p0);

	/// <summary>
	/// Same rule as for the document manager: remove the reactor before its memory goes away, or
	/// later notifications would reach freed memory.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icEditorRemoveReactor(IcEditorReactor* p0);

	/// <summary>
	/// Attaches a DocumentReactors to one document; the same document and reactor pair goes to
	/// icApDocRemoveReactor.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icApDocAddReactor(IcApDocument* p0, LanlaZa.ApplicationServices.DocumentReactors* p1);

	/// <summary>
	/// Takes the same document and reactor pointers as icApDocAddReactor.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icApDocRemoveReactor(IcApDocument* p0, LanlaZa.ApplicationServices.DocumentReactors* p1);

	/// <summary>
	/// The document's lock mode; p1 includes the locks of the calling command itself.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcAp.DocLockMode icApDocLockMode(IcApDocument* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Takes a document and returns its database pointer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern OdDbDatabase* icApDocDatabase(IcApDocument* p0);

	/// <summary>
	/// Positions walk the open documents; zero is past the last one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint icDocMgmtFirstPosition(IIcadDocMgmtService* p0);

	/// <summary>
	/// Returns the document at the position and moves the position to the next one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcApDocument* icDocMgmtNextDocument(IIcadDocMgmtService* p0, uint* p1);

	/// <summary>
	/// Prints a message on the command line.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Icad.PromptStatus icedPrompt(char* p0);

	/// <summary>
	/// Frees a chain of result buffers that the host made, with the strings they hold.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icutRelRb(sds_resbuf* p0);

	/// <summary>
	/// Nonzero when the named layer is locked.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icdbLayerLocked(char* p0);

	/// <summary>
	/// The number of items of a selection result, one an object a selection mode took, duplicates
	/// included.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icssLength(IcEdSelectionSetResultInterface* p0);

	/// <summary>
	/// p1 is an item index, which must lie within the count icssLength reports, and p2 is caller
	/// storage for the object id.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icssObjectId(IcEdSelectionSetResultInterface* p0, int p1, OdDbObjectId* p2);

	/// <summary>
	/// Returns the method status for item p1 as an enum integer.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdSelectionSetResultInterface.SelectionSetMethodStatus icssMethod(IcEdSelectionSetResultInterface* p0, int p1);

	/// <summary>
	/// The result is nint, so it is four bytes in a 32-bit process and eight in a 64-bit one.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern nint icssGsMarker(IcEdSelectionSetResultInterface* p0, int p1);

	/// <summary>
	/// Writes up to p3 points of the item (its pick point, window or polygon corners, or fence
	/// crossings) and the view direction, and returns how many it wrote.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icssPoints(IcEdSelectionSetResultInterface* p0, int p1, double* p2, int p3, double* p4);

	/// <summary>
	/// The selection set's ads name; the set lives until icedSSFree frees it.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void icssName(IcEdSelectionSetResultInterface* p0, int* p1);

	/// <summary>
	/// Takes the same int* name that icssName writes; the int result comes back raw.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icedSSFree(int* p0);

	/// <summary>
	/// Drags the jig, a draw jig when p1 is set, else an entity jig: the host samples it once an
	/// answer until the final one, updating or drawing it after each sample that changed.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IcEdJig.DragStatus icEdJigDrag(IcEdJig* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	/// <summary>
	/// Fills the result buffer with the system variable's value; RTERROR for an unknown name.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int icedGetVar(char* p0, sds_resbuf* p1);

	/// <summary>
	/// The folder that holds the plot style files.
	/// </summary>
	[DllImport("LanlaZaHost", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* icedGetPlotStylesPath();
}
