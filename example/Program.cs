/*
 * Drives ClassDeviceSDK from the console. It first subscribes thirteen printing handlers to the
 * SDK's static events, then calls the instance methods that act on the device. After that it calls
 * the static entry points directly, as the native side would, using strings and binder entries it
 * places in unmanaged memory. Each handler is added before any call and removed at the end, so
 * nothing stays subscribed past Main. Unmanaged blocks are freed only after every call that reads
 * them has returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using sdkrtv2;

namespace example
{
    /// <summary>
    /// Uses the library as a caller does, and plays the native SDK's part for the notifications
    /// that the stand-in does not send.
    /// </summary>
    internal static unsafe class Program
    {
        /// <summary>
        /// Holds every block NativeString hands out, so Main can free them all with FreeCoTaskMem
        /// once the calls that read them are done; entries are never removed, so the list only
        /// grows.
        /// </summary>
        private static readonly List<IntPtr> nativeStrings = new List<IntPtr>();

        /// <summary>
        /// Copies text into a new zero-terminated UTF-8 CoTaskMem block and records it, so the
        /// pointer stays valid until Main frees the list.
        /// </summary>
        private static sbyte* NativeString(string text)
        {
            IntPtr block = Marshal.StringToCoTaskMemUTF8(text);
            nativeStrings.Add(block);
            return (sbyte*)block;
        }

        /// <summary>
        /// Builds one line from a binder's getters, used by both the binder list handler and the
        /// verify handler so the two print binders alike.
        /// </summary>
        private static string Describe(TX_BINDER_INFO_CS binder)
        {
            return binder.Getuser_name() + " (" + binder.Getnick_name() + ", gender " + binder.Getgender() + ", type " + binder.Gettype()
                + ", " + binder.Gethead_url() + ", " + binder.Getremark() + ")";
        }

        private static void Main()
        {
            // Each handler is kept in a local so the same delegate instance can be removed at the
            // end; removing a freshly written lambda would not match and would leave the original
            // subscribed.
            CallBackOnNetStatusChange onNetStatus = status => Console.WriteLine("net status changed: " + status);
            CallBackOnLoginComplete onLogin = error_code => Console.WriteLine("login complete: " + error_code);
            CallBackOnXiaoweiUploadData onUpload = (voice_id, result) => Console.WriteLine("upload data: " + voice_id + ", result " + result);
            CallBackOnLogOutComplete onLogout = error_code => Console.WriteLine("logout complete: " + error_code);
            CallBackOnNicknameUpdate onNickname = (error_code, nickname) => Console.WriteLine("nickname update: " + error_code + ", " + nickname);
            CallBackOnAvatarUpdate onAvatar = (error_code, avatar_url) => Console.WriteLine("avatar update: " + error_code + ", " + avatar_url);
            // binder_list can be empty, as after erasing all binders, and then only the count line
            // is printed.
            CallBackOnBinderListChange onBinderList = (error_code, binder_list) =>
            {
                Console.WriteLine("binder list change: " + error_code + ", " + binder_list.Count + " binder(s)");
                foreach (TX_BINDER_INFO_CS binder in binder_list)
                {
                    Console.WriteLine("  " + Describe(binder));
                }
            };
            CallBackOnBinderVerify onBinderVerify = binder_info => Console.WriteLine("binder verify: " + Describe(binder_info));
            CallBackOnQrCodeRefresh onQrCode = (error_code, qr_code, expire_time, expire_in) =>
                Console.WriteLine("QR code refresh: " + error_code + ", " + qr_code + ", expires at " + expire_time + " (in " + expire_in + " s)");
            CallBackOnLog onLog = (level, tag, filename, line, funcname, data) =>
                Console.WriteLine("device log: [" + level + "] " + tag + " " + filename + ":" + line + " " + funcname + ": " + data);
            // The returned true is what raise_callBackOnRequest hands back, printed below as
            // "request answered".
            CallBackOnRequest onRequest = (voice_id, event_type, response, extend_info, extend_info_length) =>
            {
                Console.WriteLine("request: " + voice_id + ", event " + event_type + ", error " + response.GetErrorCode() + ", \"" + response.Getrsp_text() + "\"");
                return true;
            };
            // The returned true becomes the result of on_net_delay_callback, printed below as "net
            // delay answered".
            CallBackOnNetDelay onNetDelay = (voice_id, time) =>
            {
                Console.WriteLine("net delay: " + voice_id + ", " + time + " ms");
                return true;
            };
            CallBackOnRequestCMD onRequestCmd = (voice_id, xiaowei_err_code, json) => Console.WriteLine("cmd request: " + voice_id + ", " + xiaowei_err_code + ", " + json);

            // Subscribing first matters, because refresh and erase report their QR code or empty
            // list through these events during the call itself, as the tests expect.
            ClassDeviceSDK.callBackOnNetStatusChange += onNetStatus;
            ClassDeviceSDK.callBackOnLoginComplete += onLogin;
            ClassDeviceSDK.callBackOnXiaoweiUploadData += onUpload;
            ClassDeviceSDK.callBackOnLogOutComplete += onLogout;
            ClassDeviceSDK.callBackOnNicknameUpdate += onNickname;
            ClassDeviceSDK.callBackOnAvatarUpdate += onAvatar;
            ClassDeviceSDK.callBackOnBinderListChange += onBinderList;
            ClassDeviceSDK.callBackOnBinderVerify += onBinderVerify;
            ClassDeviceSDK.callBackOnQrCodeRefresh += onQrCode;
            ClassDeviceSDK.callBackOnLog += onLog;
            ClassDeviceSDK.callBackOnRequest += onRequest;
            ClassDeviceSDK.callBackOnNetDelay += onNetDelay;
            ClassDeviceSDK.callBackOnRequestCMD += onRequestCmd;

            // Uninit comes last because once the device is uninitialized, get_uin answers 0.
            ClassDeviceSDK sdk = new ClassDeviceSDK();
            Console.WriteLine("get uin: " + sdk._device_get_uin());
            Console.WriteLine("refresh QR code: " + sdk._device_refresh_qr_code());
            Console.WriteLine("erase all binders: " + sdk._device_erase_all_binders());
            Console.WriteLine("enable V2A: " + sdk._xiaowei_enable_V2A(true));
            // The tests show an int passed here reaching the device as its unsigned form, so -1
            // would arrive as 4294967295.
            Console.WriteLine("set availability: " + sdk._xiaowei_set_device_availability(1));
            Console.WriteLine("uninit: " + sdk._device_uninit());

            // The native SDK's part: its strings and binder entries live in unmanaged memory.
            _device_binder_info* binders = (_device_binder_info*)Marshal.AllocHGlobal(2 * sizeof(_device_binder_info));
            // The two entries fill the 2 * sizeof block exactly, and every field is assigned, so
            // no uninitialized memory is read; the string fields point into NativeString blocks
            // that outlive every call below.
            binders[0] = new _device_binder_info { user_name = NativeString("user-1"), nick_name = NativeString("Ann"), gender = 2, head_url = NativeString("http://example.invalid/ann.png"), type = 1, remark = NativeString("owner") };
            binders[1] = new _device_binder_info { user_name = NativeString("user-2"), nick_name = NativeString("Bob"), gender = 1, head_url = NativeString("http://example.invalid/bob.png"), type = 2, remark = NativeString("guest") };
            // The lengths passed with these strings are UTF-16 counts, which equal the UTF-8 byte
            // counts only for ASCII text such as this; the tests show the update entry points read
            // up to the terminator regardless.
            string nickname = "Kitchen speaker";
            string avatarUrl = "http://example.invalid/speaker.png";

            // Each call below raises its event synchronously, so each handler above prints once
            // per call, in this order.
            ClassDeviceSDK.on_login_complete(0);
            ClassDeviceSDK.on_logout_complete(0);
            ClassDeviceSDK.on_net_status_changed(1);
            ClassDeviceSDK.on_nickname_update(0, NativeString(nickname), nickname.Length);
            ClassDeviceSDK.on_avatar_update(0, NativeString(avatarUrl), avatarUrl.Length);
            // Count 2 matches the entries written above, and the handler receives them as
            // TX_BINDER_INFO_CS objects in the same order.
            ClassDeviceSDK.on_binder_list_change(0, binders, 2);
            // The tag is read as ASCII, per the tests, so only an ASCII tag such as this one
            // arrives unchanged.
            ClassDeviceSDK.on_device_log(2, NativeString("net"), NativeString("device.c"), 120, NativeString("connect"), NativeString("connected"));
            ClassDeviceSDK.xiaowei_upload_data_callback(NativeString("voice-1"), 0);
            // Prints the handler's true; with no handler subscribed, the tests show this call
            // answering false.
            Console.WriteLine("net delay answered: " + ClassDeviceSDK.on_net_delay_callback(NativeString("voice-1"), 85));
            ClassDeviceSDK.on_cmd_request_callback(NativeString("voice-2"), 0, NativeString("{\"cmd\":\"volume_up\"}"));

            // The request and verify events carry managed objects, so they are raised through
            // methods that take those objects directly instead of native pointers.
            TXCA_PARAM_RESPONSE_CS response = new TXCA_PARAM_RESPONSE_CS();
            response.SetVoiceId("voice-3");
            response.SetErrorCode(0);
            response.Setrsp_text("It is sunny today.");
            // default(TXCA_EVENT_CS) is 0, the only value nameable without a cast since the enum
            // declares no members; extend_info is null with length 0.
            Console.WriteLine("request answered: " + ClassDeviceSDK.raise_callBackOnRequest("voice-3", default(TXCA_EVENT_CS), response, null, 0));
            TX_BINDER_INFO_CS verified = new TX_BINDER_INFO_CS();
            verified.Setuser_name("user-3");
            verified.Setnick_name("Cleo");
            ClassDeviceSDK.raise_callBackOnBinderVerify(verified);

            // Freeing waits until every entry point has returned, since they read these blocks
            // during the calls; FreeHGlobal pairs with AllocHGlobal and FreeCoTaskMem with
            // StringToCoTaskMemUTF8.
            Marshal.FreeHGlobal((IntPtr)binders);
            foreach (IntPtr block in nativeStrings)
            {
                Marshal.FreeCoTaskMem(block);
            }

            // Removing the same instances leaves the static events as they were before Main, so no
            // handler lingers for later users in the process.
            ClassDeviceSDK.callBackOnNetStatusChange -= onNetStatus;
            ClassDeviceSDK.callBackOnLoginComplete -= onLogin;
            ClassDeviceSDK.callBackOnXiaoweiUploadData -= onUpload;
            ClassDeviceSDK.callBackOnLogOutComplete -= onLogout;
            ClassDeviceSDK.callBackOnNicknameUpdate -= onNickname;
            ClassDeviceSDK.callBackOnAvatarUpdate -= onAvatar;
            ClassDeviceSDK.callBackOnBinderListChange -= onBinderList;
            ClassDeviceSDK.callBackOnBinderVerify -= onBinderVerify;
            ClassDeviceSDK.callBackOnQrCodeRefresh -= onQrCode;
            ClassDeviceSDK.callBackOnLog -= onLog;
            ClassDeviceSDK.callBackOnRequest -= onRequest;
            ClassDeviceSDK.callBackOnNetDelay -= onNetDelay;
            ClassDeviceSDK.callBackOnRequestCMD -= onRequestCmd;
        }
    }
}
