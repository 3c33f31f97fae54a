/*
 * Binds the exports of the native OceanDirect library and supplies the small runtime routines this
 * module needs around them. Most device groups follow one pattern. A Cdecl Create*Api factory
 * returns an instance pointer, and ThisCall members take that pointer, a device id and an int
 * error slot ahead of their data. The helpers that follow manage growable arrays, owning pointer
 * holders, aligned blocks, short strings and bounds-checked copies, all with 4-byte pointers at
 * fixed offsets. The last part runs module load and unload: LoadModuleSafely adds a pending unload
 * and keeps a stage message in a GC handle, and OnModuleUnload or FinalizeUnloadAfterFailure take
 * the count back, with the last of them calling UninitializeDefaultDomain. Fixed-address statics
 * hold the load, unload, exit-list and init-depth state that these steps share.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal partial class Module1
{
/// <summary>
/// FixedAddressValueType keeps each of these statics at one fixed address, so native code may keep
/// pointers to them.
/// </summary>
[FixedAddressValueType]
internal static CrtImplementationDetails.Progress PrimaryLoadProgress;

/// <summary>
/// OnModuleUnload flips this from 0 to 1 with Interlocked.Exchange. Any later unload event then
/// finds 1 and skips the decrement. ResetUnloadSignaled puts it back to 0.
/// </summary>
[FixedAddressValueType]
internal static int UnloadSignaled;

/// <summary>
/// This is one of four Progress fields, along with PrimaryLoadProgress, UnloadProgress and
/// RegistrationProgress. Each has a Reset helper further down that returns it to NotStarted.
/// </summary>
[FixedAddressValueType]
internal static CrtImplementationDetails.Progress SecondaryLoadProgress;

/// <summary>
/// This gates OnModuleUnload. While it is 0, the handler returns without touching UnloadSignaled or
/// PendingUnloadCount. ResetUnloadEnabled sets it back to 0.
/// </summary>
[FixedAddressValueType]
internal static int UnloadEnabled;

/// <summary>
/// ResetUnloadProgress returns this to NotStarted.
/// </summary>
[FixedAddressValueType]
internal static CrtImplementationDetails.Progress UnloadProgress;

/// <summary>
/// This is a plain bool flag, and ResetShutdownStarted clears it to false.
/// </summary>
[FixedAddressValueType]
internal static bool ShutdownStarted;

/// <summary>
/// ResetRegistrationProgress returns this to NotStarted.
/// </summary>
[FixedAddressValueType]
internal static CrtImplementationDetails.Progress RegistrationProgress;

/// <summary>
/// The end pointer is stored encoded, like the begin pointer, and is read back through
/// DecodePointer.
/// </summary>
[FixedAddressValueType]
internal static unsafe delegate*<void>* __onexitend_app_domain;

/// <summary>
/// This holds a GCHandle as a raw pointer. GetManagedValue treats null as no value, and
/// SetManagedValue sets it to null before StoreManagedValue runs.
/// </summary>
[FixedAddressValueType]
internal static unsafe void* ManagedValueHandle;

/// <summary>
/// This counts nested TryEnterInit calls. It returns to 0 only at the outermost LeaveInit.
/// </summary>
[FixedAddressValueType]
internal static int InitDepth;

/// <summary>
/// Capacity of the app-domain exit list, counted in 4-byte entries. _initatexit_app_domain sets it
/// to 32 to match the 128-byte block it allocates, since 32 × 4 = 128.
/// </summary>
[FixedAddressValueType]
internal static uint __exit_list_size_app_domain;

/// <summary>
/// Start of the app-domain exit list, held in EncodePointer form. _initatexit_app_domain copies the
/// same value into __onexitend_app_domain, so a fresh list has begin equal to end and holds no
/// entries.
/// </summary>
[FixedAddressValueType]
internal static unsafe delegate*<void>* __onexitbegin_app_domain;

/// <summary>
/// This pairs with EncodePointer: every stored exit list pointer must pass through here before use.
/// </summary>
[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DecodePointer", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
[SuppressUnmanagedCodeSecurity]
[SecurityCritical]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
public static extern unsafe void* DecodePointer(void* _Ptr);

/// <summary>
/// Both exit-list initializers store only the result of this call in their begin pointers, never
/// the raw address from Marshal.AllocHGlobal.
/// </summary>
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SuppressUnmanagedCodeSecurity]
[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "EncodePointer", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
[SecurityCritical]
public static extern unsafe void* EncodePointer(void* _Ptr);

/// <summary>
/// Factory for the Advance group. Every Create*Api entry in this class is Cdecl, takes no arguments
/// and returns the instance pointer that its group's ThisCall members expect first.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.Advance* CreateAdvanceApi();

/// <summary>
/// This is the sized release. DeleteDoubleBlock passes 8 and DeallocateDoubleBlock passes 4, the
/// byte sizes of one double and of one 4-byte holder.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void delete(void* block, uint size);

/// <summary>
/// The source comes first and the destination second, the opposite order to memcpy further down.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);

/// <summary>
/// Sized release with no library name attached. DeallocateBufferBlock, DeallocateSpectrumBlock and
/// DeallocateChars pass it byte sizes that they compute from element counts.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void FreeMemory(void* block, uint size);

/// <summary>
/// Takes the same __std_exception_data type that __std_exception_copy writes into.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void __std_exception_destroy(__std_exception_data* data);

/// <summary>
/// Returns the instance that the GetAutoNullingValue and SetAutoNullingValue entries below take as
/// their first argument.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.AutoNullingAPI* CreateAutoNullingApi();

/// <summary>
/// ThisCall entry: the instance pointer travels as the implicit this. The SDK writes any failure
/// into *errorCode, so that value must be checked after each call.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetAutoNullingValue1(oceandirect.api.AutoNullingAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Returns a signed int, unlike the uint values of the back-to-back group, so negative values pass
/// through unchanged.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetAutoNullingValue2(oceandirect.api.AutoNullingAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// The value follows errorCode. Argument order therefore matters when a new setter is declared in
/// this style: instance, deviceId, errorCode, then the data.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetAutoNullingValue2(oceandirect.api.AutoNullingAPI* instance, int deviceId, int* errorCode, int value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetAutoNullingValue3(oceandirect.api.AutoNullingAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetAutoNullingValue3(oceandirect.api.AutoNullingAPI* instance, int deviceId, int* errorCode, int value);

/// <summary>
/// Instance for the back-to-back pair below. Their value crosses as a uint in both directions.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.BackToBackAPI* CreateBackToBackApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetBackToBackValue(oceandirect.api.BackToBackAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetBackToBackValue(oceandirect.api.BackToBackAPI* instance, int deviceId, int* errorCode, uint value);

/// <summary>
/// Binning values travel as single bytes, so a C# byte limits every value to 0 through 255 before
/// it reaches native code.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.BinningAPI* CreateBinningApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetBinningValue1(oceandirect.api.BinningAPI* instance, int deviceId, int* errorCode, byte value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe byte GetBinningValue1(oceandirect.api.BinningAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Takes no value and returns nothing, so *errorCode is the only outcome the caller can inspect.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void InvokeBinningAction(oceandirect.api.BinningAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetBinningValue2(oceandirect.api.BinningAPI* instance, int deviceId, int* errorCode, byte value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe byte GetBinningValue2(oceandirect.api.BinningAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe byte GetBinningValue3(oceandirect.api.BinningAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Instance for the continuous strobe group: five uint getters, two uint setters, and an enabled
/// flag marshaled as one byte in each direction.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.ContinuousStrobeAPI* CreateContinuousStrobeApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetContinuousStrobeValue1(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Return is marshaled as U1, one byte, to match a native bool. The default four-byte BOOL would
/// read stray bits.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetContinuousStrobeEnabled(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetContinuousStrobeValue2(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetContinuousStrobeValue3(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetContinuousStrobeValue4(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetContinuousStrobeValue5(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// The enable flag also uses U1 on the way in, so true reaches native code as the single byte 1 and
/// false as 0.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetContinuousStrobeEnabled(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetContinuousStrobeValue1(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetContinuousStrobeValue2(oceandirect.api.ContinuousStrobeAPI* instance, int deviceId, int* errorCode, uint value);

/// <summary>
/// Instance for the data buffer group: one action, four uint getters, one uint setter and a
/// one-byte enabled flag.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.DataBufferAPI* CreateDataBufferApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void InvokeDataBufferAction(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDataBufferValue1(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDataBufferValue2(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDataBufferValue3(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDataBufferValue4(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDataBufferValue(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDataBufferEnabled(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetDataBufferEnabled(oceandirect.api.DataBufferAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Takes a 32-bit size and carries no library name. A single request is therefore limited to
/// 4294967295 bytes.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* AllocateMemory(uint size);

/// <summary>
/// Instance for the two alias calls. Both use the sbyte buffer and int length shape.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.DeviceAliasAPI* CreateDeviceAliasApi();

/// <summary>
/// The buffer and its length come from the caller. The return value is an int count from the native
/// call.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceAlias(oceandirect.api.DeviceAliasAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

/// <summary>
/// Has the same buffer and length shape as GetDeviceAlias but returns nothing, so a failed write
/// shows only in *errorCode.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceAlias(oceandirect.api.DeviceAliasAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

/// <summary>
/// One-argument release. DeallocateBuffer, DeleteIntBlock, DeleteByteBlock, DeleteDoubleArrayBlock
/// and DeleteIntArrayBlock use it. Unlike the sized overload, it receives no byte count.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void FreeMemory(void* block);

/// <summary>
/// The SafeMemcpyChecked family calls this to zero the whole destination on a failed copy. count is
/// a uint byte count.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* memset(void* destination, int value, uint count);

/// <summary>
/// Returns the address of the current errno slot. The SafeMemcpyChecked family writes its error
/// code through this address and then returns the same code.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int* _errno();

/// <summary>
/// Instance for the device information group: one action, ushort getters, text getters and setters
/// over sbyte buffers, a uint array read, and a uint getter declared further down.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.DeviceInformationAPI* CreateDeviceInformationApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void InvokeDeviceInformationAction(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// The return is a ushort, so the value is limited to 0 through 65535. The same holds for Value2 to
/// Value4.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetDeviceInformationValue1(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetDeviceInformationValue2(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetDeviceInformationValue3(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetDeviceInformationValue4(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Text1 and Text2 are only read here. Text3 and Text4 each have a setter with the same
/// buffer-and-length shape.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceInformationText1(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceInformationText2(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceInformationText3(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceInformationText3(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceInformationText4(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceInformationText4(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

/// <summary>
/// Fills uint slots rather than characters. The int result is passed back to the caller as it
/// comes.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceInformationValues(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode, uint* buffer, int length);

/// <summary>
/// Each failing SafeMemcpyChecked path calls this after errno is set. The code after the call still
/// returns the error code, so the caller sees the failure either way.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void _invalid_parameter_noinfo();

/// <summary>
/// The SafeMemcpyChecked family calls this only when the destination has room for the whole source.
/// count is the source size in bytes.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* memcpy(void* destination, void* source, uint count);

/// <summary>
/// Instance for three revision text getters, each filling a caller buffer and returning an int.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.DeviceRevisionAPI* CreateDeviceRevisionApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceRevisionText1(oceandirect.api.DeviceRevisionAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceRevisionText2(oceandirect.api.DeviceRevisionAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceRevisionText3(oceandirect.api.DeviceRevisionAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

/// <summary>
/// Interface indexes in this group are bytes, unlike the uint indexes of the Ethernet and network
/// groups.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.DHCPServerConfigurationAPI* CreateDhcpServerConfigurationApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetDhcpServerEnabled(oceandirect.api.DHCPServerConfigurationAPI* instance, int deviceId, int* errorCode, byte interfaceIndex);

/// <summary>
/// The enable flag here is a plain byte with no U1 marshaling, so the caller chooses the byte value
/// itself. GetDhcpServerEnabled, by contrast, returns a marshaled bool.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDhcpServerEnabled(oceandirect.api.DHCPServerConfigurationAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte enable);

/// <summary>
/// address and length describe a uint buffer, and extra is an out slot. SetDhcpServerAddress takes
/// the same fields but passes extra by value.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void GetDhcpServerAddress(oceandirect.api.DHCPServerConfigurationAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, uint* address, uint length, uint* extra);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDhcpServerAddress(oceandirect.api.DHCPServerConfigurationAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, uint* address, uint length, uint extra);

/// <summary>
/// Instance for the single slot read below.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.EepromAPI* CreateEepromApi();

/// <summary>
/// slot comes before the byte buffer. The int result is the native call's own return value.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ReadEepromSlot(oceandirect.api.EepromAPI* instance, int deviceId, int* errorCode, int slot, byte* buffer, int length);

/// <summary>
/// Ethernet interface indexes are uint. The address moves as a byte buffer with a uint length, not
/// the int length used by most buffer calls here.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.EthernetAPI* CreateEthernetApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetEthernetEnabled(oceandirect.api.EthernetAPI* instance, int deviceId, int* errorCode, uint interfaceIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetEthernetEnabled(oceandirect.api.EthernetAPI* instance, int deviceId, int* errorCode, uint interfaceIndex, [MarshalAs(UnmanagedType.U1)] bool enable);

/// <summary>
/// Returns nothing. The bytes land in buffer, and failure shows only in *errorCode.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void GetEthernetAddress(oceandirect.api.EthernetAPI* instance, int deviceId, int* errorCode, uint interfaceIndex, byte* buffer, uint length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetEthernetAddress(oceandirect.api.EthernetAPI* instance, int deviceId, int* errorCode, uint interfaceIndex, byte* buffer, uint length);

/// <summary>
/// Pin numbers are uint in SetGpioFlag1 and SetGpioFlag2, but int in the flag getters and in
/// SetGpioFlag3. The C# type therefore differs between members of the same group.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.GpioAPI* CreateGpioApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetGpioValue1(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetGpioFlag1(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, uint pin, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetGpioValue2(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetGpioFlag2(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, int pin);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetGpioValue2(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetGpioFlag2(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, uint pin, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetGpioValue3(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetGpioFlag3(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, int pin);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetGpioValue3(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetGpioFlag3(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, int pin, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetGpioValue4(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetGpioFlag4(oceandirect.api.GpioAPI* instance, int deviceId, int* errorCode, int pin);

/// <summary>
/// The IPv4 group indexes interfaces and entries by byte, and it moves address data as byte buffers
/// with int lengths.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.Ipv4AddressAPI* CreateIpv4AddressApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetIpv4Flag(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex);

/// <summary>
/// value is a raw byte rather than a U1 bool, although GetIpv4Flag returns a marshaled bool.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetIpv4Flag(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte value);

/// <summary>
/// Returns an int count. GetIpv4Entry and RemoveIpv4Entry take a byte entry index, so only indexes
/// 0 through 255 can be named through them.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetIpv4EntryCount(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex);

/// <summary>
/// Besides the byte buffer, an extra uint comes back through a pointer. AddIpv4Entry takes that
/// extra value by value instead.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void GetIpv4Entry(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte entryIndex, byte* buffer, int length, uint* extra);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void AddIpv4Entry(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte* buffer, int length, uint extra);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void RemoveIpv4Entry(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte entryIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void GetIpv4Bytes(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetIpv4Bytes(oceandirect.api.Ipv4AddressAPI* instance, int deviceId, int* errorCode, byte interfaceIndex, byte* buffer, int length);

/// <summary>
/// Calibration values move as float arrays with int lengths. A single float value also has its own
/// getter and setter.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.IrradCalibrAPI* CreateIrradCalibrApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetIrradCalibration(oceandirect.api.IrradCalibrAPI* instance, int deviceId, int* errorCode, float* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetIrradCalibrationLength(oceandirect.api.IrradCalibrAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Unlike most setters here, this returns an int as well as writing *errorCode.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int SetIrradCalibration(oceandirect.api.IrradCalibrAPI* instance, int deviceId, int* errorCode, float* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe float GetIrradCalibrationValue(oceandirect.api.IrradCalibrAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetIrradCalibrationValue(oceandirect.api.IrradCalibrAPI* instance, int deviceId, int* errorCode, float value);

/// <summary>
/// Instance for the lamp flag. Both directions marshal it as one byte.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.LampAPI* CreateLampApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetLampEnabled(oceandirect.api.LampAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetLampEnabled(oceandirect.api.LampAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Instance for the LED activity flag, marshaled as one byte in each direction.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.LedActivityAPI* CreateLedActivityApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetLedActivityEnabled(oceandirect.api.LedActivityAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetLedActivityEnabled(oceandirect.api.LedActivityAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

/// <summary>
/// Most light source members take an int sourceIndex right after errorCode. SetLightSourceFlag
/// takes none.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.LightSourceAPI* CreateLightSourceApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetLightSourceCount(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetLightSourceFlag1(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, int sourceIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetLightSourceFlag2(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, int sourceIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetLightSourceFlag2(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, int sourceIndex, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetLightSourceFlag3(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, int sourceIndex);

/// <summary>
/// The value crosses as a double in both directions, through this getter and SetLightSourceValue.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe double GetLightSourceValue(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, int sourceIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetLightSourceValue(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, int sourceIndex, double value);

/// <summary>
/// There is no sourceIndex here, unlike the indexed flag calls of this group.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetLightSourceFlag(oceandirect.api.LightSourceAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

/// <summary>
/// FreeAlignedBlock calls this on an out-of-range offset, and AllocateAligned calls it when the raw
/// allocation gives 0.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void _invalid_parameter_noinfo_noreturn();

/// <summary>
/// Uses StdCall, like Sleep below, rather than the Cdecl of the other runtime helpers bound from
/// the same library.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

/// <summary>
/// Instance for the main device group. It is the first argument of the version, device list,
/// spectrum and code lookup calls that follow.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.OceanDirectAPI* CreateOceanDirectApi();

/// <summary>
/// Takes no instance and no error slot.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void ShutdownApi();

/// <summary>
/// Writes three uints through caller pointers and has no error slot, so all three pointers must be
/// valid.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void GetApiVersionNumbers(oceandirect.api.OceanDirectAPI* instance, uint* major, uint* minor, uint* point);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe double GetApiVersionValue(oceandirect.api.OceanDirectAPI* instance);

/// <summary>
/// Also delivers its value through an out pointer rather than a return value.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void GetApiNumber(oceandirect.api.OceanDirectAPI* instance, uint* value);

/// <summary>
/// Takes only the instance: no device id and no error slot. The same holds for GetDeviceCount2 and
/// GetDeviceCount3.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceCount1(oceandirect.api.OceanDirectAPI* instance);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceCount2(oceandirect.api.OceanDirectAPI* instance);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceCount3(oceandirect.api.OceanDirectAPI* instance);

/// <summary>
/// Fills the caller's int array. maxIds is passed as a uint, while the result is an int.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceIds1(oceandirect.api.OceanDirectAPI* instance, int* ids, uint maxIds);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceIds2(oceandirect.api.OceanDirectAPI* instance, int* ids, uint maxIds);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DeviceAction1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Here errorCode comes last, after the two string pointers, unlike the other ThisCall entries
/// where it follows deviceId.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int AddDeviceLocation(oceandirect.api.OceanDirectAPI* instance, sbyte* first, sbyte* second, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DeviceAction2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Length is a uint here, while GetDeviceText3 takes an int length.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceText1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, sbyte* buffer, uint length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceText2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, sbyte* buffer, uint length);

/// <summary>
/// The FeatureId enum crosses as its underlying integer value.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool IsFeatureEnabled(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, FeatureId feature);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceText3(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceFlag1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetDeviceFlag1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceFlag2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetDeviceFlag2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Double arrays are read into caller buffers with an int length. The Get forms return an int,
/// while FillDeviceArray3 and FillDeviceArray5 return nothing.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArray1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArray2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void FillDeviceArray3(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceValue1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue3(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue4(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe double GetDeviceDouble(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceValue5(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceBytes(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, byte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceValue6(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArray4(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

/// <summary>
/// count gives the number of SpectrumWithMetadata slots in spectra. Each slot is 24 bytes in this
/// layout.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetSpectraWithMetadata(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, oceandirect.SpectrumWithMetadata* spectra, int count);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void FillDeviceArray5(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArray6(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArray7(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

/// <summary>
/// Fills two buffers in one call, each with its own length. The triple forms add a third pair.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArrayPair1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* first, int firstLength, double* second, int secondLength);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArrayTriple1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* first, int firstLength, double* second, int secondLength, double* third, int thirdLength);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArrayPair2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* first, int firstLength, double* second, int secondLength);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArray8(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArrayPair3(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* first, int firstLength, double* second, int secondLength);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArrayTriple2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* first, int firstLength, double* second, int secondLength, double* third, int thirdLength);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceArrayPair4(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* first, int firstLength, double* second, int secondLength);

/// <summary>
/// The value is a ushort, so nothing above 65535 can pass through this getter or SetDeviceShort1.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetDeviceShort1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceShort1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, ushort value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetDeviceShort2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceShort2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, ushort value);

/// <summary>
/// Takes a signed int value, where SetDeviceValue1 and SetDeviceValue3 take uint.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceValue2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, int value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceValue7(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetDeviceValue3(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue8(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue9(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue10(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceValue11(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceValue12(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetDeviceIndices(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, int* buffer, int length);

/// <summary>
/// Takes an int index array and a double value array, each with its own count, plus two extra
/// doubles. ProcessDeviceArrays2 has the same shape without the two doubles.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ProcessDeviceArrays1(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, int* indices, int indexCount, double* values, int valueCount, double first, double second);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ProcessDeviceArrays2(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, int* indices, int indexCount, double* values, int valueCount);

/// <summary>
/// buffer has no length next to it, so its size has to be agreed outside this signature.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int ProcessDeviceArray3(oceandirect.api.OceanDirectAPI* instance, int deviceId, int* errorCode, double* buffer, double value);

/// <summary>
/// Takes a code instead of a device id and has no error slot, so the int result is the only sign of
/// how the call went.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetTextForCode(oceandirect.api.OceanDirectAPI* instance, int code, sbyte* buffer, int length);

/// <summary>
/// Also has no error slot. It maps a code to an int.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetValueForCode(oceandirect.api.OceanDirectAPI* instance, int code);

/// <summary>
/// The instance type places this in the device information group. It returns a uint, where Value1
/// to Value4 return ushort.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetDeviceInformationValue5(oceandirect.api.DeviceInformationAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// ThisCall on the spectrum object itself. The pointer is the slot to build in, and it comes back
/// as the result. ConstructSpectrumAt calls this on a 24-byte vector slot.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.SpectrumWithMetadata* ConstructSpectrum(oceandirect.SpectrumWithMetadata* spectrum);

/// <summary>
/// The flags argument is passed straight through to the native destructor.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void DeleteSpectrum(oceandirect.SpectrumWithMetadata* spectrum, int flags);

/// <summary>
/// Takes a spectrum and a double buffer with no length. GetSpectrumLength is the int length
/// accessor on the same object.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void FillSpectrum(oceandirect.SpectrumWithMetadata* spectrum, double* buffer);

/// <summary>
/// Cdecl release for an sbyte text pointer. It takes no size.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void ReleaseText(sbyte* text);

/// <summary>
/// Plain allocation with no library name. AllocateBytes forwards to it. The two-argument placement
/// overload further down allocates nothing.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* @new(uint size);

/// <summary>
/// Network interfaces are addressed by a uint index here. GetNetworkValue1 is the only member
/// without one.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.NetworkConfigurationAPI* CreateNetworkConfigurationApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetNetworkValue1(oceandirect.api.NetworkConfigurationAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetNetworkValue2(oceandirect.api.NetworkConfigurationAPI* instance, int deviceId, int* errorCode, uint interfaceIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetNetworkFlag(oceandirect.api.NetworkConfigurationAPI* instance, int deviceId, int* errorCode, uint interfaceIndex);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetNetworkFlag(oceandirect.api.NetworkConfigurationAPI* instance, int deviceId, int* errorCode, uint interfaceIndex, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void InvokeNetworkAction(oceandirect.api.NetworkConfigurationAPI* instance, int deviceId, int* errorCode, uint interfaceIndex);

/// <summary>
/// Instance for two double array reads, each with an int length and an int result.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.NonLinearityAPI* CreateNonLinearityApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetNonLinearityArray1(oceandirect.api.NonLinearityAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetNonLinearityArray2(oceandirect.api.NonLinearityAPI* instance, int deviceId, int* errorCode, double* buffer, int length);

/// <summary>
/// Bench fields come as text over sbyte buffers and as ushort values. Text fields 2 to 6 also have
/// setters, while 1 and 7 are only read.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.OpticalBenchAPI* CreateOpticalBenchApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText1(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetOpticalBenchShort1(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchShort1(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, ushort value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText2(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchText2(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText3(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchText3(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe ushort GetOpticalBenchShort2(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchShort2(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, ushort value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText4(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchText4(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText5(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchText5(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText6(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetOpticalBenchText6(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetOpticalBenchText7(oceandirect.api.OpticalBenchAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

/// <summary>
/// Pixel indices move as int arrays with int lengths: four getters read them and one setter writes
/// them.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.PixelAPI* CreatePixelApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetPixelCount(oceandirect.api.PixelAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetPixelIndices1(oceandirect.api.PixelAPI* instance, int deviceId, int* errorCode, int* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetPixelIndices2(oceandirect.api.PixelAPI* instance, int deviceId, int* errorCode, int* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetPixelIndices3(oceandirect.api.PixelAPI* instance, int deviceId, int* errorCode, int* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetPixelIndices4(oceandirect.api.PixelAPI* instance, int deviceId, int* errorCode, int* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetPixelIndices(oceandirect.api.PixelAPI* instance, int deviceId, int* errorCode, int* buffer, int length);

/// <summary>
/// TransferRawBus1 and TransferRawBus2 carry a byte endpoint; 3 and 4 do not. All four take a byte
/// buffer with a uint length and return an int.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.RawBusAPI* CreateRawBusApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int TransferRawBus1(oceandirect.api.RawBusAPI* instance, int deviceId, int* errorCode, byte* buffer, uint length, byte endpoint);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int TransferRawBus2(oceandirect.api.RawBusAPI* instance, int deviceId, int* errorCode, byte* buffer, uint length, byte endpoint);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int TransferRawBus3(oceandirect.api.RawBusAPI* instance, int deviceId, int* errorCode, byte* buffer, uint length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int TransferRawBus4(oceandirect.api.RawBusAPI* instance, int deviceId, int* errorCode, byte* buffer, uint length);

/// <summary>
/// The native side fills a caller-supplied string object through result and returns it. The caller
/// owns and must destroy it.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe std.BasicString* GetRawBusText(oceandirect.api.RawBusAPI* instance, std.BasicString* result, int deviceId, int* errorCode, int value);

/// <summary>
/// Instance for one int getter, one int setter and one action.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.SerialPortAPI* CreateSerialPortApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetSerialPortValue(oceandirect.api.SerialPortAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetSerialPortValue(oceandirect.api.SerialPortAPI* instance, int deviceId, int* errorCode, int value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void InvokeSerialPortAction(oceandirect.api.SerialPortAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Instance for one enabled flag, two uint setters and nine uint getters.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.SingleStrobeAPI* CreateSingleStrobeApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetSingleStrobeEnabled(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetSingleStrobeValue1(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetSingleStrobeValue2(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode, uint value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetSingleStrobeEnabled(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue1(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue2(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue3(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue4(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue5(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue6(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue7(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue8(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe uint GetSingleStrobeValue9(oceandirect.api.SingleStrobeAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Instance for one flag and two actions. None of them takes data beyond the error slot.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.SpectrumAcquisitionControlAPI* CreateSpectrumAcquisitionControlApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetAcquisitionFlag(oceandirect.api.SpectrumAcquisitionControlAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void AcquisitionAction1(oceandirect.api.SpectrumAcquisitionControlAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void AcquisitionAction2(oceandirect.api.SpectrumAcquisitionControlAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// The returned pointer refers into the spectrum object, so it is valid only while that object
/// lives.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe double* GetSpectrumBuffer(oceandirect.SpectrumWithMetadata* spectrum);

/// <summary>
/// Reads from the spectrum object directly, with no device id and no error slot.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetSpectrumLength(oceandirect.SpectrumWithMetadata* spectrum);

/// <summary>
/// Returns a 64-bit long, unlike the 32-bit values elsewhere here.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe long GetSpectrumTimestamp(oceandirect.SpectrumWithMetadata* spectrum);

/// <summary>
/// GetTemperature takes an int sensorIndex and returns a double.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.TemperatureAPI* CreateTemperatureApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetTemperatureCount(oceandirect.api.TemperatureAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe double GetTemperature(oceandirect.api.TemperatureAPI* instance, int deviceId, int* errorCode, int sensorIndex);

/// <summary>
/// Instance for two float values, one byte setter, three one-byte flags and one flag setter.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.ThermoElectricAPI* CreateThermoElectricApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe float GetThermoElectricValue1(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetThermoElectricValue1(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode, float value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetThermoElectricByte(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode, byte value);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetThermoElectricFlag1(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe float GetThermoElectricValue2(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetThermoElectricFlag2(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
internal static extern unsafe bool GetThermoElectricFlag3(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetThermoElectricFlag(oceandirect.api.ThermoElectricAPI* instance, int deviceId, int* errorCode, [MarshalAs(UnmanagedType.U1)] bool enable);

/// <summary>
/// GetUserString and SetUserString each have two overloads, with and without an int index before
/// the buffer. C# picks one by argument count.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe oceandirect.api.UserStringAPI* CreateUserStringApi();

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetUserString(oceandirect.api.UserStringAPI* instance, int deviceId, int* errorCode, int index, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetUserString(oceandirect.api.UserStringAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetUserString(oceandirect.api.UserStringAPI* instance, int deviceId, int* errorCode, int index, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void SetUserString(oceandirect.api.UserStringAPI* instance, int deviceId, int* errorCode, sbyte* buffer, int length);

[DllImport("OceanDirect", CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int GetUserStringCount(oceandirect.api.UserStringAPI* instance, int deviceId, int* errorCode);

/// <summary>
/// Takes the same exception pointers block that ExitExceptionFilter reads.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

/// <summary>
/// ExitExceptionFilter writes the context pointer into the slot this returns.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void** __current_exception_context();

/// <summary>
/// ExitExceptionFilter calls this after it has published both the exception record and the context.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void terminate();

/// <summary>
/// ExitExceptionFilter writes the exception record into the slot this returns.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void** __current_exception();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern unsafe void* _getFiberPtrId();

/// <summary>
/// RunExitCallbacks calls this only while IsCrtStarted is true.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void _cexit();

/// <summary>
/// StdCall with a uint millisecond count.
/// </summary>
[DllImport("OceanDirect", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void Sleep(uint milliseconds);

[DllImport("OceanDirect", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
internal static extern void abort();

[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
internal static extern void __security_init_cookie();

/// <summary>
/// The cast keeps the same address, so ThrowCppException receives the bad_alloc object viewed as
/// its std.exception base.
/// </summary>
internal static unsafe void ThrowBadAlloc(std.bad_alloc* self) => ThrowCppException((std.exception*)self);

/// <summary>
/// Passes through ThrowBadAlloc with the same address-preserving cast, so a bad_array_new_length is
/// thrown along the bad_alloc path.
/// </summary>
internal static unsafe void RaiseBadArrayLength(std.bad_array_new_length* self) => ThrowBadAlloc((std.bad_alloc*)self);

/// <summary>
/// Reads bytes up to the first zero in the system ANSI code page. A null pointer gives null.
/// </summary>
internal static unsafe string PtrToAnsiString(sbyte* text) => Marshal.PtrToStringAnsi((nint)text);

/// <summary>
/// The holder's first 4 bytes are the buffer pointer, and they are returned as read.
/// </summary>
internal static unsafe sbyte* GetStringBuffer(std.StringBuffer* self)
{
sbyte* buffer = *(sbyte**)self;
return buffer;
}

internal static unsafe void FreeStringBuffer(std.StringBuffer* self)
{
// A zero pointer means nothing was allocated, so there is nothing to free.
if (*(int*)self != 0)
{
// The deleter is the holder's own address, as GetStringBufferDeleter shows, so no separate deleter
// state is read.
std.StringBufferDeleter* allocator = GetStringBufferDeleter((std.StringBufferPair*)self);
sbyte* buffer = *(sbyte**)self;
// DeallocateBuffer frees through the one-argument FreeMemory and passes no size.
DeallocateBuffer(allocator, buffer);
}
}

/// <summary>
/// The deleter takes no storage of its own, so its address is the pair's address.
/// </summary>
internal static unsafe std.StringBufferDeleter* GetStringBufferDeleter(std.StringBufferPair* self)
{
std.StringBufferDeleter* allocator = (std.StringBufferDeleter*)self;
return allocator;
}

/// <summary>
/// The deleter argument is not read. Only the pointer reaches FreeMemory.
/// </summary>
internal static unsafe void DeallocateBuffer(std.StringBufferDeleter* self, sbyte* _Ptr) => FreeMemory(_Ptr);

/// <summary>
/// Copies the 4-byte pointer that value points at into the first word of the pair. The tag only
/// selects this form and carries no data.
/// </summary>
internal static unsafe std.StringBufferPair* InitStringPair(std.StringBufferPair* self, std._Zero_then_variadic_args_t tag, sbyte** value)
{
*(int*)self = *(int*)ForwardCharPointer(value);
return self;
}

/// <summary>
/// Returns its argument unchanged. InitStringPair and SeekCharIteratorDirect read through it.
/// </summary>
internal static unsafe sbyte** ForwardCharPointer(sbyte** _Arg)
{
sbyte** result = _Arg;
return result;
}

/// <summary>
/// Bounds-checked copy. It returns 0 on success, or a non-zero code that is also written to errno.
/// _DestinationSize limits what may be written and _SourceSize is how much is wanted. The six
/// numbered variants that follow behave the same way.
/// </summary>
internal static unsafe int SafeMemcpyChecked(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
// A zero-length copy always succeeds, even when either pointer is null.
if (_SourceSize == 0u)
return 0;
// A null destination cannot be cleared, so the call reports 22 without touching memory.
if (_Destination == null)
{
*_errno() = 22;
// errno is written before the handler runs, and the same value 22 is returned, so callers may
// check either one.
_invalid_parameter_noinfo();
return 22;
}
// Equal sizes count as room, so copying 8 bytes into an 8-byte destination succeeds.
if (_Source != null && _DestinationSize >= _SourceSize)
{
// Only _SourceSize bytes are written, so the tail of a larger destination keeps its old contents.
// Copying 12 bytes into 16 leaves the last 4 untouched.
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// On every remaining failure the whole destination is zeroed first. The caller therefore never
// sees a partial copy.
memset(_Destination, 0, _DestinationSize);
// A null source is reported as 22. A non-null source that is larger than the destination falls
// through to 34; for example, copying 10 bytes into 8 gives 34 with all 8 bytes cleared.
if (_Source == null)
{
*_errno() = 22;
// Example: a destination of 8 with a null 4-byte source clears all 8 bytes and returns 22.
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
// This point is reached only with a non-null source and a destination smaller than _SourceSize.
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Same contract as SafeMemcpyChecked: 0 on success or for zero length, 22 for a null pointer, 34
/// for a destination that is too small, and the destination zeroed on any failure after the
/// null-destination check.
/// </summary>
internal static unsafe int SafeMemcpyChecked2(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
if (_SourceSize == 0u)
return 0;
// A null destination returns 22 before any size check, so a null destination paired with a large
// _DestinationSize still writes nothing.
if (_Destination == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
// Example: a 32-byte destination and a 20-byte source take this branch, copy 20 bytes and return
// 0.
if (_Source != null && _DestinationSize >= _SourceSize)
{
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// The clear covers _DestinationSize bytes, not _SourceSize, so it stays inside the destination.
memset(_Destination, 0, _DestinationSize);
if (_Source == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
// Example: 40 bytes into a 32-byte destination set errno to 34, clear 32 bytes and return 34.
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Same contract as SafeMemcpyChecked.
/// </summary>
internal static unsafe int SafeMemcpyChecked3(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
// Zero length wins over every other check, so a null destination, a null source and a length of 0
// return 0 and set no errno.
if (_SourceSize == 0u)
return 0;
if (_Destination == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
// Both conditions are tested together. The null-source case is told apart only after the
// destination has been cleared.
if (_Source != null && _DestinationSize >= _SourceSize)
{
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// Example: a 4-byte destination with a null 6-byte source clears the 4 bytes, then returns 22 from
// the branch below.
memset(_Destination, 0, _DestinationSize);
if (_Source == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Same contract as SafeMemcpyChecked.
/// </summary>
internal static unsafe int SafeMemcpyChecked4(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
if (_SourceSize == 0u)
return 0;
// The null-destination branch skips memset, because there is no memory to clear.
if (_Destination == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
if (_Source != null && _DestinationSize >= _SourceSize)
{
// memcpy's own return value is dropped, and 0 is returned directly.
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// From here on the result is non-zero, and the destination is cleared first on both remaining
// paths.
memset(_Destination, 0, _DestinationSize);
if (_Source == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Returns int.MaxValue, 2147483647, as a constant. Nothing is computed from an allocator.
/// </summary>
internal static int GetMaxSize()
{
// This is the upper bound for the vector's element count.
const int maxSize = int.MaxValue;
return maxSize;
}

/// <summary>
/// _Size is not read. ConstructBlockAt passes 4 and ConstructSpectrumAt passes 24, and each gets
/// its own slot address back.
/// </summary>
internal static unsafe void* @new(uint _Size, void* _Where)
{
// Placement form: the given address is returned unchanged and nothing is allocated.
void* result = _Where;
return result;
}

internal static unsafe void* AllocateBytes(uint _Bytes) => @new(_Bytes);

/// <summary>
/// Undoes AllocateAligned in place through two in-out arguments. First 35 is added to *_Bytes, so a
/// 4096-byte user size becomes the 4131 bytes that were really requested. On return, *_Ptr holds
/// the raw block instead of the aligned address.
/// </summary>
internal static unsafe void FreeAlignedBlock(void** _Ptr, uint* _Bytes)
{
*(int*)_Bytes = *(int*)_Bytes + 35;
uint* userBlock = *(uint**)_Ptr;
// The raw block address is read from the 4-byte slot just below the user pointer, where
// AllocateAligned stored it.
uint rawBlock = (uint)(*(int*)((nint)userBlock - 4));
// Both addresses are handled as 32-bit integers here, so the subtraction assumes 4-byte pointers.
uint offset = (uint)(*(int*)_Ptr) - rawBlock;
// A genuine aligned block always has its user pointer 4 to 35 bytes past the raw block, as in
// 0x1020 against 0x1004, which is 28. Anything outside that range is reported as an invalid
// parameter.
if (offset < 4u || offset > 35u)
{
_invalid_parameter_noinfo_noreturn();
}
*(int*)_Ptr = (int)rawBlock;
}

/// <summary>
/// The body is empty, so the calls from ClearBuffer and ClearSpectrumBuffer change no state.
/// </summary>
internal static unsafe void ResetContainerBase(std._Container_base0* self)
{
}

/// <summary>
/// Returns self without reading the allocator or the container.
/// </summary>
internal static unsafe std._Fake_proxy_ptr_impl* ConstructFakeProxy(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container) => self;

/// <summary>
/// The body is empty, so destroying the proxy has no effect.
/// </summary>
internal static unsafe void DestroyFakeProxy(std._Fake_proxy_ptr_impl* self)
{
}

/// <summary>
/// Copies count ints from native memory into a new managed array. The managed array does not refer
/// back to memory afterwards, so the native block may be freed once this returns.
/// </summary>
internal static unsafe int[] CopyToManagedArray(int* memory, int count)
{
int index;
// values stays null unless count is positive. result is what the method returns.
int[] values = null;
// A null pointer throws even when count is 0.
if (memory == null)
throw new ArgumentNullException("memory");
int[] result;
// A count of zero or less gives an empty array rather than null, so callers can always index over
// result.Length.
if (count <= 0) { result = new int[0]; }
else
{
values = new int[count];
// Nothing checks count against the block's real size, so the caller must pass the true element
// count.
for (index = 0; index < count; index = index + 1)
{
// Elements are read as consecutive 4-byte ints starting at memory. Example: index 3 is read from
// memory + 12.
values[index] = *(int*)((nint)memory + index * 4);
}
result = values;
}
return result;
}

/// <summary>
/// The holder's first 4 bytes are the int block pointer.
/// </summary>
internal static unsafe int* GetIntBlock(std.IntBlock* self)
{
int* block = *(int**)self;
return block;
}

internal static unsafe void ReleaseIntBlock(std.IntBlock* self)
{
// A null block is skipped, so releasing an empty holder twice is harmless.
if (*(int*)self != 0)
{
// The deleter is the holder itself, and the block pointer is read again after the null check.
std.IntBlockDeleter* deleter = GetIntBlockDeleter((std.IntBlockPair*)self);
int* block = *(int**)self;
// DeleteIntBlock frees with the one-argument FreeMemory.
DeleteIntBlock(deleter, block);
}
}

/// <summary>
/// The holder's first 4 bytes are the double block pointer.
/// </summary>
internal static unsafe double* GetDoubleBlock(std.DoubleBlock* self)
{
double* block = *(double**)self;
return block;
}

internal static unsafe void ReleaseDoubleBlock(std.DoubleBlock* self)
{
// A null block is skipped here as well. Note that this releases through an 8-byte sized delete
// rather than FreeMemory.
if (*(int*)self != 0)
{
std.DoubleBlockDeleter* deleter = GetDoubleBlockDeleter((std.DoubleBlockPair*)self);
double* block = *(double**)self;
// DeleteDoubleBlock passes a fixed size of 8 to delete, whatever the block held.
DeleteDoubleBlock(deleter, block);
}
}

/// <summary>
/// Returns the address of a holder slot, not the double block that the holder owns.
/// </summary>
internal static unsafe std.DoubleBlock* GetBufferElement(std.BlockVector* self, uint _Pos)
{
std.DoubleBlock* element;
std.BlockVectorValue* storage = (std.BlockVectorValue*)self;
// Element _Pos sits _Pos × 4 bytes past the stored first pointer. No bounds check is made, so _Pos
// must be less than the element count.
element = (std.DoubleBlock*)(*(int*)storage + (int)(_Pos * 4u));
return element;
}

/// <summary>
/// Destroying is just ClearBuffer, so destroying a vector that is already cleared does nothing.
/// </summary>
internal static unsafe void DestroyBuffer(std.BlockVector* self)
{
ClearBuffer(self);
}

/// <summary>
/// Builds an empty vector and then reserves _Count slots. The reserve leaves last equal to first,
/// so the size stays 0 and only the capacity is _Count.
/// </summary>
internal static unsafe std.BlockVector* ConstructBuffer(std.BlockVector* self, uint _Count, std.BlockAllocator* _Al)
{
// The tag is default and carries no data. It only picks the pair constructor that takes an
// allocator.
std._One_then_variadic_args_t tag = default;
ConstructBufferPair((std.BlockVectorPair*)self, tag, _Al);
// Runs after ConstructBufferPair has zeroed all three pointers. If ReserveBlockCapacity reaches
// ThrowVectorTooLong, the vector it leaves behind is empty.
ReserveBlockCapacity(self, _Count);
return self;
}

/// <summary>
/// Returns the allocator passed in, unchanged.
/// </summary>
internal static unsafe std.BlockAllocator* SelectBufferAllocator(std.BlockAllocator* self)
{
return self;
}

internal static unsafe oceandirect.SpectrumWithMetadata* GetSpectrumElement(std.SpectrumVector* self, uint _Pos)
{
oceandirect.SpectrumWithMetadata* element;
std.SpectrumVectorValue* storage = (std.SpectrumVectorValue*)self;
// Element _Pos sits _Pos × 24 bytes past the first pointer; for example, _Pos 3 is at +72. No
// bounds check is made.
element = (oceandirect.SpectrumWithMetadata*)(*(int*)storage + (int)(_Pos * 24u));
return element;
}

/// <summary>
/// Reads the first pointer, so an empty or cleared vector gives null.
/// </summary>
internal static unsafe oceandirect.SpectrumWithMetadata* GetSpectrumData(std.SpectrumVector* self)
{
oceandirect.SpectrumWithMetadata* data = PassSpectrumPointer(*(oceandirect.SpectrumWithMetadata**)self);
return data;
}

/// <summary>
/// Destroying is just ClearSpectrumBuffer, so a second destroy finds first null and does nothing.
/// </summary>
internal static unsafe void DestroySpectrumBuffer(std.SpectrumVector* self)
{
ClearSpectrumBuffer(self);
}

/// <summary>
/// Same steps as ConstructBuffer, but with 24-byte SpectrumWithMetadata slots. The size starts at 0
/// and the capacity at _Count.
/// </summary>
internal static unsafe std.SpectrumVector* ConstructSpectrumBuffer(std.SpectrumVector* self, uint _Count, std.SpectrumAllocator* _Al)
{
std._One_then_variadic_args_t tag = default;
ConstructSpectrumPair((std.SpectrumVectorPair*)self, tag, _Al);
ReserveSpectrumCapacity(self, _Count);
return self;
}

/// <summary>
/// Returns the allocator passed in, unchanged.
/// </summary>
internal static unsafe std.SpectrumAllocator* SelectSpectrumAllocator(std.SpectrumAllocator* self)
{
return self;
}

/// <summary>
/// The holder's first 4 bytes are the byte block pointer.
/// </summary>
internal static unsafe byte* GetByteBlock(std.ByteBlock* self)
{
byte* block = *(byte**)self;
return block;
}

internal static unsafe void ReleaseByteBlock(std.ByteBlock* self)
{
// A null block is skipped before freeing.
if (*(int*)self != 0)
{
std.ByteBlockDeleter* deleter = GetByteBlockDeleter((std.ByteBlockPair*)self);
byte* block = *(byte**)self;
// DeleteByteBlock frees with the one-argument FreeMemory.
DeleteByteBlock(deleter, block);
}
}

/// <summary>
/// The holder's first 4 bytes are the double array pointer.
/// </summary>
internal static unsafe double* GetDoubleArrayBlock(std.DoubleArrayBlock* self)
{
double* block = *(double**)self;
return block;
}

internal static unsafe void ReleaseDoubleArrayBlock(std.DoubleArrayBlock* self)
{
// A null block is skipped before freeing.
if (*(int*)self != 0)
{
std.DoubleArrayBlockDeleter* deleter = GetDoubleArrayDeleter((std.DoubleArrayBlockPair*)self);
double* block = *(double**)self;
// Unlike ReleaseDoubleBlock, this path frees through the one-argument FreeMemory, not the sized
// delete.
DeleteDoubleArrayBlock(deleter, block);
}
}

/// <summary>
/// The holder's first 4 bytes are the int array pointer.
/// </summary>
internal static unsafe int* GetIntArrayBlock(std.IntArrayBlock* self)
{
int* block = *(int**)self;
return block;
}

/// <summary>
/// Example: with a base of 0x6000, _Idx 5 gives 0x6014.
/// </summary>
internal static unsafe int* GetIntArrayElement(std.IntArrayBlock* self, uint _Idx)
{
// The element address is the base plus _Idx × 4. The caller has to keep _Idx inside the block.
int* element = (int*)(*(int*)self + (int)(_Idx * 4u));
return element;
}

internal static unsafe void ReleaseIntArrayBlock(std.IntArrayBlock* self)
{
// A null block is skipped before freeing.
if (*(int*)self != 0)
{
std.IntArrayBlockDeleter* deleter = GetIntArrayDeleter((std.IntArrayBlockPair*)self);
int* block = *(int**)self;
// DeleteIntArrayBlock frees with the one-argument FreeMemory.
DeleteIntArrayBlock(deleter, block);
}
}

/// <summary>
/// The int block deleter lives at the pair's own address.
/// </summary>
internal static unsafe std.IntBlockDeleter* GetIntBlockDeleter(std.IntBlockPair* self)
{
std.IntBlockDeleter* deleter = (std.IntBlockDeleter*)self;
return deleter;
}

/// <summary>
/// The double block deleter lives at the pair's own address, so MoveAssignBlock's deleter lookups
/// read no extra state.
/// </summary>
internal static unsafe std.DoubleBlockDeleter* GetDoubleBlockDeleter(std.DoubleBlockPair* self)
{
std.DoubleBlockDeleter* deleter = (std.DoubleBlockDeleter*)self;
return deleter;
}

/// <summary>
/// The size handed to delete is always 8 bytes. The deleter argument is not read.
/// </summary>
internal static unsafe void DeleteDoubleBlock(std.DoubleBlockDeleter* self, double* _Ptr) => delete(_Ptr, 8u);

/// <summary>
/// Empties a vector of double-block holders. Each holder in [first, last) first releases the block
/// it owns, and then the slot array itself is freed with its full capacity.
/// </summary>
internal static unsafe void ClearBuffer(std.BlockVector* self)
{
std.DoubleBlock** first;
std.BlockVectorValue* storage;
// The allocator is looked up before the storage pointers are set, but the lookup only returns the
// vector's own address.
std.DoubleBlock** end, last; std.BlockAllocator* allocator = GetBufferAllocator(self);
storage = (std.BlockVectorValue*)self;
// The vector is three 4-byte pointers in a row: first element, one past the last element, and end
// of capacity. This is a 32-bit layout.
first = (std.DoubleBlock**)storage;
last = (std.DoubleBlock**)((nint)storage + 4);
end = (std.DoubleBlock**)((nint)storage + 8);
ResetContainerBase((std._Container_base0*)storage);
// An empty vector has first set to null, and clearing it again does nothing. All three pointers
// are zeroed after the free, so a second clear or a later destroy will not free the block twice.
if (*(int*)first != 0)
{
// DestroyRange calls DeallocateDoubleBlock with flags 0 on each holder. The owned blocks are
// freed, but the slots themselves are left for the release below.
DestroyRange(*first, *last, allocator);
// The capacity for the free comes from end − first, shifted right by 2 to count 4-byte elements.
// Example: 40 bytes of capacity gives 10.
DeallocateBufferBlock(allocator, *first, (uint)(*(int*)end - *(int*)first >> 2));
*(int*)first = 0;
*(int*)last = 0;
*(int*)end = 0;
}
}

internal static unsafe void ClearSpectrumBuffer(std.SpectrumVector* self)
{
oceandirect.SpectrumWithMetadata** first;
std.SpectrumVectorValue* storage;
// The allocator is the vector's own address, as GetSpectrumAllocator shows.
oceandirect.SpectrumWithMetadata** end, last; std.SpectrumAllocator* allocator = GetSpectrumAllocator(self);
storage = (std.SpectrumVectorValue*)self;
first = (oceandirect.SpectrumWithMetadata**)storage;
last = (oceandirect.SpectrumWithMetadata**)((nint)storage + 4);
end = (oceandirect.SpectrumWithMetadata**)((nint)storage + 8);
ResetContainerBase((std._Container_base0*)storage);
if (*(int*)first != 0)
{
// Only the constructed range [first, last) is destroyed. The raw capacity up to end is freed
// without any per-element teardown.
DestroyRangeSpectrum(*first, *last, allocator);
// The capacity here is end − first divided by 24, the size of one SpectrumWithMetadata. Example:
// 240 bytes gives 10 elements.
DeallocateSpectrumBlock(allocator, *first, (uint)((*(int*)end - *(int*)first) / 24));
*(int*)first = 0;
*(int*)last = 0;
*(int*)end = 0;
}
}

/// <summary>
/// The byte block deleter lives at the pair's own address.
/// </summary>
internal static unsafe std.ByteBlockDeleter* GetByteBlockDeleter(std.ByteBlockPair* self)
{
std.ByteBlockDeleter* deleter = (std.ByteBlockDeleter*)self;
return deleter;
}

/// <summary>
/// The double array deleter lives at the pair's own address.
/// </summary>
internal static unsafe std.DoubleArrayBlockDeleter* GetDoubleArrayDeleter(std.DoubleArrayBlockPair* self)
{
std.DoubleArrayBlockDeleter* deleter = (std.DoubleArrayBlockDeleter*)self;
return deleter;
}

/// <summary>
/// The int array deleter lives at the pair's own address.
/// </summary>
internal static unsafe std.IntArrayBlockDeleter* GetIntArrayDeleter(std.IntArrayBlockPair* self)
{
std.IntArrayBlockDeleter* deleter = (std.IntArrayBlockDeleter*)self;
return deleter;
}

/// <summary>
/// Passes through GetBufferPairAllocator, so the result is the vector's own address.
/// </summary>
internal static unsafe std.BlockAllocator* GetBufferAllocator(std.BlockVector* self)
{
std.BlockAllocator* allocator = GetBufferPairAllocator((std.BlockVectorPair*)self);
return allocator;
}

/// <summary>
/// Frees _Count × 4 bytes. Example: 10 holder slots free 40 bytes.
/// </summary>
internal static unsafe void DeallocateBufferBlock(std.BlockAllocator* self, std.DoubleBlock* _Ptr, uint _Count) => FreeMemory(_Ptr, _Count * 4u);

/// <summary>
/// Passes through GetSpectrumPairAllocator, so the result is the vector's own address.
/// </summary>
internal static unsafe std.SpectrumAllocator* GetSpectrumAllocator(std.SpectrumVector* self)
{
std.SpectrumAllocator* allocator = GetSpectrumPairAllocator((std.SpectrumVectorPair*)self);
return allocator;
}

/// <summary>
/// Frees _Count × 24 bytes. Example: 10 spectrum slots free 240 bytes.
/// </summary>
internal static unsafe void DeallocateSpectrumBlock(std.SpectrumAllocator* self, oceandirect.SpectrumWithMetadata* _Ptr, uint _Count) => FreeMemory(_Ptr, _Count * 24u);

/// <summary>
/// The allocator sits at offset 0 of the pair, so the cast alone gives its address.
/// </summary>
internal static unsafe std.BlockAllocator* GetBufferPairAllocator(std.BlockVectorPair* self)
{
std.BlockAllocator* allocator = (std.BlockAllocator*)self;
return allocator;
}

/// <summary>
/// The allocator sits at offset 0 of the pair, so the cast alone gives its address.
/// </summary>
internal static unsafe std.SpectrumAllocator* GetSpectrumPairAllocator(std.SpectrumVectorPair* self)
{
std.SpectrumAllocator* allocator = (std.SpectrumAllocator*)self;
return allocator;
}

internal static unsafe std.DoubleBlock* MoveAssignBlock(std.DoubleBlock* self, std.DoubleBlock* _Right)
{
// Self-assignment is detected first. Without this check, moving a holder into itself would free
// the block it is about to keep.
if (self != ForwardBlock(_Right))
{
// The pointer taken from _Right is handed to ResetDoubleBlock on self, so ownership moves from
// _Right to self.
ResetDoubleBlock(self, TakeDoubleBlock(_Right));
// Both deleters are just the holders' own addresses, so these lookups move no state.
ForwardDoubleDeleter(GetDoubleBlockDeleter((std.DoubleBlockPair*)_Right));
GetDoubleBlockDeleter((std.DoubleBlockPair*)self);
}
std.DoubleBlock* result = self;
return result;
}

/// <summary>
/// _Off is not read. The result is the pointer stored at _It.
/// </summary>
internal static unsafe sbyte* UnwrapCharIterator(sbyte** _It, int _Off)
{
sbyte* target = *(sbyte**)_It;
return target;
}

/// <summary>
/// The deleter argument is not read. The int block goes to the one-argument FreeMemory.
/// </summary>
internal static unsafe void DeleteIntBlock(std.IntBlockDeleter* self, int* _Ptr) => FreeMemory(_Ptr);

/// <summary>
/// The allocator is forwarded but not stored. ResetBlockVector then zeroes first, last and end.
/// </summary>
internal static unsafe std.BlockVectorPair* ConstructBufferPair(std.BlockVectorPair* self, std._One_then_variadic_args_t tag, std.BlockAllocator* _Val1)
{
ForwardBufferAllocator(_Val1);
ResetBlockVector((std.BlockVectorValue*)self);
return self;
}

/// <summary>
/// Returns the pointer unchanged.
/// </summary>
internal static unsafe oceandirect.SpectrumWithMetadata* PassSpectrumPointer(oceandirect.SpectrumWithMetadata* _Ptr)
{
oceandirect.SpectrumWithMetadata* result = _Ptr;
return result;
}

/// <summary>
/// Same as ConstructBufferPair for the spectrum vector: the allocator is not stored and the three
/// pointers are zeroed.
/// </summary>
internal static unsafe std.SpectrumVectorPair* ConstructSpectrumPair(std.SpectrumVectorPair* self, std._One_then_variadic_args_t tag, std.SpectrumAllocator* _Val1)
{
ForwardSpectrumAllocator(_Val1);
ResetSpectrumVector((std.SpectrumVectorValue*)self);
return self;
}

/// <summary>
/// The byte block goes to the one-argument FreeMemory.
/// </summary>
internal static unsafe void DeleteByteBlock(std.ByteBlockDeleter* self, byte* _Ptr) => FreeMemory(_Ptr);

/// <summary>
/// The double array goes to the one-argument FreeMemory.
/// </summary>
internal static unsafe void DeleteDoubleArrayBlock(std.DoubleArrayBlockDeleter* self, double* _Ptr) => FreeMemory(_Ptr);

/// <summary>
/// The int array goes to the one-argument FreeMemory.
/// </summary>
internal static unsafe void DeleteIntArrayBlock(std.IntArrayBlockDeleter* self, int* _Ptr) => FreeMemory(_Ptr);

/// <summary>
/// Steps 4 bytes at a time until _First equals _Last, so the two must be a whole number of holders
/// apart. Example: 0x2000 to 0x200C destroys three holders.
/// </summary>
internal static unsafe void DestroyRange(std.DoubleBlock* _First, std.DoubleBlock* _Last, std.BlockAllocator* _Al)
{
while ((nint)_First != (nint)_Last)
{
DestroyBlockAt(_Al, AddressOfBlock(_First));
_First = (std.DoubleBlock*)((nint)_First + 4);
}
}

/// <summary>
/// Steps 24 bytes at a time until _First equals _Last. Example: 0x3000 to 0x3048 destroys three
/// spectra.
/// </summary>
internal static unsafe void DestroyRangeSpectrum(oceandirect.SpectrumWithMetadata* _First, oceandirect.SpectrumWithMetadata* _Last, std.SpectrumAllocator* _Al)
{
while ((nint)_First != (nint)_Last)
{
DestroySpectrumAt(_Al, AddressOfSpectrum(_First));
_First = (oceandirect.SpectrumWithMetadata*)((nint)_First + 24);
}
}

/// <summary>
/// The guard stores a pointer to the vector in its first 4 bytes. It does not hold the element
/// storage itself.
/// </summary>
internal static unsafe void ReleaseSpectrumBufferGuard(std.SpectrumVectorGuard* self)
{
// The guard clears the spectrum vector only while it still holds a pointer to one.
if (*(int*)self != 0)
{
ClearSpectrumBuffer(*(std.SpectrumVector**)self);
}
}

/// <summary>
/// Works like ReleaseSpectrumBufferGuard, but on a vector of double-block holders.
/// </summary>
internal static unsafe void ReleaseBufferGuard(std.BlockVectorGuard* self)
{
// The guard clears the buffer vector only while it still holds a pointer to one.
if (*(int*)self != 0)
{
ClearBuffer(*(std.BlockVector**)self);
}
}

/// <summary>
/// Zeroes first, last and end, the three 4-byte words at offsets 0, 4 and 8.
/// </summary>
internal static unsafe std.BlockVectorValue* ResetBlockVector(std.BlockVectorValue* self)
{
*(int*)self = 0;
*(int*)((nint)self + 4) = 0;
*(int*)((nint)self + 8) = 0;
return self;
}

/// <summary>
/// The limit comes from GetMaxBlockCapacity. A request above it goes to ThrowVectorTooLong before
/// anything is allocated.
/// </summary>
internal static unsafe void ReserveBlockCapacity(std.BlockVector* self, uint _Newcapacity)
{
if (_Newcapacity > GetMaxBlockCapacity(self))
{
ThrowVectorTooLong();
}
// The size check runs first. The new block then replaces the three pointers outright: nothing is
// copied or freed here, so this only fits a vector that is still empty.
ReallocateBlockStorage(self, _Newcapacity);
}

/// <summary>
/// Zeroes the three spectrum vector pointers at offsets 0, 4 and 8.
/// </summary>
internal static unsafe std.SpectrumVectorValue* ResetSpectrumVector(std.SpectrumVectorValue* self)
{
*(int*)self = 0;
*(int*)((nint)self + 4) = 0;
*(int*)((nint)self + 8) = 0;
return self;
}

/// <summary>
/// Same order as ReserveBlockCapacity. Any storage the vector already points to is not freed before
/// ReallocateSpectrumStorage overwrites the pointers.
/// </summary>
internal static unsafe void ReserveSpectrumCapacity(std.SpectrumVector* self, uint _Newcapacity)
{
if (_Newcapacity > GetMaxSpectrumCapacity(self))
{
ThrowVectorTooLong();
}
ReallocateSpectrumStorage(self, _Newcapacity);
}

/// <summary>
/// Example: 10 slots from a block at 0x4000 set first and last to 0x4000 and end to 0x4028.
/// </summary>
internal static unsafe void ReallocateBlockStorage(std.BlockVector* self, uint _Newcapacity)
{
std.DoubleBlock* block;
std.BlockVectorValue* storage = (std.BlockVectorValue*)self;
std.DoubleBlock** end, last;
std.DoubleBlock** first = (std.DoubleBlock**)storage;
last = (std.DoubleBlock**)((nint)storage + 4);
end = (std.DoubleBlock**)((nint)storage + 8);
block = AllocateBlockFor(GetBufferAllocator(self), _Newcapacity);
*first = block;
*last = block;
*(int*)end = (int)((nint)block + (int)_Newcapacity * 4);
}

/// <summary>
/// Example: 10 slots from a block at 0x5000 set first and last to 0x5000 and end to 0x50F0, since
/// 10 × 24 = 240.
/// </summary>
internal static unsafe void ReallocateSpectrumStorage(std.SpectrumVector* self, uint _Newcapacity)
{
oceandirect.SpectrumWithMetadata* block;
std.SpectrumVectorValue* storage = (std.SpectrumVectorValue*)self;
oceandirect.SpectrumWithMetadata** end, last;
oceandirect.SpectrumWithMetadata** first = (oceandirect.SpectrumWithMetadata**)storage;
last = (oceandirect.SpectrumWithMetadata**)((nint)storage + 4);
end = (oceandirect.SpectrumWithMetadata**)((nint)storage + 8);
block = AllocateSpectrumBlockFor(GetSpectrumAllocator(self), _Newcapacity);
*first = block;
*last = block;
*(int*)end = (int)((nint)block + (int)_Newcapacity * 24);
}

/// <summary>
/// The cast goes through CastBufferPairAllocator and yields the vector's own address.
/// </summary>
internal static unsafe std.BlockAllocator* GetBufferAllocatorFromVector(std.BlockVector* self)
{
std.BlockAllocator* allocator = CastBufferPairAllocator((std.BlockVectorPair*)self);
return allocator;
}

internal static unsafe uint GetMaxBlockCount(std.BlockAllocator* allocator)
{
// This matches the overflow limit in ComputeByteCount for 4-byte elements.
uint maxCount = 1073741823u;
return maxCount;
}

/// <summary>
/// ComputeByteCount rejects oversized counts first. A count of 0 reaches AllocateForBytes as 0
/// bytes and gives null.
/// </summary>
internal static unsafe std.DoubleBlock* AllocateBlockFor(std.BlockAllocator* self, uint _Count)
{
std.DoubleBlock* block = (std.DoubleBlock*)AllocateForBytes(ComputeByteCount(_Count));
return block;
}

/// <summary>
/// The cast goes through CastSpectrumPairAllocator and yields the vector's own address.
/// </summary>
internal static unsafe std.SpectrumAllocator* GetSpectrumAllocatorFromVector(std.SpectrumVector* self)
{
std.SpectrumAllocator* allocator = CastSpectrumPairAllocator((std.SpectrumVectorPair*)self);
return allocator;
}

internal static unsafe uint GetMaxSpectrumCount(std.SpectrumAllocator* allocator)
{
// This matches the overflow limit in ComputeByteCountSmall for 24-byte SpectrumWithMetadata
// elements.
uint maxCount = 178956970u;
return maxCount;
}

/// <summary>
/// ComputeByteCountSmall rejects oversized counts first. A count of 0 gives null from
/// AllocateForBytes.
/// </summary>
internal static unsafe oceandirect.SpectrumWithMetadata* AllocateSpectrumBlockFor(std.SpectrumAllocator* self, uint _Count)
{
oceandirect.SpectrumWithMetadata* block = (oceandirect.SpectrumWithMetadata*)AllocateForBytes(ComputeByteCountSmall(_Count));
return block;
}

/// <summary>
/// The allocator sits at offset 0 of the pair.
/// </summary>
internal static unsafe std.BlockAllocator* CastBufferPairAllocator(std.BlockVectorPair* self)
{
std.BlockAllocator* allocator = (std.BlockAllocator*)self;
return allocator;
}

/// <summary>
/// The allocator sits at offset 0 of the pair.
/// </summary>
internal static unsafe std.SpectrumAllocator* CastSpectrumPairAllocator(std.SpectrumVectorPair* self)
{
std.SpectrumAllocator* allocator = (std.SpectrumAllocator*)self;
return allocator;
}

/// <summary>
/// Copies the int pointer stored at value into the pair's first word. The tag carries no data.
/// </summary>
internal static unsafe std.IntArrayBlockPair* InitIntArrayHandle(std.IntArrayBlockPair* self, std._Zero_then_variadic_args_t tag, int** value)
{
*(int*)self = *(int*)ForwardIntPointer(value);
return self;
}

/// <summary>
/// Copies the double pointer stored at value into the pair's first word.
/// </summary>
internal static unsafe std.DoubleArrayBlockPair* InitDoubleArrayHandle(std.DoubleArrayBlockPair* self, std._Zero_then_variadic_args_t tag, double** value)
{
*(int*)self = *(int*)ForwardDoublePointer(value);
return self;
}

/// <summary>
/// Copies the byte pointer stored at value into the pair's first word.
/// </summary>
internal static unsafe std.ByteBlockPair* InitByteHandle(std.ByteBlockPair* self, std._Zero_then_variadic_args_t tag, byte** value)
{
*(int*)self = *(int*)ForwardBytePointer(value);
return self;
}

/// <summary>
/// Copies the double pointer stored at value into the pair's first word. It has the same shape as
/// InitDoubleArrayHandle.
/// </summary>
internal static unsafe std.DoubleBlockPair* InitDoubleHandle(std.DoubleBlockPair* self, std._Zero_then_variadic_args_t tag, double** value)
{
*(int*)self = *(int*)ForwardDoublePointer(value);
return self;
}

/// <summary>
/// Returns the pointer unchanged. MoveAssignBlock compares self against this result.
/// </summary>
internal static unsafe std.DoubleBlock* ForwardBlock(std.DoubleBlock* _Val)
{
return _Val;
}

/// <summary>
/// Returns the deleter pointer unchanged.
/// </summary>
internal static unsafe std.DoubleBlockDeleter* ForwardDoubleDeleter(std.DoubleBlockDeleter* _Arg) => _Arg;

/// <summary>
/// Copies the int pointer stored at value into the pair's first word, through ForwardIntPointerAlt.
/// </summary>
internal static unsafe std.IntBlockPair* InitIntHandle(std.IntBlockPair* self, std._Zero_then_variadic_args_t tag, int** value)
{
*(int*)self = *(int*)ForwardIntPointerAlt(value);
return self;
}

/// <summary>
/// Reads the character pointer that _Val points at.
/// </summary>
internal static unsafe sbyte* GetCharPointer(sbyte** _Val)
{
sbyte* value = *(sbyte**)_Val;
return value;
}

/// <summary>
/// Moves _It to the position stored in _UIt by copying the 4-byte pointer value.
/// </summary>
internal static unsafe void SeekCharIterator(sbyte** _It, sbyte** _UIt)
{
*(int*)_It = *(int*)ForwardCharPointerAlt(_UIt);
}

/// <summary>
/// Same copy as SeekCharIterator, but it forwards through ForwardCharPointer.
/// </summary>
internal static unsafe void SeekCharIteratorDirect(sbyte** _It, sbyte** _UIt)
{
*(int*)_It = *(int*)ForwardCharPointer(_UIt);
}

/// <summary>
/// Returns the allocator unchanged.
/// </summary>
internal static unsafe std.BlockAllocator* ForwardBufferAllocator(std.BlockAllocator* _Arg)
{
return _Arg;
}

/// <summary>
/// Returns the allocator unchanged.
/// </summary>
internal static unsafe std.SpectrumAllocator* ForwardSpectrumAllocator(std.SpectrumAllocator* _Arg) => _Arg;

/// <summary>
/// Returns the slot address unchanged. It is used to get the address that DestroyBlockAt and
/// ConstructBlockAt work on.
/// </summary>
internal static unsafe std.DoubleBlock* AddressOfBlock(std.DoubleBlock* _Ptr)
{
return _Ptr;
}

/// <summary>
/// The element is destroyed without freeing its 4-byte slot, because that storage belongs to the
/// vector.
/// </summary>
internal static unsafe void DestroyBlockAt(std.BlockAllocator* allocator, std.DoubleBlock* _Ptr) => DeallocateDoubleBlock(_Ptr, 0u);

/// <summary>
/// Returns the spectrum slot address unchanged.
/// </summary>
internal static unsafe oceandirect.SpectrumWithMetadata* AddressOfSpectrum(oceandirect.SpectrumWithMetadata* _Ptr) => _Ptr;

internal static unsafe double* ExchangeDoublePointer(double** _Val, double** _New_val)
{
// The old pointer is read before the slot is overwritten, and that old value is returned to the
// caller.
double* previous = *_Val;
*(int*)_Val = *(int*)_New_val;
double* result = previous;
return result;
}

/// <summary>
/// Same exchange as ExchangeDoublePointer, but the new value comes in as void**, and only its
/// 4-byte bits are copied.
/// </summary>
internal static unsafe double* ExchangeDoublePointerRaw(double** _Val, void** _New_val)
{
double* previous = *_Val;
*(int*)_Val = *(int*)_New_val;
double* result = previous;
return result;
}

/// <summary>
/// Example: left 5 and right 3 return the right pointer; left 4 and right 4 return the left.
/// </summary>
internal static unsafe uint* SmallerOf(uint* _Left, uint* _Right)
{
uint* smaller;
// On a tie the left pointer is returned.
if (*_Right < *_Left)
{
smaller = _Right;
}
else
smaller = _Left;
uint* result = smaller;
return result;
}

/// <summary>
/// Example: 10 gives 40 bytes.
/// </summary>
internal static uint ComputeByteCount(uint _Count)
{
// 1073741823 is the largest count whose byte size, count × 4, still fits in a uint: 1073741823 × 4
// = 4294967292. Larger counts go to ThrowBadArrayNewLength() before the multiply can wrap.
if (_Count > 1073741823u)
ThrowBadArrayNewLength();
uint byteCount = _Count * 4u;
return byteCount;
}

/// <summary>
/// Example: 4095 bytes take the plain path, and 4096 bytes take the aligned path.
/// </summary>
internal static unsafe void* AllocateForBytes(uint _Bytes)
{
void* block;
// Requests of 4096 bytes or more take the 32-byte-aligned path, which must be released through
// FreeAlignedBlock. Smaller requests use a plain allocation. A zero-byte request returns null and
// allocates nothing.
if (_Bytes >= 4096u) { block = AllocateAligned(_Bytes); }
else
if (_Bytes != 0u)
{
block = AllocateBytes(_Bytes);
}
else
block = null;
return block;
}

/// <summary>
/// Example: 3 spectra give 72 bytes.
/// </summary>
internal static uint ComputeByteCountSmall(uint _Count)
{
// 178956970 × 24 = 4294967280 is the last product that fits in a uint. Any larger spectrum count
// would wrap, so it goes to ThrowBadArrayNewLength() first.
if (_Count > 178956970u)
ThrowBadArrayNewLength();
uint byteCount = _Count * 24u;
return byteCount;
}

/// <summary>
/// The owned block is released on every call. The return value is self even when bit 1 deleted
/// self, so it must not be dereferenced after a delete.
/// </summary>
internal static unsafe void* DeallocateDoubleBlock(std.DoubleBlock* self, uint flags)
{
ReleaseDoubleBlock(self);
// Bit 1 of flags also frees the 4-byte holder itself. Without that bit, only the block it owns is
// released.
if ((flags & 1u) != 0u)
delete(self, 4u);
void* result = self;
return result;
}

/// <summary>
/// Copies last into first, so a later rollback covers an empty range. The elements built so far are
/// kept, and last is returned.
/// </summary>
internal static unsafe oceandirect.SpectrumWithMetadata* CommitSpectrumBackout(std.SpectrumBackout* self)
{
*(int*)self = *(int*)((nint)self + 4);
oceandirect.SpectrumWithMetadata* last = *(oceandirect.SpectrumWithMetadata**)((nint)self + 4);
return last;
}

/// <summary>
/// The allocator is read from offset 8 and passed on to DestroyRangeSpectrum.
/// </summary>
internal static unsafe void RollbackSpectrumBackout(std.SpectrumBackout* self)
{
// On failure, every element built so far, [first, last), is destroyed. Elements already handed off
// by a commit are left alone.
DestroyRangeSpectrum(*(oceandirect.SpectrumWithMetadata**)self, *(oceandirect.SpectrumWithMetadata**)((nint)self + 4), *(std.SpectrumAllocator**)((nint)self + 8));
}

/// <summary>
/// The backout guard holds first, last and allocator at offsets 0, 4 and 8. first and last start
/// equal, so an unused guard covers an empty range.
/// </summary>
internal static unsafe std.SpectrumBackout* InitSpectrumBackout(std.SpectrumBackout* self, oceandirect.SpectrumWithMetadata* _Dest, std.SpectrumAllocator* _Al_)
{
*(oceandirect.SpectrumWithMetadata**)self = _Dest;
*(oceandirect.SpectrumWithMetadata**)((nint)self + 4) = _Dest;
*(std.SpectrumAllocator**)((nint)self + 8) = _Al_;
return self;
}

/// <summary>
/// Copies last into first, so a rollback after the commit destroys nothing. last is returned.
/// </summary>
internal static unsafe std.DoubleBlock* CommitBlockBackout(std.BlockBackout* self)
{
*(int*)self = *(int*)((nint)self + 4);
std.DoubleBlock* last = *(std.DoubleBlock**)((nint)self + 4);
return last;
}

/// <summary>
/// Destroys every holder between first and last, reading the allocator from offset 8.
/// </summary>
internal static unsafe void RollbackBlockBackout(std.BlockBackout* self)
{
DestroyRange(*(std.DoubleBlock**)self, *(std.DoubleBlock**)((nint)self + 4), *(std.BlockAllocator**)((nint)self + 8));
}

/// <summary>
/// This guard has the same layout as the spectrum guard, but it steps 4 bytes per element.
/// </summary>
internal static unsafe std.BlockBackout* InitBlockBackout(std.BlockBackout* self, std.DoubleBlock* _Dest, std.BlockAllocator* _Al_)
{
*(std.DoubleBlock**)self = _Dest;
*(std.DoubleBlock**)((nint)self + 4) = _Dest;
*(std.BlockAllocator**)((nint)self + 8) = _Al_;
return self;
}

/// <summary>
/// Returns its argument unchanged, as do the four forwarders below.
/// </summary>
internal static unsafe int** ForwardIntPointer(int** _Arg) => _Arg;

internal static unsafe double** ForwardDoublePointer(double** _Arg) => _Arg;

internal static unsafe byte** ForwardBytePointer(byte** _Arg) => _Arg;

internal static unsafe int** ForwardIntPointerAlt(int** _Arg) => _Arg;

internal static unsafe sbyte** ForwardCharPointerAlt(sbyte** _Arg) => _Arg;

/// <summary>
/// Builds one empty holder at the guard's last position and then advances last by 4. Example: last
/// 0x7000 becomes 0x7004.
/// </summary>
internal static unsafe void EmplaceBlockBackout(std.BlockBackout* self)
{
std.DoubleBlock* slot = AddressOfBlock(*(std.DoubleBlock**)((nint)self + 4));
// The slot is constructed before last moves forward, so a throwing constructor leaves last
// pointing only past fully built elements.
ConstructBlockAt(*(std.BlockAllocator**)((nint)self + 8), slot);
*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
}

/// <summary>
/// Builds one SpectrumWithMetadata at last and then advances last by 24.
/// </summary>
internal static unsafe void EmplaceSpectrumBackout(std.SpectrumBackout* self)
{
oceandirect.SpectrumWithMetadata* slot = AddressOfSpectrum(*(oceandirect.SpectrumWithMetadata**)((nint)self + 4));
ConstructSpectrumAt(*(std.SpectrumAllocator**)((nint)self + 8), slot);
*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 24;
}

internal static unsafe void* AllocateAligned(uint _Bytes)
{
// 35 extra bytes leave room for a 32-byte alignment step plus a 4-byte slot that holds the raw
// pointer. If the sum wraps around (_Bytes near 4294967295), blockSize comes out no larger than
// _Bytes and ThrowBadArrayNewLength() is called.
uint blockSize = _Bytes + 35u;
if (blockSize <= _Bytes) ThrowBadArrayNewLength();
// The raw address is kept as a uint, so this path assumes 4-byte pointers.
uint rawBlock = (uint)AllocateBytes(blockSize);
// A zero raw address is never returned to the caller. It goes to the no-return handler instead.
if (rawBlock == 0u) { _invalid_parameter_noinfo_noreturn(); }
// Rounding raw + 35 down to a multiple of 32 gives a 32-aligned address that is at least 4 bytes
// past raw. Example: raw 0x1004 gives 0x1027, rounded down to 0x1020, an offset of 28.
void* aligned = (void*)((rawBlock + 35u) & 4294967264u);
*(int*)((nint)aligned - 4) = (int)rawBlock;
// The returned address is the aligned one, and the raw address sits 4 bytes below it.
// FreeAlignedBlock reads it back from there.
return aligned;
}

/// <summary>
/// Placement construction builds an empty holder in a slot the vector already owns. No new memory
/// is allocated.
/// </summary>
internal static unsafe void ConstructBlockAt(std.BlockAllocator* allocator, std.DoubleBlock* _Ptr) { ConstructEmptyBlock((std.DoubleBlock*)@new(4u, VoidOfBlock(_Ptr))); }

/// <summary>
/// Placement construction builds a SpectrumWithMetadata in an existing 24-byte slot.
/// </summary>
internal static unsafe void ConstructSpectrumAt(std.SpectrumAllocator* allocator, oceandirect.SpectrumWithMetadata* _Ptr) { ConstructSpectrum((oceandirect.SpectrumWithMetadata*)@new(24u, VoidOfSpectrum(_Ptr))); }

internal static unsafe void* VoidOfBlock(std.DoubleBlock* _It)
{
void* result = _It;
return result;
}

/// <summary>
/// Sets the holder's owned pointer to 0. A fresh holder therefore owns nothing, and releasing it
/// frees nothing.
/// </summary>
internal static unsafe std.DoubleBlock* ConstructEmptyBlock(std.DoubleBlock* self)
{
std._Zero_then_variadic_args_t tag = default;
ClearBlockHandle((std.DoubleBlockPair*)self, tag);
return self;
}

/// <summary>
/// Returns the same address as void*.
/// </summary>
internal static unsafe void* VoidOfSpectrum(oceandirect.SpectrumWithMetadata* _It) => _It;

/// <summary>
/// Writes 0 into the first word. The tag carries no data.
/// </summary>
internal static unsafe std.DoubleBlockPair* ClearBlockHandle(std.DoubleBlockPair* self, std._Zero_then_variadic_args_t tag)
{
*(int*)self = 0;
return self;
}

/// <summary>
/// Same contract as SafeMemcpyChecked.
/// </summary>
internal static unsafe int SafeMemcpyChecked5(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
if (_SourceSize == 0u)
return 0;
// A null destination returns 22 without reading either size.
if (_Destination == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
// Example: copying 16 bytes into a 16-byte destination passes, because equal sizes count as room.
if (_Source != null && _DestinationSize >= _SourceSize)
{
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// Example: a 10-byte source into a 6-byte destination clears 6 bytes here, and then returns 34
// below.
memset(_Destination, 0, _DestinationSize);
if (_Source == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Same contract as SafeMemcpyChecked.
/// </summary>
internal static unsafe int SafeMemcpyChecked6(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
if (_SourceSize == 0u)
return 0;
// Null destination and null source both report 22. Only the null-source case clears memory first.
if (_Destination == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
if (_Source != null && _DestinationSize >= _SourceSize)
{
// memcpy copies exactly _SourceSize bytes, never _DestinationSize.
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// The clear runs before the source pointer is examined, so both remaining failures leave a zeroed
// destination.
memset(_Destination, 0, _DestinationSize);
if (_Source == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Same contract as SafeMemcpyChecked.
/// </summary>
internal static unsafe int SafeMemcpyChecked7(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
{
// A zero size returns 0 first, even when _DestinationSize is also 0.
if (_SourceSize == 0u)
return 0;
if (_Destination == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
if (_Source != null && _DestinationSize >= _SourceSize)
{
memcpy(_Destination, _Source, _SourceSize);
return 0;
}
// Example: a null 3-byte source and a 5-byte destination clear 5 bytes and return 22.
memset(_Destination, 0, _DestinationSize);
if (_Source == null)
{
*_errno() = 22;
_invalid_parameter_noinfo();
return 22;
}
*_errno() = 34;
// Called after errno is set to 34. The same 34 is then returned.
_invalid_parameter_noinfo();
return 34;
}

/// <summary>
/// Goes through GetStringPointer, so it works for both inline and heap strings.
/// </summary>
internal static unsafe sbyte* GetStringChars(std.BasicString* self)
{
sbyte* chars = GetStringPointer((std.StringValue*)self);
return chars;
}

/// <summary>
/// Passes through DestroyStringValue to DestroyStringBox, whose body is empty, so this frees no
/// character storage.
/// </summary>
internal static unsafe void DestroyStringStorage(std.StringStorage* self) { DestroyStringValue((std.StringValue*)self); }

internal static unsafe void DestroyStringValue(std.StringValue* self) { DestroyStringBox((std.StringValue._Bxty*)self); }

/// <summary>
/// Passes through CastStringAllocator, giving the string's own address.
/// </summary>
internal static unsafe std.CharAllocator* GetStringCharAllocator(std.BasicString* self)
{
std.CharAllocator* allocator = CastStringAllocator((std.StringStorage*)self);
return allocator;
}

/// <summary>
/// The body is empty.
/// </summary>
internal static unsafe void DestroyStringBox(std.StringValue._Bxty* self)
{
}

/// <summary>
/// Callers can read characters through this without checking the string size themselves.
/// </summary>
internal static unsafe sbyte* GetStringPointer(std.StringValue* self)
{
sbyte* chars = (sbyte*)self;
// Large strings return the heap pointer. Small strings return the inline buffer address, which is
// self itself.
if (IsLargeString(self))
{
// PassCharPointer returns the stored heap pointer unchanged.
chars = PassCharPointer(*(sbyte**)self);
}
sbyte* result = chars;
return result;
}

/// <summary>
/// The allocator sits at offset 0 of the storage.
/// </summary>
internal static unsafe std.CharAllocator* CastStringAllocator(std.StringStorage* self)
{
std.CharAllocator* allocator = (std.CharAllocator*)self;
return allocator;
}

/// <summary>
/// Example: a stored capacity of 15 gives false, and the text is read from self. A capacity of 31
/// gives true, and the first 4 bytes are read as a heap pointer.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool IsLargeString(std.StringValue* self)
{
int large;
// A capacity of 16 or more, stored at offset 20, means the characters live on the heap and the
// first field is a pointer. Below 16 the characters sit inline at the start of the object.
if (16u <= (uint)(*(int*)((nint)self + 20))) { large = 1; }
else
large = 0;
bool result = large != 0;
return result;
}

/// <summary>
/// _Count is passed as the byte size without scaling, one byte per sbyte character.
/// </summary>
internal static unsafe void DeallocateChars(std.CharAllocator* self, sbyte* _Ptr, uint _Count) { FreeMemory(_Ptr, _Count); }

/// <summary>
/// Copies one character from _Right to _Left.
/// </summary>
internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) { *_Left = *_Right; }

/// <summary>
/// The body is empty, so nothing happens to the pointer.
/// </summary>
internal static unsafe void DestroyCharPointer(sbyte** _Obj) { }

/// <summary>
/// Returns the pointer unchanged.
/// </summary>
internal static unsafe sbyte* PassCharPointer(sbyte* _Ptr) => _Ptr;

/// <summary>
/// Returns 0 for any other exception code. For a matching code it publishes the record and context
/// through the runtime slots and then calls terminate.
/// </summary>
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
[SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
internal static unsafe int ExitExceptionFilter(_EXCEPTION_POINTERS* pExPtrs)
{
// The first field of the exception pointers block is the exception record, and its first 4 bytes
// hold the exception code compared below. Records with any other code get 0, so the search moves
// on to other handlers.
EHExceptionRecord* record = *(EHExceptionRecord**)pExPtrs;
if (*(int*)record != -529697949)
{
return 0;
}
*__current_exception() = record;
// The context pointer is the second field of the exception pointers block, 4 bytes in with 32-bit
// pointers.
void* context = *(void**)((nint)pExPtrs + 4);
*__current_exception_context() = context;
terminate();
// terminate() is not expected to return. This return only satisfies the signature.
return 0;
}

/// <summary>
/// Throws a ModuleLoadExceptionHandlerException that carries both the original and the nested
/// exception. nestedException may be null.
/// </summary>
internal static void ThrowNestedHandlerException(Exception innerException, Exception nestedException)
{
throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
}

/// <summary>
/// Throws a ModuleLoadException with only the message.
/// </summary>
internal static void ThrowModuleLoadException(string errorMessage)
{
throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
}

/// <summary>
/// Throws a ModuleLoadException with the message and an inner exception, which may be null.
/// </summary>
internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
{
throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
}

/// <summary>
/// Adds the handler to ModuleUninitializer. RegisterUnloadEvents uses this for OnModuleUnload.
/// </summary>
internal static void RegisterUninitializer(EventHandler handler)
{
CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
}

/// <summary>
/// Each field is read at its offset and passed to the Guid constructor, so the result does not rely
/// on how Guid lays itself out in memory.
/// </summary>
[SecuritySafeCritical]
internal static unsafe Guid ToGuid(_GUID* guid)
{
// Native GUID layout: a 4-byte first field, 2-byte fields at offsets 4 and 6, and single bytes at
// offsets 8 through 15.
Guid result = new Guid(*(uint*)guid, *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
return result;
}

/// <summary>
/// The answer follows __scrt_native_dllmain_reason, so it changes whenever a new entry reason is
/// recorded.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool __scrt_is_safe_for_managed_code()
{
bool isSafe;
// Managed code is refused while the recorded DLL entry reason is 0 or 1. Every other reason counts
// as safe.
uint reason = __scrt_native_dllmain_reason;
if (reason == 0 || reason == 1)
{
isSafe = false;
}
else
isSafe = true;
return isSafe;
}

/// <summary>
/// The cookie argument is not read.
/// </summary>
[SecuritySafeCritical]
internal static unsafe int KeepManagedAlive(void* cookie)
{
// The value passed to KeepAlive is a constant. The call always returns 0.
GC.KeepAlive(int.MaxValue);
return 0;
}

/// <summary>
/// True in two cases. Either managed code is allowed and native startup is not active, or the CRT
/// is started, native startup has not finished, and its state is still uninitialized. Example: a
/// recorded reason of 1 makes the first clause false, leaving only the second.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
[SecuritySafeCritical]
internal static bool ShouldRunManagedExit() => (__scrt_is_safe_for_managed_code() && !IsNativeStartupActive) || (IsCrtStarted && !IsNativeStartupFinished && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);

/// <summary>
/// Returns IsSafeForManagedCode as stored, without the DLL-reason check made by
/// __scrt_is_safe_for_managed_code.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsManagedStartupDone() => IsSafeForManagedCode;

/// <summary>
/// Each reset helper here writes one fixed-address static back to its idle value and does nothing
/// else.
/// </summary>
internal static void ResetUnloadEnabled() => UnloadEnabled = 0;

internal static void ResetUnloadSignaled() => UnloadSignaled = 0;

internal static void ResetShutdownStarted() => ShutdownStarted = false;

/// <summary>
/// NotStarted is the idle value for all four Progress fields.
/// </summary>
internal static void ResetRegistrationProgress() => RegistrationProgress = CrtImplementationDetails.Progress.NotStarted;

internal static void ResetUnloadProgress() => UnloadProgress = CrtImplementationDetails.Progress.NotStarted;

internal static void ResetPrimaryLoadProgress() => PrimaryLoadProgress = CrtImplementationDetails.Progress.NotStarted;

internal static void ResetSecondaryLoadProgress() => SecondaryLoadProgress = CrtImplementationDetails.Progress.NotStarted;

[SecuritySafeCritical]
internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* support)
{
// This message is set before _initatexit_app_domain() runs, so a failure while setting up the
// default appdomain is reported with this text.
SetHandleMessage((GcHandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
// The result of _initatexit_app_domain is dropped. That function returns 1 in every case.
_initatexit_app_domain();
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* support)
{
// The unload handler is registered only after the failure message is updated, so a registration
// error names this stage.
SetHandleMessage((GcHandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
// OnModuleUnload is wrapped as an EventHandler and handed to ModuleUninitializer through
// RegisterUninitializer.
RegisterUninitializer(new EventHandler(OnModuleUnload));
}

/// <summary>
/// Runs _app_exit_callback. OnModuleUnload and FinalizeUnloadAfterFailure call it for every module,
/// not just the last one.
/// </summary>
[SecurityCritical]
internal static void RunAppExitCallback() => _app_exit_callback();

[SecurityCritical]
internal static unsafe int RunExitCallbacks(void* cookie)
{
// The exit callbacks run first. The CRT is shut down with _cexit only if it was started, and the
// native startup state goes back to uninitialized so a later start can begin clean.
_exit_callback();
// IsNativeStartupActive is cleared right after the exit callbacks, before the CRT check and
// whatever IsCrtStarted says.
IsNativeStartupActive = false;
if (IsCrtStarted)
{
_cexit();
// The state goes back to uninitialized, and IsCrtStarted to false, only after _cexit returns.
__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
IsCrtStarted = false;
}
// Both startup flags end up false whether or not the CRT was running.
IsNativeStartupFinished = false;
// Always 0, and cookie is not read.
return 0;
}

[PrePrepareMethod]
[SecurityCritical]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
internal static void OnModuleUnload(object sender, EventArgs e)
{
// The handler does nothing until UnloadEnabled is non-zero. The exchange lets only the first call
// per module do the work, so a second unload event cannot decrement the count twice.
if (UnloadEnabled != 0 && Interlocked.Exchange(ref UnloadSignaled, 1) == 0)
{
// The decrement happens before the app exit callbacks run. Only the last outstanding module, the
// one reaching zero, goes on to UninitializeDefaultDomain().
bool isLast = Interlocked.Decrement(ref PendingUnloadCount) == 0;
// This runs for every module that gets past the gate. Only the module that brought the count to
// zero goes on to the call below.
RunAppExitCallback();
if (isLast)
UninitializeDefaultDomain();
}
}

[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void FinalizeUnloadAfterFailure(CrtImplementationDetails.LanguageSupport* support, Exception innerException)
{
// Any exception raised during this cleanup is rethrown wrapped together with innerException, so
// neither the load failure nor the cleanup failure is lost.
try
{
// This undoes the load's count after a failure, in the same order as OnModuleUnload: decrement,
// run the app exit callback, then UninitializeDefaultDomain() only for the last module.
bool isLast = Interlocked.Decrement(ref PendingUnloadCount) == 0;
RunAppExitCallback();
if (isLast)
UninitializeDefaultDomain();
}
catch (Exception nestedException) { ThrowNestedHandlerException(innerException, nestedException); }
catch
{
// A non-CLS throw has no exception object, so null is passed as the nested exception.
ThrowNestedHandlerException(innerException, null);
}
}

[SecurityCritical]
internal static unsafe CrtImplementationDetails.LanguageSupport* AllocGcHandleSlot(CrtImplementationDetails.LanguageSupport* support)
{
// The first word of LanguageSupport is the handle slot, so the slot is allocated in place and
// support is returned.
AllocHandleSlot((GcHandleSlot*)support);
return support;
}

/// <summary>
/// Frees the handle in LanguageSupport's first word and zeroes that slot through FreeHandleSlot.
/// </summary>
[SecurityCritical]
internal static unsafe void FreeGcHandleSlot(CrtImplementationDetails.LanguageSupport* support) => FreeHandleSlot((GcHandleSlot*)support);

[DebuggerStepThrough]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[SecurityCritical]
internal static unsafe void LoadModuleSafely(CrtImplementationDetails.LanguageSupport* support)
{
bool registered = false;
// The increment runs inside the finally of an empty try, so a thread abort cannot land between
// bumping PendingUnloadCount and setting registered. The catch blocks rely on that flag to undo
// exactly one count.
RuntimeHelpers.PrepareConstrainedRegions();
try
{
// The handle's message is replaced before each stage, so the ModuleLoadException built in the
// catch blocks names the stage that failed.
SetHandleMessage((GcHandleSlot*)support, "The C++ module failed to load.\n");
// Prepares the finally block below ahead of time, so the increment and the flag are set together
// or not at all.
RuntimeHelpers.PrepareConstrainedRegions();
try { }
finally
{
// Every successful load adds one pending unload. OnModuleUnload and FinalizeUnloadAfterFailure
// each take one away, and only the caller that brings the count to zero runs
// UninitializeDefaultDomain().
Interlocked.Increment(ref PendingUnloadCount);
registered = true;
}
// This is the only step after the count is taken. Any exception from it reaches the catch blocks
// with registered already true.
InitializeLanguageSupport(support);
}
catch (Exception ex)
{
// The count is undone only when it was actually taken; otherwise a failed load would unbalance
// PendingUnloadCount. The load exception is still thrown afterwards with the stage message.
if (registered) FinalizeUnloadAfterFailure(support, ex);
// The message read here is the stage text stored last, so it names the stage that had begun when
// the failure happened.
ThrowModuleLoadException(GetHandleMessage((GcHandleSlot*)support), ex);
}
catch
{
// This branch catches non-CLS exceptions. There is no managed exception object to wrap, so null
// goes in as the inner exception.
if (registered) FinalizeUnloadAfterFailure(support, null);
ThrowModuleLoadException(GetHandleMessage((GcHandleSlot*)support), (Exception)null);
}
}

/// <summary>
/// Reads the handle from the slot's 4-byte value and returns its target as a string.
/// </summary>
[SecuritySafeCritical]
internal static unsafe string GetHandleMessage(GcHandleSlot* slot)
{
// The slot holds the GCHandle as a 4-byte value, which matches the 32-bit layout used throughout
// this file.
nint handlePointer = new IntPtr(*(int*)slot);
// The target is cast to string, so the slot must only ever hold messages from SetHandleMessage or
// a null target.
GCHandle handle = (GCHandle)handlePointer;
return (string)handle.Target;
}

/// <summary>
/// Replaces the target in place. The handle and the slot value do not change, so one slot serves
/// every stage.
/// </summary>
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe GcHandleSlot* SetHandleMessage(GcHandleSlot* slot, string message)
{
nint handlePointer = new IntPtr(*(int*)slot);
GCHandle handle = (GCHandle)handlePointer;
handle.Target = message;
return slot;
}

/// <summary>
/// Frees the handle stored in the slot, then zeroes the slot.
/// </summary>
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe void FreeHandleSlot(GcHandleSlot* slot)
{
nint handlePointer = new IntPtr(*(int*)slot);
GCHandle handle = (GCHandle)handlePointer;
// The slot is zeroed after the handle is freed, so the slot never keeps a handle that has already
// been released.
handle.Free();
*(int*)slot = 0;
}

[SecuritySafeCritical]
[DebuggerStepThrough]
internal static unsafe GcHandleSlot* AllocHandleSlot(GcHandleSlot* slot)
{
// The handle starts with a null target. SetHandleMessage later fills in the stage text, so it must
// run after this.
IntPtr handlePointer = (nint)GCHandle.Alloc(null);
*(void**)slot = handlePointer.ToPointer();
// The slot now holds the new handle's pointer.
return slot;
}

/// <summary>
/// A null stored pointer gives null. Otherwise the pointer is turned back into a GCHandle with
/// GCHandle.FromIntPtr.
/// </summary>
[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe ValueType GetManagedValue()
{
if (ManagedValueHandle != null)
{
nint handlePointer = new IntPtr(ManagedValueHandle);
return (ValueType)GCHandle.FromIntPtr(handlePointer);
}
return null;
}

[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void SetManagedValue(object value)
{
// The stored handle is cleared before StoreManagedValue() stores the new value.
ManagedValueHandle = null;
// StoreManagedValue receives the new value after the old handle pointer has been dropped.
StoreManagedValue(value);
}

/// <summary>
/// The answer comes from LoadManagedValue, not from ManagedValueHandle directly.
/// </summary>
[SecurityCritical]
[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool HasManagedValue()
{
return LoadManagedValue() != null;
}

/// <summary>
/// Example: with no value yet, the call creates one, sets InitDepth to 0 and then raises it to 1. A
/// nested call with the value present goes from 1 to 2.
/// </summary>
[SecurityCritical]
[DebuggerStepThrough]
internal static void IncrementInitDepth()
{
// The first entry creates the managed value and resets the depth to 0, so the count always starts
// from a fresh object.
if (!HasManagedValue())
{
SetManagedValue(new object());
InitDepth = 0;
}
InitDepth = InitDepth + 1;
}

/// <summary>
/// Example: from 2 the depth drops to 1 and the value stays. From 1 it drops to 0, and
/// FreeManagedValue() runs.
/// </summary>
[DebuggerStepThrough]
[SecurityCritical]
internal static void DecrementInitDepth()
{
InitDepth = InitDepth - 1;
// Only the outermost exit, the one that brings the depth back to 0, calls FreeManagedValue().
// Nested exits just count down.
if (InitDepth == 0) FreeManagedValue();
}

[SecurityCritical]
[DebuggerStepThrough]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool TryEnterInit()
{
// The depth is raised before the check, so every call must be paired with LeaveInit whatever this
// returns.
IncrementInitDepth();
// HasManagedValue is read after the increment, which has just created a value if there was none.
return HasManagedValue();
}

/// <summary>
/// Undoes one TryEnterInit by going through DecrementInitDepth.
/// </summary>
[DebuggerStepThrough]
[SecurityCritical]
internal static void LeaveInit() => DecrementInitDepth();

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe int _initatexit_m()
{
// expected is true, so the branch below runs exactly when TryEnterInit returns true.
bool expected = true;
int result = 0;
if (TryEnterInit() == expected)
{
// Marshal.AllocHGlobal throws OutOfMemoryException rather than returning zero, so a failed
// allocation leaves the list pointers as they were.
IntPtr block = Marshal.AllocHGlobal(128);
// The list pointer is kept encoded, so it has to pass through DecodePointer before it is read. The
// 128 bytes hold 32 entries of 4 bytes each, which is why the size is set to 32.
AtExitBeginPointer = (delegate*<void>*)EncodePointer(block.ToPointer());
// The current position starts equal to the beginning, so the list starts empty.
AtExitCurrentPointer = AtExitBeginPointer;
AtExitListSize = 32u;
// 1 is returned only when TryEnterInit succeeds. Otherwise no list is allocated and the result
// stays 0.
result = 1;
}
// result is 1 only when the list was set up in this call.
return result;
}

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe int _initatexit_app_domain()
{
// There is no result variable here, because the return value does not depend on the branch.
bool expected = true;
// This sets up the app-domain exit list in the same way: 128 bytes for 32 encoded entries, with
// begin and end equal so the list starts empty.
if (TryEnterInit() == expected)
{
// A failed Marshal.AllocHGlobal throws here, before any app-domain list pointer is changed.
IntPtr block = Marshal.AllocHGlobal(128);
__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
__onexitend_app_domain = __onexitbegin_app_domain;
// The capacity is set last, after both pointers refer to the new block.
__exit_list_size_app_domain = 32u;
}
// Unlike _initatexit_m, this returns 1 even when TryEnterInit fails and no list was allocated.
return 1;
}

/// <summary>
/// Finds the module through the ThisModule type, so the handle refers to the module that declares
/// that type.
/// </summary>
[DebuggerStepThrough]
internal static ModuleHandle GetCurrentModuleHandle() { return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle; }

[DebuggerStepThrough]
[SecurityCritical]
internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
{
IntPtr functionPointer;
RuntimeMethodHandle methodHandle;
// Tokens are resolved against this module only, so methodToken must come from this module's
// metadata.
ModuleHandle module = GetCurrentModuleHandle();
// The function pointer passed in is really a metadata token. It is resolved against this module
// and then turned into a real entry point.
methodHandle = module.ResolveMethodHandle((int)(nint)(void*)methodToken);
// GetFunctionPointer gives the method's entry address, which is returned as a function pointer
// typed to return void*.
functionPointer = methodHandle.GetFunctionPointer();
return (delegate*<void*>)functionPointer.ToPointer();
}
}
