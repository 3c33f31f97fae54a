// Stand-in for the C++ runtime's own types that Module1 names: the standard library's containers
// and exceptions (namespace std), the C++/CLI module loader (namespace CrtImplementationDetails)
// and a few CRT records. Module1 only reaches them through pointers, so they carry no fields.
using System;

namespace std
{
    /// <summary>
    /// Each empty struct gives Module1's pointers a type of its own, so a pointer to one container
    /// or exception kind cannot be passed where another kind is expected without an explicit cast.
    /// </summary>
    public struct BasicString { }
    public struct StringStorage { }
    /// <summary>
    /// _Bxty is nested, so it is named StringValue._Bxty and its pointers are a type apart from
    /// StringValue pointers.
    /// </summary>
    public struct StringValue { public struct _Bxty { } }
    public struct CharAllocator { }
    public struct StringBuffer { }
    public struct StringBufferPair { }
    public struct StringBufferDeleter { }
    public struct IntBlock { }
    public struct DoubleBlock { }
    public struct BlockVector { }
    public struct BlockAllocator { }
    public struct SpectrumVector { }
    public struct SpectrumAllocator { }
    public struct ByteBlock { }
    public struct DoubleArrayBlock { }
    public struct IntArrayBlock { }
    public struct IntBlockPair { }
    public struct IntBlockDeleter { }
    public struct DoubleBlockPair { }
    public struct DoubleBlockDeleter { }
    public struct ByteBlockPair { }
    public struct ByteBlockDeleter { }
    public struct DoubleArrayBlockPair { }
    public struct DoubleArrayBlockDeleter { }
    public struct IntArrayBlockPair { }
    public struct IntArrayBlockDeleter { }
    public struct BlockVectorPair { }
    public struct SpectrumVectorPair { }
    public struct SpectrumVectorGuard { }
    public struct BlockVectorGuard { }
    public struct BlockVectorValue { }
    public struct SpectrumVectorValue { }
    public struct SpectrumBackout { }
    public struct BlockBackout { }
    public struct _Container_base0 { }
    public struct _Fake_allocator { }
    public struct _Fake_proxy_ptr_impl { }
    public struct _One_then_variadic_args_t { }
    public struct _Zero_then_variadic_args_t { }
    public struct exception { }
    public struct bad_alloc { }
    public struct bad_array_new_length { }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// NotStarted is the only member and has the value zero, so a Progress field left at its
    /// default already reads NotStarted.
    /// </summary>
    public enum Progress { NotStarted }

    public struct LanguageSupport { }

    /// <summary>
    /// Both constructors pass the message, and the inner exception where one is given, straight to
    /// Exception, so Message and InnerException read as they do for any exception.
    /// </summary>
    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Carries two causes: inner becomes InnerException through the base constructor, and nested is
    /// kept apart in NestedException. A catch for ModuleLoadException also catches this type.
    /// </summary>
    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException { get; }

        public ModuleLoadExceptionHandlerException(string message, Exception inner, Exception nested) : base(message, inner)
        {
            NestedException = nested;
        }
    }

    public class ModuleUninitializer
    {
        /// <summary>
        /// This is the one instance the type creates itself, built when the class is first used.
        /// </summary>
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        /// <summary>
        /// Subscribes the handler to the current AppDomain's ProcessExit event, so it runs as the
        /// process exits. Nothing here unsubscribes it.
        /// </summary>
        public void AddHandler(EventHandler handler) => AppDomain.CurrentDomain.ProcessExit += handler;
    }

    internal class ThisModule { }
}

internal struct GcHandleSlot { }
internal struct __std_exception_data { }
internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
internal struct _GUID { }
internal struct EHExceptionRecord { }
/// <summary>
/// uninitialized is the zero value, so the static Module1.__scrt_current_native_startup_state holds
/// it until something assigns another state.
/// </summary>
internal enum __scrt_native_startup_state { uninitialized }
