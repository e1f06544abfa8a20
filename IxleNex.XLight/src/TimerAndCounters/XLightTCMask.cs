/*
 * Defines two parallel sets of 64-bit single-bit flags, grouped by operation kind: read data,
 * write data, session crypt and decrypt, RSA CRT key set and decrypt, and ECB operations, with
 * reserved bits kept as gaps. Lock and Trigger share the same bit positions 0 to 47, and Trigger
 * adds one more bit at position 48. Callers build a mask by OR-ing constants and test one with
 * AND, e.g. READ_DATA_B0 | WRITE_DATA_B0 gives 0x101, and (0x101 & WRITE_DATA_B0) != 0 is true.
 */
using System;

namespace IxleNex.XLight.TimerAndCounters
{
    /// <summary>
    /// A static holder class, so it cannot be instantiated and only groups the two nested flag
    /// sets; nothing in it holds state.
    /// </summary>
    public static class XLightTCMask
    {
        /// <summary>
        /// The flag set with 48 defined bit positions. Every named constant is a distinct power of
        /// two, so any OR of them is reversible bit by bit, and the same name in Trigger has the
        /// same value here, which lets a bit picked from one set be checked against a mask built
        /// from the other up to bit 47.
        /// </summary>
        public static class Lock
        {
            /// <summary>
            /// ALL is the OR of every non-reserved constant and leaves all RESERVED bits clear. Its
            /// hex digits from the right are F,7 for bits 0 to 6 with bit 7 clear, F,7 for bits 8
            /// to 14 with bit 15 clear, FFFF for bits 16 to 31, F for bits 32 to 35, 0 for bits 36
            /// to 39, and 7 for bits 40 to 42, with 43 to 47 clear. Adding a constant here means
            /// updating ALL by hand to keep that rule.
            /// </summary>
            public const UInt64 // Timer Para
                READ_DATA_B0 =
                0x000000000001U,
                READ_DATA_B1 =
                0x000000000002U,
                READ_DATA_B2 =
                0x000000000004U,
                READ_DATA_B3 =
                0x000000000008U,
                READ_DATA_B4 =
                0x000000000010U,
                READ_DATA_B5 =
                0x000000000020U,
                READ_DATA_B6 =
                0x000000000040U,
                RESERVED_7 =

                0x000000000080U,
                WRITE_DATA_B0 =
                0x000000000100U,
                WRITE_DATA_B1 =
                0x000000000200U,
                WRITE_DATA_B2 =
                0x000000000400U,
                WRITE_DATA_B3 =
                0x000000000800U,
                WRITE_DATA_B4 =
                0x000000001000U,
                WRITE_DATA_B5 =
                0x000000002000U,
                WRITE_DATA_B6 =
                0x000000004000U,
                RESERVED_15 =

                0x000000008000U,
                SESSION_CRYPT_0 =
                0x000000010000U,
                SESSION_CRYPT_1 =
                0x000000020000U,
                SESSION_CRYPT_2 =
                0x000000040000U,
                SESSION_CRYPT_3 =
                0x000000080000U,
                SESSION_CRYPT_4 =
                0x000000100000U,
                SESSION_CRYPT_5 =
                0x000000200000U,
                SESSION_CRYPT_6 =
                0x000000400000U,
                SESSION_CRYPT_7 =
                0x000000800000U,
                SESSION_DECRYPT_0 =
                0x000001000000U,
                SESSION_DECRYPT_1 =
                0x000002000000U,
                SESSION_DECRYPT_2 =
                0x000004000000U,
                SESSION_DECRYPT_3 =
                0x000008000000U,
                SESSION_DECRYPT_4 =
                0x000010000000U,
                SESSION_DECRYPT_5 =
                0x000020000000U,
                SESSION_DECRYPT_6 =
                0x000040000000U,
                SESSION_DECRYPT_7 =
                0x000080000000U,
                RSA_CRT_SET_KEY_512 =
                0x000100000000U,
                RSA_CRT_SET_KEY_1024 =
                0x000200000000U,
                RSA_CRT_DECRYPT_512 =
                0x000400000000U,
                RSA_CRT_DECRYPT_1024 =
                0x000800000000U,
                RESERVED_36 =
                0x001000000000U,
                RESERVED_37 =
                0x002000000000U,
                RESERVED_38 =
                0x004000000000U,
                RESERVED_39 =
                0x008000000000U,

