// Stand-in for the native device SDK, which talks to a device's cloud service and cannot be had
// here. It keeps the device's state in fields, answers 0 for success, and reports new QR codes
// and binder lists through ClassDeviceSDK as the SDK does.
using System;
using sdkrtv2;

/// <summary>
/// One bound user as the native SDK hands it over.
/// </summary>
public unsafe struct _device_binder_info
{
    public sbyte* user_name;

    public sbyte* nick_name;

    public int gender;

    public sbyte* head_url;

    public int type;

    public sbyte* remark;
}

internal static unsafe partial class NativeMethods
{
    internal static bool uninitialized;

    internal static bool v2a_enabled;

    internal static uint device_availability;

    internal static int device_uninit()
    {
        uninitialized = true;
        return 0;
    }

    /// <summary>
    /// Each call makes a new code, valid for five minutes, and reports it as the device does.
    /// </summary>
    internal static int device_refresh_dynamic_qr_code()
    {
        uint expire_in = 300;
        uint expire_time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + expire_in;
        string code = Guid.NewGuid().ToString("N");
        ClassDeviceSDK.raise_callBackOnQrCodeRefresh(0, code, expire_time, expire_in);
        return 0;
    }

    /// <summary>
    /// The UIN comes from DEVICE_UIN (0 when unset), and is 0 once the device is uninitialized.
    /// </summary>
    internal static ulong device_get_uin()
    {
        ulong uin;
        if (uninitialized || !ulong.TryParse(Environment.GetEnvironmentVariable("DEVICE_UIN"), out uin))
        {
            return 0;
        }
        return uin;
    }

    /// <summary>
    /// The device holds no binder afterwards, and reports the empty list.
    /// </summary>
    internal static int device_erase_all_binders()
    {
        ClassDeviceSDK.on_binder_list_change(0, null, 0);
        return 0;
    }

    internal static int xiaowei_enable_v2a(bool enable)
    {
        v2a_enabled = enable;
        return 0;
    }

    internal static int xiaowei_set_device_availability(uint availability)
    {
        device_availability = availability;
        return 0;
    }
}
