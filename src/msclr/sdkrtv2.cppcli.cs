/*
 * Two layers sit here: native-memory helpers built on IDisposable, and plain data holders with
 * Get/Set pairs. UnicodeStringMarshaler copies a managed string into unmanaged memory and writes
 * the buffer address into a caller-supplied slot. It frees that buffer when disposed.
 * marshal_context keeps a list of such nodes and disposes each disposable entry, in insertion
 * order, when it is disposed itself. The sdkrtv2 classes only store what their setters receive and
 * return it unchanged; lists and nested objects are shared by reference, and Setraw_data is the
 * only setter that copies its argument.
 */
namespace msclr
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    namespace interop
    {
        /// <summary>
        /// Shared base of the two marshaling node types below. It carries no instance state. Its
        /// constructor is internal, so only code in the same assembly can create or derive from it.
        /// </summary>
        class context_node_base
        {
            internal context_node_base ()
            {
            }

            /// <summary>
            /// Static, so one value is shared by every derived node type rather than held per
            /// instance. It starts as true.
            /// </summary>
            internal static bool _Needs_Context = true;
        }

        /// <summary>
        /// This type owns a native pointer and releases it through NativeMethods.FreeNative on
        /// dispose.
        /// </summary>
        class NativeHandleOwner : context_node_base, IDisposable
        {
            /// <summary>
            /// The native pointer that both disposal paths hand to NativeMethods.FreeNative.
            /// </summary>
            unsafe sbyte* _ptr;

            /// <summary>
            /// GC.KeepAlive after the native call keeps this object reachable until FreeNative has
            /// returned. Without it, the GC could treat the object as dead, and finalize it, while
            /// its pointer is still being freed.
            /// </summary>
            private unsafe void ReleaseNative ()
            {
                NativeMethods.FreeNative(_ptr);
                GC.KeepAlive(this);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual unsafe void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // Both branches release the same pointer, and each keeps this object alive across
                // the call. The true branch does it inline; the false branch goes through
                // ReleaseNative.
                if (disposing)
                {
                    NativeMethods.FreeNative(_ptr);
                    GC.KeepAlive(this);
                }
                else
                {
                    ReleaseNative();
                }
            }

            /// <summary>
            /// Standard dispose pattern: release through Dispose(true), then suppress finalization
            /// so a finalizer in a derived type cannot release again.
            /// </summary>
            public void Dispose ()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Owns one unmanaged buffer holding a UTF-16 copy of a managed string. The pointer handed
        /// out by the constructor is valid only until this object is disposed.
        /// </summary>
        class UnicodeStringMarshaler : context_node_base, IDisposable
        {
            /// <summary>
            /// Address returned by Marshal.StringToHGlobalUni. It is zero when the source string
            /// was null.
            /// </summary>
            nint _ip;

            /// <summary>
            /// StringToHGlobalUni allocates (length + 1) * 2 bytes, adding a terminating null char.
            /// For example, "ab" takes 3 chars, or 6 bytes. A null string yields IntPtr.Zero, so
            /// the caller's slot receives a null pointer. If the allocation throws, the exception
            /// comes before *_to_object is written, so the caller's slot keeps its old value.
            /// </summary>
            public unsafe UnicodeStringMarshaler (char** _to_object, string _from_object)
            {
                _ip = Marshal.StringToHGlobalUni(_from_object);
                *_to_object = (char*)_ip;
            }

            private void FreeString ()
            {
                // Skips the zero address stored for a null source string, so FreeHGlobal is called
                // only for a real allocation.
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                }
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                // Both branches free the buffer, so the string memory is released on either
                // disposal path.
                if (disposing)
                {
                    FreeString();
                }
                else
                {
                    FreeString();
                }
            }

            /// <summary>
            /// Frees the string buffer and suppresses finalization; any char* obtained from the
            /// constructor must not be used afterwards.
            /// </summary>
            public void Dispose ()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Collects cleanup nodes so that disposing one context releases every resource registered
        /// with it.
        /// </summary>
        class marshal_context : IDisposable
        {
            /// <summary>
            /// The reference is readonly but the contents are not: assembly code appends nodes to
            /// it. Entries that are not IDisposable may be stored and are skipped at disposal.
            /// </summary>
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            /// <summary>
            /// Walks the list from head to tail, so nodes are disposed in the order they were
            /// added. The `as` cast turns non-disposable entries into null, and the check skips
            /// them. Example: [marshaler A, a string, marshaler B] disposes A, skips the string,
            /// then disposes B. On an empty list the first MoveNext is false and nothing runs. An
            /// exception from one node's Dispose stops the walk, so later nodes stay undisposed.
            /// The list is not cleared, so entries remain afterwards.
            /// </summary>
            private void DisposeNodes ()
            {
                IDisposable node;
                var enumerator = _clean_up_list.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    do
                    {
                        node = enumerator.Current as IDisposable;
                        if (node != null)
                        {
                            node.Dispose();
                        }
                    }
                    while (enumerator.MoveNext());
                }
            }

            /// <summary>
            /// Nodes are released only when disposing is true; with false this method does nothing.
            /// </summary>
            protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    DisposeNodes();
                }
            }

            /// <summary>
            /// Disposes every registered node, then suppresses finalization for this context.
            /// </summary>
            public void Dispose ()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
