/*
 * Declares the handler signatures for ClassDeviceSDK's static events. Native strings reach these
 * handlers as managed strings, and binder entries arrive as a list of TX_BINDER_INFO_CS objects.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace sdkrtv2
{
    public delegate void CallBackOnNetStatusChange(int status);

    public delegate void CallBackOnLoginComplete(int error_code);

    public delegate void CallBackOnXiaoweiUploadData(string voice_id, int result);

    public delegate void CallBackOnLogOutComplete(int error_code);

    public delegate void CallBackOnNicknameUpdate(int error_code, string nickname);

    public delegate void CallBackOnAvatarUpdate(int error_code, string avatar_url);

    public delegate void CallBackOnBinderListChange(int error_code, IList<TX_BINDER_INFO_CS> binder_list);

    public delegate void CallBackOnBinderVerify(TX_BINDER_INFO_CS binder_info);

    public delegate void CallBackOnQrCodeRefresh(int error_code, string qr_code, uint expire_time, uint expire_in);

    public delegate void CallBackOnLog(int level, string tag, string filename, int line, string funcname, string data);

    /// <summary>
    /// The two bool-returning handlers are marshaled as a one-byte value on return; with several
    /// handlers subscribed, a multicast call yields only the last handler's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool CallBackOnRequest(string voice_id, TXCA_EVENT_CS event_type, TXCA_PARAM_RESPONSE_CS response, string extend_info, uint extend_info_length);

    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool CallBackOnNetDelay(string voice_id, ulong time);

    public delegate void CallBackOnRequestCMD(string voice_id, int xiaowei_err_code, string json);
}
