/*
 * Declares a void callback delegate taking one untyped state object.
 */
namespace Connect.Common.IO.LongPath
{
    public delegate void PrivilegedCallback (object state);

}