namespace sdkrtv2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;

    /// <summary>
    /// Holds one string. Get returns null until Set has been called.
    /// </summary>
    public sealed class VOICE_ID_CS
    {
        private string val;

        public string Get ()
        {
            return val;
        }

        public void Set (string v)
        {
            val = v;
        }
    }

    /// <summary>
    /// Passive holder of state values. Setters store their argument without validation. Reference
    /// fields start as null and numeric fields start at zero.
    /// </summary>
    public sealed class TXCA_PARAM_STATE_CS
    {
        /// <summary>
        /// Stored by reference, so changes made through another holder of the same object show up
        /// here.
        /// </summary>
        private TXCA_PARAM_SKILL_CS skill_info;

        private uint play_state;

        private uint availability;

        private string play_id;

        private string play_content;

        private ulong play_offset;

        private uint play_mode;

        private uint resource_type;

        private string resource_name;

        private string performer;

        private string collection;

        private string cover_url;

        /// <summary>
        /// Volume and brightness are signed ints with no range check, so negative or very large
        /// values are kept exactly as given.
        /// </summary>
        private int volume;

        private int brightness;

        public void Setavailability (uint val)
        {
            availability = val;
        }

        public uint Getavailability ()
        {
            return availability;
        }

        public void Setplay_id (string val)
        {
            play_id = val;
        }

        public string Getplay_id ()
        {
            return play_id;
        }

        public void Setplay_content (string val)
        {
            play_content = val;
        }

        public string Getplay_content ()
        {
            return play_content;
        }

        public void Setplay_state (uint val)
        {
            play_state = val;
        }

        public uint Getplay_state ()
        {
            return play_state;
        }

        public void Setplay_mode (uint val)
        {
            play_mode = val;
        }

        public uint Getplay_mode ()
        {
            return play_mode;
        }

        public void Setplay_offset (ulong val)
        {
            play_offset = val;
        }

        public ulong Getplay_offset ()
        {
            return play_offset;
        }

        public void Setresource_type (uint val)
        {
            resource_type = val;
        }

        public uint Getresource_type ()
        {
            return resource_type;
        }

        public void Setskill_info (TXCA_PARAM_SKILL_CS val)
        {
            skill_info = val;
        }

        public TXCA_PARAM_SKILL_CS Getskill_info ()
        {
            return skill_info;
        }

        public void Setresource_name (string val)
        {
            resource_name = val;
        }

        public string Getresource_name ()
        {
            return resource_name;
        }

        public void Setperformer (string val)
        {
            performer = val;
        }

        public string Getperformer ()
        {
            return performer;
        }

        public void Setcollection (string val)
        {
            collection = val;
        }

        public string Getcollection ()
        {
            return collection;
        }

        public void Setcover_url (string val)
        {
            cover_url = val;
        }

        public string Getcover_url ()
        {
            return cover_url;
        }

        public void Setvolume (int val)
        {
            volume = val;
        }

        public int Getvolume ()
        {
            return volume;
        }

        public void Setbrightness (int val)
        {
            brightness = val;
        }

        public int Getbrightness ()
        {
            return brightness;
        }
    }

    /// <summary>
    /// Passive holder like the state class. Each Get returns the last value set, or the type's
    /// default if none was set.
    /// </summary>
    public sealed class TXCA_PARAM_CONTEXT_CS
    {
        /// <summary>
        /// No access modifier, so this field is private by default, like the ones declared
        /// explicitly private.
        /// </summary>
        TXCA_PARAM_SKILL_CS skill_info;

        private string id;

        private uint speak_timeout;

        private uint silent_timeout;

        /// <summary>
        /// The begin and end flags are independent; nothing here stops both from being true or both
        /// false.
        /// </summary>
        private bool voice_request_begin;

        private bool voice_request_end;

        private TXCA_WAKEUP_PROFILE_CS wakeup_profile;

        private TXCA_WAKEUP_TYPE_CS wakeup_type;

        private string wakeup_word;

        private ulong request_param;

        private int local_tts_version;

        public void Setid (string val)
        {
            id = val;
        }

        public string Getid ()
        {
            return id;
        }

        public void Setwakeup_word (string val)
        {
            wakeup_word = val;
        }

        public string Getwakeup_word ()
        {
            return wakeup_word;
        }

        public void Setspeak_timeout (uint val)
        {
            speak_timeout = val;
        }

        public uint Getspeak_timeout ()
        {
            return speak_timeout;
        }

        public void Setsilent_timeout (uint val)
        {
            silent_timeout = val;
        }

        public uint Getsilent_timeout ()
        {
            return silent_timeout;
        }

        /// <summary>
        /// The U1 attribute makes this bool marshal as a single byte when the method is exposed to
        /// native code; it does not change managed behaviour.
        /// </summary>
        public void Setvoice_request_begin ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            voice_request_begin = val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Getvoice_request_begin ()
        {
            return voice_request_begin;
        }

        public void Setvoice_request_end ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            voice_request_end = val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Getvoice_request_end ()
        {
            return voice_request_end;
        }

        /// <summary>
        /// A 64-bit unsigned value that is stored and returned unchanged.
        /// </summary>
        public void Setrequest_param (ulong val)
        {
            request_param = val;
        }

        public ulong Getrequest_param ()
        {
            return request_param;
        }

        public void Setlocal_tts_version (int val)
        {
            local_tts_version = val;
        }

        public int Getlocal_tts_version ()
        {
            return local_tts_version;
        }

        public void Setwakeup_profile (TXCA_WAKEUP_PROFILE_CS val)
        {
            wakeup_profile = val;
        }

        public TXCA_WAKEUP_PROFILE_CS Getwakeup_profile ()
        {
            return wakeup_profile;
        }

        public void Setwakeup_type (TXCA_WAKEUP_TYPE_CS val)
        {
            wakeup_type = val;
        }

        public TXCA_WAKEUP_TYPE_CS Getwakeup_type ()
        {
            return wakeup_type;
        }

        public void Setskill_info (TXCA_PARAM_SKILL_CS val)
        {
            skill_info = val;
        }

        public TXCA_PARAM_SKILL_CS Getskill_info ()
        {
            return skill_info;
        }
    }

    /// <summary>
    /// One resource entry. Its fields are independent, and none is derived from another.
    /// </summary>
    public sealed class TXCA_PARAM_RESOURCE_CS
    {
        private TXCA_RESOURCE_FORMAT_CS format;

        private string id;

        private string content;

        /// <summary>
        /// play_count is signed, so negative counts are accepted. offset is an unsigned 32-bit
        /// value.
        /// </summary>
        private int play_count;

        private uint offset;

        private string extend_buffer;

        public void Setformat (TXCA_RESOURCE_FORMAT_CS val)
        {
            format = val;
        }

        public TXCA_RESOURCE_FORMAT_CS Getformat ()
        {
            return format;
        }

        public void Setid (string val)
        {
            id = val;
        }

        public string Getid ()
        {
            return id;
        }

        public void Setcontent (string val)
        {
            content = val;
        }

        public string Getcontent ()
        {
            return content;
        }

        public void Setextend_buffer (string val)
        {
            extend_buffer = val;
        }

        public string Getextend_buffer ()
        {
            return extend_buffer;
        }

        public void Setplay_count (int val)
        {
            play_count = val;
        }

        public int Getplay_count ()
        {
            return play_count;
        }

        public void Setoffset (uint val)
        {
            offset = val;
        }

        public uint Getoffset ()
        {
            return offset;
        }
    }

    /// <summary>
    /// A group of resources plus a separately stored size value.
    /// </summary>
    public sealed class TXCA_PARAM_RES_GROUP_CS
    {
        private IList<TXCA_PARAM_RESOURCE_CS> resource_list;

        /// <summary>
        /// Separate from resource_list.Count. SetResource does not update it, so callers must keep
        /// the two consistent themselves.
        /// </summary>
        private uint resources_size;

        /// <summary>
        /// Private alias that reads and writes the same field as GetResource and SetResource.
        /// </summary>
        private IList<TXCA_PARAM_RESOURCE_CS> resources
        {
            get
            {
                return resource_list;
            }
            set
            {
                resource_list = value;
            }
        }

        /// <summary>
        /// Starts with an empty list, so GetResource returns a non-null list unless SetResource is
        /// later passed null.
        /// </summary>
        public TXCA_PARAM_RES_GROUP_CS ()
        {
            resource_list = new List<TXCA_PARAM_RESOURCE_CS>();
        }

        public void SetResourceSize (uint sz)
        {
            resources_size = sz;
        }

        public uint GetResourceSize ()
        {
            return resources_size;
        }

        /// <summary>
        /// Stores the caller's list reference without copying; later changes the caller makes to
        /// that list are visible here.
        /// </summary>
        public void SetResource (IList<TXCA_PARAM_RESOURCE_CS> res)
        {
            resource_list = res;
        }

        /// <summary>
        /// Returns the stored list itself, so adding to or removing from it changes this group's
        /// contents.
        /// </summary>
        public IList<TXCA_PARAM_RESOURCE_CS> GetResource ()
        {
            return resource_list;
        }
    }

    /// <summary>
    /// One chunk of audio data, with its metadata kept in separate fields.
    /// </summary>
    public sealed class TXCA_PARAM_AUDIO_DATA_CS
    {
        private string id;

        private uint seq;

        /// <summary>
        /// A uint rather than a bool, so any nonzero value can be stored here.
        /// </summary>
        private uint is_end;

        private uint pcm_sample_rate;

        private uint sample_rate;

        private uint channel;

        private TXCA_AUDIO_DATA_FORMAT_CS format;

        private byte[] raw_data;

        /// <summary>
        /// Independent of raw_data.Length. Setraw_data does not set it, so the stored length can
        /// differ from the array actually held.
        /// </summary>
        private uint raw_data_len;

        public void Setid (string val)
        {
            id = val;
        }

        public string Getid ()
        {
            return id;
        }

        public void Setseq (uint val)
        {
            seq = val;
        }

        public uint Getseq ()
        {
            return seq;
        }

        public void Setis_end (uint val)
        {
            is_end = val;
        }

        public uint Getis_end ()
        {
            return is_end;
        }

        public void Setpcm_sample_rate (uint val)
        {
            pcm_sample_rate = val;
        }

        public uint Getpcm_sample_rate ()
        {
            return pcm_sample_rate;
        }

        public void Setsample_rate (uint val)
        {
            sample_rate = val;
        }

        public uint Getsample_rate ()
        {
            return sample_rate;
        }

        public void Setchannel (uint val)
        {
            channel = val;
        }

        public uint Getchannel ()
        {
            return channel;
        }

        public void Setformat (TXCA_AUDIO_DATA_FORMAT_CS val)
        {
            format = val;
        }

        public TXCA_AUDIO_DATA_FORMAT_CS Getformat ()
        {
            return format;
        }

        /// <summary>
        /// Allocates a new array and copies the input element by element, so later changes to the
        /// caller's array do not affect the stored data. Example: for a 3-byte input the loop
        /// copies indices 0, 1 and 2, then stops when i reaches 3. An empty input gives an empty
        /// array and skips the loop. A null input throws NullReferenceException when val.Length is
        /// read.
        /// </summary>
        public void Setraw_data (byte[] val)
        {
            raw_data = new byte[val.Length];
            int i = 0;
            if (val.Length > 0)
            {
                do
                {
                    raw_data[i] = val[i];
                    i = i + 1;
                }
                while (i < val.Length);
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so writes to it change this object's data.
        /// Returns null if Setraw_data has never been called.
        /// </summary>
        public byte[] Getraw_data ()
        {
            return raw_data;
        }

        public void Setraw_data_len (uint val)
        {
            raw_data_len = val;
        }

        public uint Getraw_data_len ()
        {
            return raw_data_len;
        }
    }

    /// <summary>
    /// Holds a response's fields. Nested objects and lists are kept by reference.
    /// </summary>
    public sealed class TXCA_PARAM_RESPONSE_CS
    {
        private TXCA_PARAM_SKILL_CS skill_info;

        private TXCA_PARAM_SKILL_CS last_skill_info;

        private int error_code;

        private string voice_id;

        private TXCA_PARAM_CONTEXT_CS context;

        private string request_text;

        private uint response_type;

        private string response_data;

        private string intent_info;

        /// <summary>
        /// Stored separately from the group list's Count. Setresource_groups does not change it.
        /// </summary>
        private uint resource_groups_size;

        private IList<TXCA_PARAM_RES_GROUP_CS> resource_group_list;

        private bool has_more_playlist;

        private bool has_history_playlist;

        private bool is_recovery;

        private bool is_notify;

        private uint wakeup_flag;

        private TXCA_PLAYLIST_ACTION_CS play_behavior;

        private int resource_list_type;

        private string rsp_text;

        private uint control_id;

        private string control_value;

        private bool has_more_playlist_up;

        /// <summary>
        /// Starts with an empty group list, so Getresource_groups is non-null until
        /// Setresource_groups replaces it.
        /// </summary>
        public TXCA_PARAM_RESPONSE_CS ()
        {
            resource_group_list = new List<TXCA_PARAM_RES_GROUP_CS>();
        }

        public TXCA_PARAM_SKILL_CS GetSkillInfo ()
        {
            return skill_info;
        }

        public void SetSkillInfo (TXCA_PARAM_SKILL_CS info)
        {
            skill_info = info;
        }

        public TXCA_PARAM_SKILL_CS GetLastSkillInfo ()
        {
            return last_skill_info;
        }

        public void SetLastSkillInfo (TXCA_PARAM_SKILL_CS info)
        {
            last_skill_info = info;
        }

        public int GetErrorCode ()
        {
            return error_code;
        }

        public void SetErrorCode (int val)
        {
            error_code = val;
        }

        public String GetVoiceId ()
        {
            return voice_id;
        }

        public void SetVoiceId (string val)
        {
            voice_id = val;
        }

        public TXCA_PARAM_CONTEXT_CS Getcontext ()
        {
            return context;
        }

        public void Setcontext (TXCA_PARAM_CONTEXT_CS val)
        {
            context = val;
        }

        public string Getrequest_text ()
        {
            return request_text;
        }

        public void Setrequest_text (string val)
        {
            request_text = val;
        }

        public string Getresponse_data ()
        {
            return response_data;
        }

        public void Setresponse_data (string val)
        {
            response_data = val;
        }

        public uint Getresponse_type ()
        {
            return response_type;
        }

        public void Setresponse_type (uint val)
        {
            response_type = val;
        }

        public string Getintent_info ()
        {
            return intent_info;
        }

        public void Setintent_info (string val)
        {
            intent_info = val;
        }

        public uint Getresource_groups_size ()
        {
            return resource_groups_size;
        }

        public void Setresource_groups_size (uint val)
        {
            resource_groups_size = val;
        }

        /// <summary>
        /// Returns the live list; modifying it changes this response's groups.
        /// </summary>
        public IList<TXCA_PARAM_RES_GROUP_CS> Getresource_groups ()
        {
            return resource_group_list;
        }

        /// <summary>
        /// Replaces the list reference without copying it; null is accepted as is.
        /// </summary>
        public void Setresource_groups (IList<TXCA_PARAM_RES_GROUP_CS> val)
        {
            resource_group_list = val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Gethas_more_playlist ()
        {
            return has_more_playlist;
        }

        public void Sethas_more_playlist ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            has_more_playlist = val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Gethas_history_playlist ()
        {
            return has_history_playlist;
        }

        public void Sethas_history_playlist ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            has_history_playlist = val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Getis_recovery ()
        {
            return is_recovery;
        }

        public void Setis_recovery ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            is_recovery = val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Getis_notify ()
        {
            return is_notify;
        }

        public void Setis_notify ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            is_notify = val;
        }

        public void Setwakeup_flag (uint val)
        {
            wakeup_flag = val;
        }

        public uint Getwakeup_flag ()
        {
            return wakeup_flag;
        }

        public void Setresource_list_type (int val)
        {
            resource_list_type = val;
        }

        public int Getresource_list_type ()
        {
            return resource_list_type;
        }

        public void Setplay_behavior (TXCA_PLAYLIST_ACTION_CS val)
        {
            play_behavior = val;
        }

        public TXCA_PLAYLIST_ACTION_CS Getplay_behavior ()
        {
            return play_behavior;
        }

        public void Setcontrol_value (String val)
        {
            control_value = val;
        }

        public String Getcontrol_value ()
        {
            return control_value;
        }

        public void Setrsp_text (String val)
        {
            rsp_text = val;
        }

        public String Getrsp_text ()
        {
            return rsp_text;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Gethas_more_playlist_up ()
        {
            return has_more_playlist_up;
        }

        public void Sethas_more_playlist_up ([MarshalAs(UnmanagedType.U1)] bool val)
        {
            has_more_playlist_up = val;
        }

        public void Setcontrol_id (uint val)
        {
            control_id = val;
        }

        public uint Getcontrol_id ()
        {
            return control_id;
        }

        /// <summary>
        /// Private alias over the same field that Getresource_groups and Setresource_groups use.
        /// </summary>
        private IList<TXCA_PARAM_RES_GROUP_CS> resource_groups
        {
            get
            {
                return resource_group_list;
            }
            set
            {
                resource_group_list = value;
            }
        }
    }

    /// <summary>
    /// Plain holder of binder fields. gender and type are ints stored without validation.
    /// </summary>
    public sealed class TX_BINDER_INFO_CS
    {
        private string user_name;

        private string nick_name;

        private int gender;

        private string head_url;

        private int type;

        private string remark;

        public int Gettype ()
        {
            return type;
        }

        public void Settype (int val)
        {
            type = val;
        }

        public string Getnick_name ()
        {
            return nick_name;
        }

        public void Setnick_name (string val)
        {
            nick_name = val;
        }

        public string Gethead_url ()
        {
            return head_url;
        }

        public void Sethead_url (string val)
        {
            head_url = val;
        }

        public string Getuser_name ()
        {
            return user_name;
        }

        public void Setuser_name (string val)
        {
            user_name = val;
        }

        public int Getgender ()
        {
            return gender;
        }

        public void Setgender (int val)
        {
            gender = val;
        }

        public string Getremark ()
        {
            return remark;
        }

        public void Setremark (string val)
        {
            remark = val;
        }
    }

    /// <summary>
    /// Plain holder of a log entry's fields.
    /// </summary>
    public sealed class TX_LOG_REPORT_CS
    {
        private string voice_id;

        private string log_data;

        /// <summary>
        /// The @ prefix lets the C# keyword event be used as a field name.
        /// </summary>
        private string @event;

        private ulong time_stamp_ms;

        public ulong Gettime_stamp_ms ()
        {
            return time_stamp_ms;
        }

        /// <summary>
        /// Setter for time_stamp_ms; the value is stored unchanged, including zero.
        /// </summary>
        public void Setime_stamp_ms (ulong val)
        {
            time_stamp_ms = val;
        }

        public string Getvoice_id ()
        {
            return voice_id;
        }

        public void Setvoice_id (string val)
        {
            voice_id = val;
        }

        public string Getlog_data ()
        {
            return log_data;
        }

        public void Setlog_data (string val)
        {
            log_data = val;
        }

        public string Getevent ()
        {
            return @event;
        }

        public void Setevent (string val)
        {
            @event = val;
        }
    }

    /// <summary>
    /// Stores default and current name and URL side by side. Getdevice_name and Gethead_url return
    /// the current fields even when they are null; they never fall back to the default ones.
    /// </summary>
    public sealed class TX_DEVICE_PROFILE_CS
    {
        private string default_device_name;

        private string default_head_url;

        private string device_name;

        private string head_url;

        public string Getdefault_device_name ()
        {
            return default_device_name;
        }

        public void Setdefault_device_name (string val)
        {
            default_device_name = val;
        }

        public string Getdefault_head_url ()
        {
            return default_head_url;
        }

        public void Setdefault_head_url (string val)
        {
            default_head_url = val;
        }

        public string Getdevice_name ()
        {
            return device_name;
        }

        public void Setdevice_name (string val)
        {
            device_name = val;
        }

        public string Gethead_url ()
        {
            return head_url;
        }

        public void Sethead_url (string val)
        {
            head_url = val;
        }
    }
}
