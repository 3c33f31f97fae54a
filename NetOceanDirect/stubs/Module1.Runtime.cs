// Stand-in for the members of Module1 that the C++ compiler's runtime support (vector growth,
// exceptions, module start-up and unload) adds to a mixed-mode assembly. No job reaches them;
// each body is the plainest one its callers and Module1's comments ask for.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static int PendingUnloadCount;
    internal static bool IsNativeStartupActive;
    internal static bool IsNativeStartupFinished;
    internal static bool IsCrtStarted;
    internal static bool IsSafeForManagedCode;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static unsafe delegate*<void>* AtExitBeginPointer;
    internal static unsafe delegate*<void>* AtExitCurrentPointer;
    internal static uint AtExitListSize;

    // Throws the C++ exception object as a managed one.
    internal static unsafe void ThrowCppException(std.exception* self) => throw new OutOfMemoryException();

    internal static unsafe void ThrowBadArrayNewLength()
    {
        std.bad_array_new_length error;
        RaiseBadArrayLength(&error);
    }

    internal static void ThrowVectorTooLong() => throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");

    internal static unsafe uint GetMaxBlockCapacity(std.BlockVector* self) => GetMaxBlockCount(GetBufferAllocatorFromVector(self));

    internal static unsafe uint GetMaxSpectrumCapacity(std.SpectrumVector* self) => GetMaxSpectrumCount(GetSpectrumAllocatorFromVector(self));

    // Releases the block that the holder owns and leaves it empty.
    internal static unsafe double* TakeDoubleBlock(std.DoubleBlock* self)
    {
        void* empty = null;
        return ExchangeDoublePointerRaw((double**)self, &empty);
    }

    // Takes ownership of _Ptr and deletes the block the holder had before.
    internal static unsafe void ResetDoubleBlock(std.DoubleBlock* self, double* _Ptr)
    {
        double* previous = ExchangeDoublePointer((double**)self, &_Ptr);
        if (previous != null)
            DeleteDoubleBlock(GetDoubleBlockDeleter((std.DoubleBlockPair*)self), previous);
    }

    internal static unsafe void DestroySpectrumAt(std.SpectrumAllocator* _Al, oceandirect.SpectrumWithMetadata* _Ptr) => DeleteSpectrum(_Ptr, 0);

    internal static unsafe void StoreManagedValue(object value) => ManagedValueHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();

    internal static unsafe object LoadManagedValue() => ManagedValueHandle == null ? null : GCHandle.FromIntPtr((nint)ManagedValueHandle).Target;

    internal static unsafe void FreeManagedValue()
    {
        if (ManagedValueHandle != null)
            GCHandle.FromIntPtr((nint)ManagedValueHandle).Free();
        ManagedValueHandle = null;
    }

    internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* support)
    {
        InitializeDefaultAppDomain(support);
        RegisterUnloadEvents(support);
    }

    internal static unsafe void UninitializeDefaultDomain() => RunExitCallbacks(null);

    // Nothing in this assembly registers exit functions, so there are none to run.
    internal static void _exit_callback() { }

    internal static void _app_exit_callback() { }
}
