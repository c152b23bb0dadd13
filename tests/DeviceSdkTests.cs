/*
 * Checks ClassDeviceSDK against the device layer in NativeMethods. Instance calls are checked by
 * their return codes and the static fields they set. Static entry points are checked by
 * subscribing a handler, calling with zero-terminated UTF-8 literals pinned in fixed blocks, and
 * asserting what the handler received. Each handler is added just before its call and removed
 * right after, because the events are static and a leftover handler would fire in other tests.
 * Pinned pointers are valid only inside fixed, so each call that reads them sits inside it.
 */
using System;
using System.Collections.Generic;
using sdkrtv2;
using Xunit;

// The events are static and shared, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sdkrtv2.Tests
{
    public unsafe class DeviceSdkTests
    {
        [Fact]
        public void UinComesFromTheDeviceAndIsZeroAfterUninit()
        {
            // DEVICE_UIN is read at call time and this value exceeds int range, so the full
            // unsigned 64-bit parse is exercised; after uninit, get_uin answers 0 though the
            // variable is still set.
            Environment.SetEnvironmentVariable("DEVICE_UIN", "144115188075855872");
            ClassDeviceSDK sdk = new ClassDeviceSDK();

            Assert.Equal(144115188075855872UL, sdk._device_get_uin());
            Assert.Equal(0, sdk._device_uninit());
            Assert.Equal(0UL, sdk._device_get_uin());
        }

        [Fact]
        public void AvailabilityAndV2AReachTheDevice()
        {
            ClassDeviceSDK sdk = new ClassDeviceSDK();

            // -1 passed as the int availability reaches the device as uint 4294967295, the same 32
            // bits read as unsigned.
            Assert.Equal(0, sdk._xiaowei_set_device_availability(-1));
            Assert.Equal(0, sdk._xiaowei_enable_V2A(true));

            // The calls only return 0, so the device's static fields are read directly to see the
            // values arrived.
            Assert.Equal(4294967295u, NativeMethods.device_availability);
            Assert.True(NativeMethods.v2a_enabled);
        }

        [Fact]
        public void BinderListChangeHandsOnEveryBinder()
        {
            int errorCode = -1;
            IList<TX_BINDER_INFO_CS> binders = null;
            CallBackOnBinderListChange handler = (code, list) => { errorCode = code; binders = list; };
            // The entries live on the stack, and the literals are pinned so their addresses stay
            // fixed while on_binder_list_change reads them; each explicit \0 gives the reader its
            // terminator.
            _device_binder_info* native = stackalloc _device_binder_info[2];
            fixed (byte* user1 = "u1\0"u8, nick1 = "n1\0"u8, head1 = "h1\0"u8, remark1 = "r1\0"u8,
                user2 = "u2\0"u8, nick2 = "n2\0"u8, head2 = "h2\0"u8, remark2 = "r2\0"u8)
            {
                // Gender and type follow 2*i+1 and 2*i+2, so entry 0 has 1 and 2 and entry 1 has 3
                // and 4, letting the loop below check both entries with one formula.
                native[0] = new _device_binder_info { user_name = (sbyte*)user1, nick_name = (sbyte*)nick1, gender = 1, head_url = (sbyte*)head1, type = 2, remark = (sbyte*)remark1 };
                native[1] = new _device_binder_info { user_name = (sbyte*)user2, nick_name = (sbyte*)nick2, gender = 3, head_url = (sbyte*)head2, type = 4, remark = (sbyte*)remark2 };
                ClassDeviceSDK.callBackOnBinderListChange += handler;
                // Error code 7 is passed through unchanged, and count 2 tells how many native
                // entries to read.
                ClassDeviceSDK.on_binder_list_change(7, native, 2);
                ClassDeviceSDK.callBackOnBinderListChange -= handler;
            }

            Assert.Equal(7, errorCode);
            Assert.Equal(2, binders.Count);
            for (int i = 0; i < 2; i++)
            {
                // For i = 1 this expects "u2", gender 3 and type 4, showing entries keep their
                // order and no field crosses between them.
                Assert.Equal("u" + (i + 1), binders[i].Getuser_name());
                Assert.Equal("n" + (i + 1), binders[i].Getnick_name());
                Assert.Equal(2 * i + 1, binders[i].Getgender());
                Assert.Equal("h" + (i + 1), binders[i].Gethead_url());
                Assert.Equal(2 * i + 2, binders[i].Gettype());
                Assert.Equal("r" + (i + 1), binders[i].Getremark());
            }
        }

        [Fact]
        public void DeviceLogKeepsUtf8MessageButNotNonAsciiTag()
        {
            string[] got = null;
            int gotLevel = 0, gotLine = 0;
            CallBackOnLog handler = (level, tag, filename, line, funcname, data) =>
            {
                gotLevel = level;
                gotLine = line;
                got = new[] { tag, filename, funcname, data };
            };
            // The tag holds a non-ASCII letter and the message holds non-ASCII text too, so the
            // ASCII and UTF-8 readings can be told apart.
            fixed (byte* tag = "tägg\0"u8, file = "main.c\0"u8, func = "run\0"u8, data = "héllo 世界\0"u8)
            {
                ClassDeviceSDK.callBackOnLog += handler;
                ClassDeviceSDK.on_device_log(3, (sbyte*)tag, (sbyte*)file, 42, (sbyte*)func, (sbyte*)data);
                ClassDeviceSDK.callBackOnLog -= handler;
            }

            Assert.Equal(3, gotLevel);
            Assert.Equal(42, gotLine);
            // Read as ASCII, as StringFromAscIIChars does, the two UTF-8 bytes of ä each become
            // '?', giving "t??gg"; the test asserts only that the tag differs.
            Assert.NotEqual("tägg", got[0]);
            Assert.Equal("main.c", got[1]);
            Assert.Equal("run", got[2]);
            // The message must come back intact, so it has to be read as UTF-8.
            Assert.Equal("héllo 世界", got[3]);
        }

        [Fact]
        public void NicknameAndAvatarAreReadUpToTheirTerminator()
        {
            string nickname = null, avatar = null;
            CallBackOnNicknameUpdate onNickname = (code, text) => nickname = text;
            CallBackOnAvatarUpdate onAvatar = (code, text) => avatar = text;
            fixed (byte* nick = "nick\0"u8, url = "http://host/a.png\0"u8)
            {
                ClassDeviceSDK.callBackOnNicknameUpdate += onNickname;
                ClassDeviceSDK.callBackOnAvatarUpdate += onAvatar;
                // The lengths 2 and 100 disagree with the text, one too short and one past its
                // end, and the asserts show both strings are read up to their terminator rather
                // than by length.
                ClassDeviceSDK.on_nickname_update(0, (sbyte*)nick, 2);
                ClassDeviceSDK.on_avatar_update(0, (sbyte*)url, 100);
                ClassDeviceSDK.callBackOnNicknameUpdate -= onNickname;
                ClassDeviceSDK.callBackOnAvatarUpdate -= onAvatar;
            }

            Assert.Equal("nick", nickname);
            Assert.Equal("http://host/a.png", avatar);
        }

        [Fact]
        public void NetDelayAnswersFalseWithoutHandlerAndTheHandlersAnswerWithOne()
        {
            string voiceId = null;
            ulong delay = 0;
            CallBackOnNetDelay handler = (id, time) => { voiceId = id; delay = time; return true; };
            fixed (byte* id = "voice-1\0"u8)
            {
                // No handler is subscribed yet, so the call answers false; once the handler is
                // added, the call answers the handler's true.
                Assert.False(ClassDeviceSDK.on_net_delay_callback((sbyte*)id, 5));
                ClassDeviceSDK.callBackOnNetDelay += handler;
                // 250 checks that the ulong delay reaches the handler unchanged.
                bool answer = ClassDeviceSDK.on_net_delay_callback((sbyte*)id, 250);
                ClassDeviceSDK.callBackOnNetDelay -= handler;
                Assert.True(answer);
            }

            Assert.Equal("voice-1", voiceId);
            Assert.Equal(250UL, delay);
        }

        [Fact]
        public void LoginLogoutNetStatusAndUploadReachTheirEvents()
        {
            int login = 0, logout = 0, status = 0, uploadResult = 0;
            string uploadId = null;
            CallBackOnLoginComplete onLogin = code => login = code;
            CallBackOnLogOutComplete onLogout = code => logout = code;
            CallBackOnNetStatusChange onStatus = value => status = value;
            CallBackOnXiaoweiUploadData onUpload = (id, result) => { uploadId = id; uploadResult = result; };
            ClassDeviceSDK.callBackOnLoginComplete += onLogin;
            ClassDeviceSDK.callBackOnLogOutComplete += onLogout;
            ClassDeviceSDK.callBackOnNetStatusChange += onStatus;
            ClassDeviceSDK.callBackOnXiaoweiUploadData += onUpload;
            // The distinct codes 11 to 14 show that each entry point raises its own event and not
            // another's.
            ClassDeviceSDK.on_login_complete(11);
            ClassDeviceSDK.on_logout_complete(12);
            ClassDeviceSDK.on_net_status_changed(13);
            fixed (byte* id = "voice-2\0"u8)
            {
                // Only the upload call takes a pointer, so only it needs the pinned block.
                ClassDeviceSDK.xiaowei_upload_data_callback((sbyte*)id, 14);
            }
            ClassDeviceSDK.callBackOnLoginComplete -= onLogin;
            ClassDeviceSDK.callBackOnLogOutComplete -= onLogout;
            ClassDeviceSDK.callBackOnNetStatusChange -= onStatus;
            ClassDeviceSDK.callBackOnXiaoweiUploadData -= onUpload;

            Assert.Equal(11, login);
            Assert.Equal(12, logout);
            Assert.Equal(13, status);
            Assert.Equal("voice-2", uploadId);
            Assert.Equal(14, uploadResult);
        }

        [Fact]
        public void EachQrCodeRefreshReportsANewCode()
        {
            List<string> codes = new List<string>();
            CallBackOnQrCodeRefresh handler = (code, qr_code, expire_time, expire_in) => codes.Add(qr_code);
            ClassDeviceSDK sdk = new ClassDeviceSDK();
            ClassDeviceSDK.callBackOnQrCodeRefresh += handler;
            // Each refresh reports during the call, so both codes are listed when it returns; each
            // is a new GUID, so the two differ.
            int first = sdk._device_refresh_qr_code();
            int second = sdk._device_refresh_qr_code();
            ClassDeviceSDK.callBackOnQrCodeRefresh -= handler;

            Assert.Equal(0, first);
            Assert.Equal(0, second);
            Assert.Equal(2, codes.Count);
            Assert.False(string.IsNullOrEmpty(codes[0]));
            Assert.NotEqual(codes[0], codes[1]);
        }

        [Fact]
        public void EraseAllBindersReportsAnEmptyList()
        {
            IList<TX_BINDER_INFO_CS> binders = null;
            CallBackOnBinderListChange handler = (code, list) => binders = list;
            ClassDeviceSDK.callBackOnBinderListChange += handler;
            // Erase passes a null array with count 0, yet the handler receives an empty list
            // rather than null, which Assert.Empty requires since it rejects null.
            int result = new ClassDeviceSDK()._device_erase_all_binders();
            ClassDeviceSDK.callBackOnBinderListChange -= handler;

            Assert.Equal(0, result);
            Assert.Empty(binders);
        }

        [Fact]
        public void CmdRequestKeepsVoiceIdCodeAndUtf8Json()
        {
            string voiceId = null, json = null;
            int errorCode = 0;
            CallBackOnRequestCMD handler = (id, code, text) => { voiceId = id; errorCode = code; json = text; };
            // The JSON carries non-ASCII text to check that the command payload is read as UTF-8.
            fixed (byte* id = "voice-3\0"u8, text = "{\"text\":\"你好 ü\"}\0"u8)
            {
                ClassDeviceSDK.callBackOnRequestCMD += handler;
                // A negative error code, -5, is passed to confirm the sign survives.
                ClassDeviceSDK.on_cmd_request_callback((sbyte*)id, -5, (sbyte*)text);
                ClassDeviceSDK.callBackOnRequestCMD -= handler;
            }

            Assert.Equal("voice-3", voiceId);
            Assert.Equal(-5, errorCode);
            Assert.Equal("{\"text\":\"你好 ü\"}", json);
        }

        [Fact]
        public void RequestAnswersFalseWithoutHandlerAndTheHandlersAnswerWithOne()
        {
            TXCA_PARAM_RESPONSE_CS response = new TXCA_PARAM_RESPONSE_CS();
            TXCA_PARAM_RESPONSE_CS received = null;
            CallBackOnRequest handler = (voice_id, event_type, state, extend_info, extend_info_length) => { received = state; return true; };

            // With no handler subscribed, the raise answers false; afterwards the same response
            // object reaches the handler by reference, as Assert.Same checks.
            Assert.False(ClassDeviceSDK.raise_callBackOnRequest("voice-4", default(TXCA_EVENT_CS), response, null, 0));
            ClassDeviceSDK.callBackOnRequest += handler;
            bool answer = ClassDeviceSDK.raise_callBackOnRequest("voice-4", default(TXCA_EVENT_CS), response, null, 0);
            ClassDeviceSDK.callBackOnRequest -= handler;

            Assert.True(answer);
            Assert.Same(response, received);
        }

        [Fact]
        public void BinderVerifyHandsOnItsBinder()
        {
            TX_BINDER_INFO_CS binder = new TX_BINDER_INFO_CS();
            TX_BINDER_INFO_CS received = null;
            CallBackOnBinderVerify handler = info => received = info;
            ClassDeviceSDK.callBackOnBinderVerify += handler;
            // The verify event hands over the very instance raised, not a copy, as Assert.Same
            // checks.
            ClassDeviceSDK.raise_callBackOnBinderVerify(binder);
            ClassDeviceSDK.callBackOnBinderVerify -= handler;

            Assert.Same(binder, received);
        }
    }
}
