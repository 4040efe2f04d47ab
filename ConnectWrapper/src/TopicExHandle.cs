/*
 * Owns a 16-byte native holder built around a TTopicEx pointer. The holder is constructed in the
 * constructor and torn down on Dispose, and op_MemberSelection reads the wrapped topic pointer
 * back out.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public unsafe sealed partial class TopicExHandle : IDisposable
{
    private unsafe std.TopicExPtr* pPtr;

    /// <summary>
    /// If construction throws, finished stays false and the finally block frees the 16 bytes; if
    /// allocation returns null, no construction is attempted and pPtr ends up null.
    /// </summary>
    public unsafe TopicExHandle(evteno.TTopicEx* t) // Constructors
    {
        std.TopicExPtr* memory = (std.TopicExPtr*)NativeModule.@new(16UL);
        bool finished = false;
        std.TopicExPtr* result;
        try
        {
            if(memory != null)
            {
                result = NativeModule.TopicExPtr_Construct(memory, t);
                finished = true;
            }
            else
            {
                result = null;
                finished = true;
            }
        }
        finally
        {
            if(!finished)
            {
                NativeModule.delete(memory, 16UL);
            }
        }
        pPtr = result;
        GC.KeepAlive(this);
    }

    [SpecialName]
    public unsafe evteno.TTopicEx* op_MemberSelection()
    {
        evteno.TTopicEx* topic;
        // Reads the first pointer-sized field of the holder as the topic pointer, so pPtr must not
        // be null.
        topic = *(evteno.TTopicEx**)pPtr;
        GC.KeepAlive(this);
        return topic;
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // True runs Destructor and false runs Finalizer, so each call picks exactly one teardown
        // routine.
        if(disposing)
        {
            Destructor();
        }
        else
        {
            Finalizer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
