/*
 * Holds the fixed strings for building a version-1 ITR report as HTML: names of image and HTML
 * template resources, and composite format strings for table rows. Each row template lays its
 * cells on a 100-column grid through colspan values. Its numbered placeholders are filled by
 * position with the caller's values, so argument order must match the comment above each template.
 */
using System;

namespace RenreRix.Data.ImportExport.Itr.v1
{
    /// <summary>
    /// Holds only const members, which are read through the class name and copied at compile time
    /// into any code that uses them.
    /// </summary>
    public class ItrConstantsV1
    {
        public const string WaterMarkResourceName = "watermark.png";
        public const string LogoResourceName = "logo.svg";
        /// <summary>
        /// The 'itr_v1.' prefix is part of each template name, so a lookup must use the full dotted
        /// string, unlike the two image names above.
        /// </summary>
        public const string DocumentTemplate = "itr_v1.itr_document_template.html";
        public const string PageTemplate = "itr_v1.itr_page_template.html";
        public const string GalleryPageTemplate = "itr_v1.itr_photo_page_template.html";

        /// <summary>
        /// Section heading row: one cell spans all 100 columns, and {0} is the heading text.
        /// </summary>
        public const string QuestionHeaderTemplate = @"<tr><td colspan='100' class='highlight-bold' style='text-align:left;'>{0}</td></tr>";

        /// <summary>
        /// One question row with widths 5+5+65+3+3+3+16 = 100. The first cell is an empty
        /// highlighted margin, {1} fills the wide left-aligned cell, and {0} and {2} to {5} fill
        /// the narrow ones.
        /// </summary>
        public const string QuestionTemplate = @"<tr><td colspan='5' class='highlight'></td><td colspan='5'>{0}</td><td colspan='65' style='text-align: left;'>{1}</td><td colspan='3'>{2}</td><td colspan='3'>{3}</td><td colspan='3'>{4}</td><td colspan='16'>{5}</td></tr>";
        //Power, Voltage, Current, Speed, Overload
        public const string MotorsHeaderTemplate = @"<tr><td colspan='5' class='highlight'></td><td colspan = '5'></td><td colspan='8' class='highlight'>Power</td><td colspan = '10' >{0} kW</td><td colspan='8' class='highlight'>Voltage</td><td colspan = '10' >{1} V</td><td colspan='8' class='highlight'>Current</td><td colspan = '10' >{2} A</td><td colspan='8' class='highlight'>Speed</td><td colspan = '10' >{3} RPM</td><td colspan='8' class='highlight'>Overload</td><td colspan = '10' >{4} A</td></tr>";
        //$Res R-W, Res W-B, R-B
        public const string MotorsFooter1Template = @"<tr><td colspan='5' class='highlight'></td><td colspan = '5' ></ td ><td colspan='18' class='highlight'>Winding Resistance Test:</td><td colspan = '12' class='highlight'>R - W</td><td colspan = '12' >{0} Ω</td><td colspan='12' class='highlight' >W - B</td><td colspan = '12' >{1} Ω</td><td colspan='12' class='highlight'>B - R</td><td colspan = '12' >{2} Ω</td></tr>";
        //Ins R-E, Ins W-E, Ins B-E
        public const string MotorsFooter2Template = @"<tr><td colspan='5' class='highlight'></td><td colspan = '5' ></ td ><td colspan='18' class='highlight'>Insulation Resistance Test:</td><td colspan = '12' class='highlight'>R - E</td><td colspan = '12' >{0} MΩ</td><td colspan='12' class='highlight' >W - E</td><td colspan = '12' >{1} MΩ</td><td colspan='12' class='highlight'>B - E</td><td colspan = '12' >{2} MΩ</td></tr>";

        //Make, Model, Type
        public const string SafetyBarrierFooter1Template = @"<tr><td colspan='5' rowspan='3' class='highlight'></td><td colspan = '5' rowspan='3'></td><td colspan = '15' rowspan='3' class='highlight'>SAFETY BARRIER</td><td colspan = '7' class='highlight'>Make</td><td colspan = '18' >{0}</td><td colspan='7' class='highlight'>Model</td><td colspan = '18' >{1}</td><td colspan='7' class='highlight'>Type</td><td colspan = '18' >{2}</td></tr>";

        //Ex Protection, Ex Cert, Cabinet Number
        public const string SafetyBarrierFooter2Template = @"<tr><td colspan='7' class='highlight'>Ex Protection</td><td colspan = '18' >{0}</td><td colspan = '7' class='highlight'>Ex Cert</td><td colspan = '18' >{1}</td><td colspan = '7' class='highlight'>Cabinet No.</td><td colspan = '18' >{2}</td></ tr >";
        /// <summary>
        /// Rows 2 and 3 of the safety barrier block hold only three label/value pairs of 7+18
        /// columns, 75 in all. The first row's three cells of 5+5+15 columns use rowspan='3' and
        /// fill the other 25 columns in all three rows, so these rows must follow
        /// SafetyBarrierFooter1Template in that order.
        /// </summary>
        public const string SafetyBarrierFooter3Template = @"<tr><td colspan='7' class='highlight'>Loop Dwg</td><td colspan = '18' >{0}</td><td colspan = '7' class='highlight'>IS Calc Doc</td><td colspan = '18' >{1}</td><td colspan='7' class='highlight'>Other</td><td colspan = '18' >{2}</td></tr>";

        /// <summary>
        /// Fixed section header with no placeholders, split 5+95 columns.
        /// </summary>
        public const string PliHeaderTemplate = @"<tr><td colspan='5' class='highlight-bold'>SEC C</td><td colspan = '95' class='highlight-bold' style='text-align: left;'>FAULTS & ADDITIONAL NOTES</td></tr>";
        public const string PliTemplate = "<tr><td colspan='100' style='text-align: left;'>PLI\u00A0#{0}: {1}</td></tr>";

        public const string SubEquipmentHeaderTemplate = @"<tr><td colspan='5' class='highlight-bold'>SEC D</td><td colspan = '95' class='highlight-bold' style='text-align: left;'>Additional Components</td></tr>";
        /// <summary>
        /// Emits two rows per component: a highlighted label row and a value row with matching
        /// widths (20, then seven of 10, then 5 and 5, totalling 100), so {0} to {9} line up under
        /// their labels.
        /// </summary>
        public const string SubEquipmentTemplate = @"<tr><td colspan='20' class='highlight'>Equipment ID</td><td colspan='10' class='highlight'>Manufacturer</td><td colspan='10' class='highlight'>Model</td><td colspan='10' class='highlight'>Serial No</td><td colspan='10' class='highlight'>Ex Certificate</td><td colspan='10' class='highlight'>Ex Type</td><td colspan='10' class='highlight'>Gas Group</td><td colspan='10' class='highlight'>T Rating</td><td colspan='5' class='highlight'>Ambient T.</ td><td colspan='5' class='highlight'>IP Rating</td></tr><tr><td colspan='20'>{0}</td><td colspan='10'>{1}</td><td colspan='10'>{2}</td><td colspan='10'>{3}</td><td colspan='10'>{4}</td><td colspan='10'>{5}</td><td colspan='10'>{6}</td><td colspan='10'>{7}</td><td colspan='5'>{8}</td><td colspan='5'>{9}</td></tr>";

        //1 photo inputs
        public const string PhotoTemplate = "<td style='height:6cm; border:0px'><img style='display:block; object-fit: contain;' width='90%' height='90%' onerror='this.style.display=\"none\"' src='data:image/png;base64, {0}' /></td>";
    }
}