                CRYPT_ECB =
                0x010000000000U,
                DECRYPT_ECB =
                0x020000000000U,
                CHALLENGE_ECB =
                0x040000000000U,
                RESERVED_43 =
                0x080000000000U,
                RESERVED_44 =
                0x100000000000U,
                RESERVED_45 =
                0x200000000000U,
                RESERVED_46 =
                0x400000000000U,
                RESERVED_47 =
                0x800000000000U,

                ALL = 0x70FFFFF7F7FU;

        }

        /// <summary>
        /// Same layout as Lock for bits 0 to 47, plus GET_INFO at bit 48, which has no counterpart
        /// in Lock.
        /// </summary>
        public static class Trigger
        {
            /// <summary>
            /// ALL equals Lock.ALL OR GET_INFO: 0x70FFFFF7F7F | 0x1000000000000 = 0x1070FFFFF7F7F.
            /// So masking with Trigger.ALL keeps bit 48, while masking with Lock.ALL clears it.
            /// Like Lock.ALL, this value is written out by hand and must be updated whenever a flag
            /// is added or a reserved bit is given a name.
            /// </summary>
            public const UInt64 // Timer Para
                READ_DATA_B0 =
                0x000000000001U,
                READ_DATA_B1 =
                0x000000000002U,
                READ_DATA_B2 =
                0x000000000004U,
                READ_DATA_B3 =
                0x000000000008U,
                READ_DATA_B4 =
                0x000000000010U,
                READ_DATA_B5 =
                0x000000000020U,
                READ_DATA_B6 =
                0x000000000040U,
                RESERVED_7 =

                0x000000000080U,
                WRITE_DATA_B0 =
                0x000000000100U,
                WRITE_DATA_B1 =
                0x000000000200U,
                WRITE_DATA_B2 =
                0x000000000400U,
                WRITE_DATA_B3 =
                0x000000000800U,
                WRITE_DATA_B4 =
                0x000000001000U,
                WRITE_DATA_B5 =
                0x000000002000U,
                WRITE_DATA_B6 =
                0x000000004000U,
                RESERVED_15 =

                0x000000008000U,
                SESSION_CRYPT_0 =
                0x000000010000U,
                SESSION_CRYPT_1 =
                0x000000020000U,
                SESSION_CRYPT_2 =
                0x000000040000U,
                SESSION_CRYPT_3 =
                0x000000080000U,
                SESSION_CRYPT_4 =
                0x000000100000U,
                SESSION_CRYPT_5 =
                0x000000200000U,
                SESSION_CRYPT_6 =
                0x000000400000U,
                SESSION_CRYPT_7 =
                0x000000800000U,
                SESSION_DECRYPT_0 =
                0x000001000000U,
                SESSION_DECRYPT_1 =
                0x000002000000U,
                SESSION_DECRYPT_2 =
                0x000004000000U,
                SESSION_DECRYPT_3 =
                0x000008000000U,
                SESSION_DECRYPT_4 =
                0x000010000000U,
                SESSION_DECRYPT_5 =
                0x000020000000U,
                SESSION_DECRYPT_6 =
                0x000040000000U,
                SESSION_DECRYPT_7 =
                0x000080000000U,
                RSA_CRT_SET_KEY_512 =
                0x000100000000U,
                RSA_CRT_SET_KEY_1024 =
                0x000200000000U,
                RSA_CRT_DECRYPT_512 =
                0x000400000000U,
                RSA_CRT_DECRYPT_1024 =
                0x000800000000U,
                RESERVED_36 =
                0x001000000000U,
                RESERVED_37 =
                0x002000000000U,
                RESERVED_38 =
                0x004000000000U,
                RESERVED_39 =
                0x008000000000U,

                CRYPT_ECB =
                0x010000000000U,
                DECRYPT_ECB =
                0x020000000000U,
                CHALLENGE_ECB =
                0x040000000000U,
                RESERVED_43 =
                0x080000000000U,
                RESERVED_44 =
                0x100000000000U,
                RESERVED_45 =
                0x200000000000U,
                RESERVED_46 =
                0x400000000000U,
                RESERVED_47 =
                0x800000000000U,

                GET_INFO =
                0x1000000000000U,

                ALL = 0x1070FFFFF7F7FU;
        }
    }
}
