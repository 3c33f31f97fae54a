// Stand-in for the C++ runtime's own types that Module1 names: the standard library's containers
// and exceptions (namespace std), the C++/CLI module loader (namespace b) and a few CRT records.
// Module1 only reaches them through pointers, so they carry no fields.
using System;

namespace std
{
    public struct aj { }
    public struct ak { }
    public struct al { public struct _Bxty { } }
    public struct am { }
    public struct aw { }
    public struct ax { }
    public struct ay { }
    public struct bf { }
    public struct bg { }
    public struct bh { }
    public struct bi { }
    public struct bj { }
    public struct bk { }
    public struct bl { }
    public struct bm { }
    public struct bn { }
    public struct bo { }
    public struct bp { }
    public struct bq { }
    public struct br { }
    public struct bs { }
    public struct bu { }
    public struct bv { }
    public struct bw { }
    public struct bx { }
    public struct bz { }
    public struct ca { }
    public struct cb { }
    public struct cc { }
    public struct cd { }
    public struct ce { }
    public struct cf { }
    public struct cg { }
    public struct ch { }
    public struct _Container_base0 { }
    public struct _Fake_allocator { }
    public struct _Fake_proxy_ptr_impl { }
    public struct _One_then_variadic_args_t { }
    public struct _Zero_then_variadic_args_t { }
    public struct exception { }
    public struct bad_alloc { }
    public struct bad_array_new_length { }
}

namespace b
{
    public enum Progress { NotStarted }

    public struct LanguageSupport { }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception inner) : base(message, inner) { }
    }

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
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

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
internal enum __scrt_native_startup_state { uninitialized }
