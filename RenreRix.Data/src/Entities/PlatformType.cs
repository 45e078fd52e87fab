/*
 * Client platforms whose EnumMember values are the lowercase strings that data-contract
 * serialization writes and reads. Unknown is -1, so the default value 0 is Android.
 */
using System.Runtime.Serialization;

namespace RenreRix.Data.Entities
{
    public enum PlatformType
    {
        [EnumMemberAttribute(Value = "unknown")]
        Unknown = -1,

        [EnumMemberAttribute(Value = "android")]
        Android = 0,

        [EnumMemberAttribute(Value = "ios")]
        iOs = 1,

        [EnumMemberAttribute(Value = "web")]
        Web = 2
    }
}
