/*
 * Contract for entities with an inspection due date, facility, plant type, drawing numbers, zone
 * and gas group classification, IP rating and ambient temperature range. Implementers must also
 * raise property change notifications.
 */
using RenreRix.Data.ExCompliances;
using System;
using System.ComponentModel;

namespace RenreRix.Data.Entities
{
    public interface IExEntity : INotifyPropertyChanged
    {
        DateTime DueDate { get; set; }

        FacilityType Facility { get; set; }

        PlantType TypeOfPlant { get; set; }

        string HacDrawingNumber { get; set; }

        string GaDrawingNumber { get; set; }

        ZoneClassDivAreaType ZoneClassDivArea { get; set; }

        GasGroupAreaType GasGroupArea { get; set; }

        string IpRating { get; set; }

        /// <summary>
        /// Both temperature limits are strings, so no numeric range is enforced here.
        /// </summary>
        string AmbientTemperatureMin { get; set; }

        string AmbientTemperatureMax { get; set; }
    }
}
