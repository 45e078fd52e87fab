/*
 * Holds hazardous-area classifications as a 64-bit flags enum in which each member owns one bit,
 * so a single long can hold several area types at once. Display attributes give each member a sort
 * order and a label. Only the members from Order 10 onward also carry the "AEx" GroupName.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreRix.Data.ExCompliances
{
    /// <summary>
    /// Flags with one bit per member makes combinations decodable: _1 | _21 is 4 | 64 = 68, and
    /// HasFlag on 68 finds both. No member is zero, so a default value of 0 means no area is set.
    /// </summary>
    [System.Flags]
    public enum ZoneClassDivAreaType : long
    {
        /// <summary>
        /// NonHazardous uses bit 0 (value 1) instead of zero, so it reads as a real choice and is
        /// not confused with an empty value.
        /// </summary>
        [Display(
            Order = 1,
            Description = "Non-Hazardous"
        )]
        NonHazardous = 1L,

        /// <summary>
        /// C# identifiers cannot begin with a digit, so zone members start with an underscore. The
        /// readable text comes from Description.
        /// </summary>
        [Display(
            Order = 2,
            Description = "Zone 0"
        )]
        _0 = 1L << 1,

        [Display(
            Order = 3,
            Description = "Zone 1"
        )]
        _1 = 1L << 2,

        [Display(
            Order = 4,
            Description = "Zone 2"
        )]
        _2 = 1L << 3,

        /// <summary>
        /// _2NE has its own bit (16), separate from _2 (8), so either or both can be set.
        /// </summary>
        [Display(
            Order = 5,
            Description = "Zone 2 (NE)"
        )]
        _2NE = 1L << 4,

        [Display(
            Order = 6,
            Description = "Zone 20"
        )]
        _20 = 1L << 5,

        [Display(
            Order = 7,
            Description = "Zone 21"
        )]
        _21 = 1L << 6,

        [Display(
            Order = 8,
            Description = "Zone 22"
        )]
        _22 = 1L << 7,

        /// <summary>
        /// _22NE is bit 8 (256). The AEx members continue at bit 9 with no gap.
        /// </summary>
        [Display(
            Order = 9,
            Description = "Zone 22 (NE)"
        )]
        _22NE = 1L << 8,

        // AEx
        [Display(
            Order = 10,
            Description = "Class 1 Zone 0",
            GroupName = "AEx"
        )]
        Class1Zone0 = 1L << 9,

        /// <summary>
        /// These AEx members have a GroupName that the plain zone members lack, so code can split
        /// the two sets by GroupName.
        /// </summary>
        [Display(
            Order = 11,
            Description = "Class 1 Zone 1",
            GroupName = "AEx"
        )]
        Class1Zone1 = 1L << 10,

        [Display(
            Order = 12,
            Description = "Class 1 Zone 2",
            GroupName = "AEx"
        )]
        Class1Zone2 = 1L << 11,

        [Display(
            Order = 13,
            Description = "Class 2 Zone 20",
            GroupName = "AEx"
        )]
        Class2Zone20 = 1L << 12,

        [Display(
            Order = 14,
            Description = "Class 2 Zone 21",
            GroupName = "AEx"
        )]
        Class2Zone21 = 1L << 13,

        [Display(
            Order = 15,
            Description = "Class 2 Zone 22",
            GroupName = "AEx"
        )]
        Class2Zone22 = 1L << 14,

        [Display(
            Order = 16,
            Description = "Class 3 Zone 20",
            GroupName = "AEx"
        )]
        Class3Zone20 = 1L << 15,

        [Display(
            Order = 17,
            Description = "Class 3 Zone 21",
            GroupName = "AEx"
        )]
        Class3Zone21 = 1L << 16,

        [Display(
            Order = 18,
            Description = "Class 3 Zone 22",
            GroupName = "AEx"
        )]
        Class3Zone22 = 1L << 17,

        /// <summary>
        /// The Division members run from bit 18 (262144) to bit 23 (8388608).
        /// </summary>
        [Display(
            Order = 19,
            Description = "Class1 Div 1",
            GroupName = "AEx"
        )]
        Class1Div1 = 1L << 18,

        [Display(
            Order = 20,
            Description = "Class 1 Div 2",
            GroupName = "AEx"
        )]
        Class1Div2 = 1L << 19,

        [Display(
            Order = 21,
            Description = "Class 2 Div 1",
            GroupName = "AEx"
        )]
        Class2Div1 = 1L << 20,

        [Display(
            Order = 22,
            Description = "Class 2 Div 2",
            GroupName = "AEx"
        )]
        Class2Div2 = 1L << 21,

        [Display(
            Order = 23,
            Description = "Class 3 Div 1",
            GroupName = "AEx"
        )]
        Class3Div1 = 1L << 22,

        /// <summary>
        /// Class3Div2 is the highest bit, so the union of every member is (1L &lt;&lt; 24) - 1 =
        /// 16777215, well inside a long.
        /// </summary>
        [Display(
            Order = 24,
            Description = "Class 3 Div 2",
            GroupName = "AEx"
        )]
        Class3Div2 = 1L << 23,
    }
}
