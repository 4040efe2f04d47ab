/*
 * Declares a callback interface exposing the application's HWND as an int.
 */
using ConnectWrapper;

namespace Connect.Common
{
    public interface ITopicTreeCallBack
    {
        int ApplicationHWND { get; }
    }
}
