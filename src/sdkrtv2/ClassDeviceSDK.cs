/*
 * Connects managed code to a native device library in two directions. Instance methods call
 * NativeMethods functions and return their codes unchanged. Static events let callers subscribe to
 * notifications, each stored in one static handler field. The on_* entry points take native char
 * pointers, convert them to managed strings and pass them to that field's handler. The raise_*
 * methods do the same for values that are already managed. Because the handler fields are static,
 * subscriptions are shared by every instance, and the add and remove accessors all lock on the
 * type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace sdkrtv2
{
    public sealed partial class ClassDeviceSDK
    {
        /// <summary>
        /// Like the other instance wrappers below, this returns the native status code as is. The
        /// GC.KeepAlive call after the native call keeps this instance reachable until that call
        /// has returned, so the garbage collector cannot collect it while native code is still
        /// running.
        /// </summary>
        public int _device_uninit()
        {
            int result = NativeMethods.device_uninit();
            GC.KeepAlive(this);
            return result;
        }

        public int _device_refresh_qr_code()
        {
            int result = NativeMethods.device_refresh_dynamic_qr_code();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The 64-bit value comes straight from the native call with no conversion or check.
        /// </summary>
        public ulong _device_get_uin()
        {
            ulong result = NativeMethods.device_get_uin();
            GC.KeepAlive(this);
            return result;
        }

        public int _device_erase_all_binders()
        {
            int result = NativeMethods.device_erase_all_binders();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The MarshalAs attribute declares a one-byte boolean representation for the flag; the
        /// flag itself is passed to xiaowei_enable_v2a unchanged.
        /// </summary>
        public int _xiaowei_enable_V2A([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            int result = NativeMethods.xiaowei_enable_v2a(enable);
            GC.KeepAlive(this);
            return result;
        }

        public int _xiaowei_set_device_availability(int availability)
        {
            // The cast is unchecked by default, so a negative argument wraps instead of failing:
            // -1 reaches native code as 4294967295.
            int result = NativeMethods.xiaowei_set_device_availability((uint)availability);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Every event in this class follows this pattern: the add and remove accessors swap a new
        /// delegate into a private static field, and the matching raise_ or on_ methods read that
        /// field.
        /// </summary>
        public static event CallBackOnNetStatusChange callBackOnNetStatusChange
        {
            // Synchronized on a static accessor locks on the ClassDeviceSDK type object. Every add
            // and remove of every event here is therefore serialized, so two threads subscribing
            // at once cannot both read the old field and lose one handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combining with a null field yields the value itself. Subscribing the same
                // delegate twice adds it twice to the invocation list, so it runs twice on each
                // notification.
                ClassDeviceSDK.netStatusChangeHandler = (CallBackOnNetStatusChange)Delegate.Combine(ClassDeviceSDK.netStatusChangeHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Remove drops the last occurrence of the delegate. Removing a delegate that was
                // never added leaves the field unchanged, and removing the only handler sets the
                // field back to null.
                ClassDeviceSDK.netStatusChangeHandler = (CallBackOnNetStatusChange)Delegate.Remove(ClassDeviceSDK.netStatusChangeHandler, value);
            }
        }

        protected static void raise_callBackOnNetStatusChange(int status)
        {
            // Delegates are immutable, and a concurrent remove replaces the field instead of
            // changing the list. The local copy therefore stays non-null between the check and the
            // call. Reading the field twice could see null on the second read and throw a
            // NullReferenceException. Reading takes no lock, so a handler removed an instant
            // earlier may still run once.
            CallBackOnNetStatusChange callbackOnNetStatusChange = ClassDeviceSDK.netStatusChangeHandler;
            if (callbackOnNetStatusChange != null)
            {
                // Handlers run in subscription order on the calling thread. An exception from one
                // handler stops the later ones and propagates to whoever raised the notification.
                callbackOnNetStatusChange(status);
            }
        }

        public static event CallBackOnLoginComplete callBackOnLoginComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.loginCompleteHandler = (CallBackOnLoginComplete)Delegate.Combine(ClassDeviceSDK.loginCompleteHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.loginCompleteHandler = (CallBackOnLoginComplete)Delegate.Remove(ClassDeviceSDK.loginCompleteHandler, value);
            }
        }

        protected static void raise_callBackOnLoginComplete(int error_code)
        {
            CallBackOnLoginComplete callbackOnLoginComplete = ClassDeviceSDK.loginCompleteHandler;
            if (callbackOnLoginComplete != null)
            {
                callbackOnLoginComplete(error_code);
            }
        }

        public static event CallBackOnXiaoweiUploadData callBackOnXiaoweiUploadData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.uploadDataHandler = (CallBackOnXiaoweiUploadData)Delegate.Combine(ClassDeviceSDK.uploadDataHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.uploadDataHandler = (CallBackOnXiaoweiUploadData)Delegate.Remove(ClassDeviceSDK.uploadDataHandler, value);
            }
        }

        /// <summary>
        /// The voice_id string and the result code pass through untouched; this method does no
        /// conversion.
        /// </summary>
        protected static void raise_callBackOnXiaoweiUploadData(string voice_id, int result)
        {
            CallBackOnXiaoweiUploadData callbackOnXiaoweiUploadData = ClassDeviceSDK.uploadDataHandler;
            if (callbackOnXiaoweiUploadData != null)
            {
                callbackOnXiaoweiUploadData(voice_id, result);
            }
        }

        public static event CallBackOnLogOutComplete callBackOnLogOutComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.logOutCompleteHandler = (CallBackOnLogOutComplete)Delegate.Combine(ClassDeviceSDK.logOutCompleteHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.logOutCompleteHandler = (CallBackOnLogOutComplete)Delegate.Remove(ClassDeviceSDK.logOutCompleteHandler, value);
            }
        }

        protected static void raise_callBackOnLogOutComplete(int error_code)
        {
            CallBackOnLogOutComplete callbackOnLogOutComplete = ClassDeviceSDK.logOutCompleteHandler;
            if (callbackOnLogOutComplete != null)
            {
                callbackOnLogOutComplete(error_code);
            }
        }

        public static event CallBackOnNicknameUpdate callBackOnNicknameUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.nicknameUpdateHandler = (CallBackOnNicknameUpdate)Delegate.Combine(ClassDeviceSDK.nicknameUpdateHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.nicknameUpdateHandler = (CallBackOnNicknameUpdate)Delegate.Remove(ClassDeviceSDK.nicknameUpdateHandler, value);
            }
        }

        protected static void raise_callBackOnNicknameUpdate(int error_code, string nickname)
        {
            CallBackOnNicknameUpdate callbackOnNicknameUpdate = ClassDeviceSDK.nicknameUpdateHandler;
            if (callbackOnNicknameUpdate != null)
            {
                callbackOnNicknameUpdate(error_code, nickname);
            }
        }

        public static event CallBackOnAvatarUpdate callBackOnAvatarUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.avatarUpdateHandler = (CallBackOnAvatarUpdate)Delegate.Combine(ClassDeviceSDK.avatarUpdateHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.avatarUpdateHandler = (CallBackOnAvatarUpdate)Delegate.Remove(ClassDeviceSDK.avatarUpdateHandler, value);
            }
        }

        protected static void raise_callBackOnAvatarUpdate(int error_code, string avatar_url)
        {
            CallBackOnAvatarUpdate callbackOnAvatarUpdate = ClassDeviceSDK.avatarUpdateHandler;
            if (callbackOnAvatarUpdate != null)
            {
                callbackOnAvatarUpdate(error_code, avatar_url);
            }
        }

        public static event CallBackOnBinderListChange callBackOnBinderListChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.binderListChangeHandler = (CallBackOnBinderListChange)Delegate.Combine(ClassDeviceSDK.binderListChangeHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.binderListChangeHandler = (CallBackOnBinderListChange)Delegate.Remove(ClassDeviceSDK.binderListChangeHandler, value);
            }
        }

        /// <summary>
        /// The list given to handlers is the one the caller built; handlers that change it change
        /// the caller's list.
        /// </summary>
        protected static void raise_callBackOnBinderListChange(int error_code, System.Collections.Generic.IList<TX_BINDER_INFO_CS> binder_list)
        {
            CallBackOnBinderListChange callbackOnBinderListChange = ClassDeviceSDK.binderListChangeHandler;
            if (callbackOnBinderListChange != null)
            {
                callbackOnBinderListChange(error_code, binder_list);
            }
        }

        public static event CallBackOnBinderVerify callBackOnBinderVerify
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.binderVerifyHandler = (CallBackOnBinderVerify)Delegate.Combine(ClassDeviceSDK.binderVerifyHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.binderVerifyHandler = (CallBackOnBinderVerify)Delegate.Remove(ClassDeviceSDK.binderVerifyHandler, value);
            }
        }

        /// <summary>
        /// Unlike most raise methods this one is public, so code outside the class can also deliver
        /// a binder to the subscribers.
        /// </summary>
        public static void raise_callBackOnBinderVerify(TX_BINDER_INFO_CS binder_info)
        {
            CallBackOnBinderVerify callbackOnBinderVerify = ClassDeviceSDK.binderVerifyHandler;
            if (callbackOnBinderVerify != null)
            {
                callbackOnBinderVerify(binder_info);
            }
        }

        public static event CallBackOnQrCodeRefresh callBackOnQrCodeRefresh
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.qrCodeRefreshHandler = (CallBackOnQrCodeRefresh)Delegate.Combine(ClassDeviceSDK.qrCodeRefreshHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.qrCodeRefreshHandler = (CallBackOnQrCodeRefresh)Delegate.Remove(ClassDeviceSDK.qrCodeRefreshHandler, value);
            }
        }

        /// <summary>
        /// Both expiry numbers are forwarded exactly as received; nothing here interprets their
        /// units or compares them.
        /// </summary>
        public static void raise_callBackOnQrCodeRefresh(int error_code, string qr_code, uint expire_time, uint expire_in)
        {
            CallBackOnQrCodeRefresh callbackOnQrCodeRefresh = ClassDeviceSDK.qrCodeRefreshHandler;
            if (callbackOnQrCodeRefresh != null)
            {
                callbackOnQrCodeRefresh(error_code, qr_code, expire_time, expire_in);
            }
        }

        public static event CallBackOnLog callBackOnLog
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.logHandler = (CallBackOnLog)Delegate.Combine(ClassDeviceSDK.logHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.logHandler = (CallBackOnLog)Delegate.Remove(ClassDeviceSDK.logHandler, value);
            }
        }

        protected static void raise_callBackOnLog(int level, string tag, string filename, int line, string funcname, string data)
        {
            CallBackOnLog callbackOnLog = ClassDeviceSDK.logHandler;
            if (callbackOnLog != null)
            {
                callbackOnLog(level, tag, filename, line, funcname, data);
            }
        }

        public static event CallBackOnRequest callBackOnRequest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.requestHandler = (CallBackOnRequest)Delegate.Combine(ClassDeviceSDK.requestHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.requestHandler = (CallBackOnRequest)Delegate.Remove(ClassDeviceSDK.requestHandler, value);
            }
        }

        /// <summary>
        /// With several handlers subscribed, invoking a multicast delegate that returns bool yields
        /// only the last handler's result. For example, if A returns true and B returns false, the
        /// method returns false. With no handlers, the &amp;&amp; short-circuits and returns false
        /// without a call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool raise_callBackOnRequest(string voice_id, TXCA_EVENT_CS event_type, TXCA_PARAM_RESPONSE_CS response, string extend_info, uint extend_info_length)
        {
            CallBackOnRequest callbackOnRequest = ClassDeviceSDK.requestHandler;
            return callbackOnRequest != null && callbackOnRequest(voice_id, event_type, response, extend_info, extend_info_length);
        }

        public static event CallBackOnNetDelay callBackOnNetDelay
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.netDelayHandler = (CallBackOnNetDelay)Delegate.Combine(ClassDeviceSDK.netDelayHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.netDelayHandler = (CallBackOnNetDelay)Delegate.Remove(ClassDeviceSDK.netDelayHandler, value);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected static bool raise_callBackOnNetDelay(string voice_id, ulong time)
        {
            CallBackOnNetDelay callbackOnNetDelay = ClassDeviceSDK.netDelayHandler;
            // Same rule as the request callback: no handler gives false, and otherwise only the
            // last subscriber's return value counts.
            return callbackOnNetDelay != null && callbackOnNetDelay(voice_id, time);
        }

        public static event CallBackOnRequestCMD callBackOnRequestCMD
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ClassDeviceSDK.requestCmdHandler = (CallBackOnRequestCMD)Delegate.Combine(ClassDeviceSDK.requestCmdHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ClassDeviceSDK.requestCmdHandler = (CallBackOnRequestCMD)Delegate.Remove(ClassDeviceSDK.requestCmdHandler, value);
            }
        }

        /// <summary>
        /// The json text goes to handlers as given; parsing it is left to the subscriber.
        /// </summary>
        protected static void raise_callBackOnRequestCMD(string voice_id, int xiaowei_err_code, string json)
        {
            CallBackOnRequestCMD callbackOnRequestCMD = ClassDeviceSDK.requestCmdHandler;
            if (callbackOnRequestCMD != null)
            {
                callbackOnRequestCMD(voice_id, xiaowei_err_code, json);
            }
        }

        /// <summary>
        /// This reads the same field as raise_callBackOnLoginComplete, so subscribers to
        /// callBackOnLoginComplete are notified through either path.
        /// </summary>
        public static void on_login_complete(int error_code)
        {
            CallBackOnLoginComplete callbackOnLoginComplete = ClassDeviceSDK.loginCompleteHandler;
            if (callbackOnLoginComplete != null)
            {
                callbackOnLoginComplete(error_code);
            }
        }

        /// <summary>
        /// This shares logOutCompleteHandler with raise_callBackOnLogOutComplete, so both paths
        /// reach the same subscribers.
        /// </summary>
        public static void on_logout_complete(int error_code)
        {
            CallBackOnLogOutComplete callbackOnLogOutComplete = ClassDeviceSDK.logOutCompleteHandler;
            if (callbackOnLogOutComplete != null)
            {
                callbackOnLogOutComplete(error_code);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool on_net_delay_callback(sbyte* voice_id, ulong time)
        {
            // The pointer is converted before the handler check, so the string is built even when
            // nobody is subscribed.
            string managed_voice_id = NativeMethods.StringFromAscIIChars(voice_id);
            bool result;
            CallBackOnNetDelay callbackOnNetDelay;
            // The assignment inside the condition takes the same single snapshot as the local
            // copies elsewhere; the if/else gives the same result as the && form in
            // raise_callBackOnNetDelay.
            if ((callbackOnNetDelay = ClassDeviceSDK.netDelayHandler) != null)
            {
                result = callbackOnNetDelay(managed_voice_id, time);
            }
            else
            {
                result = false;
            }
            return result;
        }

        public unsafe static void on_nickname_update(int error_code, sbyte* nickname, int nickname_length)
        {
            // The nickname goes through the ASCII helper; its length argument plays no part in
            // building the managed string.
            string managed_nickname = NativeMethods.StringFromAscIIChars(nickname);
            CallBackOnNicknameUpdate callbackOnNicknameUpdate = ClassDeviceSDK.nicknameUpdateHandler;
            if (callbackOnNicknameUpdate != null)
            {
                callbackOnNicknameUpdate(error_code, managed_nickname);
            }
        }

        public unsafe static void on_avatar_update(int error_code, sbyte* avatar_url, int url_length)
        {
            // The avatar URL is converted the same way as the nickname and forwarded with the
            // error code unchanged.
            string managed_avatar_url = NativeMethods.StringFromAscIIChars(avatar_url);
            CallBackOnAvatarUpdate callbackOnAvatarUpdate = ClassDeviceSDK.avatarUpdateHandler;
            if (callbackOnAvatarUpdate != null)
            {
                callbackOnAvatarUpdate(error_code, managed_avatar_url);
            }
        }

        public unsafe static void on_binder_list_change(int error_code, _device_binder_info* p_binder_list, int n_count)
        {
            // Each notification builds a new list before the handler check. Subscribers get a list
            // of their own, and a count of zero still gives an empty list, not null.
            System.Collections.Generic.IList<TX_BINDER_INFO_CS> list = new System.Collections.Generic.List<TX_BINDER_INFO_CS>();
            ClassDeviceSDK.fill_binder_list(list, p_binder_list, n_count);
            CallBackOnBinderListChange callbackOnBinderListChange = ClassDeviceSDK.binderListChangeHandler;
            if (callbackOnBinderListChange != null)
            {
                callbackOnBinderListChange(error_code, list);
            }
        }

        /// <summary>
        /// Appends one binder per native entry; the strings go through the ASCII conversion, like
        /// the nickname and avatar URL.
        /// </summary>
        private unsafe static void fill_binder_list(System.Collections.Generic.IList<TX_BINDER_INFO_CS> list, _device_binder_info* p_binder_list, int n_count)
        {
            // The pointer is indexed as a contiguous array of n_count structs. A count of zero or
            // below skips the loop, and the list stays empty.
            for (int i = 0; i < n_count; i++)
            {
                TX_BINDER_INFO_CS binder = new TX_BINDER_INFO_CS();
                binder.Setuser_name(NativeMethods.StringFromAscIIChars(p_binder_list[i].user_name));
                binder.Setnick_name(NativeMethods.StringFromAscIIChars(p_binder_list[i].nick_name));
                // Gender and type are copied as raw numbers; only the four text fields are
                // converted.
                binder.Setgender(p_binder_list[i].gender);
                binder.Sethead_url(NativeMethods.StringFromAscIIChars(p_binder_list[i].head_url));
                binder.Settype(p_binder_list[i].type);
                binder.Setremark(NativeMethods.StringFromAscIIChars(p_binder_list[i].remark));
                list.Add(binder);
            }
        }

        public unsafe static void on_device_log(int level, sbyte* tag, sbyte* filename, int line, sbyte* funcname, sbyte* data)
        {
            // Only the message body is decoded as UTF-8; tag, file name and function name go
            // through the ASCII helper.
            string managed_data = NativeMethods.UTF8_To_Managed_Str(data);
            string managed_funcname = NativeMethods.StringFromAscIIChars(funcname);
            string managed_filename = NativeMethods.StringFromAscIIChars(filename);
            string managed_tag = NativeMethods.StringFromAscIIChars(tag);
            CallBackOnLog callbackOnLog = ClassDeviceSDK.logHandler;
            if (callbackOnLog != null)
            {
                callbackOnLog(level, managed_tag, managed_filename, line, managed_funcname, managed_data);
            }
        }

        /// <summary>
        /// This shares netStatusChangeHandler with raise_callBackOnNetStatusChange; the status code
        /// is forwarded without interpretation.
        /// </summary>
        public static void on_net_status_changed(int status)
        {
            CallBackOnNetStatusChange callbackOnNetStatusChange = ClassDeviceSDK.netStatusChangeHandler;
            if (callbackOnNetStatusChange != null)
            {
                callbackOnNetStatusChange(status);
            }
        }

        public unsafe static void xiaowei_upload_data_callback(sbyte* voice_id, int result)
        {
            // The voice_id is converted the same way as in on_net_delay_callback, so a handler can
            // match an upload result to a net-delay report by the same string.
            string managed_voice_id = NativeMethods.StringFromAscIIChars(voice_id);
            CallBackOnXiaoweiUploadData callbackOnXiaoweiUploadData = ClassDeviceSDK.uploadDataHandler;
            if (callbackOnXiaoweiUploadData != null)
            {
                callbackOnXiaoweiUploadData(managed_voice_id, result);
            }
        }

        private static void LogMessage(object parameter)
        {
        }

        public unsafe static void on_cmd_request_callback(sbyte* voice_id, int xiaowei_err_code, sbyte* json)
        {
            // The JSON payload is decoded as UTF-8 while the voice_id uses the ASCII helper,
            // matching how the log callback treats its message body.
            string managed_json = NativeMethods.UTF8_To_Managed_Str(json);
            string managed_voice_id = NativeMethods.StringFromAscIIChars(voice_id);
            CallBackOnRequestCMD callbackOnRequestCMD = ClassDeviceSDK.requestCmdHandler;
            if (callbackOnRequestCMD != null)
            {
                callbackOnRequestCMD(managed_voice_id, xiaowei_err_code, managed_json);
            }
        }

        /// <summary>
        /// Handler fields are static, so one subscription serves every instance. Each holds null
        /// when there are no subscribers, is written only inside the type-locked accessors, and is
        /// read without a lock by the raise and on methods.
        /// </summary>
        private static CallBackOnNetStatusChange netStatusChangeHandler;

        private static CallBackOnLoginComplete loginCompleteHandler;

        private static CallBackOnXiaoweiUploadData uploadDataHandler;

        private static CallBackOnLogOutComplete logOutCompleteHandler;

        private static CallBackOnNicknameUpdate nicknameUpdateHandler;

        private static CallBackOnAvatarUpdate avatarUpdateHandler;

        private static CallBackOnBinderListChange binderListChangeHandler;

        private static CallBackOnBinderVerify binderVerifyHandler;

        private static CallBackOnQrCodeRefresh qrCodeRefreshHandler;

        private static CallBackOnLog logHandler;

        private static CallBackOnRequest requestHandler;

        private static CallBackOnNetDelay netDelayHandler;

        private static CallBackOnRequestCMD requestCmdHandler;

        private static bool initialized;
    }
}
